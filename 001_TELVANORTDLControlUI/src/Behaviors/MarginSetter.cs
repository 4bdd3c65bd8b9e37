/*
 * Attached property that, once set on a Panel, copies its Thickness onto the Margin of every
 * FrameworkElement child when that panel loads.
 */
using System.Windows;
using System.Windows.Controls;

namespace TELVANOR.TDLControl.UI.Behaviors
{
    public static class MarginSetter
    {
        public static readonly DependencyProperty MarginProperty =
            DependencyProperty.RegisterAttached(
                "Margin",
                typeof(Thickness),
                typeof(MarginSetter),
                new UIPropertyMetadata(new Thickness(), MarginChangedCallback));

        public static Thickness GetMargin(DependencyObject obj)
        {
            return (Thickness)obj.GetValue(MarginProperty);
        }

        public static void SetMargin(DependencyObject obj, Thickness value)
        {
            obj.SetValue(MarginProperty, value);
        }

        private static void MarginChangedCallback(
            object sender,
            DependencyPropertyChangedEventArgs e)
        {
            // Set on anything other than a Panel, the value is stored but has no effect.
            var panel = sender as Panel;
            if (panel is null)
            {
                return;
            }

            // The margin is applied at Loaded, not at once, so the value read then is the current
            // one.
            panel.Loaded += PanelLoaded;
        }

        private static void PanelLoaded(object sender, RoutedEventArgs e)
        {
            if (sender is Panel panel)
            {
                foreach (var child in panel.Children)
                {
                    var fe = child as FrameworkElement;
                    if (fe != null)
                    {
                        // Only children present at Loaded are changed; children added later keep
                        // their own margin.
                        fe.Margin = GetMargin(panel);
                    }
                }
            }
        }
    }
}
