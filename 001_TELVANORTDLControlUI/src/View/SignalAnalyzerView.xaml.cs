/*
 * Code-behind for a themed dialog window holding transmission, absorption and etalon composition
 * charts. Outside design mode, the constructor takes its view model from the application's service
 * container. Each of the three button handlers calls a matching helper that zooms its chart's 2D
 * diagram out five times around point (0,0), logging any failure instead of letting it escape the
 * click.
 */
using DevExpress.Mvvm;
using DevExpress.Mvvm.POCO;
using DevExpress.Xpf.Charts;
using DevExpress.Xpf.Core;
using TELVANOR.TDLControl.UI.ViewModel;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using Window = System.Windows.Window;

namespace TELVANOR.TDLControl.UI.View
{
    /// <summary>
    /// SignalAnalyzerView.xaml 的交互逻辑
    /// </summary>
    public partial class SignalAnalyzerView : ThemedWindow, IDialog
    {
        public SignalAnalyzerView()
        {
            InitializeComponent();

            // In the designer, no DataContext is set and the service container is not queried.
            if (!this.IsInDesignMode())
                DataContext =
                    App.Current.Services.GetService(typeof(SignalAnalyzerViewModel));
        }

        private void NiceViewTransmission_Click(object sender, RoutedEventArgs e)
        {
            NiceViewTransmissionUpdateChart();
        }

        private void NiceViewTransmissionUpdateChart()
        {
            try
            {
                // If the diagram is not an XYDiagram2D the cast throws; a null diagram fails at
                // ZoomOut instead. The catch below handles both cases.
                XYDiagram2D diagram2d = (XYDiagram2D)TransmissionChart.Diagram;
                Point point = new Point(0, 0);
                // Five calls to ZoomOut, each anchored at (0,0).
                for (int i = 0; i < 5; i++)
                {
                    diagram2d.ZoomOut(point);
                }
            }
            catch (Exception ex)
            {
                // Logged with an empty message and then swallowed, so a failed zoom leaves the
                // chart as it was and the window keeps running.
                App.Current.ServiceManager.LogMgr.WriteError(string.Empty, ex);
            }
        }

        private void NiceViewAbsortion_Click(object sender, RoutedEventArgs e)
        {
            NiceViewAbsortionUpdateChart();
        }

        private void NiceViewAbsortionUpdateChart()
        {
            try
            {
                // Same zoom-out steps as the transmission helper, applied to the absorption chart.
                XYDiagram2D diagram2d = (XYDiagram2D)AbsorptionChart.Diagram;
                Point point = new Point(0, 0);
                for (int i = 0; i < 5; i++)
                {
                    diagram2d.ZoomOut(point);
                }
            }
            catch (Exception ex)
            {
                App.Current.ServiceManager.LogMgr.WriteError(string.Empty, ex);
            }
        }

        private void NiceViewEtalon_Click(object sender, RoutedEventArgs e)
        {
            NiceViewMEtalonUpdateChart();
        }

        private void NiceViewMEtalonUpdateChart()
        {
            try
            {
                // Same steps again, applied to the etalon composition chart.
                XYDiagram2D diagram2d = (XYDiagram2D)EtalonCompositionChart.Diagram;
                Point point = new Point(0, 0);
                for (int i = 0; i < 5; i++)
                {
                    diagram2d.ZoomOut(point);
                }
            }
            catch (Exception ex)
            {
                App.Current.ServiceManager.LogMgr.WriteError(string.Empty, ex);
            }
        }
    }
}
