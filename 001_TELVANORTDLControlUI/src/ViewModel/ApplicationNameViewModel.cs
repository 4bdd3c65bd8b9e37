/*
 * Builds the application name-and-version text once, when the view model is created, and exposes
 * the device manager's active network interfaces as a list of names plus the selected name. The
 * manager is fetched from the container on first use and cached. Each property read asks it for
 * the interface list again, so the list and the selection follow what the device library reports.
 * Setting a name looks it up, passes its id to the manager and raises change notifications for
 * both properties. Errors are logged and give an empty list, a null selection or no change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using TELVANOR.TDLControl.BusinessLayer.Model;

namespace TELVANOR.TDLControl.UI.ViewModel
{
    /// <summary>
    /// Application name with version, and the network interface through which analyzers are reached.
    /// </summary>
    [CLSCompliant(false)]
    public class ApplicationNameViewModel : TdlControlBaseViewModel
    {
        private readonly ApplicationNameModel applicationNameModel = ApplicationNameModel.Create();
        private MtAnalyzerComManager mtAnalyzerComManager;

        private MtAnalyzerComManager MtAnalyzerComManager =>
            mtAnalyzerComManager ??= App.Current.Services.GetService(typeof(MtAnalyzerComManager)) as MtAnalyzerComManager;

        public ApplicationNameViewModel()
        {
            var version = Assembly.GetEntryAssembly()?.GetName().Version;
            applicationNameModel.ApplicationNameWithVersion = $"{Resources.ApplicationName} {Resources.Version} {version?.Major}.{version?.Minor}.{version?.Build}";
        }

        public string ApplicationNameWithVersion => applicationNameModel.ApplicationNameWithVersion;

        /// <summary>
        /// Names of the active network interfaces.
        /// </summary>
        public IList<string> NetworkInterfaces
        {
            get
            {
                try
                {
                    // A missing manager gives an empty list rather than null, so the binding
                    // always gets a list.
                    return MtAnalyzerComManager?.GetActiveInterfaceList().Select(x => x.m_Name).ToList() ?? new List<string>();
                }
                catch (Exception ex)
                {
                    LogManager.WriteError(string.Empty, ex);
                    return new List<string>();
                }
            }
        }

        /// <summary>
        /// The selected interface; choosing one hands its id to the device library.
        /// </summary>
        public string SelectedNetworkInterface
        {
            get
            {
                try
                {
                    return MtAnalyzerComManager?.GetActiveInterfaceList().FirstOrDefault(x => x.m_isSelected)?.m_Name;
                }
                catch (Exception ex)
                {
                    LogManager.WriteError(string.Empty, ex);
                    return null;
                }
            }
            set
            {
                try
                {
                    // A null or unknown name matches nothing, so no id is sent. The notifications
                    // still fire, so the binding re-reads the device's actual selection.
                    var tdlInterface = MtAnalyzerComManager?.GetActiveInterfaceList().FirstOrDefault(x => x.m_Name == value);
                    if (tdlInterface != null)
                    {
                        _ = MtAnalyzerComManager.SetEthernetDevice(tdlInterface.m_Id);
                    }
                    OnPropertyChanged(nameof(NetworkInterfaces));
                    OnPropertyChanged(nameof(SelectedNetworkInterface));
                }
                catch (Exception ex)
                {
                    LogManager.WriteError(string.Empty, ex);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            applicationNameModel.Dispose();
            base.Dispose(disposing);
        }
    }
}
