/*
 * Gives a reflected property its display label: the localized string of its first
 * LocalizableDescriptionAttribute, or the property's own name when it has none.
 */
using TELVANOR.TDLControl.Common.Exceptions;
using System.Linq;
using System.Reflection;

namespace TELVANOR.TDLControl.Common.Localization
{
    public static class PropertyInfoExtension
    {
        public static string GetLocalizedString(this PropertyInfo propertyInfo)
        {
            SanityChecks.Requires<TdlControlFatalException>(propertyInfo != null, "propertyInfo is null");

            string localizedString = string.Empty;
            if (propertyInfo != null)
            {
                var resourceAttribute =
                    propertyInfo.GetCustomAttributes(typeof(LocalizableDescriptionAttribute)).FirstOrDefault() as LocalizableDescriptionAttribute;

                if (resourceAttribute != null)
                {
                    // An empty translation is returned as it is, with no fallback to the name.
                    localizedString = LocalizationService.Instance.GetLocalizedString(resourceAttribute.ResourceId);
                }
                else
                {
                    // Without the attribute, the CLR property name is used, for example
                    // "SerialNumber".
                    localizedString = propertyInfo.Name;
                }
            }
            return localizedString;
        }
    }
}
