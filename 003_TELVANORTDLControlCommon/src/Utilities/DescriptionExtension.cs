using System;
using System.ComponentModel;
using System.Reflection;

namespace TELVANOR.TDLControl.Common.Utilities
{
    public static class DescriptionExtension
    {
        /// <summary>
        /// The [Description] text of an enum member, or the member's name (or number) without one.
        /// </summary>
        public static string GetDescription(this Enum enumValue)
        {
            FieldInfo field = enumValue.GetType().GetField(enumValue.ToString());
            return field?.GetCustomAttribute<DescriptionAttribute>()?.Description ?? enumValue.ToString();
        }

        /// <summary>
        /// The [PropertyDescription] text of a property, or null without one.
        /// </summary>
        public static string GetPropertyDescription(this PropertyInfo propertyInfo) =>
            propertyInfo?.GetCustomAttribute<PropertyDescriptionAttribute>()?.Description;

        public static string GetPropertyDescription(this FieldInfo fieldInfo) =>
            fieldInfo?.GetCustomAttribute<PropertyDescriptionAttribute>()?.Description;
    }
}
