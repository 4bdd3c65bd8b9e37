// Stands in for the analyzer and its device library (mtAnalyzerCom.DeviceCommunication): the
// project's own simulator, with the members the program calls, answering from its own state.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Runtime.Remoting;
using System.Threading;

namespace mtAnalyzerCom
{
    using static Proto;

    /// <summary>
    /// Simulated analyzers at the addresses of the environment variable
    /// TDLCONTROL_SIMULATOR_ADDRESS (comma-separated, default 127.0.0.1; the first is a single-gas
    /// O2 analyzer, any further one a dual CO/CO2 analyzer). Each keeps flash parameters, a
    /// calibration history and a password hash; the connected one has a RAM copy of its parameters
    /// and raises one measurement cycle (Rawdata, Diagramm2, Environment2, Diagnostic) every
    /// meas_int_ms. Events are raised outside the lock.
    /// </summary>
    public class DeviceCommunication
    {
        /// <summary>
        /// Handler signatures for the events below; every raise passes this instance as the sender.
        /// </summary>
        public delegate void ConnectEventHandler(object sender, ConnectEventArgs args);
        public delegate void Environment2EventHandler(object sender, EnvEventArgs2 args);
        public delegate void Diagramm2EventHandler(object sender, Diagramm2EventArgs args);
        public delegate void RawdataEventHandler(object sender, RawdataEventArgs args);
        public delegate void ProgressEventHandler(object sender, ProgressEventArgs args);
        public delegate void DiagnosticEventHandler(object sender, DiagnosticEventArgs args);
        public delegate void ConfigurationIdEventHandler(object sender, ConfigIdEventArgs args);

        /// <summary>
        /// Raised by SetEthernetDevice when an analyzer is dropped or connected, and by the
        /// SimulateRaise methods.
        /// </summary>
        public event ConnectEventHandler RaiseConnectEvent;
        /// <summary>
        /// Tick raises this and the next two events from a System.Threading.Timer callback, so
        /// their handlers run on a thread-pool thread, not on the caller's thread.
        /// </summary>
        public event Environment2EventHandler RaiseEnvironment2Event;
        public event Diagramm2EventHandler RaiseDiagramm2Event;
        public event RawdataEventHandler RaiseRawdataEvent;
        /// <summary>
        /// Raised after each accepted calibration command, cancel included.
        /// </summary>
        public event ProgressEventHandler RaiseProgressEvent;
        public event DiagnosticEventHandler RaiseDiagnosticEvent;
        /// <summary>
        /// Raised with the new ID after each successful parameter write, each write_protect_hash
        /// change and each stored calibration, and with the current ID on connect; an
        /// rw_access_hash unlock does not raise it.
        /// </summary>
        public event ConfigurationIdEventHandler RaiseConfigurationIdEvent;

        /// <summary>
        /// Read once, in the constructor.
        /// </summary>
        public const string AddressSetting = "TDLCONTROL_SIMULATOR_ADDRESS";
        /// <summary>
        /// Length of every raw, ramp and absorbance array; Sample Nr and Start Index are clamped so
        /// that the measured window fits inside it.
        /// </summary>
        private const int RawSamples = 1024;
        // Absorbance per ppm and cm of path at 1013.25 mbar and 296 K.
        private const double LineStrength = 1e-6;
        /// <summary>
        /// Indexed by calibration kind (1 factory, 2 process, 3 one-point). Index 0 is used only
        /// before any calibration command, because calKind starts at 0.
        /// </summary>
        private static readonly string[] CalTitles = { "Calibration", "Factory calibration", "Process calibration", "One-point calibration" };
        /// <summary>
        /// Steps per kind. Progress reports the current step out of this total; for example, a
        /// one-point calibration shows 1 of 3 after its environment step.
        /// </summary>
        private static readonly int[] CalSteps = { 1, 1, 2, 3 };

        /// <summary>
        /// Starting flash of every analyzer. The boxed type of each value (bool, int or float)
        /// decides which Get and Set overloads can reach it, so 1000 stays an int and 25f stays a
        /// float. Keys must match exactly, spaces included.
        /// </summary>
        private static readonly Dictionary<string, object> Defaults = new Dictionary<string, object>
        {
            ["Temperature_Manual"] = true, ["Pressure_Manual"] = true, ["I0_detect"] = false, ["RAGES-enable"] = true,
            ["TEC-enable"] = true, ["LASER-enable"] = true, ["SUM-enable"] = false, ["filter_view"] = false,
            ["has_analog_out"] = true, ["anaout_hold"] = false, ["CH1 mA inversion"] = false, ["CH2 mA inversion"] = false,
            ["ana disable"] = false,
            ["unit_temperature"] = 1, ["unit_pressure"] = 1, ["unit_gas"] = 1, ["Start Index"] = 300, ["Sample Nr"] = 200,
            ["meas_int_ms"] = 1000, ["X-Offset"] = 0, ["EGAS_cal_state"] = 2, ["FirstPeakIdx"] = 0, ["Offset [mV]"] = 200,
            ["Amplitude [mV]"] = 800, ["Duty Cycle"] = 80, ["spc_int_s"] = 60, ["ReferenceCellType"] = 0,
            ["ana_out_src"] = 0, ["hold_select"] = 0, ["al_mask_ch_1"] = 0, ["al_mask_ch_2"] = 0,
            ["Temperatur [C]"] = 25f, ["Druck [mBar]"] = 1013.25f, ["O-Laenge [cm]"] = 100f, ["O2-Ref [ppm]"] = 1000f,
            ["Gas2-Ref [ppm]"] = 500f, ["T-Laser Set"] = 25f, ["TSet TRef"] = 25f, ["Exponent"] = 1.5f,
            ["delay_sig [ns]"] = 0f, ["delay_ref [ns]"] = 0f, ["mbar@4mA"] = 800f, ["mbar@20mA"] = 1200f,
            ["temp@4mA"] = 0f, ["temp@20mA"] = 100f, ["perc_o@4mA"] = 0f, ["perc_o@20mA"] = 100f,
            ["perc_trs_o@4mA"] = 0f, ["perc_trs_o@20mA"] = 100f, ["ppm_o@4mA"] = 0f, ["ppm_o@20mA"] = 10000f,
            ["mbar_o@4mA"] = 800f, ["mbar_o@20mA"] = 1200f, ["psi_o@4mA"] = 11.6f, ["psi_o@20mA"] = 17.4f,
            ["cels_o@4mA"] = 0f, ["cels_o@20mA"] = 100f, ["fahr_o@4mA"] = 32f, ["fahr_o@20mA"] = 212f,
            ["days_o@4mA"] = 0f, ["days_o@20mA"] = 365f, ["hldval_ch1"] = 4f, ["hldval_ch2"] = 4f,
            ["custom_sratio"] = 1f, ["custom_sratio2"] = 1f, ["TRS_weight"] = 1f, ["Cal_T_4_20"] = 1f, ["Cal_P_4_20"] = 1f,
            ["Out 1 offset mA"] = 0f, [" Out 1 slope mA"] = 1f, ["Out 2 offset mA"] = 0f, ["Out 2 slope mA"] = 1f,
        };

