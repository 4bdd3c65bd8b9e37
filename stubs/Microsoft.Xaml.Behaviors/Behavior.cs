// Stand-in for Microsoft.Xaml.Behaviors.Wpf: only what the project's code calls, Behavior<T> with
// AssociatedObject and OnAttached. No XAML attaches a behavior, so nothing here attaches one.
using System.Windows;

namespace Microsoft.Xaml.Behaviors
{
    public abstract class Behavior : DependencyObject
    {
        protected virtual void OnAttached()
        {
        }
    }

    public abstract class Behavior<T> : Behavior where T : DependencyObject
    {
        protected T AssociatedObject { get; private set; }
    }
}
