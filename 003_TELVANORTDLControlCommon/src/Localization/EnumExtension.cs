/*
 * Turns an enum value into display text. It finds the value's field and reads its first
 * LocalizableDescriptionAttribute, then asks the shared LocalizationService for that resource id.
 * If there is no field, no attribute or an empty result, it falls back to the value's name.
 */
using TELVANOR.TDLControl.Common.Exceptions;
using System;
using System.Linq;

namespace TELVANOR.TDLControl.Common.Localization
{
    public static class EnumExtension
    {
        public static string GetLocalizedString(this Enum enumValue)
        {
            SanityChecks.Requires<TdlControlFatalException>(enumValue != null, "enumValue is null");
            // If execution gets past the check with a null value, the result is an empty string.
            if (enumValue != null)
            {
                string localizedString = string.Empty;
                // Flag combinations or undefined numeric values have a ToString such as "A, B" or
                // "5", which matches no field, so they fall through to ToString.
                var fieldInfo = enumValue.GetType().GetField(enumValue.ToString());
                if (fieldInfo != null)
                {
                    var resourceAttribute = fieldInfo.GetCustomAttributes(typeof(LocalizableDescriptionAttribute), true)
                                                               .OfType<LocalizableDescriptionAttribute>().FirstOrDefault();
                    if (resourceAttribute != null)
                    {
                        localizedString = LocalizationService.Instance.GetLocalizedString(resourceAttribute.ResourceId);
                    }
                }

                // An empty translation is treated like a missing one.
                if (!string.IsNullOrEmpty(localizedString))
                {
                    return localizedString;
                }

                return enumValue.ToString();
            }
            return string.Empty;
        }
    }
}