        // One device channel per process: a second process gets RemotingException.
        private static readonly object processLock = new object();
        /// <summary>
        /// Named system semaphore with a count of 1, held by the first instance in this process; a
        /// constructor in another process finds it taken.
        /// </summary>
        private static Semaphore channel;
        /// <summary>
        /// Number of instances in this process that share the channel; the semaphore is released
        /// when exitIPC brings the count to zero.
        /// </summary>
        private static int channelUsers;

        /// <summary>
        /// Per-address state that outlives connections. Flash, history, factors, hash and
        /// configuration ID persist across SetEthernetDevice calls, while the RAM copy is rebuilt
        /// on each connect.
        /// </summary>
        private class Analyzer
        {
            public TFIO_InfoPacket Info;
            public string Ip;
            public string Gas1;
            public string Gas2;
            public ulong Mac;
            public float Lambda0;
            /// <summary>
            /// Copied from Defaults, so a write to one analyzer's flash never reaches another
            /// analyzer.
            /// </summary>
            public Dictionary<string, object> Flash = new Dictionary<string, object>(Defaults);
            public List<TCalHistElement> History = new List<TCalHistElement>();
            /// <summary>
            /// Calibration factor for gas channels 0 and 1. It multiplies the reported ppm, and
            /// Store rescales it.
            /// </summary>
            public double[] Factor = { 1, 1 };
            /// <summary>
            /// Incremented by each successful write and each stored calibration. The current value
            /// is part of the rw_access_hash unlock text, so that text changes after every write.
            /// </summary>
            public ulong ConfigId = 1;
            /// <summary>
            /// Empty means unprotected: a connection then starts with write access.
            /// </summary>
            public string ProtectHash = "";
        }

        /// <summary>
        /// Guards all the instance state below; both the timer thread and callers take it.
        /// </summary>
        private readonly object sync = new object();
        private readonly Analyzer[] analyzers;
        /// <summary>
        /// Working parameters of the connected analyzer. Get and Set act only on names that already
        /// exist here.
        /// </summary>
        private readonly Dictionary<string, object> ram = new Dictionary<string, object>();
        /// <summary>
        /// The uptime and day counters in the diagnostic registers count from construction, not
        /// from the connection.
        /// </summary>
        private readonly DateTime started = DateTime.Now;
        /// <summary>
        /// Null when nothing is connected; most members then fail or return empty values.
        /// </summary>
        private Analyzer active;
        private string selectedInterfaceId;
        private bool writeAccess;
        private bool egas;
        /// <summary>
        /// Lets the channel count drop only once per instance, however often exitIPC is called.
        /// </summary>
        private bool ipcOpen = true;
        /// <summary>
        /// Scan counter. Only Tick advances it, and reconnecting does not reset it.
        /// </summary>
        private uint scan;
        private Timer timer;
        /// <summary>
        /// Set to 1 while a Tick runs, so an overlapping timer callback is skipped instead of
        /// queued.
        /// </summary>
        private int ticking;
        /// <summary>
        /// Kind of the calibration in progress, or of the last command when idle.
        /// </summary>
        private int calKind;
        /// <summary>
        /// 0 when idle; otherwise the number of steps done in the open calibration.
        /// </summary>
        private int calStep;
        /// <summary>
        /// Gas channel recorded at the ppm step. Store uses this value, not the current
        /// ActiveCalibrationChannel.
        /// </summary>
        private int calChannel;
        /// <summary>
        /// Reference concentration given at the ppm step.
        /// </summary>
        private float calPpm;
        /// <summary>
        /// Reading of the calibrated channel at the ppm step; Store divides the reference by it.
        /// </summary>
        private float calReading;
        /// <summary>
        /// Highest process temperature that Compute has seen since construction.
        /// </summary>
        private float tExtMax = float.MinValue;
        /// <summary>
        /// Temperature, pressure and path length from the environment step or the factory call. A
        /// null array, or NaN as the path, makes Store fall back to current values.
        /// </summary>
        private float[] calEnv;

        /// <summary>
        /// The device channel is claimed before any analyzer is built, so a constructor that fails
        /// leaves no state behind.
        /// </summary>
        public DeviceCommunication()
        {
            lock (processLock)
            {
                // Only the first instance in the process opens the semaphore; later instances only
                // add to the count.
                if (channelUsers == 0)
                {
                    // The name is shared across processes. WaitOne(0) does not block, so a channel
                    // held elsewhere fails at once.
                    var s = new Semaphore(1, 1, "mtAnalyzerCom.DeviceChannel");
                    if (!s.WaitOne(0))
                    {
                        s.Dispose();
                        throw new RemotingException("Another application holds the device channel.");
                    }
                    channel = s;
                }
                channelUsers++;
            }

            var addresses = (Environment.GetEnvironmentVariable(AddressSetting) ?? "127.0.0.1").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            analyzers = addresses.Select((ip, i) => NewAnalyzer(ip.Trim(), i > 0)).ToArray();
        }

