namespace TELVANOR.TDLControl.Common.Exceptions
{
    /// <summary>
    /// The possible return codes for a console program.
    /// </summary>
    public static class ExitCode
    {
        /// <summary>
        /// Gets the return code for generic error.
        /// </summary>
        public static int GeneralError
        {
            // A nonzero code marks a failed run; callers compare against these values rather than
            // literals.
            get { return 1; }
        }
        /// <summary>
        /// Gets the return code for Success.
        /// </summary>
        public static int Success
        {
            get { return 0; }
        }
    }
}
