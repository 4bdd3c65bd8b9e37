/*
 * One-way WPF converter that shows a bound ResourceIdentifier as its localized string.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace TELVANOR.TDLControl.Common.Localization
{
    public class LocalizedDisplayItemConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string stringValue = string.Empty;

            // Any other value, null included, becomes an empty string.
            if (value is ResourceIdentifier)
            {
                stringValue = LocalizationService.Instance.GetLocalizedString((ResourceIdentifier)value);
            }

            return stringValue;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Converting back is not supported, so null is returned.
            return null;
        }
    }
}
