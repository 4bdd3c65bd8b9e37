namespace TELVANOR.TDLControl.Common
{
    public static class StorageSpaceConverter
    {
        /// <summary>
        /// Whole megabytes (1024 * 1024 bytes) in the byte count.
        /// </summary>
        public static long ConvertToMB(long bytes) => bytes / (1024 * 1024);
    }
}