        private static Analyzer NewAnalyzer(string ip, bool dual)
        {
            var b = IPAddress.Parse(ip).GetAddressBytes();
            return new Analyzer
            {
                Ip = ip, Gas1 = dual ? "CO" : "O2", Gas2 = dual ? "CO2" : "none", Lambda0 = dual ? 1567.0f : 760.8f,
                // Locally administered MAC made from the address.
                Mac = 0x020000000000UL | (ulong)b[0] << 24 | (ulong)b[1] << 16 | (ulong)b[2] << 8 | b[3],
                Info = new TFIO_InfoPacket
                {
                    u32IpAddr = BitConverter.ToUInt32(b, 0), Version = "7.1.0", DeviceName = "TDL " + ip,
                    SensorType = dual ? SensorTypes.SENSOR_DUAL_CO_CO2 : SensorTypes.SENSOR_SINGLE_O2_ppm,
                    Supports_PW_Protection = true, Supports_AnaOutCal = true,
                },
            };
        }

        /// <summary>
        /// Picks the gas channel for the next ppm step: G2, Set_Relative and cMeas2 give channel 1,
        /// any other value gives 0. It is read without the lock.
        /// </summary>
        public SensorChannels ActiveCalibrationChannel { get; set; } = SensorChannels.SENSOR_CHANNEL_G1;

        /// <summary>
        /// True only between an e-gas step (code 17 or 18) and the next store or cancel.
        /// </summary>
        public bool EGAS_InProgress { get { lock (sync) { return active != null && egas; } } }

        /// <summary>
        /// False without a connection, whatever writeAccess was left at.
        /// </summary>
        public bool connection_has_write_access { get { lock (sync) { return active != null && writeAccess; } } }

        public bool supports_ana_out_calibration { get { lock (sync) { return active?.Info.Supports_AnaOutCal ?? false; } } }

        public bool supports_pw_protection { get { lock (sync) { return active?.Info.Supports_PW_Protection ?? false; } } }

        /// <summary>
        /// Address that SetEthernetDevice connects to; read and written without the lock.
        /// </summary>
        public string strSelectedIP { get; set; }

        /// <summary>
        /// Lists every configured analyzer, connected or not.
        /// </summary>
        public TFIO_InfoPacket[] GetTargetInfoList()
        {
            return analyzers.Select(a => a.Info).ToArray();
        }

        /// <summary>
        /// This machine's network interfaces that are up with an IPv4 address, loopback included;
        /// the one last chosen through SetEthernetDevice is selected, else the first.
        /// </summary>
        public TDLInterface[] GetActiveInterfaceList()
        {
            // Interfaces that are up, plus loopback in any state. Each takes its first IPv4
            // unicast address; interfaces without one are dropped.
            var listed = NetworkInterface.GetAllNetworkInterfaces()
                .Where(n => n.OperationalStatus == OperationalStatus.Up || n.NetworkInterfaceType == NetworkInterfaceType.Loopback)
                .Select(n => new TDLInterface(n.Name, n.Id, true, false, n.GetIPProperties().UnicastAddresses
                    .FirstOrDefault(u => u.Address.AddressFamily == AddressFamily.InterNetwork)?.Address.ToString()))
                .Where(i => i.m_IpAddressV4 != null)
                .ToArray();
            lock (sync)
            {
                // A remembered id that is no longer listed falls back to the first entry. The flag
                // is set only on this freshly built list.
                var selected = listed.FirstOrDefault(i => i.m_Id == selectedInterfaceId) ?? listed.FirstOrDefault();
                if (selected != null)
                {
                    selected.m_isSelected = true;
                }
            }
            return listed;
        }

        /// <summary>
        /// Selects a listed interface and connects through it to the analyzer at strSelectedIP; an
        /// empty id disconnects. A connected analyzer is dropped first.
        /// </summary>
        public bool SetEthernetDevice(string deviceId)
        {
            ConnectEventArgs down = null;
            ConnectEventArgs up = null;
            ulong id = 0;
            // An id that is not in the current list connects nothing.
            bool isListed = GetActiveInterfaceList().Any(i => i.m_Id == deviceId);
            lock (sync)
            {
                // Any connection is dropped first, even when the same address is reconnected. Its
                // timer is disposed so that no further cycles are raised for it.
                if (active != null)
                {
                    down = Args(active, false);
                    active.Info.IsConnected = false;
                    active = null;
                    timer?.Dispose();
                    timer = null;
                }

                // An id that is not in the list keeps the previous selection.
                selectedInterfaceId = isListed ? deviceId : selectedInterfaceId;
                // The analyzer is chosen by strSelectedIP, not by the interface; if no analyzer
                // matches, the class stays disconnected.
                var a = isListed ? analyzers.FirstOrDefault(x => x.Ip == strSelectedIP) : null;
                if (a != null)
                {
                    active = a;
                    a.Info.IsConnected = true;
                    // RAM starts as a fresh copy of flash, so non-permanent writes made during an
                    // earlier connection are lost.
                    ram.Clear();
                    foreach (var p in a.Flash)
                    {
                        ram[p.Key] = p.Value;
                    }
                    // A protected analyzer starts read-only until a matching rw_access_hash
                    // arrives.
                    writeAccess = a.ProtectHash.Length == 0;
                    egas = false;
                    calStep = 0;
                    // The cycle period is at least 50 ms, and the first tick comes one period
                    // after connecting.
                    var ms = Math.Max(50, (int)ram["meas_int_ms"]);
                    timer = new Timer(_ => Tick(), null, ms, ms);
                    up = Args(a, true);
                    id = a.ConfigId;
                }
            }

            // The drop is raised before the connect, and both are raised after the lock is
            // released.
            if (down != null)
            {
                RaiseConnectEvent?.Invoke(this, down);
            }
            if (up != null)
            {
                RaiseConnectEvent?.Invoke(this, up);
                RaiseConfigurationIdEvent?.Invoke(this, new ConfigIdEventArgs(id));
            }
            // True after a connect or for an empty id. An unmatched id or address returns false,
            // even though any earlier connection has already been dropped.
            return up != null || deviceId == string.Empty;
        }

