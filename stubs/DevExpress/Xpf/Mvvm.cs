// Stand-in for DevExpress.Mvvm (DevExpress MVVM): POCOViewModelExtensions.IsInDesignMode, and the namespaces
// that files only import (each holds one internal placeholder so the using compiles).
using System.ComponentModel;
using System.Windows;

namespace DevExpress.Mvvm.POCO
{
    public static class POCOViewModelExtensions
    {
        /// <summary>
        /// True only inside a XAML designer; false when the program runs.
        /// </summary>
        public static bool IsInDesignMode(this object viewModel)
        {
            return viewModel is DependencyObject d && DesignerProperties.GetIsInDesignMode(d);
        }
    }
}

namespace DevExpress.Mvvm
{
    internal class Placeholder
    {
    }
}

namespace DevExpress.Mvvm.Native
{
    internal class Placeholder
    {
    }
}

namespace DevExpress.Xpf.Grid
{
    internal class Placeholder
    {
    }
}

namespace DevExpress.Xpf.RichEdit
{
    internal class Placeholder
    {
    }
}
