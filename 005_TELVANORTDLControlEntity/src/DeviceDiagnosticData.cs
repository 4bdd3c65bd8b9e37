namespace TELVANOR.TDLControl.Entity
{
    /// <summary>
    /// Holds device identity strings for the diagnostic view. Every field starts as an empty string
    /// and accepts any value, including null.
    /// </summary>
    public class DeviceDiagnosticData
    {
        /// <summary>
        /// string variable for SerialNumberValue.
        /// </summary>
        private string serialNumberValue = string.Empty;

        /// <summary>
        /// string variable for ArticleNumberValue.
        /// </summary>
        private string articleNumberValue = string.Empty;

        /// <summary>
        /// string variable for OrderNumberValue.
        /// </summary>
        private string orderNumberValue = string.Empty;

        /// <summary>
        /// string variable for SerialShaftValue.
        /// </summary>
        private string serialShaftValue = string.Empty;

        /// <summary>
        /// string variable for ProductionState.
        /// </summary>
        private string productionStateLabel = string.Empty;

        /// <summary>
        /// string variable for ProductionStateValue.
        /// </summary>
        private string productionStateValue = string.Empty;

        /// <summary>
        /// Gets or sets the SerialNumber value.
        /// </summary>
        public string SerialNumberValue
        {
            get
            {
                return serialNumberValue;
            }
            set
            {
                // The value is stored as text, exactly as assigned.
                serialNumberValue = value;
            }
        }

        /// <summary>
        /// Gets or sets the ArticleNumber value.
        /// </summary>
        public string ArticleNumberValue
        {
            get
            {
                return articleNumberValue;
            }
            set
            {
                articleNumberValue = value;
            }
        }

        /// <summary>
        /// Gets or sets the OrderNumber value.
        /// </summary>
        public string OrderNumberValue
        {
            get
            {
                return orderNumberValue;
            }
            set
            {
                orderNumberValue = value;
            }
        }

        /// <summary>
        /// Gets or sets the SerialShaft value.
        /// </summary>
        public string SerialShaftValue
        {
            get
            {
                return serialShaftValue;
            }
            set
            {
                serialShaftValue = value;
            }
        }

        /// <summary>
        /// Gets or sets the ProductionState.
        /// </summary>
        public string ProductionStateLabel
        {
            get
            {
                return productionStateLabel;
            }
            set
            {
                // The label and its value are kept as two separate strings. Nothing here keeps
                // them in step.
                productionStateLabel = value;
            }
        }

        /// <summary>
        /// Gets or sets the ProductionStateValue.
        /// </summary>
        public string ProductionStateValue
        {
            get
            {
                return productionStateValue;
            }
            set
            {
                productionStateValue = value;
            }
        }
    }
}
