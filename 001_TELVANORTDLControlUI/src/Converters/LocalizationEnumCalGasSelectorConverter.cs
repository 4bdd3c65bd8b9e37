/*
 * Replaces a leading EnumCalGasSelector name with localized text when it is the one-point
 * selector. The first space-separated word is checked against the enum; the last word is kept as a
 * suffix.
 */
using TELVANOR.TDLControl.Common.Enums;
using TELVANOR.TDLControl.Common.Localization;
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Data;

namespace TELVANOR.TDLControl.UI.Converters
{
    public sealed class LocalizationEnumCalGasSelectorConverter : IValueConverter
    {
        public object Convert(object? value, Type targetType, object parameter, CultureInfo culture)
        {
            string strOutput = string.Empty;

            if (value != null)
            {
                string strType = string.Empty;
                string strTypeLocalization;
                // "GasSelector1Point CO2" splits into "GasSelector1Point" and "CO2"; any middle
                // words are dropped from the result.
                if (value.ToString().Contains(" "))
                {
                    strType = value.ToString().Split(' ').LastOrDefault();
                    strTypeLocalization = value.ToString().Split(' ').FirstOrDefault();
                }
                else
                {
                    strTypeLocalization = value.ToString();
                }

                // Enum.IsDefined with a string matches names exactly and case-sensitively, so
                // numeric or differently cased text fails.
                if (Enum.IsDefined(typeof(EnumCalGasSelector), strTypeLocalization))
                {
                    if ((EnumCalGasSelector)Enum.Parse(typeof(EnumCalGasSelector), strTypeLocalization) == EnumCalGasSelector.GasSelector1Point)
                    {
                        // With no space in the input the suffix is empty, so the result ends in a
                        // trailing space.
                        strOutput = LocalizationService.Instance.Resources.OnePoint + " " + strType;
                    }
                    else
                    {
                        strOutput = value.ToString();
                    }
                }
                else
                {
                    // Undefined names are shown as the NoGasSelector name, not the input.
                    strOutput = EnumCalGasSelector.NoGasSelector.ToString();
                }
            }

            // A null input gives an empty string.
            return strOutput;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }
    }
}
