using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading;
using mtAnalyzerCom;
using Xunit;
using static mtAnalyzerCom.Proto;

namespace TELVANOR.TDLControl.Tests
{
    public class DeviceSimulatorTests : IDisposable
    {
        private readonly DeviceCommunication device = new DeviceCommunication();
        private readonly List<object> events = new List<object>();

        public DeviceSimulatorTests()
        {
            device.RaiseConnectEvent += (s, e) => events.Add(e);
            device.RaiseConfigurationIdEvent += (s, e) => events.Add(e);
        }

        public void Dispose()
        {
            device.SetEthernetDevice(string.Empty);
            device.exitIPC();
        }

        /// <summary>
        /// Connects as the device info screen does: the listed target's address, then the selected interface.
        /// </summary>
        private TFIO_InfoPacket Connect()
        {
            var target = device.GetTargetInfoList()[0];
            device.strSelectedIP = new IPAddress(target.u32IpAddr).ToString();
            Assert.True(device.SetEthernetDevice(device.GetActiveInterfaceList().First(i => i.m_isSelected).m_Id));
            return target;
        }

        [Theory]
        [InlineData(1.1f, true)]
        [InlineData(1.5f, false)]
        public void Diagramm2FlagsSimilarityOfPeakHeights(float simulatedMax, bool similar)
        {
            var args = new Diagramm2EventArgs(new[] { 0.2f, 1.0f }, new[] { 0.1f, simulatedMax }, new TPeakData[0], new TSpecRange(), 7);

            Assert.Equal(similar, args.IsVerySimilar);
            Assert.Equal(similar, args.IsVeriSimilar);
        }

        [Fact]
        public void ConnectByListedInterfaceRaisesConnectThenConfigurationId()
        {
            var target = Connect();

            var connect = Assert.IsType<ConnectEventArgs>(events[0]);
            Assert.True(connect.State);
            Assert.Equal(device.strSelectedIP, connect.Hostname);
            Assert.Equal(target.Version, connect.Version);
            Assert.True(Assert.IsType<ConfigIdEventArgs>(events[1]).ConfigurationID > 0);

            Assert.True(device.SetEthernetDevice(string.Empty));
            Assert.False(Assert.IsType<ConnectEventArgs>(events[2]).State);
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void WrittenParameterIsReadBackAndOnlyFlashSurvivesReconnect(bool isPermanent)
        {
            Connect();
            device.GetTDLParam_float("O-Laenge [cm]", out var original);
            var value = original + 17f;

            Assert.True(device.SetTDLParam_float("O-Laenge [cm]", ref value, isPermanent));
            Assert.IsType<ConfigIdEventArgs>(events.Last());
            Assert.True(device.GetTDLParam_float("O-Laenge [cm]", out var read));
            Assert.Equal(value, read);

            device.SetEthernetDevice(string.Empty);
            Connect();
            device.GetTDLParam_float("O-Laenge [cm]", out read);
            Assert.Equal(isPermanent ? value : original, read);
        }

        [Fact]
        public void OneTimerCycleSharesScanNumberAndMeasuresWrittenReference()
        {
            Connect();
            float reference = 2500f;
            int interval = 50;
            Assert.True(device.SetTDLParam_float("O2-Ref [ppm]", ref reference, false));
            RawdataEventArgs raw = null;
            Diagramm2EventArgs spectrum = null;
            var cycle = new List<object>();
            var done = new ManualResetEventSlim();
            device.RaiseRawdataEvent += (s, e) => raw = e;
            device.RaiseDiagramm2Event += (s, e) => spectrum = e;
            device.RaiseEnvironment2Event += (s, e) =>
            {
                if (!done.IsSet)
                {
                    cycle.AddRange(new object[] { raw, spectrum, e });
                    done.Set();
                }
            };

            Assert.True(device.SetTDLParam_long("meas_int_ms", ref interval, false));
            Assert.True(done.Wait(5000));

            raw = (RawdataEventArgs)cycle[0];
            var result = ((EnvEventArgs2)cycle[2]).ResultParam;
            Assert.Equal(((Diagramm2EventArgs)cycle[1]).ScanID, result.scand_id);
            Assert.Equal(raw.Rawdata_Probe.Length, raw.Rawdata_Reference.Length);
            Assert.InRange(result.gas_ppm, 2499f, 2501f);
            Assert.InRange(result.transmission, 0f, 1f);
            Assert.True(float.IsNaN(result.gas2_ppm));
        }

        [Fact]
        public void StoredProcessCalibrationAppendsToHistoryAndAdjustsTheReading()
        {
            Connect();
            var progress = new List<ProgressEventArgs>();
            EnvEventArgs2 env = null;
            device.RaiseProgressEvent += (s, e) => progress.Add(e);
            var thread = Thread.CurrentThread;
            device.RaiseEnvironment2Event += (s, e) => env = Thread.CurrentThread == thread ? e : env;
            device.GetTDLParam_float("O2-Ref [ppm]", out var reference);
            device.GetCalibrationHistory(out var before);

            Assert.False(device.StartProcessCalibration(4, 1200f));
            Assert.True(device.StartProcessCalibration(2, 1200f));
            Assert.True(device.StartProcessCalibration(4, 1200f));

            device.GetCalibrationHistory(out var after);
            var entry = Assert.Single(after.Skip(before.Length));
            Assert.Equal(1200f, entry.cal_ref_ppm);
            Assert.InRange(entry.gas_reading_ppm, reference - 1, reference + 1);
            Assert.True(progress.Last().IsFinal);
            device.SimulateRaiseEnvironment2Event();
            Assert.InRange(env.ResultParam.gas_ppm, 1199f, 1201f);
        }

        [Fact]
        public void UnknownNameOrOtherKindIsRefused()
        {
            Connect();
            int value = 1;

            Assert.False(device.SetTDLParam_long("no such parameter", ref value, false));
            Assert.False(device.GetTDLParam_float("no such parameter", out _));
            Assert.False(device.GetTDLParam_bool("O-Laenge [cm]", out _));
        }

        [Fact]
        public void WriteProtectionRefusesWritesUntilConfigurationIdAndHashAreSent()
        {
            Connect();
            var hash = "0123456789abcdef0123456789abcdef";
            Assert.Equal(hash, device.SetTDLParam_string("write_protect_hash", ref hash, true));
            device.SetEthernetDevice(string.Empty);
            Connect();
            var unlock = ((ConfigIdEventArgs)events.Last()).ConfigurationID.ToString("x16") + hash.ToUpperInvariant();
            var value = 1f;

            Assert.False(device.connection_has_write_access);
            Assert.False(device.SetTDLParam_float("TRS_weight", ref value, false));
            device.SetTDLParam_string("rw_access_hash", ref unlock, false);
            Assert.True(device.connection_has_write_access);
        }
    }
}
