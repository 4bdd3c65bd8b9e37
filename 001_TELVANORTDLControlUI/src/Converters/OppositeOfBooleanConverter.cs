/*
 * Negates a boolean in both directions, so it works for two-way bindings.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace TELVANOR.TDLControl.UI.Converters
{
    public sealed class OppositeOfBooleanConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            bool bInput = false;

            // Anything that is not a bool, null included, counts as false, so the result is true.
            if (value is bool check)
            {
                bInput = check;
            }
            else if (value is bool?)
            {
                bInput = ((bool?)value).Value;
            }

            return !bInput;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            bool bInput = false;

            if (value is bool check)
            {
                bInput = check;
            }
            else if (value is bool?)
            {
                bInput = ((bool?)value).Value;
            }

            // Same rule as Convert: null or non-bool input gives true.
            return !bInput;
        }
    }
}
