/*
 * Holds the details of a connection event: MAC address, host name, version and a boolean state,
 * all set by the constructor and each replaceable later through its property.
 */
using System;

namespace mtAnalyzerCom
{
    public class ConnectEventArgs
    {
        /// <summary>
        /// The MAC address is kept as a 64-bit unsigned number, not as text.
        /// </summary>
        private ulong macAddress;
        private string hostname;
        private string version;
        private bool state;

        /// <summary>
        /// Arguments are stored unchanged, so null strings stay null.
        /// </summary>
        public ConnectEventArgs(ulong macAddress, string hostname, string version, bool state)
        {
            this.macAddress = macAddress;
            this.hostname = hostname;
            this.version = version;
            this.state = state;
        }

        public ulong MacAddress
        {
            get { return macAddress; }
            set { macAddress = value; }
        }

        public string Hostname
        {
            get { return hostname; }
            set { hostname = value; }
        }

        public string Version
        {
            get { return version; }
            set { version = value; }
        }

        public bool State
        {
            get { return state; }
            set { state = value; }
        }
    }
}
