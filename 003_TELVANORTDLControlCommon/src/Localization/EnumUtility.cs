/*
 * Turns an enum type into one LocalizedEnumItemMember per value. A value whose field carries
 * LocalizableDescriptionAttribute gets that attribute's resource id; any other value gets its own
 * name. The result is returned as object[].
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace TELVANOR.TDLControl.Common.Localization
{
    /// <summary>
    /// Class for enum utility methods
    /// </summary>
    public static class EnumUtility
    {
        #region Public Methods

        /// <summary>
        /// Gets the localized display name
        /// </summary>
        /// <param name="enumType">The enum type</param>
        /// <returns>The localized items</returns>
        public static object[] GetLocalizedDisplayName(Type enumType)
        {
            var localDisplayNames = new List<LocalizedEnumItemMember>();

            // Enum.GetValues throws ArgumentException for a non-enum type. It returns values
            // sorted by unsigned magnitude, and that order carries through to the result.
            var enumerateValues = Enum.GetValues(enumType).Cast<object>();
            foreach (var enumValue in enumerateValues)
            {
                // Looks up the field by the value's name. If no field matches, the null check
                // skips the value instead of failing.
                FieldInfo fieldinfo = enumValue.GetType().GetField(enumValue.ToString());

                if (fieldinfo == null)
                    continue;

                var resourceAttribute =
                    fieldinfo.GetCustomAttributes(typeof(LocalizableDescriptionAttribute), false).FirstOrDefault()
                        as LocalizableDescriptionAttribute;

                if (resourceAttribute != null)
                {
                    localDisplayNames.Add(
                        new LocalizedEnumItemMember(
                            enumValue,
                            resourceAttribute.ResourceId,
                            obj => obj.ToString()));
                }
                else
                {
                    // Without the attribute, the plain enum name is used as the display text.
                    localDisplayNames.Add(new LocalizedEnumItemMember(enumValue, enumValue.ToString()));
                }
            }

            return localDisplayNames.ToArray();
        }

        #endregion Public Methods
    }
}
