/*
 * Code-behind for the data logging screen. It takes a DataLoggingViewModel from the service
 * provider and copies that model's DisplayLogFileContent into the DisplayLog text box by hand. The
 * find button loads the log files, choosing a file in the combo box filters the content, and
 * hiding the button clears both the box and the model's text. Those three handlers log and swallow
 * any exception, and each forces a garbage collection afterwards.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Mvvm.POCO;
using System.Windows.Input;
using TELVANOR.TDLControl.UI.ViewModel;

namespace TELVANOR.TDLControl.UI.View
{
    /// <summary>
    /// DataLoggingView.xaml 的交互逻辑
    /// </summary>
    public partial class DataLoggingView : UserControl
    {
        public DataLoggingView()
        {
            InitializeComponent(); 
            if (!this.IsInDesignMode())
            {
                this.DataContext = App.Current.Services.GetService(typeof(DataLoggingViewModel));
            }
        }

        /// <summary>
        /// 当前界面的 ViewModel 变量
        /// </summary>
        private DataLoggingViewModel DataLoggingViewModel
        {
            get
            {
                //每次直接调用，返回值会变，好处是 主机重置切换后，值才会同步
                return this.DataContext as DataLoggingViewModel;
            }
        }

        /// <summary>
        /// 查找LOG日志文件按钮，点击查找
        /// 下拉框绑定 LogFileNameList,显示文件列表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The text box is filled by assignment after the call, so it shows whatever
                // DisplayLogFileContent holds once GetLogFiles returns. If the call throws, the
                // box keeps its old text.
                DataLoggingViewModel.GetLogFiles();
                DisplayLog.Text = DataLoggingViewModel.DisplayLogFileContent;
            }
            catch (Exception ex)
            {
                App.Current.ServiceManager.LogMgr.WriteError(string.Empty, ex);
            }
            finally
            {
                GC.Collect();
            }

        }

        /// <summary>
        /// 选中文件名后会触发，查找相应的日志数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                DataLoggingViewModel.FilterLogFileContent();
                DisplayLog.Text = DataLoggingViewModel.DisplayLogFileContent;
            }
            catch (Exception ex)
            {
                App.Current.ServiceManager.LogMgr.WriteError(string.Empty, ex);
            }
            finally
            {
                GC.Collect();
            }
        }

        private void btnGetLogFile_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                // The boxed visibility values are cast to bool?, and only a change from visible to
                // hidden clears the box and both view model strings. Showing the button again
                // leaves them empty until the next load.
                if ((bool?)e.NewValue == false && (bool?)e.OldValue == true)
                {
                    DisplayLog.Text = "";
                    DataLoggingViewModel.DisplayLogFileContent = string.Empty;
                    DataLoggingViewModel.LogFileContent = string.Empty;
                }
            }
            catch (Exception ex)
            {
                App.Current.ServiceManager.LogMgr.WriteError(string.Empty, ex);
            }
            finally
            {
                GC.Collect();
            }
        }

        //在TAB页按键更换可用焦点
        //由于UI文件使用 < Grid Grid.Row = "0" Grid.ColumnSpan = "4" PreviewKeyDown = "Grid_PreviewKeyDown"> 调用事件
        //需要有对应的方法名称
        private void Grid_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            DevExpress.Xpf.Editors.SpinEdit t = e.Source as DevExpress.Xpf.Editors.SpinEdit;
            // Enter in a SpinEdit moves focus to the element below, not the next one in tab order.
            // Any other key, or any other source element, is left alone.
            if (t != null && e.Key == Key.Return)
            {
                t.MoveFocus(new TraversalRequest(FocusNavigationDirection.Down));
            }
        }
    }
}