        private static ConnectEventArgs Args(Analyzer a, bool state)
        {
            return new ConnectEventArgs(a.Mac, a.Ip, a.Info.Version, state);
        }

        /// <summary>
        /// Without a connection, both names are empty and NOT_AVAILABLE is returned. A single-gas
        /// analyzer reports "none" as gas2.
        /// </summary>
        public SensorTypes GetSensorType(out string gas1, out string gas2)
        {
            lock (sync)
            {
                gas1 = active?.Gas1 ?? string.Empty;
                gas2 = active?.Gas2 ?? string.Empty;
                return active?.Info.SensorType ?? SensorTypes.NOT_AVAILABLE;
            }
        }

        /// <summary>
        /// The overload fixes the expected type: reading an int parameter through the float
        /// overload fails and yields 0.
        /// </summary>
        public bool GetTDLParam_bool(string name, out bool value) => Get(name, out value);

        public bool GetTDLParam_float(string name, out float value) => Get(name, out value);

        public bool GetTDLParam_long(string name, out int value) => Get(name, out value);

        /// <summary>
        /// The ref argument is never changed; only the bool result reports success.
        /// </summary>
        public bool SetTDLParam_bool(string name, ref bool value, bool isPermanent) => Set(name, value, isPermanent);

        public bool SetTDLParam_float(string name, ref float value, bool isPermanent) => Set(name, value, isPermanent);

        public bool SetTDLParam_long(string name, ref int value, bool isPermanent) => Set(name, value, isPermanent);

        /// <summary>
        /// Fails without a connection, for an unknown name, or when the stored value has another
        /// type; value is then the type's default.
        /// </summary>
        private bool Get<T>(string name, out T value)
        {
            lock (sync)
            {
                if (active != null && ram.TryGetValue(name, out var v) && v is T t)
                {
                    value = t;
                    return true;
                }
            }
            value = default(T);
            return false;
        }

        /// <summary>
        /// Writes RAM, and flash too when permanent; refuses unknown names, another kind, no
        /// connection and a locked connection. Every write raises a new configuration ID.
        /// </summary>
        private bool Set<T>(string name, T value, bool isPermanent)
        {
            ulong id;
            lock (sync)
            {
                // The type is checked against the current RAM value, so a parameter can never
                // change its type.
                if (active == null || !writeAccess || !ram.TryGetValue(name, out var old) || !(old is T))
                {
                    return false;
                }
                ram[name] = value;
                if (isPermanent)
                {
                    active.Flash[name] = value;
                }
                // A new cycle period retimes the running timer at once (minimum 50 ms), even for a
                // non-permanent write.
                if (name == "meas_int_ms")
                {
                    var ms = Math.Max(50, (int)(object)value);
                    timer?.Change(ms, ms);
                }
                // Every successful write, temporary or permanent, takes a new ID; for example, ID
                // 1 becomes 2.
                id = ++active.ConfigId;
            }
            RaiseConfigurationIdEvent?.Invoke(this, new ConfigIdEventArgs(id));
            return true;
        }

        /// <summary>
        /// rw_access_hash unlocks when it equals the configuration ID (x16) followed by the stored
        /// password hash; write_protect_hash stores the hash (empty removes the protection) and is
        /// returned as stored. Anything else returns null.
        /// </summary>
        public string SetTDLParam_string(string name, ref string value, bool isPermanent)
        {
            ulong id;
            lock (sync)
            {
                if (active == null)
                {
                    return null;
                }
                // Example: with ConfigId 5 and hash "abc", the text "0000000000000005abc" unlocks,
                // compared without regard to case. Any other text relocks the connection unless
                // the analyzer is unprotected.
                if (name == "rw_access_hash")
                {
                    writeAccess = active.ProtectHash.Length == 0
                        || string.Equals(value, active.ConfigId.ToString("x16") + active.ProtectHash, StringComparison.OrdinalIgnoreCase);
                    // The input is returned whether or not it unlocked;
                    // connection_has_write_access tells the outcome.
                    return value;
                }
                // Changing or removing the hash needs write access.
                if (name != "write_protect_hash" || !writeAccess)
                {
                    return null;
                }
                // A new hash does not lock the current connection; writeAccess keeps its value
                // until the next connect or rw_access_hash.
                active.ProtectHash = value ?? string.Empty;
                id = ++active.ConfigId;
            }
            RaiseConfigurationIdEvent?.Invoke(this, new ConfigIdEventArgs(id));
            return value ?? string.Empty;
        }

        /// <summary>
        /// Null when not connected; otherwise a snapshot array that the caller may keep.
        /// </summary>
        public void GetCalibrationHistory(out TCalHistElement[] history)
        {
            lock (sync)
            {
                history = active?.History.ToArray();
            }
        }

        /// <summary>
        /// A process calibration is a ppm step (code 2 or 18) followed by a store (code 4, 5 or
        /// 21); adjCalSelect carries the code.
        /// </summary>
        public bool StartProcessCalibration(int adjCalSelect, float gasPpm) => Calibrate(2, adjCalSelect, gasPpm, null);

