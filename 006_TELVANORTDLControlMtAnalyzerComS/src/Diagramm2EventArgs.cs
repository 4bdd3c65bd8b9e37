/*
 * Event payload that bundles a measured spectrum, a simulated spectrum, peak data, the spectral
 * range and a scan ID. At construction it checks whether the maxima of the two spectra agree
 * within Proto.m_similarity_tolerance. Both similarity flags come from the same expression, so
 * IsVerySimilar and IsVeriSimilar always hold the same value.
 */
using System;
using System.Linq;

namespace mtAnalyzerCom
{
    using static Proto;

    public class Diagramm2EventArgs : EventArgs
    {
        private readonly float[] m_measurement;
        private readonly float[] m_simulation;
        private readonly bool m_IsVerySimilar;
        private readonly bool m_IsVerisimilar;
        private readonly TPeakData[] m_peakdata;
        private readonly TSpecRange m_SpecRange;
        private readonly uint m_ScanID;

        public Diagramm2EventArgs(float[] meas, float[] sim, TPeakData[] peakdata, TSpecRange specrange, uint ScanID)
        {
            m_measurement = meas;
            m_simulation = sim;
            m_peakdata = peakdata;
            m_IsVerySimilar = false;
            m_IsVerisimilar = false;
            m_SpecRange = specrange;
            m_ScanID = ScanID;

            // Empty arrays leave both flags false, and a null array throws here. If the measured
            // maximum is 0, the ratio becomes Infinity or NaN and both flags stay false.
            if (meas.Length > 0 && sim.Length > 0)
            {
                // Example: a simulated max of 1.1 and a measured max of 1.0 give |1.1 - 1| = 0.1
                // <= 0.15, so the spectra count as similar; 1.2 against 1.0 gives 0.2, which does
                // not.
                m_IsVerySimilar = Math.Abs((double)sim.Max() / meas.Max() - 1.0) <= m_similarity_tolerance;
                m_IsVerisimilar = Math.Abs((double)sim.Max() / meas.Max() - 1.0) <= m_similarity_tolerance;
            }
        }

        public float[] Measurement {  get { return m_measurement; } }
        public float[] Simulation { get { return m_simulation; } }
        public bool IsVerySimilar { get { return m_IsVerySimilar; } }
        public bool IsVeriSimilar { get { return m_IsVerisimilar; } }
        public uint ScanID { get { return m_ScanID; } }
        public TSpecRange SpectralRange { get { return m_SpecRange; } }
        public TPeakData[] PeakData { get { return m_peakdata; } }
    }
}
