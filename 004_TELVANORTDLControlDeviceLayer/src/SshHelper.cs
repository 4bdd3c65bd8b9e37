/*
 * Runs shell commands on a device over SSH. It reads or sets the device's UTC clock, installs and
 * starts a data-collection script from an archive, and rewrites a network configuration file.
 * Every method opens its own SshClient with the fixed root login, runs its commands in sequence
 * and disconnects. The two date methods let exceptions propagate, while the other two catch any
 * exception and return false.
 */
using System;
using System.Globalization;
using System.Net;
using Renci.SshNet;
using TELVANOR.TDLControl.Common;

namespace TELVANOR.TDLControl.DeviceLayer
{
    public static class SshHelper
    {
        //Login Details
        const string SshUid = "root";
        const string SshCredential = "<ssh-password>";
        const string LinuxUTCDateTimeCommand = "date -u ";

        /// <summary>
        /// Field order is month, day, hour, minute, two-digit year, then seconds after a dot,
        /// matching the argument form that "date" accepts for setting the clock.
        /// </summary>
        private const string LinuxUTCDateTimeFormat = "MMddHHmmyy.ss";
        /// <summary>
        /// %F' '%T prints year-month-day, a space, then hours:minutes:seconds, a form
        /// DateTime.Parse reads with the invariant culture.
        /// </summary>
        private static string LinuxUTCGetDateTimeCommand = "date -u  +%F' '%T";

        public static DateTime GetDateAndTime(string hostName)
        {
            using (var client = new SshClient(hostName,SshUid, SshCredential))
            {
                client.Connect();
                // Result holds the command's standard output text.
                string rawResult = client.RunCommand(LinuxUTCGetDateTimeCommand).Result;
                client.Disconnect();

                // AssumeUniversal together with AdjustToUniversal returns a value of kind Utc
                // without shifting it, because date -u already printed UTC.
                return DateTime.Parse(rawResult.Replace("\n+", ""), CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal);
            }
        }


        public static DateTime SyncDateAndTime(string hostName)
        {

            // The host PC's local time is converted to UTC, so the device clock is set in UTC
            // regardless of the PC's time zone.
            var dt = DateTime.Now;

            var utc = dt.ToUniversalTime();
            var utcText = "\"" + utc.ToString(LinuxUTCDateTimeFormat, CultureInfo.InvariantCulture)+ "\"";
            // The formatted value is also written to the console output.
            System.Console.WriteLine(utcText);
            using (var client = new SshClient(hostName, SshUid, SshCredential))
            {
                client.Connect();
                // The result of setting the clock is not read. The returned value is the device
                // time read back afterwards, which lets callers compare it with their own clock.
                client.RunCommand("date -u  " + utcText);
                string rawResult = client.RunCommand(LinuxUTCGetDateTimeCommand).Result;
                client.Disconnect();

                dt = DateTime.Parse(rawResult.Replace("\n+", ""), CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal);
            }

            return dt;
        }

        /// <summary>
        /// The archive must already be in /home/update on the device, because this method only
        /// extracts it there and does not upload it.
        /// </summary>
        public static bool ExecuteTDL3BatchFile(string ipAddress, string inputZipFileName, string outputTDL3Filename,double collectTime)
        {
            using (var client = new SshClient(ipAddress, SshUid, SshCredential))
            {
                try
                {
                    client.Connect();
                    // Each RunCommand runs in its own shell, so the cd does not carry over. That
                    // is why the later commands use absolute paths; && makes tar run only if the
                    // cd succeeded.
                    client.RunCommand("cd /home/update/ && tar -xf " + ShellQuote(inputZipFileName));

                    // The archive is expected to unpack a tdl3Collect folder holding both scripts.
                    // They are moved into /etc/init.d and made executable with mode 755.
                    client.RunCommand(@"mv /home/update/tdl3Collect/alsd_tdl3 /etc/init.d/");
                    client.RunCommand(@"chmod 755 /etc/init.d/alsd_tdl3");
                    client.RunCommand(@"mv /home/update/tdl3Collect/collect_tdl3_loop.sh /etc/init.d/");
                    client.RunCommand(@"chmod 755 /etc/init.d/collect_tdl3_loop.sh");
                    // Removes the extracted folder and then the archive itself, both addressed
                    // under /home/update.
                    client.RunCommand("rm -r /home/update/tdl3Collect");
                    client.RunCommand("rm -r " + ShellQuote("/home/update/" + inputZipFileName));

                    // collectTime is formatted with the invariant culture, so a fractional value
                    // always uses a dot as decimal separator.
                    string command = string.Format(CultureInfo.InvariantCulture, "/etc/init.d/alsd_tdl3 start {0}s {1}", collectTime, ShellQuote(outputTDL3Filename));
                    // For example, collectTime 2.5 and "out.tdl3" produce: /etc/init.d/alsd_tdl3
                    // start 2.5s 'out.tdl3'.
                    client.RunCommand(command);

                    client.Disconnect();
                    return true;
                }
                catch
                {
                    // Only exceptions, such as a failed connect, yield false. Exit codes of the
                    // remote commands are not read, so a failing command alone still returns true.
                    return false;
                }
            }
            
        }

        public static bool SecondaryIPAddressChange(string ipAddressToConnect,string ipAddressToAdd,string subnetMask)
        {
            try
            {
                IPAddress parsedAddress;
                // parsedAddress is reused only as an out target. The check just requires both
                // strings to parse as IP addresses.
                if (!IPAddress.TryParse(ipAddressToAdd, out parsedAddress) || !IPAddress.TryParse(subnetMask, out parsedAddress))
                {
                    return false;
                }

                string ipFilePath = @"/etc/mtnetwork";
                string command= @"sed -i '2i " +@"ifconfig eth0:2 "+ ipAddressToAdd + @" netmask " + subnetMask +@"' "+ ipFilePath + @"  && sed -i '3,$d' "+ipFilePath;
                using (var client = new SshClient(ipAddressToConnect, SshUid, SshCredential))
                {
                    client.Connect();                    
                    client.RunCommand(command);
                    client.Disconnect();
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        private static string ShellQuote(string value)
        {
            // Wraps the value in single quotes and turns each embedded quote into '\'' so the
            // shell keeps it literal. For example, O'x becomes 'O'\''x', and null becomes ''.
            return "'" + (value ?? string.Empty).Replace("'", "'\\''") + "'";
        }

    }
}
