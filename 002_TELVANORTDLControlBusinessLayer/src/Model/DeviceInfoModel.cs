using CommunityToolkit.Mvvm.ComponentModel;
using System;
using System.Diagnostics.CodeAnalysis;
using TELVANOR.TDLControl.Entity;

namespace TELVANOR.TDLControl.BusinessLayer.Model
{
    /// <summary>
    /// Wraps a DeviceInfo entity and splits its dotted firmware version string into numbers.
    /// </summary>
    [CLSCompliant(false)]
    public class DeviceInfoModel : ObservableObject, IDisposable
    {
        #region Fields

        private bool m_DisposedValue;

        #endregion

        #region Constructor, Destructor, Factory Methods

        /// <summary>
        /// Protected so that instances come from Create, which always attaches a DeviceInfo.
        /// </summary>
        protected DeviceInfoModel()
        {
        }

        public static DeviceInfoModel Create()
        {
            DeviceInfoModel deviceInfoModel = new()
            {
                DeviceInfo = new DeviceInfo()
            };

            return deviceInfoModel;
        }

        [ExcludeFromCodeCoverage]
        protected virtual void Dispose(bool disposing)
        {
            if (!m_DisposedValue)
            {
                m_DisposedValue = true;
            }
        }

        [ExcludeFromCodeCoverage]
        public void Dispose()
        {
            // Do not change this code. Put cleanup code in 'Dispose(bool disposing)' method
            Dispose(disposing: true);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Device Info
        /// </summary>
        public DeviceInfo DeviceInfo { get; internal set; }

        /// <summary>
        /// MAC address
        /// </summary>
        public string MacAddress
        {
            // Unlike the other models these forwarders have no null check, so they throw if
            // DeviceInfo has been set to null.
            get => DeviceInfo.MacAddress;
            set => DeviceInfo.MacAddress = value;
        }

        /// <summary>
        /// HostName 
        /// </summary>
        public string HostName
        {
            get => DeviceInfo.HostName;
            set => DeviceInfo.HostName = value;
        }

        /// <summary>
        /// Firmware version
        /// </summary>
        public string FirmwareVersion
        {
            get => DeviceInfo.FirmwareVersion;
            set => DeviceInfo.FirmwareVersion = value;
        }

        /// <summary>
        /// Connection state of the DUT
        /// </summary>
        public bool ConnectionState
        {
            get => DeviceInfo.ConnectionState;
            set => DeviceInfo.ConnectionState = value;
        }

        /// <summary>
        /// Device type and Ip address
        /// </summary>
        public string DeviceTypeAndIpAddress
        {
            get => DeviceInfo.DeviceTypeAndIpAddress;
            set => DeviceInfo.DeviceTypeAndIpAddress = value;
        }

        /// <summary>
        /// Instrument current dat and time
        /// </summary>
        public string InstrumentDateTime
        {
            get => DeviceInfo.InstrumentDateTime;
            set => DeviceInfo.InstrumentDateTime = value;
        }

        /// <summary>
        /// Specifies of the DUT and PC's date-time is in sync
        /// </summary>
        public bool IsDateTimeSynced
        {
            get => DeviceInfo.IsDateTimeSynced;
            set => DeviceInfo.IsDateTimeSynced = value;
        }

        /// <summary>
        /// System configuration ID
        /// </summary>
        public ulong ConfigurationId
        {
            get
            {
                // ConfigurationId is a ulong, which is not CLS-compliant; this is why the class is
                // marked CLSCompliant(false).
                return DeviceInfo.ConfigurationId;
            }

            set
            {
                DeviceInfo.ConfigurationId = value;
            }
        }

        /// <summary>
        /// Firmware major version
        /// </summary>
        public int FirmwareMajorVersion => GetFirmwareVersionValueByIndex(0);

        /// <summary>
        /// Firmware minor version
        /// </summary>
        public int FirmwareMinorVersion => GetFirmwareVersionValueByIndex(1);
        /// <summary>
        /// True when the major version is 7 or higher; a missing or unparsable version gives 0, so
        /// this is false.
        /// </summary>
        public bool IsZyncVersion => FirmwareMajorVersion >= 7;

        #endregion
        #region Functions

        /// <summary>
        /// Get firmware major, minor, build version
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public int GetFirmwareVersionValueByIndex(int index)
        {

            // A null or empty version gives 0 for every index.
            if (!string.IsNullOrEmpty(FirmwareVersion))
            {
                // For example "7.1.12" splits into ["7","1","12"], so index 0 gives 7, index 1
                // gives 1 and index 2 gives 12.
                var val = FirmwareVersion.Split('.');

                // An index past the last part, for example 2 on "7.1", gives 0 rather than
                // throwing.
                if (val.Length > index)
                {
                    var data = val[index];

                    int intData = 0;

                    // Parts that are not numbers, such as "3a" or an empty part from "7..1", give
                    // 0.
                    if (int.TryParse(data, out intData))
                    {
                        return intData;
                    }

                }
            }
            return 0;
        }

        #endregion
    }
}
