namespace TELVANOR.TDLControl.Common.Chart
{
    /// <summary>
    /// class for the coordinates for drawing the peak annotations on the general peak analysis chart.
    /// </summary>
    public class PeakAnnotation
    {
        #region Public Properties

        /// <summary>
        /// Gets or sets the content.
        /// </summary>
        /// <value>The content.</value>
        public string Content { get; set; }

        /// <summary>
        /// Gets or sets the x value
        /// </summary>
        public double XValue { get; set; }

        /// <summary>
        /// Gets or sets the y value.
        /// </summary>
        /// <value>The y value.</value>
        public double YValue { get; set; }

        /// <summary>
        /// Gets or sets the length of the connector.
        /// </summary>
        /// <value>The length of the connector.</value>
        public double ConnectorLength { get; set; }

        /// <summary>
        /// Gets or sets the angle.
        /// </summary>
        /// <value>The angle.</value>
        public double Angle { get; set; }

        #endregion Public Properties

        #region Public Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="PeakAnnotation"/> class.
        /// </summary>
        /// <param name="content">The content.</param>
        /// <param name="xVal">The x val.</param>
        /// <param name="yVal">The y VAL.</param>
        /// <param name="connectorLength">The connector content.</param>
        /// <param name="angle">The angle content.</param>
        public PeakAnnotation(string content, double xVal, double yVal, double connectorLength, double angle)
        {
            // Stores the values as given, with no range check; Angle and ConnectorLength are taken
            // in whatever units the chart that draws the annotation uses.
            this.Content = content;
            // XValue and YValue are in chart data coordinates, which lets the annotation attach to
            // a peak.
            this.XValue = xVal;
            this.YValue = yVal;
            this.ConnectorLength = connectorLength;
            this.Angle = angle;
        }

        #endregion Public Constructors
    }
}
