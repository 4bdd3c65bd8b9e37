/*
 * Event payload for one analysis result together with its environment settings: the TResultParam
 * struct, a detailed status word, the selector chosen for pressure and for temperature, and the
 * optical path length. The gas name is copied out of the result at construction, so GasName does
 * not follow later edits to ResultParam.
 */
using System;

namespace mtAnalyzerCom
{
    using static Proto;

    /// <summary>
    /// One value of this enum is stored for pressure (selectP) and one for temperature (selectT).
    /// </summary>
    public enum selector { isfixed, isExternal, isSpectral}
    
    public class EnvEventArgs2 : EventArgs
    {
        private readonly double m_path_length_mm;
        private readonly selector m_pressureSelector;
        private readonly selector m_tempSelector;
        private readonly uint m_detailedStatus;
        private readonly string m_gasname;
        TResultParam m_ResultParam;

        public EnvEventArgs2(double PathLength_cm, selector selectP, selector selectT, uint status, TResultParam ResultParam)
        {
            m_ResultParam = ResultParam;

            m_gasname = m_ResultParam.gasname;
            // The path length arrives in centimetres but is stored and returned by PathLength in
            // millimetres, e.g. 2.5 cm becomes 25.0 mm.
            m_path_length_mm = 10.0 * PathLength_cm;
            m_pressureSelector = selectP;
            m_tempSelector = selectT;
            m_detailedStatus = status;
        }

        public TResultParam ResultParam { get { return m_ResultParam; } }
        public string GasName { get { return m_gasname; } }
        public uint DetailedStatus { get { return m_detailedStatus; } }
        public double PathLength { get { return m_path_length_mm; } }
        public selector selectP { get { return m_pressureSelector; } }
        public selector selectT { get { return m_tempSelector; } }
    }
}
