using System;

namespace TELVANOR.TDLControl.Entity
{
    /// <summary>
    /// Class to store the device Info
    /// </summary>
    public class DeviceInfo
    {
        /// <summary>
        /// bool variable to store Connection state of the device
        /// </summary>
        private bool connectionState = false;

        /// <summary>
        /// bool variable to store DateTime sync state before enabling start measurement
        /// </summary>
        private bool isDateTimeSynced = false;

        /// <summary>
        /// ulong variable to store configuration Id
        /// </summary>
        private ulong configurationId = 0;

        /// <summary>
        /// string variable to store Macaddress
        /// </summary>
        private string macAddress = string.Empty;

        /// <summary>
        /// string variable to store hostName
        /// </summary>
        private string hostName = string.Empty;

        /// <summary>
        /// string variable to store firmwareVersion
        /// </summary>
        private string firmwareVersion = string.Empty;

        /// <summary>
        /// string variable to store deviceTypeAndIpAddress
        /// </summary>
        private string deviceTypeAndIpAddress = string.Empty;

        /// <summary>
        /// string variable to store instrumentDateTime
        /// </summary>
        private string instrumentDateTime = string.Empty;

        /// <summary>
        /// Gets or sets the  MacAddress
        /// </summary>
        public string MacAddress
        {
            get
            {
                return macAddress;
            }
            set
            {
                macAddress = value;
            }
        }

        /// <summary>
        /// Gets or sets the  device hostName
        /// </summary>
        public string HostName
        {
            get
            {
                return hostName;
            }
            set
            {
                hostName = value;
            }
        }

        /// <summary>
        /// Gets or sets the device firmwareVersion
        /// </summary>
        public string FirmwareVersion
        {
            get
            {
                return firmwareVersion;
            }
            set
            {
                firmwareVersion = value;
            }
        }

        /// <summary>
        /// Gets or sets the Connection state
        /// </summary>
        public bool ConnectionState
        {
            get
            {
                return connectionState;
            }
            set
            {
                connectionState = value;
            }
        }

        /// <summary>
        /// Gets or sets the device type and IpAddress of the device
        /// </summary>
        public string DeviceTypeAndIpAddress
        {
            get
            {
                return deviceTypeAndIpAddress;
            }
            set
            {
                deviceTypeAndIpAddress = value;
            }
        }

        /// <summary>
        /// Gets or sets the instrument DateTime of the device
        /// </summary>
        public string InstrumentDateTime
        {
            get
            {
                return instrumentDateTime;
            }
            // The date and time are kept as text, exactly as assigned, and are not parsed here.
            set
            {
                instrumentDateTime = value;
            }
        }

        /// <summary>
        /// Gets or sets the DateTime sync status of the device 
        /// </summary>
        public bool IsDateTimeSynced
        {
            get
            {
                return isDateTimeSynced;
            }
            // This only records the flag. Nothing in this class resets it when ConnectionState
            // becomes false.
            set
            {
                isDateTimeSynced = value;
            }
        }

        /// <summary>
        /// Gets or sets the ConfigurationId 
        /// </summary>
        public ulong ConfigurationId
        {
            get
            {
                return configurationId;
            }
            set
            {
                // It defaults to 0 until a value is assigned, so 0 cannot be told apart from an ID
                // that was never set.
                configurationId = value;
            }
        }
    }
}
