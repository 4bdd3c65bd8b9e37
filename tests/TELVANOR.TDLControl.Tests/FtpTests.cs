using System;
using System.IO;
using System.Net.Sockets;
using TELVANOR.TDLControl.DeviceLayer;
using Xunit;

namespace TELVANOR.TDLControl.Tests
{
    /// <summary>
    /// FtpHelper against the local vsftpd that .ci/run starts on 127.0.0.1 with FtpHelper's "logging"
    /// account; the tests write the files into that account's home.
    /// </summary>
    public class FtpTests
    {
        private const string Host = "127.0.0.1";
        private const string Home = "/home/logging";
        private const string Current = "Mar  2 10:00:01 tdl: current\n";
        private const string Rotated = "Mar  1 09:00:01 tdl: rotated\n";

        public FtpTests()
        {
            try
            {
                using (new TcpClient(Host, 21)) { }
            }
            catch (SocketException)
            {
                throw new InvalidOperationException("No FTP server answers on 127.0.0.1:21: .ci/run installs vsftpd, adds FtpHelper's account and starts it.");
            }
        }

        private static void Write(string fileName, string text)
        {
            File.WriteAllText(Path.Combine(Home, fileName), text);
        }

        [Fact]
        public void SysLogIsTheCurrentLogThenTheRotatedOneAndSkipsAMissingFile()
        {
            Write("syslog", Current);
            Write("syslog.1", Rotated);

            Assert.Equal(Current + Rotated, FtpHelper.GetSysLog(Host));
            Assert.Equal(Current, FtpHelper.GetSysLogOnly(Host));

            File.Delete(Path.Combine(Home, "syslog"));
            Assert.Equal(Rotated, FtpHelper.GetSysLog(Host));
            Assert.Equal(string.Empty, FtpHelper.GetSysLogOnly(Host));
        }

        [Fact]
        public void DataLoggingFetchesTheLogFileItNames()
        {
            // DataLoggingViewModel.GetLogFiles asks for "syslog" or "syslog.1"; the diagnostic export
            // also asks for "syslog.2" and "syslog.3" and writes out only what came back.
            Write("syslog", Current);
            Write("syslog.1", Rotated);
            File.Delete(Path.Combine(Home, "syslog.3"));

            Assert.Equal(Current, FtpHelper.GetSysLogOnly(Host, "syslog"));
            Assert.Equal(Rotated, FtpHelper.GetSysLogOnly(Host, "syslog.1"));
            Assert.Equal(string.Empty, FtpHelper.GetSysLogOnly(Host, "syslog.3"));
        }
    }
}
