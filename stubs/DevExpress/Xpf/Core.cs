// Stand-in for DevExpress.Xpf.Core (DevExpress WPF): ThemedWindow is a plain Window, DXTabControl/DXTabItem
// a plain TabControl/TabItem. DXTabControl raises TabSelectionChanged with the newly selected item.
using System;
using System.Windows;
using System.Windows.Controls;

namespace DevExpress.Xpf.Core
{
    public class ThemedWindow : Window
    {
    }

    public class TabControlSelectionChangedEventArgs : EventArgs
    {
        public TabControlSelectionChangedEventArgs(object newSelectedItem)
        {
            NewSelectedItem = newSelectedItem;
        }

        public object NewSelectedItem { get; }
    }

    public class DXTabControl : TabControl
    {
        /// <summary>
        /// Raised after the selected tab changed (not for selection changes bubbling up from the tabs' content).
        /// </summary>
        public event EventHandler<TabControlSelectionChangedEventArgs> TabSelectionChanged;

        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            base.OnSelectionChanged(e);
            TabSelectionChanged?.Invoke(this, new TabControlSelectionChangedEventArgs(SelectedItem));
        }

        public bool CanSelectNext() => NextSelectableIndex(SelectedIndex + 1) >= 0;

        public void SelectNext() => Select(NextSelectableIndex(SelectedIndex + 1));

        public void SelectFirst() => Select(NextSelectableIndex(0));

        /// <summary>
        /// Nothing to refresh: the layout is plain WPF.
        /// </summary>
        public void UpdateViewProperties()
        {
        }

        private void Select(int index)
        {
            if (index >= 0)
            {
                SelectedIndex = index;
            }
        }

        // The first visible, enabled tab at or after start, or -1.
        private int NextSelectableIndex(int start)
        {
            for (int i = Math.Max(start, 0); i < Items.Count; i++)
            {
                UIElement tab = ItemContainerGenerator.ContainerFromIndex(i) as UIElement ?? Items[i] as UIElement;
                if (tab == null || (tab.Visibility == Visibility.Visible && tab.IsEnabled))
                {
                    return i;
                }
            }
            return -1;
        }
    }

    public class DXTabItem : TabItem
    {
        public DXTabControl Owner => ItemsControl.ItemsControlFromItemContainer(this) as DXTabControl;
    }
}
