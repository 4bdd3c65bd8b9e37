/*
 * Turns an enum value into display text by reading attributes on its field: a DescriptionAttribute
 * wins, then an EnumValueAttribute, otherwise the value is returned unchanged.
 */
using TELVANOR.TDLControl.Common;
using System;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;
using System.Windows.Data;

namespace TELVANOR.TDLControl.UI.Converters
{
    public sealed class EnumDescriptionConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string strOutput = string.Empty;

            if (value != null && !string.IsNullOrWhiteSpace(value.ToString()))
            {
                // Finds the field by the value's name, so a combined flags value such as "A, B"
                // finds no field and is returned as is.
                FieldInfo fi = value.GetType().GetField(value.ToString());
                if (fi == null)
                {
                    return value;
                }
                if (Attribute.GetCustomAttribute(fi, typeof(DescriptionAttribute)) is DescriptionAttribute attribute)
                {
                    return attribute.Description;
                }
                else if (Attribute.GetCustomAttribute(fi, typeof(EnumValueAttribute)) is EnumValueAttribute enumValueAttribute)
                {
                    return enumValueAttribute.Description;
                }
            }

            return value;
        }

        /// <summary>
        /// Returns its input unchanged, so the conversion is one-way.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }
    }
}