        /// <summary>
        /// The environment values are kept only when the command is the environment step (code 1 or
        /// 17). Values passed with the ppm step are dropped.
        /// </summary>
        public bool StartOnePointCalibration(int adjCalSelect, float gasPpm, float calTemperatureC, float calPressureHPa, float calPathlenCm)
            => Calibrate(3, adjCalSelect, gasPpm, new[] { calTemperatureC, calPressureHPa, calPathlenCm });

        /// <summary>
        /// Always stores within this one call under code 4. The NaN path length makes Store use the
        /// RAM value of O-Laenge.
        /// </summary>
        public bool StartFactoryCalibration(float gasPpm, float calTemperatureC, float calPressureHPa)
            => Calibrate(1, 4, gasPpm, new[] { calTemperatureC, calPressureHPa, float.NaN });

        /// <summary>
        /// kind 1 factory (one step), 2 process (set ppm, store), 3 one-point ([set environment,]
        /// set ppm, store). Codes: 1/17 environment, 2/18 ppm, 3/16 cancel, 4 store and adjust,
        /// 5 store as calibration only, 21 store e-gas. Out-of-sequence commands return false.
        /// </summary>
        private bool Calibrate(int kind, int code, float ppm, float[] env)
        {
            ProgressEventArgs progress;
            ulong id = 0;
            lock (sync)
            {
                // While a calibration is open, a command of another kind is refused unless it
                // cancels (code 3 or 16).
                if (active == null || !writeAccess || (calStep > 0 && kind != calKind && code != 3 && code != 16))
                {
                    return false;
                }
                var selected = ActiveCalibrationChannel;
                // The channel is read again at every command, but only the value taken at the ppm
                // step is kept.
                int ch = selected == SensorChannels.SENSOR_CHANNEL_G2 || selected == SensorChannels.Set_Relative || selected == SensorChannels.cMeas2 ? 1 : 0;
                // A cancel stores nothing. calKind still becomes this kind, so Progress then
                // reports this kind as fully done, for example 2 of 2 for a process calibration.
                if (code == 3 || code == 16)
                {
                    calStep = 0;
                    egas = false;
                }
                else if (kind == 3 && (code == 1 || code == 17) && calStep == 0)
                {
                    // The environment step is valid only for a one-point calibration that has not
                    // begun.
                    calStep = 1;
                    calEnv = env;
                    egas = code == 17;
                }
                else if (kind == 1 || ((code == 2 || code == 18) && (calStep == 0 || (kind == 3 && calStep == 1))))
                {
                    // The reading comes from a fresh cycle under the current parameters.
                    var rp = Compute().env.ResultParam;
                    calReading = ch == 0 ? rp.gas_ppm : rp.gas2_ppm;
                    // With the laser off, or no transmission, the reading is NaN or 0 and the step
                    // is refused; this keeps a zero divisor out of Store.
                    if (float.IsNaN(calReading) || calReading <= 0)
                    {
                        return false;
                    }
                    calKind = kind;
                    calChannel = ch;
                    calPpm = ppm;
                    // A one-point ppm step without the environment step takes the current parameters.
                    calEnv = kind != 3 ? env : calStep == 1 ? calEnv : null;
                    // Steps left after the ppm step: 0 for factory (it stores at once), 1 for
                    // process and 2 for one-point.
                    calStep = CalSteps[kind] - 1;
                    egas = code == 18;
                }
                else if ((code == 4 || code == 5 || code == 21) && calStep == CalSteps[kind] - 1 && calStep > 0)
                {
                    // A store is accepted only right after the ppm step of the same kind; for
                    // example, a one-point calibration needs calStep 2.
                    calStep = 0;
                }
                else
                {
                    return false;
                }

                calKind = kind;
                // Returning to step 0 by any path other than a cancel stores: the factory ppm step
                // stores directly, the other kinds on their store command.
                if (calStep == 0 && code != 3 && code != 16)
                {
                    Store(code);
                    egas = false;
                    id = ++active.ConfigId;
                }
                progress = Progress();
            }

            // Raised for cancels too, so the progress display always follows the last accepted
            // command.
            RaiseProgressEvent?.Invoke(this, progress);
            if (id > 0)
            {
                RaiseConfigurationIdEvent?.Invoke(this, new ConfigIdEventArgs(id));
            }
            return true;
        }

        /// <summary>
        /// Rescales the channel's factor so that the reading at the ppm step matches the reference
        /// (not for code 5, a calibration record only) and appends the record to the history.
        /// </summary>
        private void Store(int code)
        {
            // A fresh cycle supplies the transmission and the fallback environment, so these are
            // taken at store time while the ppm reading comes from the ppm step.
            var rp = Compute().env.ResultParam;
            // Example: a 1000 ppm reference and an 800 ppm reading give a correction of 1.25. A
            // factor of 1 becomes 1.25, and the next cycle then reports about 1000 ppm.
            double correction = calPpm / calReading;
            if (code != 5)
            {
                // Code 5 still records the correction as the slope but leaves the factor
                // unchanged.
                active.Factor[calChannel] *= correction;
            }
            var now = DateTime.Now;
            // cal_selector holds the kind, plus 0x10 for channel 1; a process calibration on
            // channel 1 gives 0x12. The path length is stored in mm, that is cm times 10.
            active.History.Add(new TCalHistElement
            {
                date = now.ToString("yyyy-MM-dd"), time = now.ToString("HH:mm:ss"), timestamp = (float)now.ToOADate(),
                cal_selector = (byte)(calKind | (calChannel == 1 ? 0x10 : 0)), adj_cal_selector = (byte)code,
                slope = (float)correction, transmission = rp.transmission,
                temperature_C = calEnv?[0] ?? rp.Temperature_C, pressure_mBar = calEnv?[1] ?? rp.Pressure_hPa,
                pathlength_mm = 10 * (calEnv == null || float.IsNaN(calEnv[2]) ? (float)ram["O-Laenge [cm]"] : calEnv[2]),
                gas_reading_ppm = calReading, cal_ref_ppm = calPpm, abs_scale_neu = (float)active.Factor[calChannel],
                units_absorption = (byte)((int)ram["unit_gas"] == 0 ? EnumUnitAbsorption.percent_m : EnumUnitAbsorption.ppm_m),
            });
        }

