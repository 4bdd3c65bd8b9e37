/*
 * Progress report that carries a title plus an actual and a target count; the constructor takes
 * the actual value before the target.
 */
using System;

namespace mtAnalyzerCom
{
    public class ProgressEventArgs : EventArgs
    {
        private readonly string m_title;
        private readonly uint m_setValue;
        private readonly uint m_actValue;

        public ProgressEventArgs(string title, uint act, uint set)
        {
            m_title = title;
            m_setValue = set;
            m_actValue = act;
        }

        public bool IsFinal { get { return m_actValue >= m_setValue; } }
        /// <summary>
        /// This is computed in double, so a target of 0 gives Infinity or NaN instead of throwing,
        /// while IsFinal is then true. Example: 3 of 4 gives 75.0.
        /// </summary>
        public double ProgressPercent { get { return m_actValue * 100.0 / m_setValue; } }

        public string Title { get { return m_title; } }
    }
}
