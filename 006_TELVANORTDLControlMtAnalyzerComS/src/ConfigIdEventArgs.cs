/*
 * Carries a configuration ID as event data, set once by the constructor and exposed read-only
 * afterwards.
 */
using System;

namespace mtAnalyzerCom
{
    public class ConfigIdEventArgs : EventArgs
    {
        private readonly ulong m_NewConfID;

        public ConfigIdEventArgs(ulong newID)
        {
            this.m_NewConfID = newID;
        }

        public ulong ConfigurationID
        {
            get { return this.m_NewConfID; }
        }
    }
}
