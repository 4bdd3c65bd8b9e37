/*
 * Event payload holding a probe spectrum, a reference (baseline) spectrum and the number of
 * co-added scans. The arrays are stored by reference, so later changes by the caller show through
 * the getters.
 */
using System;

namespace mtAnalyzerCom
{
    public class RawdataEventArgs : EventArgs
    {
        private readonly float[] m_rawdata;
        private readonly float[] m_baseline;
        private readonly uint m_Coadded_Scans;

        public RawdataEventArgs(float[] rawdata, float[] baseline, uint coadded_scans)
        {
            m_rawdata = rawdata;
            m_baseline = baseline;
            m_Coadded_Scans = coadded_scans;
        }
        public float[] Rawdata_Probe { get { return m_rawdata; } }
        public float[] Rawdata_Reference { get { return m_baseline; } }
        public uint CoaddedScans { get { return m_Coadded_Scans; } }
    }
}
