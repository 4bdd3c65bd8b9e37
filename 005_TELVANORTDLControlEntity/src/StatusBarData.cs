namespace TELVANOR.TDLControl.Entity
{
    /// <summary>
    /// Class to store StatusBar data values
    /// </summary>
    public class StatusBarData
    {
        /// <summary>
        /// string variable to store alarm value
        /// </summary>
        private string alarmValue = string.Empty;

        /// <summary>
        /// bool variable to store is final value or Not
        /// </summary>
        private bool isFinal = false;

        /// <summary>
        /// double variable to store Progress percentage
        /// </summary>
        private double progressPercent = 0;

        /// <summary>
        /// string variable to store title text
        /// </summary>
        private string titleText = string.Empty;

        /// <summary>
        /// Gets or sets the Alarm value
        /// </summary>
        public string AlarmValue
        {
            get
            {
                return alarmValue;
            }
            set
            {
                // Any string is accepted, including null. It defaults to empty.
                alarmValue = value;
            }
        }

        /// <summary>
        /// Gets or sets the IsFinal State.
        /// </summary>
        public bool IsFinal
        {
            get
            {
                return isFinal;
            }
            set
            {
                // This flag is independent of ProgressPercent. Setting it does not set progress to
                // complete.
                isFinal = value;
            }
        }

        /// <summary>
        /// Gets or sets the Progress Percent status value.
        /// </summary>
        public double ProgressPercent
        {
            get { return progressPercent; }
            // The value is stored as given. Nothing here keeps it between 0 and 100.
            set { progressPercent = value; }
        }

        /// <summary>
        /// Gets or sets the title text.
        /// </summary>
        public string TitleText
        {
            get
            {
                return titleText;
            }
            set
            {
                titleText = value;
            }
        }
    }
}
