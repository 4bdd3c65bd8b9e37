/*
 * Mutable record of one peak in which every value is kept as a string.
 */
namespace TELVANOR.TDLControl.Common
{
    public class PeakHistory
    {
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public string DisplayName
        {
            get { return displayName; }
            set { displayName = value; }
        }

        /// <summary>
        /// Name and DisplayName start as empty strings, while the four position and amplitude
        /// fields stay null until set. A reflection-based export that turns null into an empty cell
        /// therefore treats both cases alike.
        /// </summary>
        private string name = string.Empty;
        private string displayName = string.Empty;
        /// <summary>
        /// Underscored names such as Pos_nm become the column headers when reflection reads the
        /// property names.
        /// </summary>
        private string pos_nm;
        private string amplitude;
        private string pos_cm;
        private string scan_pos;

        public PeakHistory()
        {
        }

        public string Pos_nm
        {
            get { return pos_nm; }
            set { pos_nm = value; }
        }

        public string Amplitude
        {
            get { return amplitude; }
            set { amplitude = value; }
        }

        public string Pos_cm
        {
            get { return pos_cm; }
            set { pos_cm = value; }
        }

        public string Scan_Pos
        {
            get { return scan_pos; }
            set { scan_pos = value; }
        }
    }
}
