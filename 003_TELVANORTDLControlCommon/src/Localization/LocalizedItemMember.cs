/*
 * Exposes one localized string, chosen by resource id, as a Value that both dependency-property
 * consumers and INotifyPropertyChanged listeners can observe. The constructor binds Value to the
 * same-named property of the shared LocalizationService resources object, and each change to Value
 * is passed on as a PropertyChanged event.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Data;

namespace TELVANOR.TDLControl.Common.Localization;

public class LocalizedItemMember : DependencyObject, INotifyPropertyChanged
{
    public static readonly DependencyProperty ValueProperty = DependencyProperty.Register("Value", typeof(string),
        typeof(LocalizedItemMember), new PropertyMetadata(null, ValuePropertyChangedCallback));

    public LocalizedItemMember(string resourceId)
    {
        var propertyName = resourceId;
        var ls = LocalizationService.Instance;
        // The id must exactly match a property name on the resources object; an unknown id gets no
        // binding and leaves Value empty.
        if (ls.Resources.GetType().GetProperty(propertyName) != null)
        {
            var binding = new Binding(propertyName) { Source = ls.Resources };
            BindingOperations.SetBinding(this, ValueProperty, binding);
        }
        else
        {
            Value = string.Empty;
        }
    }

    public event PropertyChangedEventHandler PropertyChanged;

    public string Value
    {
        get => (string)GetValue(ValueProperty);
        set => SetValue(ValueProperty, value);
    }

    /// <summary>
    /// Runs on each change to Value, whether it comes from the binding or the setter, so plain
    /// INotifyPropertyChanged consumers see the same updates.
    /// </summary>
    private static void ValuePropertyChangedCallback(DependencyObject dependencyObject,
        DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
    {
        var obj = dependencyObject as LocalizedItemMember;

        obj?.RaisePropertyChanged("Value");
    }

    private void RaisePropertyChanged(string propName)
    {
        if (PropertyChanged != null)
        {
            PropertyChanged(this, new PropertyChangedEventArgs(propName));
        }
    }
}
