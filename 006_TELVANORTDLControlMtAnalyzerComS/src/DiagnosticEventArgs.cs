/*
 * Event payload that carries one TRegisters snapshot, stored at construction and returned by
 * TDL_Diagnostic as a struct copy.
 */
using System;

namespace mtAnalyzerCom
{
    using static Proto;
    public class DiagnosticEventArgs : EventArgs
    {
        TRegisters m_registers;
        public DiagnosticEventArgs(TRegisters regs)
        {
            m_registers = regs;
        }

        public TRegisters TDL_Diagnostic
        {
            get { return m_registers; }
        }
    }
}