        /// <summary>
        /// Before any calibration, calKind is 0, which gives the "Calibration" title and 1 of 1.
        /// </summary>
        private ProgressEventArgs Progress()
        {
            return new ProgressEventArgs(CalTitles[calKind], (uint)(calStep == 0 ? CalSteps[calKind] : calStep), (uint)CalSteps[calKind]);
        }

        public bool GetISMData(out string serial, out string serialShaft, out string orderNumber, out string articleNumber, out bool isNewInstrument, out uint productionState)
        {
            lock (sync)
            {
                var a = active;
                // The low three MAC bytes as eight decimal digits; MAC 0x02007F000001 gives
                // "00000001". The shaft and order numbers add a prefix to it.
                var number = ((a?.Mac ?? 0) & 0xFFFFFF).ToString("D8");
                serial = a == null ? string.Empty : number;
                serialShaft = a == null ? string.Empty : "S" + number;
                orderNumber = a == null ? string.Empty : "O" + number;
                // The sensor type code as two hex digits.
                articleNumber = a == null ? string.Empty : "TDL-" + ((int)a.Info.SensorType).ToString("X2");
                // Finished production: single channel 0, dual channel 224; bit 0x100 would flag an error.
                productionState = a == null ? 0u : (int)a.Info.SensorType >= 0x80 ? 224u : 0u;
                isNewInstrument = (productionState & 0x100) != 0;
                return a != null;
            }
        }

        public void callGarbageCollection()
        {
            GC.Collect();
        }

        /// <summary>
        /// Stops the measurement timer and releases the device channel.
        /// </summary>
        public void exitIPC()
        {
            // The timer stops on every call, but the channel count drops only on the first call.
            // The connection itself stays set.
            lock (sync)
            {
                timer?.Dispose();
                timer = null;
                if (!ipcOpen)
                {
                    return;
                }
                ipcOpen = false;
            }
            lock (processLock)
            {
                // The last instance in the process releases and disposes the named semaphore, so
                // another process can then construct one.
                if (--channelUsers == 0)
                {
                    channel.Release();
                    channel.Dispose();
                    channel = null;
                }
            }
        }

        /// <summary>
        /// When connected, this only re-raises the connect event. Otherwise it points strSelectedIP
        /// at the first analyzer when it names none, then connects through the selected interface.
        /// </summary>
        public void SimulateRaiseConnectEvent()
        {
            ConnectEventArgs args;
            lock (sync)
            {
                args = active == null ? null : Args(active, true);
                if (args == null && !analyzers.Any(x => x.Ip == strSelectedIP))
                {
                    strSelectedIP = analyzers[0].Ip;
                }
            }
            if (args == null)
            {
                // First throws InvalidOperationException when no interface is up with an IPv4
                // address.
                SetEthernetDevice(GetActiveInterfaceList().First(i => i.m_isSelected).m_Id);
            }
            else
            {
                RaiseConnectEvent?.Invoke(this, args);
            }
        }

        /// <summary>
        /// When connected, this disconnects through SetEthernetDevice, which raises the drop. When
        /// not connected, it raises a drop event for the selected or first analyzer without
        /// changing any state.
        /// </summary>
        public void SimulateRaiseDisconnectEvent()
        {
            ConnectEventArgs args;
            lock (sync)
            {
                args = active == null ? Args(analyzers.FirstOrDefault(x => x.Ip == strSelectedIP) ?? analyzers[0], false) : null;
            }
            if (args == null)
            {
                SetEthernetDevice(string.Empty);
            }
            else
            {
                RaiseConnectEvent?.Invoke(this, args);
            }
        }

        /// <summary>
        /// This method and the next three build a fresh cycle without advancing scan, so the scan
        /// id repeats the last Tick's. Nothing is raised when disconnected.
        /// </summary>
        public void SimulateRaiseEnvironment2Event()
        {
            var c = CurrentCycle();
            if (c.env != null)
            {
                RaiseEnvironment2Event?.Invoke(this, c.env);
            }
        }

        public void SimulateRaiseDiagramm2Event()
        {
            var c = CurrentCycle();
            if (c.spectrum != null)
            {
                RaiseDiagramm2Event?.Invoke(this, c.spectrum);
            }
        }

        public void SimulateRaiseRawdataEvent()
        {
            var c = CurrentCycle();
            if (c.raw != null)
            {
                RaiseRawdataEvent?.Invoke(this, c.raw);
            }
        }

        public void SimulateRaiseDiagnosticEvent()
        {
            var c = CurrentCycle();
            if (c.diag != null)
            {
                RaiseDiagnosticEvent?.Invoke(this, c.diag);
            }
        }

        public void SimulateRaiseProgressEvent()
        {
            ProgressEventArgs args;
            lock (sync)
            {
                args = Progress();
            }
            RaiseProgressEvent?.Invoke(this, args);
        }

        /// <summary>
        /// IDs start at 1, so 0 means no connection and nothing is raised.
        /// </summary>
        public void SimulateRaiseConfigurationIdEvent()
        {
            ulong id;
            lock (sync)
            {
                id = active?.ConfigId ?? 0;
            }
            if (id > 0)
            {
                RaiseConfigurationIdEvent?.Invoke(this, new ConfigIdEventArgs(id));
            }
        }

        /// <summary>
        /// default is a tuple of four nulls, which the SimulateRaise methods test for.
        /// </summary>
        private (RawdataEventArgs raw, Diagramm2EventArgs spectrum, EnvEventArgs2 env, DiagnosticEventArgs diag) CurrentCycle()
        {
            lock (sync)
            {
                return active == null ? default : Compute();
            }
        }

