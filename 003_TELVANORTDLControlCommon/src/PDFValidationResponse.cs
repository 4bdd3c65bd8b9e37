namespace TELVANOR.TDLControl.Common
{
    /// <summary>
    /// One row of the report's summary table: an error code and the action to take.
    /// </summary>
    public class PDFValidationResponse
    {
        public PDFValidationResponse(string errorCode, string message, bool isWarning)
        {
            ErrorCode = errorCode;
            Message = message;
            IsError = !isWarning;
        }

        public string ErrorCode { get; }

        public string Message { get; }

        /// <summary>
        /// Errors are drawn in red, warnings in blue.
        /// </summary>
        public bool IsError { get; }
    }
}
