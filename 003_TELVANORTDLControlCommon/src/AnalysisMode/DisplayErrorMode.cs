namespace TELVANOR.TDLControl.Common.AnalysisMode
{
    using System;

    using TELVANOR.TDLControl.Common.Enums;

    /// <summary>
    /// Marked not CLS compliant, so languages that require CLS compliance are not guaranteed to be
    /// able to use this type.
    /// </summary>
    [CLSCompliant(false)]
    public class DisplayErrorMode
    {
        #region Fields

        private EnumErrorMode enumErrorMode;
        private string errorText;

        #endregion Fields

        #region Public Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="DisplayErrorMode"/> class.
        /// </summary>
        /// <param name="enumErrorMode">The enum error mode.</param>
        /// <param name="errorText">The error text.</param>
        public DisplayErrorMode(EnumErrorMode enumErrorMode, string errorText)
        {
            // Assigns through the properties, so any logic added to the setters also runs at
            // construction.
            this.EnumErrorMode = enumErrorMode;
            // A null error text is accepted as is.
            this.ErrorText = errorText;
        }

        #endregion Public Constructors

        #region Public Properties

        /// <summary>
        /// Gets or sets the enum error mode.
        /// </summary>
        /// <value>The enum error mode.</value>
        public EnumErrorMode EnumErrorMode
        {
            get
            {
                return this.enumErrorMode;
            }

            set
            {
                this.enumErrorMode = value;
            }
        }

        /// <summary>
        /// Gets or sets the error text.
        /// </summary>
        /// <value>The error text.</value>
        public string ErrorText
        {
            get
            {
                return this.errorText;
            }

            set
            {
                this.errorText = value;
            }
        }

        #endregion Public Properties
    }
}