        private void Tick()
        {
            // An interlocked flag rather than the lock, so an overlapping callback returns at once
            // instead of waiting behind the previous cycle's handlers.
            if (Interlocked.Exchange(ref ticking, 1) == 1)
            {
                return;
            }
            try
            {
                (RawdataEventArgs raw, Diagramm2EventArgs spectrum, EnvEventArgs2 env, DiagnosticEventArgs diag) c;
                lock (sync)
                {
                    // timer is null after a disconnect or exitIPC, so a callback that was already
                    // queued does nothing.
                    if (active == null || timer == null)
                    {
                        return;
                    }
                    scan++;
                    c = Compute();
                }
                RaiseRawdataEvent?.Invoke(this, c.raw);
                RaiseDiagramm2Event?.Invoke(this, c.spectrum);
                RaiseEnvironment2Event?.Invoke(this, c.env);
                RaiseDiagnosticEvent?.Invoke(this, c.diag);
            }
            finally
            {
                // Cleared even when a handler throws, so later ticks still run.
                Volatile.Write(ref ticking, 0);
            }
        }

        /// <summary>
        /// These casts throw if the stored type differs; Set keeps the types fixed at those of
        /// Defaults.
        /// </summary>
        private float FloatParameter(string name) => (float)ram[name];

        private int LongParameter(string name) => (int)ram[name];

        private bool BoolParameter(string name) => (bool)ram[name];

