/*
 * Downloads device system log text over FTP and returns it as one string. Each public method opens
 * its own FtpClient with the fixed user name and password fields, connects, and reads each wanted
 * file that exists on the server into a StringBuilder. It then disconnects and returns the text. A
 * null or empty host falls back to the default address field, and missing files add nothing, so
 * the result can be an empty string.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using FluentFTP;

namespace TELVANOR.TDLControl.DeviceLayer
{
    public static class FtpHelper
    {
        /// <summary>
        /// File names are sent to the server as plain relative names, so they resolve against the
        /// FTP session's starting directory.
        /// </summary>
        private static string sysLogFileName = "syslog";
        private static string sysLogFile1Name = "syslog.1";
        private static string userCredentials = "logging";
        private static string userLogon = "<ftp-password>";
        private static string ipAddress = "169.254.254.1";

        public static string GetSysLog(string hostName)
        {
            StringBuilder sysLog = new StringBuilder();
            if (string.IsNullOrEmpty(hostName))
            {
                hostName = ipAddress;
            }

            // The rotated file is read after the current one, so its text follows in the result.
            // No separator is inserted, so if "syslog" lacks a final newline, its last line runs
            // into the first line of "syslog.1".
            IList<string> syLogfileNames = new List<string>() { sysLogFileName, sysLogFile1Name };

            using (FtpClient conn = new FtpClient(hostName,userCredentials, userLogon))
            {
                // Connection and read errors are not caught here. They propagate to the caller
                // after the using block disposes the client.
                conn.Connect();
                foreach (var fileName in syLogfileNames)           
                {
                    if (conn.FileExists(fileName))
                    {
                        using (var stream = conn.OpenRead(fileName))
                        {
                            // StreamReader decodes as UTF-8 unless the stream starts with another
                            // byte-order mark. Closing the reader also closes the FTP stream
                            // before the inner using disposes it.
                            StreamReader reader = new StreamReader(stream);
                            sysLog.Append(reader.ReadToEnd());
                            reader.Close();
                        }
                    }
                }

                conn.Disconnect();
            }

            return sysLog.ToString();
        }

        /// <summary>
        /// Same flow as GetSysLog, but the list holds only the current log. Rotated entries in
        /// "syslog.1" are not returned.
        /// </summary>
        public static string GetSysLogOnly(string hostName)
        {
            StringBuilder sysLog = new StringBuilder();
            if (string.IsNullOrEmpty(hostName))
            {
                hostName = ipAddress;
            }

            IList<string> syLogfileNames = new List<string>() { sysLogFileName};

            using (FtpClient conn = new FtpClient(hostName, userCredentials, userLogon))
            {
                conn.Connect();
                foreach (var fileName in syLogfileNames)
                {
                    if (conn.FileExists(fileName))
                    {
                        using (var stream = conn.OpenRead(fileName))
                        {
                            StreamReader reader = new StreamReader(stream);
                            sysLog.Append(reader.ReadToEnd());
                            reader.Close();
                        }
                    }
                }

                conn.Disconnect();
            }

            return sysLog.ToString();
        }

        /// <summary>
        /// Reads one caller-named file instead of the fixed log names. If the server reports that
        /// the file does not exist, the result is an empty string rather than an error.
        /// </summary>
        public static string GetSysLogOnly(string hostName, string fileName)
        {
            StringBuilder sysLog = new StringBuilder();
            if (string.IsNullOrEmpty(hostName))
            {
                hostName = ipAddress;
            }

            using (FtpClient conn = new FtpClient(hostName, userCredentials, userLogon))
            {
                conn.Connect();
                // The existence check runs before OpenRead, so a missing file skips the read and
                // the session still ends with Disconnect.
                if (conn.FileExists(fileName))
                {
                    using (var stream = conn.OpenRead(fileName))
                    {
                        StreamReader reader = new StreamReader(stream);
                        sysLog.Append(reader.ReadToEnd());
                        reader.Close();
                    }
                }

                conn.Disconnect();
            }

            return sysLog.ToString();
        }
    }
}
