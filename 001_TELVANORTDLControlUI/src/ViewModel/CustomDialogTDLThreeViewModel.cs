/*
 * Runs a timed data collection on the connected analyzer: the user enters a file name and a
 * duration made of a count and an EnumTimeDuration unit, and StartTDLThree validates them, uploads
 * a packaged archive to the device over FTP, and then starts it over SSH. The archive is read from
 * an embedded resource of this assembly, decrypted with EncryptionHelper and written to the FTP
 * request stream; the FTP credentials come from a decrypted entry of the XML resource file.
 * Validation and upload failures are reported through UserMessage, and only a successful SSH start
 * raises CloseRequested with true.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using CommunityToolkit.Mvvm.Input;
using TELVANOR.TDLControl.Common;
using TELVANOR.TDLControl.Common.Enums;
using TELVANOR.TDLControl.Common.Utilities;
using TELVANOR.TDLControl.DeviceLayer;
using TELVANOR.TDLControl.UI.Messages;

namespace TELVANOR.TDLControl.UI.ViewModel
{
    /// <summary>
    /// This class will handle TDL-3 command sending
    /// </summary>
    [CLSCompliant(false)]
    public class CustomDialogTDLThreeViewModel : TdlControlBaseViewModel, IDialogRequestClose
    {
        /// <summary>
        /// TDL3 Zipped file name.
        /// </summary>
        private const string tdlThreeFileName = "tdl3Collect.tar.gz";

        /// <summary>
        /// TDL Control UI namespace.
        /// </summary>
        private const string tdlNamespace = "TELVANOR.TDLControl.UI";

        /// <summary>
        /// TDL app name.
        /// </summary>
        private const string tdlAppName = "App";

        /// <summary>
        /// TDL SN
        /// </summary>
        private const string tdlSN = "SN";

        /// <summary>
        /// XML file username.
        /// </summary>
        private const string xmlUName = "DevicePassword";

        /// <summary>
        /// Namespace folder of the batch file.
        /// </summary>
        private const string namespaceBatchFile = "BatchFile";

        /// <summary>
        /// Maximum seconds for 48 hours time.
        /// </summary>
        private const double twoDaysInSeconds = 2 * 24 * 60 * 60;

        /// <summary>
        /// Filled with every EnumTimeDuration value in the constructor; the selected unit starts at
        /// the enum's default value.
        /// </summary>
        private IList<EnumTimeDuration> enumCollectType;
        private EnumTimeDuration selectedEnumCollectType;
        private MtAnalyzerComManager mtAnalyzerComManager;

        private string userMessage = string.Empty;
        /// <summary>
        /// Number of units to collect, starting at 1; SecondsConverter combines it with the
        /// selected unit.
        /// </summary>
        private int collectTime = 1;
        /// <summary>
        /// Must be non-empty and contain no slash to pass Validate.
        /// </summary>
        private string fileName = string.Empty;

        /// <summary>
        /// Set when the upload stopped because this build holds no device password or archive.
        /// </summary>
        private NotSupportedException transferFailure;

        /// <summary>
        /// TDLThreeViewModel constructor
        /// </summary>
        public CustomDialogTDLThreeViewModel()
        {
            this.CloseCommand = new RelayCommand(this.OnClose);
            this.StartTDLCommand = new RelayCommand(this.StartTDLThree);
            this.enumCollectType = Enum.GetValues(typeof(EnumTimeDuration)).Cast<EnumTimeDuration>().ToList();
        }

        public string UserMessage
        {
            get
            {
                return this.userMessage;
            }

            set
            {
                this.userMessage = value;
                this.OnPropertyChanged("UserMessage");
                this.OnPropertyChanged("HasUserMessage");
                // IsEnabledStartTDL is notified here as well, so bindings on it re-read whenever
                // the message changes.
                this.OnPropertyChanged("IsEnabledStartTDL");
            }
        }

        public bool HasUserMessage
        {
            get
            {
                return !string.IsNullOrEmpty(this.UserMessage);
            }
        }

        public int CollectTime
        {
            get
            {
                return this.collectTime;
            }

            set
            {
                this.collectTime = value;
                this.OnPropertyChanged("CollectTime");
            }
        }

        public string FileName
        {
            get
            {
                return this.fileName;
            }

            set
            {
                this.fileName = value;
                this.OnPropertyChanged("FileName");
            }
        }

        public IList<EnumTimeDuration> EnumCollectType
        {
            get
            {
                return this.enumCollectType;
            }
        }

        public EnumTimeDuration SelectedEnumCollectType
        {
            get
            {
                return this.selectedEnumCollectType;
            }

            set
            {
                this.selectedEnumCollectType = value;
                this.OnPropertyChanged("SelectedEnumCollectType");
            }
        }

        /// <summary>
        /// Gets the command to close dialog.
        /// </summary>
        public IRelayCommand CloseCommand { get; }

        /// <summary>
        /// Gets the command to start the TDL-3 procedure.
        /// </summary>
        public IRelayCommand StartTDLCommand { get; }

        /// <summary>
        /// Occurs when [close requested].
        /// </summary>
        public event EventHandler<DialogCloseRequestedEventArgs> CloseRequested;

        /// <summary>
        /// Resolved from App.Current.Services on first read and cached afterwards.
        /// </summary>
        private MtAnalyzerComManager MtAnalyzerComManager
        {
            get
            {
                if (this.mtAnalyzerComManager == null)
                {
                    this.mtAnalyzerComManager = App.Current.Services.GetService(typeof(MtAnalyzerComManager)) as MtAnalyzerComManager;
                }

                return this.mtAnalyzerComManager;
            }
        }

        /// <summary>
        /// This function will close TDLThreeWindow.
        /// </summary>
        private void OnClose()
        {
            try
            {
                this.CloseRequested?.Invoke(this, new DialogCloseRequestedEventArgs(false));
            }
            catch (Exception ex)
            {
                LogManager.WriteError(string.Empty, ex);
            }
        }

        /// <summary>
        /// Transfer Batch file to TELVANOR.
        /// </summary>
        /// <param name="connectIP">TELVANOR-UI IP address.</param>
        /// <returns>Success or failure.</returns>
        private bool TransferBatchFileToTDL(string connectIP)
        {
            // Declared outside the try block so the catch block can close the stream.
            Stream fileStream = null;
            // Cleared on every attempt so a failure reason from an earlier run is not reported for
            // this one.
            this.transferFailure = null;
            try
            {
                Uri serverUri = new Uri("ftp://" + connectIP + "/" + tdlThreeFileName);
                // The same decrypted value is used as both the FTP user name and the password.
                var decryptPassword = EncryptionHelper.GetAESDecryptString(XMLResourceFileReader.GetXMLData(xmlUName));
                FtpWebRequest reqFTP = (FtpWebRequest)WebRequest.Create(serverUri);
                reqFTP.Credentials = new NetworkCredential(decryptPassword, decryptPassword);
                reqFTP.Method = WebRequestMethods.Ftp.UploadFile;

                // This builds the embedded resource name, for example
                // "TELVANOR.TDLControl.UI.BatchFile.tdl3Collect.tar.gz".
                string resourceName = GetNamespace() + "." + namespaceBatchFile + "." + tdlThreeFileName;

                // The archive is packaged inside this assembly as an embedded resource.
                Assembly thisAssembly = Assembly.GetExecutingAssembly();
                if (thisAssembly != null)
                {
                    // GetManifestResourceStream returns null when no resource has this name, which
                    // leads to a false result without an exception, leaving transferFailure null.
                    using (fileStream = thisAssembly.GetManifestResourceStream(resourceName))
                    {
                        // MemoryStream Object we want to send across our FTP
                        if (fileStream != null)
                        {
                            using (MemoryStream memStream = new MemoryStream())
                            {
                                // copy the contents of the stream to the memory stream
                                fileStream.CopyTo(memStream);
                                // The embedded bytes are buffered completely and then decrypted;
                                // the decrypted bytes are what the device receives.
                                byte[] buffer = EncryptionHelper.GetAESDecryptByteArray(memStream.ToArray());

                                // Disposing the request stream completes the upload body.
                                using (Stream reqStream = reqFTP.GetRequestStream())
                                {
                                    reqStream.Write(buffer, 0, buffer.Length);
                                }
                            }
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure while building the request, reading the resource or uploading is
                // logged here.
                App.Current.ServiceManager.LogMgr.WriteError(string.Empty, ex);
                // Only a NotSupportedException is kept as the reason; any other exception leaves
                // this null, and the generic failure message is used.
                this.transferFailure = ex as NotSupportedException;
                if (fileStream != null)
                {
                    fileStream.Close();
                    fileStream.Dispose();
                }

                return false;
            }

            // Reached once the upload has been written without an exception.
            return true;
        }

        /// <summary>
        /// To get the app's name space.
        /// </summary>
        /// <returns>Name Space.</returns>
        private string GetNamespace()
        {
            // Used as a fallback when no type named App is found.
            string appName = tdlNamespace;
            Assembly thisAssembly = Assembly.GetExecutingAssembly();
            if (thisAssembly != null)
            {
                // Takes the namespace of the first type named App, so the resource name follows
                // that type's namespace.
                Type appType = thisAssembly.GetTypes().FirstOrDefault(x => x.Name == tdlAppName);
                if (appType != null)
                {
                    appName = appType.Namespace;
                }
            }

            return appName;
        }

        /// <summary>
        /// To avoid user selecting more than 48 hours.
        /// </summary>
        /// <returns>True or False.</returns>
        private bool Validate()
        {
            bool isValid = true;
            // Clears any earlier message before checking, so a valid run starts with no message
            // shown.
            this.UserMessage = string.Empty;
            // Computed before the file name check, but it is only used when the file name passes.
            double totalSeconds = SecondsConverter.ConvertToSeconds(this.selectedEnumCollectType, this.collectTime);
            // E.g. "run/1" is rejected, as is an empty name.
            if (string.IsNullOrEmpty(this.FileName) || this.FileName.Contains("/"))
            {
                this.UserMessage = Resources.InvalidFileName;
                isValid = false;
            }
            else if (totalSeconds > twoDaysInSeconds)
            {
                // E.g. 49 hours is 176400 seconds, which is more than the 172800-second limit.
                this.UserMessage = Resources.InvalidTimePeriod;
                isValid = false;
            }

            return isValid;
        }

        /// <summary>
        /// Start TDL-3 procedure. It will fire TDL-3 command for
        /// given time duration.
        /// </summary>
        public void StartTDLThree()
        {
            // When validation fails, the message set by Validate stays on screen and nothing is
            // sent to the device.
            if (this.Validate())
            {
                string connectIP = this.MtAnalyzerComManager.DeviceInfoModel.HostName;
                if (this.TransferBatchFileToTDL(connectIP))
                {
                    // The duration is recomputed from the current unit and count before it is
                    // passed to the device.
                    double duration = SecondsConverter.ConvertToSeconds(this.SelectedEnumCollectType, this.CollectTime);
                    var serialNumber = string.Empty;
                    if (!string.IsNullOrEmpty(this.MtAnalyzerComManager.SerialNumberValue))
                    {
                        // E.g. serial 1234 and file name "test" give the remote name
                        // "SN1234_test"; without a serial number the file name is used as entered.
                        serialNumber = tdlSN + this.MtAnalyzerComManager.SerialNumberValue + "_";
                    }

                    // When this returns false, the dialog stays open and UserMessage is left
                    // unchanged.
                    if (SshHelper.ExecuteTDL3BatchFile(connectIP, tdlThreeFileName, serialNumber + this.FileName, duration))
                    {
                        this.CloseRequested?.Invoke(this, new DialogCloseRequestedEventArgs(true));
                    }
                }
                else
                {
                    // This message is set only when the upload fails; a missing hidden resource is
                    // named as the reason.
                    this.UserMessage = this.transferFailure == null
                        ? Resources.TDL3RunFailed
                        : Resources.TDL3RunFailed + ": " + this.transferFailure.Message;
                }
            }
        }
    }
}