        /// <summary>
        /// One measurement cycle of the connected analyzer (under the lock). The gas references
        /// give Lorentzian absorption lines whose depth grows with concentration, path and pressure;
        /// they are imprinted on the laser ramp, the absorbance is worked back from probe against
        /// ramp, and the concentrations from the line depths (times calibration and customer factors).
        /// </summary>
        private (RawdataEventArgs raw, Diagramm2EventArgs spectrum, EnvEventArgs2 env, DiagnosticEventArgs diag) Compute()
        {
            var a = active;
            // The window length is clamped to 16..1024 and the start is kept so that s0 + n fits;
            // for example, Sample Nr 200 and Start Index 300 give samples 300 to 499.
            int n = Math.Max(16, Math.Min(RawSamples, LongParameter("Sample Nr")));
            int s0 = Math.Max(0, Math.Min(RawSamples - n, LongParameter("Start Index")));
            bool laser = BoolParameter("LASER-enable");
            bool tec = BoolParameter("TEC-enable");
            bool tFixed = BoolParameter("Temperature_Manual");
            bool pFixed = BoolParameter("Pressure_Manual");
            bool filter = BoolParameter("filter_view");
            float tC = FloatParameter("Temperatur [C]");
            float pH = FloatParameter("Druck [mBar]");
            float path = FloatParameter("O-Laenge [cm]");
            // 4-20 mA transmitters measuring the process on the scales of temp@/mbar@.
            float iT = 4 + 16 * (tC - FloatParameter("temp@4mA")) / (FloatParameter("temp@20mA") - FloatParameter("temp@4mA"));
            // Example: 1013.25 mbar on the 800..1200 scale gives 4 + 16 × 213.25 / 400 ≈ 12.53 mA.
            // Outside 3.9..20.1 mA, a status bit is set when pressure is not manual.
            float iP = 4 + 16 * (pH - FloatParameter("mbar@4mA")) / (FloatParameter("mbar@20mA") - FloatParameter("mbar@4mA"));
            // Absorbance per ppm at a line centre. It grows with path and pressure and falls with
            // absolute temperature; the defaults give 1e-6 × 100 × 1 × 296 / 298.15 ≈ 9.93e-5.
            double column = LineStrength * path * pH / 1013.25 * 296.0 / (tC + 273.15);
            // Transmission, clamped to 0..1 and 0 with the laser off; the default 100 cm path
            // gives exp(-0.1) ≈ 0.905.
            double tau = laser ? Math.Max(0, Math.Min(1, FloatParameter("TRS_weight") * Math.Exp(-path / 1000.0))) : 0;
            int gases = a.Gas2 == "none" ? 1 : 2;
            // Line half-width in samples, at least 1; for example, 200 samples at 1013.25 mbar
            // give 5.
            double gamma = Math.Max(1.0, n / 40.0 * pH / 1013.25);
            // Line positions relative to s0, at half the window for one gas or at thirds for two;
            // n = 200 gives 100, or 66 and 133.
            int[] centre = { n / (gases + 1), 2 * n / (gases + 1) };
            // The concentrations imprinted on the lines, whatever the gas names are.
            double[] truth = { FloatParameter("O2-Ref [ppm]"), FloatParameter("Gas2-Ref [ppm]") };
            Func<double, double> line = d => gamma * gamma / (d * d + gamma * gamma);

            // Length of the rising part of the ramp; 80 % of 1024 gives 819 samples, after which
            // only the offset remains.
            int duty = Math.Max(1, RawSamples * LongParameter("Duty Cycle") / 100);
            var ramp = new float[RawSamples];
            var probe = new float[RawSamples];
            var absorbance = new float[RawSamples];
            for (int i = 0; i < RawSamples; i++)
            {
                // Offset plus amplitude × (i / duty)^Exponent during the rise; every sample is 0
                // with the laser off.
                double level = laser ? LongParameter("Offset [mV]") + (i < duty ? LongParameter("Amplitude [mV]") * Math.Pow((double)i / duty, FloatParameter("Exponent")) : 0) : 0;
                double abs = 0;
                for (int k = 0; k < gases; k++)
                {
                    // i - s0 converts to window coordinates, because the centres are
                    // window-relative.
                    abs += truth[k] * column * line(i - s0 - centre[k]);
                }
                ramp[i] = (float)level;
                probe[i] = (float)(tau * level * Math.Exp(-abs));
                // -ln(probe / (tau · level)) gives back abs; samples with no light give 0 instead
                // of an infinite logarithm.
                absorbance[i] = tau * level > 0 && probe[i] > 0 ? (float)-Math.Log(probe[i] / (tau * level)) : 0f;
            }

            var meas = absorbance.Skip(s0).Take(n).ToArray();
            // Each line's tail at the other line's centre. The two-gas depths solve meas = depth +
            // overlap × other depth, so neighbouring lines do not inflate each other.
            double overlap = line(centre[1] - centre[0]);
            double[] depth = gases == 1 ? new double[] { meas[centre[0]] }
                : new[] { (meas[centre[0]] - overlap * meas[centre[1]]) / (1 - overlap * overlap), (meas[centre[1]] - overlap * meas[centre[0]]) / (1 - overlap * overlap) };
            // Fitted curve over the window, rebuilt from the solved depths.
            var sim = Enumerable.Range(0, n).Select(j => (float)Enumerable.Range(0, gases).Sum(k => depth[k] * line(j - centre[k]))).ToArray();
            // Wavelength axis in nm: window sample j lies at Lambda0 + 0.0005 · j.
            var range = new TSpecRange { intercept = a.Lambda0, slope = 0.0005f };
            var peaks = Enumerable.Range(0, gases).Select(k => new TPeakData { name = k == 0 ? a.Gas1 : a.Gas2, pos_nm = range.intercept + centre[k] * range.slope, amplitude = (float)depth[k] }).ToArray();
            // depth / column returns about the imprinted ppm, which is then scaled by the
            // calibration factor and the customer ratio. A channel that the analyzer lacks reads
            // NaN.
            float Ppm(int k) => k < gases ? (float)(depth[k] / column * a.Factor[k] * FloatParameter(k == 0 ? "custom_sratio" : "custom_sratio2")) : float.NaN;

            // Bits follow from the transmission (0x10 below 0.05, otherwise 0x20 below 0.5), from
            // TEC off (0x80000), and from currents outside 3.9..20.1 mA (0x800 for pressure,
            // 0x4000 for temperature), each counted only when not manual.
            uint status = (tau < 0.05 ? 0x10u : tau < 0.5 ? 0x20u : 0u) | (tec ? 0u : 0x80000u)
                | (!pFixed && (iP < 3.9f || iP > 20.1f) ? 0x800u : 0u) | (!tFixed && (iT < 3.9f || iT > 20.1f) ? 0x4000u : 0u);
            // analysismode is 3 with the laser on and 0 with it off. FittedParameter lists the
            // depths, then gamma. nsl is 10 / tau, or 1000 when there is no light.
            var rp = new TResultParam
            {
                gasname = a.Gas1, scand_id = scan, analysismode = laser ? 3u : 0u, dc_guess = (float)(tau * ramp[s0 + n / 2]),
                sd_fill_state = Math.Min(100f, scan * Math.Max(50, LongParameter("meas_int_ms")) / 1000f / Math.Max(1, LongParameter("spc_int_s")) * 0.001f),
                sig2noise = (float)(tau * 1000), nsl = tau > 0 ? (float)(10 / tau) : 1000f, transmission = (float)tau,
                gas_ppm = Ppm(0), gas2_ppm = Ppm(1), FittedParameter = depth.Select(d => (float)d).Concat(new[] { (float)gamma }).ToArray(),
                Temperature_C = tC, Pressure_hPa = pH, Temperature_Spectral_C = tC,
            };

            // Fixed board temperature. It stands in for the laser temperature when the TEC is off,
            // and for all board temperature registers.
            const float tInternal = 35f;
            float tLaser = tec ? FloatParameter("T-Laser Set") : tInternal;
            float hours = (float)(DateTime.Now - started).TotalHours;
            // Updated by every Compute, the SimulateRaise calls and calibration readings included.
            tExtMax = Math.Max(tExtMax, tC);
            // Peltier voltage and current follow the gap between board and laser set temperature;
            // a set point of 25 °C gives 0.5 and 1.0. U_2V5 carries the pressure.
            var regs = new TRegisters
            {
                rtdp_status = status, mpc_status = rp.analysismode, als_status = laser ? (uint)LongParameter("Amplitude [mV]") : 0u, adc_dac_shift = (uint)rp.sig2noise,
                uptime = (uint)hours, Dallas_ID = (ulong)a.Info.SensorType, T1_Dallas = tInternal, T1_Maximum = tInternal, T2_Maxim = tInternal, T2_Maximum = tInternal,
                U_Peltier = tec ? 0.05f * (tInternal - tLaser) : 0f, I_Peltier = tec ? 0.1f * (tInternal - tLaser) : 0f,
                U_5V = 5f, U_3V3 = 3.3f, U_24V = 24f, DLI = hours / 24, TTM = hours / 24, U_2V5 = pH,
                T_LaserAct_read = tLaser, T_LaserSet_read = FloatParameter("T-Laser Set"), I_T_4_20 = iT, I_P_4_20 = iP, T_Ext_Maximum = tExtMax, T_7793 = rp.nsl,
            };

            // filter_view sends the absorbance with an all-zero second array; otherwise it sends
            // probe and ramp. SUM-enable sets the count to 16, otherwise 1.
            var raw = filter ? new RawdataEventArgs(absorbance, new float[RawSamples], BoolParameter("SUM-enable") ? 16u : 1u) : new RawdataEventArgs(probe, ramp, BoolParameter("SUM-enable") ? 16u : 1u);
            // The spectrum carries the measured window and the fitted curve. Each environment
            // source is isfixed when its manual flag is set, otherwise isExternal.
            return (raw, new Diagramm2EventArgs(meas, sim, peaks, range, scan),
                new EnvEventArgs2(path, pFixed ? selector.isfixed : selector.isExternal, tFixed ? selector.isfixed : selector.isExternal, status, rp),
                new DiagnosticEventArgs(regs));
        }
    }
}
