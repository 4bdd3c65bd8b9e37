/*
 * Wraps an enum value with display text for WPF lists. DisplayValue is bound to a matching
 * property on the shared localized resources when one exists; otherwise it comes from a
 * caller-supplied fallback or a fixed string. A companion converter turns an enum Type passed as
 * the binding parameter into the localized item list from EnumUtility.
 */
using TELVANOR.TDLControl.Common.Exceptions;
using System;
using System.Globalization;
using System.Reflection;
using System.Windows;
using System.Windows.Data;

namespace TELVANOR.TDLControl.Common.Localization
{
    public class LocalizedEnumItemMember : DependencyObject
    {
        /// <summary>
        /// A dependency property, so DisplayValue can be the target of a binding.
        /// </summary>
        public static readonly DependencyProperty DisplayValueProperty = DependencyProperty.Register("DisplayValue", typeof(object), typeof(LocalizedEnumItemMember), new PropertyMetadata(null));

        public LocalizedEnumItemMember(object value, ResourceIdentifier resourceId, Func<object, string> defaultStringFunction)
        {
            SanityChecks.Requires<TdlControlFatalException>(defaultStringFunction != null, "defaultStringFunction is null");
            Value = value;
            ResourceId = resourceId;
            // GetName returns null for a resourceId that is not a defined member; DisplayValue
            // then stays null, and the fallback function is not called either.
            string resourceName = Enum.GetName(typeof(ResourceIdentifier), resourceId);
            LocalizationService localizationService = LocalizationService.Instance;
            if (!string.IsNullOrEmpty(resourceName))
            {
                // The member name must match a property on the Resources object, found by
                // reflection.
                if (localizationService.Resources.GetType().GetProperty(resourceName) != null)
                {
                    // The value is bound to Resources instead of copied, so DisplayValue reads
                    // through the binding from that property.
                    Binding displayValueBinding = new Binding(resourceName) { Source = localizationService.Resources };
                    BindingOperations.SetBinding(this, DisplayValueProperty, displayValueBinding);
                    // Returning here skips the fallback, which is meant only for names with no
                    // matching resource property.
                    return;
                }
                // The fallback receives the raw enum value, not the resource id.
                if (defaultStringFunction != null)
                {
                    DisplayValue = defaultStringFunction(value);
                }
            }
        }

        /// <summary>
        /// Sets fixed display text with no binding and no ResourceId.
        /// </summary>
        public LocalizedEnumItemMember(object value, string displayValue)
        {
            Value = value;
            DisplayValue = displayValue;
        }

        public object DisplayValue
        {
            get { return GetValue(DisplayValueProperty); }
            set { SetValue(DisplayValueProperty, value); }
        }

        public ResourceIdentifier ResourceId { get; }

        public object Value { get; }
    }

    public class LocalizedEnumItemMemberConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only an enum Type passed as the converter parameter produces items; anything else
            // gives an empty array.
            if (parameter is Type t && t.IsEnum)
            {
                return EnumUtility.GetLocalizedDisplayName(t);
            }
            return Array.Empty<object>();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return 1;
        }
    }
}
