using System;
using System.Security.Policy;
using System.Reflection;
using System.IO;

namespace TELVANOR.TDLControl.Common
{
    public static class FilePathAdapter
    {
        private static string GetCurrentExecutingDirectory()
        {
            string currentDirPath = string.Empty;
            Assembly assem = System.Reflection.Assembly.GetExecutingAssembly();
            if (assem != null)
            {
                // Use CODEBASE instead of LOCATION because we need directory accessible by shadow-copy/acSeparate.exe
                // Shadow copy's copy all files to a directory within ..Synerex\TDL\Application directory, in that case LOCATION
                // property will return folder pointing to shadow copy directory
                Uri uri = new Uri(assem.CodeBase);
                // LocalPath turns the file URI into a plain path; GetDirectoryName then removes
                // the assembly file name.
                currentDirPath = System.IO.Path.GetDirectoryName(uri.LocalPath);
            }
            return currentDirPath;
        }

        private static string _BaseClientPath =
           string.Empty;

        public static string BaseClientPath
        {
            get
            {
                // Loaded lazily and cached. Setting the path to null or empty makes the next read
                // fall back to the assembly directory again.
                if (string.IsNullOrEmpty(_BaseClientPath))
                {
                    _BaseClientPath = GetCurrentExecutingDirectory();
                }
                return _BaseClientPath;
            }

            set { _BaseClientPath = value; }
        }


        /// <summary>
        /// File path setting to read Log file
        /// </summary>
        public static string LogFilePath
        {
            get
            {
                // A fixed shared location under the 32-bit Common Files folder, the same for every
                // user and independent of BaseClientPath.
                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFilesX86),
                    "Synerex Alnolor",
                    "TDL",
                    "Application",
                    "TDL-Log.txt");
            }
        }
        public static string TempTDLPath
        {
            get
            {
                // Lies under the temp folder of the current user, so each user gets a separate
                // export folder.
                return Path.Combine(System.IO.Path.GetTempPath(), "Synerex Alnolor", "TDL", "TempTDLExport");
            }
        }
    }
}
