namespace TELVANOR.TDLControl.Common.Localization {
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("LocalizedResources.tt", "$Revision: 1 $")]
    public sealed class LocalizedResources : global::System.ComponentModel.INotifyPropertyChanged {

        #pragma warning disable 1591
        
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        public string Absorption {
            get {
                return this.absorption;
            }
            set {
                this.absorption = value;
                this.OnPropertyChanged();
            }
        }
        
        public string ApplicationAlreadyRunning {
            get {
                return this.applicationAlreadyRunning;
            }
            set {
                this.applicationAlreadyRunning = value;
                this.OnPropertyChanged();
            }
        }
        
        public string ApplicationName {
            get {
                return this.applicationName;
            }
            set {
                this.applicationName = value;
                this.OnPropertyChanged();
            }
        }
        
        public string Celsius {
            get {
                return this.celsius;
            }
            set {
                this.celsius = value;
                this.OnPropertyChanged();
            }
        }
        
        public string Concentration {
            get {
                return this.concentration;
            }
            set {
                this.concentration = value;
                this.OnPropertyChanged();
            }
        }
        
        public string CoaddedScans {
            get {
                return this.coaddedScans;
            }
            set {
                this.coaddedScans = value;
                this.OnPropertyChanged();
            }
        }
        
        public string ConnectedTitle {
            get {
                return this.connectedTitle;
            }
            set {
                this.connectedTitle = value;
                this.OnPropertyChanged();
            }
        }
        
        public string DisconnectedFirmwareVersion {
            get {
                return this.disconnectedFirmwareVersion;
            }
            set {
                this.disconnectedFirmwareVersion = value;
                this.OnPropertyChanged();
            }
        }
        
        public string DisconnectedMacAddress {
            get {
                return this.disconnectedMacAddress;
            }
            set {
                this.disconnectedMacAddress = value;
                this.OnPropertyChanged();
            }
        }
        
        public string DisconnectedTitle {
            get {
                return this.disconnectedTitle;
            }
            set {
                this.disconnectedTitle = value;
                this.OnPropertyChanged();
            }
        }
        
        public string Display {
            get {
                return this.display;
            }
            set {
                this.display = value;
                this.OnPropertyChanged();
            }
        }
        
        public string Environment {
            get {
                return this.environment;
            }
            set {
                this.environment = value;
                this.OnPropertyChanged();
            }
        }
        
        public string Ethernet {
            get {
                return this.ethernet;
            }
            set {
                this.ethernet = value;
                this.OnPropertyChanged();
            }
        }
        
        public string Ethernet1 {
            get {
                return this.ethernet1;
            }
            set {
                this.ethernet1 = value;
                this.OnPropertyChanged();
            }
        }
        
        public string Exit {
            get {
                return this.exit;
            }
            set {
                this.exit = value;
                this.OnPropertyChanged();
            }
        }
        
        public string Expert {
            get {
                return this.expert;
            }
            set {
                this.expert = value;
                this.OnPropertyChanged();
            }
        }
        
        public string Fahrenheit {
            get {
                return this.fahrenheit;
            }
            set {
                this.fahrenheit = value;
                this.OnPropertyChanged();
            }
        }
        
        public string File {
            get {
                return this.file;
            }
            set {
                this.file = value;
                this.OnPropertyChanged();
            }
        }
        
        public string Firmware {
            get {
                return this.firmware;
            }
            set {
                this.firmware = value;
                this.OnPropertyChanged();
            }
        }
        
        public string FixedPressure {
            get {
                return this.fixedPressure;
            }
            set {
                this.fixedPressure = value;
                this.OnPropertyChanged();
            }
        }
        
        public string FixedTemperature {
            get {
                return this.fixedTemperature;
            }
            set {
                this.fixedTemperature = value;
                this.OnPropertyChanged();
            }
        }
        
        public string Gas {
            get {
                return this.gas;
            }
            set {
                this.gas = value;
                this.OnPropertyChanged();
            }
        }
        
        public string Gas1 {
            get {
                return this.gas1;
            }
            set {
                this.gas1 = value;
                this.OnPropertyChanged();
            }
        }
        
        public string Gas2 {
            get {
                return this.gas2;
            }
            set {
                this.gas2 = value;
                this.OnPropertyChanged();
            }
        }
        
        public string GetSPCFiles {
            get {
                return this.getSPCFiles;
            }
            set {
                this.getSPCFiles = value;
                this.OnPropertyChanged();
            }
        }
        
        public string H2ODewpoint {
            get {
                return this.h2ODewpoint;
            }
            set {
                this.h2ODewpoint = value;
                this.OnPropertyChanged();
            }
        }
        
        public string LabViewApplicationRunning {
            get {
                return this.labViewApplicationRunning;
            }
            set {
                this.labViewApplicationRunning = value;
                this.OnPropertyChanged();
            }
        }
        
        public string LoadCustomerSettings {
            get {
                return this.loadCustomerSettings;
            }
            set {
                this.loadCustomerSettings = value;
                this.OnPropertyChanged();
            }
        }
        
        public string MacAddress {
            get {
                return this.macAddress;
            }
            set {
                this.macAddress = value;
                this.OnPropertyChanged();
            }
        }
        
        public string MBar {
            get {
                return this.mBar;
            }
            set {
                this.mBar = value;
                this.OnPropertyChanged();
            }
        }
        
        public string Measurement {
            get {
                return this.measurement;
            }
            set {
                this.measurement = value;
                this.OnPropertyChanged();
            }
        }
        
        public string NetworkInterface {
            get {
                return this.networkInterface;
            }
            set {
                this.networkInterface = value;
                this.OnPropertyChanged();
            }
        }
        
        public string Normal {
            get {
                return this.normal;
            }
            set {
                this.normal = value;
                this.OnPropertyChanged();
            }
        }
        
        public string NSL {
            get {
                return this.nSL;
            }
            set {
                this.nSL = value;
                this.OnPropertyChanged();
            }
        }
        
        public string OpenViewer {
            get {
                return this.openViewer;
            }
            set {
                this.openViewer = value;
                this.OnPropertyChanged();
            }
        }
        
        public string PathLength {
            get {
                return this.pathLength;
            }
            set {
                this.pathLength = value;
                this.OnPropertyChanged();
            }
        }
        
        public string Percent {
            get {
                return this.percent;
            }
            set {
                this.percent = value;
                this.OnPropertyChanged();
            }
        }
        
        public string PPB {
            get {
                return this.pPB;
            }
            set {
                this.pPB = value;
                this.OnPropertyChanged();
            }
        }
        
        public string PPM {
            get {
                return this.pPM;
            }
            set {
                this.pPM = value;
                this.OnPropertyChanged();
            }
        }
        
        public string Pressure {
            get {
                return this.pressure;
            }
            set {
                this.pressure = value;
                this.OnPropertyChanged();
            }
        }
        
        public string PSI {
            get {
                return this.pSI;
            }
            set {
                this.pSI = value;
                this.OnPropertyChanged();
            }
        }
        
        public string Rawdata {
            get {
                return this.rawdata;
            }
            set {
                this.rawdata = value;
                this.OnPropertyChanged();
            }
        }
        
        public string SaveCustomerSettings {
            get {
                return this.saveCustomerSettings;
            }
            set {
                this.saveCustomerSettings = value;
                this.OnPropertyChanged();
            }
        }
        
        public string Service {
            get {
                return this.service;
            }
            set {
                this.service = value;
                this.OnPropertyChanged();
            }
        }
        
        public string Settings {
            get {
                return this.settings;
            }
            set {
                this.settings = value;
                this.OnPropertyChanged();
            }
        }
        
        public string Simulation {
            get {
                return this.simulation;
            }
            set {
                this.simulation = value;
                this.OnPropertyChanged();
            }
        }
        
        public string SNR {
            get {
                return this.sNR;
            }
            set {
                this.sNR = value;
                this.OnPropertyChanged();
            }
        }
        
        public string Temperature {
            get {
                return this.temperature;
            }
            set {
                this.temperature = value;
                this.OnPropertyChanged();
            }
        }
        
        public string Transmission {
            get {
                return this.transmission;
            }
            set {
                this.transmission = value;
                this.OnPropertyChanged();
            }
        }
        
        public string TransmissionPercent {
            get {
                return this.transmissionPercent;
            }
            set {
                this.transmissionPercent = value;
                this.OnPropertyChanged();
            }
        }
        
        public string TransmissionTrend {
            get {
                return this.transmissionTrend;
            }
            set {
                this.transmissionTrend = value;
                this.OnPropertyChanged();
            }
        }
        
        public string Trend {
            get {
                return this.trend;
            }
            set {
                this.trend = value;
                this.OnPropertyChanged();
            }
        }
        
        public string Units {
            get {
                return this.units;
            }
            set {
                this.units = value;
                this.OnPropertyChanged();
            }
        }
        
        public string User {
            get {
                return this.user;
            }
            set {
                this.user = value;
                this.OnPropertyChanged();
            }
        }
        
        public string Wavelength {
            get {
                return this.wavelength;
            }
            set {
                this.wavelength = value;
                this.OnPropertyChanged();
            }
        }
        
        public string EnterValidKey {
            get {
                return this.enterValidKey;
            }
            set {
                this.enterValidKey = value;
                this.OnPropertyChanged();
            }
        }
        
        public string EnterKey {
            get {
                return this.enterKey;
            }
            set {
                this.enterKey = value;
                this.OnPropertyChanged();
            }
        }
        
        public string Cancel {
            get {
                return this.cancel;
            }
            set {
                this.cancel = value;
                this.OnPropertyChanged();
            }
        }
        
        public string Ok {
            get {
                return this.ok;
            }
            set {
                this.ok = value;
                this.OnPropertyChanged();
            }
        }
        
        public string FirstPeakIdx {
            get {
                return this.firstPeakIdx;
            }
            set {
                this.firstPeakIdx = value;
                this.OnPropertyChanged();
            }
        }
        
        public string Name {
            get {
                return this.name;
            }
            set {
                this.name = value;
                this.OnPropertyChanged();
            }
        }
        
        public string PositionCM {
            get {
                return this.positionCM;
            }
            set {
                this.positionCM = value;
                this.OnPropertyChanged();
            }
        }
        
        public string PositionNM {
            get {
                return this.positionNM;
            }
            set {
                this.positionNM = value;
                this.OnPropertyChanged();
            }
        }
        
        public string S1ratio {
            get {
                return this.s1ratio;
            }
            set {
                this.s1ratio = value;
                this.OnPropertyChanged();
            }
        }
        
        public string ScanPos {
            get {
                return this.scanPos;
            }
            set {
                this.scanPos = value;
                this.OnPropertyChanged();
            }
        }
        
        public string TransitionTable {
            get {
                return this.transitionTable;
            }
            set {
                this.transitionTable = value;
                this.OnPropertyChanged();
            }
        }
        
        public string Analysis {
            get {
                return this.analysis;
            }
            set {
                this.analysis = value;
                this.OnPropertyChanged();
            }
        }
        
        public string Mode {
            get {
                return this.mode;
            }
            set {
                this.mode = value;
                this.OnPropertyChanged();
            }
        }
        
        public string NiceView {
            get {
                return this.niceView;
            }
            set {
                this.niceView = value;
                this.OnPropertyChanged();
            }
        }
        
        public string Probe {
            get {
                return this.probe;
            }
            set {
                this.probe = value;
                this.OnPropertyChanged();
            }
        }
        
        public string Reference {
            get {
                return this.reference;
            }
            set {
                this.reference = value;
                this.OnPropertyChanged();
            }
        }
        
        public string CalibrationHistory {
            get {
                return this.calibrationHistory;
            }
            set {
                this.calibrationHistory = value;
                this.OnPropertyChanged();
            }
        }
        
        public string AdjCalSelector {
            get {
                return this.adjCalSelector;
            }
            set {
                this.adjCalSelector = value;
                this.OnPropertyChanged();
            }
        }
        
        public string CalSelector {
            get {
                return this.calSelector;
            }
            set {
                this.calSelector = value;
                this.OnPropertyChanged();
            }
        }
        
        public string Date {
            get {
                return this.date;
            }
            set {
                this.date = value;
                this.OnPropertyChanged();
            }
        }
        
        public string Factor {
            get {
                return this.factor;
            }
            set {
                this.factor = value;
                this.OnPropertyChanged();
            }
        }
        
        public string GasPPM {
            get {
                return this.gasPPM;
            }
            set {
                this.gasPPM = value;
                this.OnPropertyChanged();
            }
        }
        
        public string PathCm {
            get {
                return this.pathCm;
            }
            set {
                this.pathCm = value;
                this.OnPropertyChanged();
            }
        }
        
        public string PmBar {
            get {
                return this.pmBar;
            }
            set {
                this.pmBar = value;
                this.OnPropertyChanged();
            }
        }
        
        public string RefPPm {
            get {
                return this.refPPm;
            }
            set {
                this.refPPm = value;
                this.OnPropertyChanged();
            }
        }
        
        public string TempC {
            get {
                return this.tempC;
            }
            set {
                this.tempC = value;
                this.OnPropertyChanged();
            }
        }
        
        public string Time {
            get {
                return this.time;
            }
            set {
                this.time = value;
                this.OnPropertyChanged();
            }
        }
        
        public string TRM {
            get {
                return this.tRM;
            }
            set {
                this.tRM = value;
                this.OnPropertyChanged();
            }
        }
        
        public string Adjust {
            get {
                return this.adjust;
            }
            set {
                this.adjust = value;
                this.OnPropertyChanged();
            }
        }
        
        public string Calgas {
            get {
                return this.calgas;
            }
            set {
                this.calgas = value;
                this.OnPropertyChanged();
            }
        }
        
        public string CalgasPPM {
            get {
                return this.calgasPPM;
            }
            set {
                this.calgasPPM = value;
                this.OnPropertyChanged();
            }
        }
        
        public string Calibrate {
            get {
                return this.calibrate;
            }
            set {
                this.calibrate = value;
                this.OnPropertyChanged();
            }
        }
        
        public string CalPathLength {
            get {
                return this.calPathLength;
            }
            set {
                this.calPathLength = value;
                this.OnPropertyChanged();
            }
        }
        
        public string CalPressure {
            get {
                return this.calPressure;
            }
            set {
                this.calPressure = value;
                this.OnPropertyChanged();
            }
        }
        
        public string CalTemperature {
            get {
                return this.calTemperature;
            }
            set {
                this.calTemperature = value;
                this.OnPropertyChanged();
            }
        }
        
        public string Caltype {
            get {
                return this.caltype;
            }
            set {
                this.caltype = value;
                this.OnPropertyChanged();
            }
        }
        
        public string OutputOnhold {
            get {
                return this.outputOnhold;
            }
            set {
                this.outputOnhold = value;
                this.OnPropertyChanged();
            }
        }
        
        public string DetailedStatus {
            get {
                return this.detailedStatus;
            }
            set {
                this.detailedStatus = value;
                this.OnPropertyChanged();
            }
        }
        
        public string FirmwareDiagnostic {
            get {
                return this.firmwareDiagnostic;
            }
            set {
                this.firmwareDiagnostic = value;
                this.OnPropertyChanged();
            }
        }
        
        public string NSLReference {
            get {
                return this.nSLReference;
            }
            set {
                this.nSLReference = value;
                this.OnPropertyChanged();
            }
        }
        
        public string SNRReference {
            get {
                return this.sNRReference;
            }
            set {
                this.sNRReference = value;
                this.OnPropertyChanged();
            }
        }
        
        public string DLIdays {
            get {
                return this.dLIdays;
            }
            set {
                this.dLIdays = value;
                this.OnPropertyChanged();
            }
        }
        
        public string GasMatrix {
            get {
                return this.gasMatrix;
            }
            set {
                this.gasMatrix = value;
                this.OnPropertyChanged();
            }
        }
        
        public string I420P {
            get {
                return this.i420P;
            }
            set {
                this.i420P = value;
                this.OnPropertyChanged();
            }
        }
        
        public string I420T {
            get {
                return this.i420T;
            }
            set {
                this.i420T = value;
                this.OnPropertyChanged();
            }
        }
        
        public string IPeltier {
            get {
                return this.iPeltier;
            }
            set {
                this.iPeltier = value;
                this.OnPropertyChanged();
            }
        }
        
        public string ITotal {
            get {
                return this.iTotal;
            }
            set {
                this.iTotal = value;
                this.OnPropertyChanged();
            }
        }
        
        public string OperatingHours {
            get {
                return this.operatingHours;
            }
            set {
                this.operatingHours = value;
                this.OnPropertyChanged();
            }
        }
        
        public string Path {
            get {
                return this.path;
            }
            set {
                this.path = value;
                this.OnPropertyChanged();
            }
        }
        
        public string PIntern {
            get {
                return this.pIntern;
            }
            set {
                this.pIntern = value;
                this.OnPropertyChanged();
            }
        }
        
        public string TIntern {
            get {
                return this.tIntern;
            }
            set {
                this.tIntern = value;
                this.OnPropertyChanged();
            }
        }
        
        public string TJunction {
            get {
                return this.tJunction;
            }
            set {
                this.tJunction = value;
                this.OnPropertyChanged();
            }
        }
        
        public string TLaserSetC {
            get {
                return this.tLaserSetC;
            }
            set {
                this.tLaserSetC = value;
                this.OnPropertyChanged();
            }
        }
        
        public string TMaxExtern {
            get {
                return this.tMaxExtern;
            }
            set {
                this.tMaxExtern = value;
                this.OnPropertyChanged();
            }
        }
        
        public string TMaxIntern {
            get {
                return this.tMaxIntern;
            }
            set {
                this.tMaxIntern = value;
                this.OnPropertyChanged();
            }
        }
        
        public string TMaxJunction {
            get {
                return this.tMaxJunction;
            }
            set {
                this.tMaxJunction = value;
                this.OnPropertyChanged();
            }
        }
        
        public string TNTC {
            get {
                return this.tNTC;
            }
            set {
                this.tNTC = value;
                this.OnPropertyChanged();
            }
        }
        
        public string TTMdays {
            get {
                return this.tTMdays;
            }
            set {
                this.tTMdays = value;
                this.OnPropertyChanged();
            }
        }
        
        public string U3V3 {
            get {
                return this.u3V3;
            }
            set {
                this.u3V3 = value;
                this.OnPropertyChanged();
            }
        }
        
        public string U5V {
            get {
                return this.u5V;
            }
            set {
                this.u5V = value;
                this.OnPropertyChanged();
            }
        }
        
        public string UPeltier {
            get {
                return this.uPeltier;
            }
            set {
                this.uPeltier = value;
                this.OnPropertyChanged();
            }
        }
        
        public string UVDD {
            get {
                return this.uVDD;
            }
            set {
                this.uVDD = value;
                this.OnPropertyChanged();
            }
        }
        
        public string ArticleNumber {
            get {
                return this.articleNumber;
            }
            set {
                this.articleNumber = value;
                this.OnPropertyChanged();
            }
        }
        
        public string DeviceInformation {
            get {
                return this.deviceInformation;
            }
            set {
                this.deviceInformation = value;
                this.OnPropertyChanged();
            }
        }
        
        public string OrderNumber {
            get {
                return this.orderNumber;
            }
            set {
                this.orderNumber = value;
                this.OnPropertyChanged();
            }
        }
        
        public string ProductionState {
            get {
                return this.productionState;
            }
            set {
                this.productionState = value;
                this.OnPropertyChanged();
            }
        }
        
        public string SerialNumber {
            get {
                return this.serialNumber;
            }
            set {
                this.serialNumber = value;
                this.OnPropertyChanged();
            }
        }
        
        public string SerialShaftNumber {
            get {
                return this.serialShaftNumber;
            }
            set {
                this.serialShaftNumber = value;
                this.OnPropertyChanged();
            }
        }
        
        public string X {
            get {
                return this.x;
            }
            set {
                this.x = value;
                this.OnPropertyChanged();
            }
        }
        
        public string Center {
            get {
                return this.center;
            }
            set {
                this.center = value;
                this.OnPropertyChanged();
            }
        }
        
        public string Range {
            get {
                return this.range;
            }
            set {
                this.range = value;
                this.OnPropertyChanged();
            }
        }
        
        public string Start {
            get {
                return this.start;
            }
            set {
                this.start = value;
                this.OnPropertyChanged();
            }
        }
        
        public string Stop {
            get {
                return this.stop;
            }
            set {
                this.stop = value;
                this.OnPropertyChanged();
            }
        }
        
        public string OnePoint {
            get {
                return this.onePoint;
            }
            set {
                this.onePoint = value;
                this.OnPropertyChanged();
            }
        }
        
        public string Calibration {
            get {
                return this.calibration;
            }
            set {
                this.calibration = value;
                this.OnPropertyChanged();
            }
        }
        
        public string DataLogging {
            get {
                return this.dataLogging;
            }
            set {
                this.dataLogging = value;
                this.OnPropertyChanged();
            }
        }
        
        public string Diagnostics {
            get {
                return this.diagnostics;
            }
            set {
                this.diagnostics = value;
                this.OnPropertyChanged();
            }
        }
        
        public string ExtIn {
            get {
                return this.extIn;
            }
            set {
                this.extIn = value;
                this.OnPropertyChanged();
            }
        }
        
        public string ExtOut {
            get {
                return this.extOut;
            }
            set {
                this.extOut = value;
                this.OnPropertyChanged();
            }
        }
        
        public string Factory {
            get {
                return this.factory;
            }
            set {
                this.factory = value;
                this.OnPropertyChanged();
            }
        }
        
        public string LaserRamp {
            get {
                return this.laserRamp;
            }
            set {
                this.laserRamp = value;
                this.OnPropertyChanged();
            }
        }
        
        public string Peaks {
            get {
                return this.peaks;
            }
            set {
                this.peaks = value;
                this.OnPropertyChanged();
            }
        }
        
        public string PPMTrend {
            get {
                return this.pPMTrend;
            }
            set {
                this.pPMTrend = value;
                this.OnPropertyChanged();
            }
        }
        
        public string Raw {
            get {
                return this.raw;
            }
            set {
                this.raw = value;
                this.OnPropertyChanged();
            }
        }
        
        public string RawResults {
            get {
                return this.rawResults;
            }
            set {
                this.rawResults = value;
                this.OnPropertyChanged();
            }
        }
        
        public string TransmTrend {
            get {
                return this.transmTrend;
            }
            set {
                this.transmTrend = value;
                this.OnPropertyChanged();
            }
        }
        
        public string Absorb {
            get {
                return this.absorb;
            }
            set {
                this.absorb = value;
                this.OnPropertyChanged();
            }
        }
        
        public string Average {
            get {
                return this.average;
            }
            set {
                this.average = value;
                this.OnPropertyChanged();
            }
        }
        
        public string I0Det {
            get {
                return this.i0Det;
            }
            set {
                this.i0Det = value;
                this.OnPropertyChanged();
            }
        }
        
        public string Interval {
            get {
                return this.interval;
            }
            set {
                this.interval = value;
                this.OnPropertyChanged();
            }
        }
        
        public string Laser {
            get {
                return this.laser;
            }
            set {
                this.laser = value;
                this.OnPropertyChanged();
            }
        }
        
        public string SampleNumber {
            get {
                return this.sampleNumber;
            }
            set {
                this.sampleNumber = value;
                this.OnPropertyChanged();
            }
        }
        
        public string StartIndex {
            get {
                return this.startIndex;
            }
            set {
                this.startIndex = value;
                this.OnPropertyChanged();
            }
        }
        
        public string Tec {
            get {
                return this.tec;
            }
            set {
                this.tec = value;
                this.OnPropertyChanged();
            }
        }
        
        public string TLaserSet {
            get {
                return this.tLaserSet;
            }
            set {
                this.tLaserSet = value;
                this.OnPropertyChanged();
            }
        }
        
        public string TMeas {
            get {
                return this.tMeas;
            }
            set {
                this.tMeas = value;
                this.OnPropertyChanged();
            }
        }
        
        public string TSetTRef {
            get {
                return this.tSetTRef;
            }
            set {
                this.tSetTRef = value;
                this.OnPropertyChanged();
            }
        }
        
        public string XOffset {
            get {
                return this.xOffset;
            }
            set {
                this.xOffset = value;
                this.OnPropertyChanged();
            }
        }
        
        public string DegreeCelsius {
            get {
                return this.degreeCelsius;
            }
            set {
                this.degreeCelsius = value;
                this.OnPropertyChanged();
            }
        }
        
        public string ScanParameters {
            get {
                return this.scanParameters;
            }
            set {
                this.scanParameters = value;
                this.OnPropertyChanged();
            }
        }
        
        public string BlankDevice {
            get {
                return this.blankDevice;
            }
            set {
                this.blankDevice = value;
                this.OnPropertyChanged();
            }
        }
        
        public string ProductionNotPassed {
            get {
                return this.productionNotPassed;
            }
            set {
                this.productionNotPassed = value;
                this.OnPropertyChanged();
            }
        }
        
        public string ChangeWriteAccessPassword {
            get {
                return this.changeWriteAccessPassword;
            }
            set {
                this.changeWriteAccessPassword = value;
                this.OnPropertyChanged();
            }
        }
        
        public string CreateDiagnosticsFile {
            get {
                return this.createDiagnosticsFile;
            }
            set {
                this.createDiagnosticsFile = value;
                this.OnPropertyChanged();
            }
        }
        
        public string SyncPcTimeWithGpro {
            get {
                return this.syncPcTimeWithGpro;
            }
            set {
                this.syncPcTimeWithGpro = value;
                this.OnPropertyChanged();
            }
        }
        
        public string InstallationHelper {
            get {
                return this.installationHelper;
            }
            set {
                this.installationHelper = value;
                this.OnPropertyChanged();
            }
        }
        
        public string Alarm {
            get {
                return this.alarm;
            }
            set {
                this.alarm = value;
                this.OnPropertyChanged();
            }
        }
        
        public string FlashSettings {
            get {
                return this.flashSettings;
            }
            set {
                this.flashSettings = value;
                this.OnPropertyChanged();
            }
        }
        
        public string ResetAllTrends {
            get {
                return this.resetAllTrends;
            }
            set {
                this.resetAllTrends = value;
                this.OnPropertyChanged();
            }
        }
        
        public string MtTdlInstallationHelper {
            get {
                return this.mtTdlInstallationHelper;
            }
            set {
                this.mtTdlInstallationHelper = value;
                this.OnPropertyChanged();
            }
        }
        
        public string AverageRange {
            get {
                return this.averageRange;
            }
            set {
                this.averageRange = value;
                this.OnPropertyChanged();
            }
        }
        
        public string HighCurrentReading {
            get {
                return this.highCurrentReading;
            }
            set {
                this.highCurrentReading = value;
                this.OnPropertyChanged();
            }
        }
        
        public string LowCurrentReading {
            get {
                return this.lowCurrentReading;
            }
            set {
                this.lowCurrentReading = value;
                this.OnPropertyChanged();
            }
        }
        
        public string MappingPressureSensor {
            get {
                return this.mappingPressureSensor;
            }
            set {
                this.mappingPressureSensor = value;
                this.OnPropertyChanged();
            }
        }
        
        public string MappingTemperatureSensor {
            get {
                return this.mappingTemperatureSensor;
            }
            set {
                this.mappingTemperatureSensor = value;
                this.OnPropertyChanged();
            }
        }
        
        public string Mbar20mA {
            get {
                return this.mbar20mA;
            }
            set {
                this.mbar20mA = value;
                this.OnPropertyChanged();
            }
        }
        
        public string Mbar4mA {
            get {
                return this.mbar4mA;
            }
            set {
                this.mbar4mA = value;
                this.OnPropertyChanged();
            }
        }
        
        public string Reading {
            get {
                return this.reading;
            }
            set {
                this.reading = value;
                this.OnPropertyChanged();
            }
        }
        
        public string Temp20mA {
            get {
                return this.temp20mA;
            }
            set {
                this.temp20mA = value;
                this.OnPropertyChanged();
            }
        }
        
        public string Temp4mA {
            get {
                return this.temp4mA;
            }
            set {
                this.temp4mA = value;
                this.OnPropertyChanged();
            }
        }
        
        public string InExternal {
            get {
                return this.inExternal;
            }
            set {
                this.inExternal = value;
                this.OnPropertyChanged();
            }
        }
        
        public string SensorTime {
            get {
                return this.sensorTime;
            }
            set {
                this.sensorTime = value;
                this.OnPropertyChanged();
            }
        }
        
        public string ExternalInputTrend {
            get {
                return this.externalInputTrend;
            }
            set {
                this.externalInputTrend = value;
                this.OnPropertyChanged();
            }
        }
        
        public string Days4mA {
            get {
                return this.days4mA;
            }
            set {
                this.days4mA = value;
                this.OnPropertyChanged();
            }
        }
        
        public string Celsius20mA {
            get {
                return this.celsius20mA;
            }
            set {
                this.celsius20mA = value;
                this.OnPropertyChanged();
            }
        }
        
        public string Celsius4mA {
            get {
                return this.celsius4mA;
            }
            set {
                this.celsius4mA = value;
                this.OnPropertyChanged();
            }
        }
        
        public string Days20mA {
            get {
                return this.days20mA;
            }
            set {
                this.days20mA = value;
                this.OnPropertyChanged();
            }
        }
        
        public string Fahr20mA {
            get {
                return this.fahr20mA;
            }
            set {
                this.fahr20mA = value;
                this.OnPropertyChanged();
            }
        }
        
        public string Fahr4mA {
            get {
                return this.fahr4mA;
            }
            set {
                this.fahr4mA = value;
                this.OnPropertyChanged();
            }
        }
        
        public string Percent20mA {
            get {
                return this.percent20mA;
            }
            set {
                this.percent20mA = value;
                this.OnPropertyChanged();
            }
        }
        
        public string Percent4mA {
            get {
                return this.percent4mA;
            }
            set {
                this.percent4mA = value;
                this.OnPropertyChanged();
            }
        }
        
        public string Ppm20mA {
            get {
                return this.ppm20mA;
            }
            set {
                this.ppm20mA = value;
                this.OnPropertyChanged();
            }
        }
        
        public string Ppm4mA {
            get {
                return this.ppm4mA;
            }
            set {
                this.ppm4mA = value;
                this.OnPropertyChanged();
            }
        }
        
        public string Psi20mA {
            get {
                return this.psi20mA;
            }
            set {
                this.psi20mA = value;
                this.OnPropertyChanged();
            }
        }
        
        public string Psi4mA {
            get {
                return this.psi4mA;
            }
            set {
                this.psi4mA = value;
                this.OnPropertyChanged();
            }
        }
        
        public string Transm20mA {
            get {
                return this.transm20mA;
            }
            set {
                this.transm20mA = value;
                this.OnPropertyChanged();
            }
        }
        
        public string Transm4mA {
            get {
                return this.transm4mA;
            }
            set {
                this.transm4mA = value;
                this.OnPropertyChanged();
            }
        }
        
        public string Channel1 {
            get {
                return this.channel1;
            }
            set {
                this.channel1 = value;
                this.OnPropertyChanged();
            }
        }
        
        public string Channel2 {
            get {
                return this.channel2;
            }
            set {
                this.channel2 = value;
                this.OnPropertyChanged();
            }
        }
        
        public string ErrorSignalChannel1 {
            get {
                return this.errorSignalChannel1;
            }
            set {
                this.errorSignalChannel1 = value;
                this.OnPropertyChanged();
            }
        }
        
        public string ErrorSignalChannel2 {
            get {
                return this.errorSignalChannel2;
            }
            set {
                this.errorSignalChannel2 = value;
                this.OnPropertyChanged();
            }
        }
        
        public string FixedHoldValues {
            get {
                return this.fixedHoldValues;
            }
            set {
                this.fixedHoldValues = value;
                this.OnPropertyChanged();
            }
        }
        
        public string Hardware {
            get {
                return this.hardware;
            }
            set {
                this.hardware = value;
                this.OnPropertyChanged();
            }
        }
        
        public string Hold {
            get {
                return this.hold;
            }
            set {
                this.hold = value;
                this.OnPropertyChanged();
            }
        }
        
        public string HoldValueSelector {
            get {
                return this.holdValueSelector;
            }
            set {
                this.holdValueSelector = value;
                this.OnPropertyChanged();
            }
        }
        
        public string LinearMapping {
            get {
                return this.linearMapping;
            }
            set {
                this.linearMapping = value;
                this.OnPropertyChanged();
            }
        }
        
        public string MAOutputInversion {
            get {
                return this.mAOutputInversion;
            }
            set {
                this.mAOutputInversion = value;
                this.OnPropertyChanged();
            }
        }
        
        public string Overflow {
            get {
                return this.overflow;
            }
            set {
                this.overflow = value;
                this.OnPropertyChanged();
            }
        }
        
        public string Software {
            get {
                return this.software;
            }
            set {
                this.software = value;
                this.OnPropertyChanged();
            }
        }
        
        public string SourceChannel1 {
            get {
                return this.sourceChannel1;
            }
            set {
                this.sourceChannel1 = value;
                this.OnPropertyChanged();
            }
        }
        
        public string SourceChannel2 {
            get {
                return this.sourceChannel2;
            }
            set {
                this.sourceChannel2 = value;
                this.OnPropertyChanged();
            }
        }
        
        public string System {
            get {
                return this.system;
            }
            set {
                this.system = value;
                this.OnPropertyChanged();
            }
        }
        
        public string Underrun {
            get {
                return this.underrun;
            }
            set {
                this.underrun = value;
                this.OnPropertyChanged();
            }
        }
        
        public string ActivateAnalogOut {
            get {
                return this.activateAnalogOut;
            }
            set {
                this.activateAnalogOut = value;
                this.OnPropertyChanged();
            }
        }
        
        public string AnalogOutCalibration {
            get {
                return this.analogOutCalibration;
            }
            set {
                this.analogOutCalibration = value;
                this.OnPropertyChanged();
            }
        }
        
        public string DelayReference {
            get {
                return this.delayReference;
            }
            set {
                this.delayReference = value;
                this.OnPropertyChanged();
            }
        }
        
        public string DelaySignal {
            get {
                return this.delaySignal;
            }
            set {
                this.delaySignal = value;
                this.OnPropertyChanged();
            }
        }
        
        public string ExternalOut {
            get {
                return this.externalOut;
            }
            set {
                this.externalOut = value;
                this.OnPropertyChanged();
            }
        }
        
        public string Gas1Name {
            get {
                return this.gas1Name;
            }
            set {
                this.gas1Name = value;
                this.OnPropertyChanged();
            }
        }
        
        public string Gas2Name {
            get {
                return this.gas2Name;
            }
            set {
                this.gas2Name = value;
                this.OnPropertyChanged();
            }
        }
        
        public string SensorType {
            get {
                return this.sensorType;
            }
            set {
                this.sensorType = value;
                this.OnPropertyChanged();
            }
        }
        
        public string SpectralTemperatureTrend {
            get {
                return this.spectralTemperatureTrend;
            }
            set {
                this.spectralTemperatureTrend = value;
                this.OnPropertyChanged();
            }
        }
        
        public string OUT {
            get {
                return this.oUT;
            }
            set {
                this.oUT = value;
                this.OnPropertyChanged();
            }
        }
        
        public string AmplitudeMv {
            get {
                return this.amplitudeMv;
            }
            set {
                this.amplitudeMv = value;
                this.OnPropertyChanged();
            }
        }
        
        public string DutyCycle {
            get {
                return this.dutyCycle;
            }
            set {
                this.dutyCycle = value;
                this.OnPropertyChanged();
            }
        }
        
        public string Exponent {
            get {
                return this.exponent;
            }
            set {
                this.exponent = value;
                this.OnPropertyChanged();
            }
        }
        
        public string Offset {
            get {
                return this.offset;
            }
            set {
                this.offset = value;
                this.OnPropertyChanged();
            }
        }
        
        public string SpectralRange {
            get {
                return this.spectralRange;
            }
            set {
                this.spectralRange = value;
                this.OnPropertyChanged();
            }
        }
        
        public string Stimulus {
            get {
                return this.stimulus;
            }
            set {
                this.stimulus = value;
                this.OnPropertyChanged();
            }
        }
        
        public string GetLogFiles {
            get {
                return this.getLogFiles;
            }
            set {
                this.getLogFiles = value;
                this.OnPropertyChanged();
            }
        }
        
        public string GetSPCFile {
            get {
                return this.getSPCFile;
            }
            set {
                this.getSPCFile = value;
                this.OnPropertyChanged();
            }
        }
        
        public string SpcFillstate {
            get {
                return this.spcFillstate;
            }
            set {
                this.spcFillstate = value;
                this.OnPropertyChanged();
            }
        }
        
        public string SpcInterval {
            get {
                return this.spcInterval;
            }
            set {
                this.spcInterval = value;
                this.OnPropertyChanged();
            }
        }
        
        public string SpcLogStopToolTip {
            get {
                return this.spcLogStopToolTip;
            }
            set {
                this.spcLogStopToolTip = value;
                this.OnPropertyChanged();
            }
        }
        
        public string TargetSyslog {
            get {
                return this.targetSyslog;
            }
            set {
                this.targetSyslog = value;
                this.OnPropertyChanged();
            }
        }
        
        public string AnalogInput {
            get {
                return this.analogInput;
            }
            set {
                this.analogInput = value;
                this.OnPropertyChanged();
            }
        }
        
        public string AnalogOutput {
            get {
                return this.analogOutput;
            }
            set {
                this.analogOutput = value;
                this.OnPropertyChanged();
            }
        }
        
        public string BeforeStartingFactoryReference {
            get {
                return this.beforeStartingFactoryReference;
            }
            set {
                this.beforeStartingFactoryReference = value;
                this.OnPropertyChanged();
            }
        }
        
        public string CalP420 {
            get {
                return this.calP420;
            }
            set {
                this.calP420 = value;
                this.OnPropertyChanged();
            }
        }
        
        public string CalT420 {
            get {
                return this.calT420;
            }
            set {
                this.calT420 = value;
                this.OnPropertyChanged();
            }
        }
        
        public string CustomerAdjustmentFactors {
            get {
                return this.customerAdjustmentFactors;
            }
            set {
                this.customerAdjustmentFactors = value;
                this.OnPropertyChanged();
            }
        }
        
        public string CustomerAdjustmentG1 {
            get {
                return this.customerAdjustmentG1;
            }
            set {
                this.customerAdjustmentG1 = value;
                this.OnPropertyChanged();
            }
        }
        
        public string CustomerAdjustmentG2 {
            get {
                return this.customerAdjustmentG2;
            }
            set {
                this.customerAdjustmentG2 = value;
                this.OnPropertyChanged();
            }
        }
        
        public string FactoryCalibration {
            get {
                return this.factoryCalibration;
            }
            set {
                this.factoryCalibration = value;
                this.OnPropertyChanged();
            }
        }
        
        public string LoggingHarddiskRecording {
            get {
                return this.loggingHarddiskRecording;
            }
            set {
                this.loggingHarddiskRecording = value;
                this.OnPropertyChanged();
            }
        }
        
        public string OffsetmA {
            get {
                return this.offsetmA;
            }
            set {
                this.offsetmA = value;
                this.OnPropertyChanged();
            }
        }
        
        public string PressureInput {
            get {
                return this.pressureInput;
            }
            set {
                this.pressureInput = value;
                this.OnPropertyChanged();
            }
        }
        
        public string PressureOutput {
            get {
                return this.pressureOutput;
            }
            set {
                this.pressureOutput = value;
                this.OnPropertyChanged();
            }
        }
        
        public string Progress {
            get {
                return this.progress;
            }
            set {
                this.progress = value;
                this.OnPropertyChanged();
            }
        }
        
        public string SlopemA {
            get {
                return this.slopemA;
            }
            set {
                this.slopemA = value;
                this.OnPropertyChanged();
            }
        }
        
        public string TemperatureInput {
            get {
                return this.temperatureInput;
            }
            set {
                this.temperatureInput = value;
                this.OnPropertyChanged();
            }
        }
        
        public string TemperatureOutput {
            get {
                return this.temperatureOutput;
            }
            set {
                this.temperatureOutput = value;
                this.OnPropertyChanged();
            }
        }
        
        public string TransmissionAdjustmentFactor {
            get {
                return this.transmissionAdjustmentFactor;
            }
            set {
                this.transmissionAdjustmentFactor = value;
                this.OnPropertyChanged();
            }
        }
        
        public string StartButton {
            get {
                return this.startButton;
            }
            set {
                this.startButton = value;
                this.OnPropertyChanged();
            }
        }
        
        public string InvalidPassword {
            get {
                return this.invalidPassword;
            }
            set {
                this.invalidPassword = value;
                this.OnPropertyChanged();
            }
        }
        
        public string PasswordNotSet {
            get {
                return this.passwordNotSet;
            }
            set {
                this.passwordNotSet = value;
                this.OnPropertyChanged();
            }
        }
        
        public string FlashTitle {
            get {
                return this.flashTitle;
            }
            set {
                this.flashTitle = value;
                this.OnPropertyChanged();
            }
        }
        
        public string Amplitude {
            get {
                return this.amplitude;
            }
            set {
                this.amplitude = value;
                this.OnPropertyChanged();
            }
        }
        
        public string Distance {
            get {
                return this.distance;
            }
            set {
                this.distance = value;
                this.OnPropertyChanged();
            }
        }
        
        public string EtalonComposition {
            get {
                return this.etalonComposition;
            }
            set {
                this.etalonComposition = value;
                this.OnPropertyChanged();
            }
        }
        
        public string IndexOfRefraction {
            get {
                return this.indexOfRefraction;
            }
            set {
                this.indexOfRefraction = value;
                this.OnPropertyChanged();
            }
        }
        
        public string Intensity {
            get {
                return this.intensity;
            }
            set {
                this.intensity = value;
                this.OnPropertyChanged();
            }
        }
        
        public string IntensityOverFSRReference {
            get {
                return this.intensityOverFSRReference;
            }
            set {
                this.intensityOverFSRReference = value;
                this.OnPropertyChanged();
            }
        }
        
        public string IntensityOverFSRSignal {
            get {
                return this.intensityOverFSRSignal;
            }
            set {
                this.intensityOverFSRSignal = value;
                this.OnPropertyChanged();
            }
        }
        
        public string RawSignalAnalysis {
            get {
                return this.rawSignalAnalysis;
            }
            set {
                this.rawSignalAnalysis = value;
                this.OnPropertyChanged();
            }
        }
        
        public string Samples {
            get {
                return this.samples;
            }
            set {
                this.samples = value;
                this.OnPropertyChanged();
            }
        }
        
        public string Signal {
            get {
                return this.signal;
            }
            set {
                this.signal = value;
                this.OnPropertyChanged();
            }
        }
        
        public string WaveNumberPerSample {
            get {
                return this.waveNumberPerSample;
            }
            set {
                this.waveNumberPerSample = value;
                this.OnPropertyChanged();
            }
        }
        
        public string AbsorptionMeasurement {
            get {
                return this.absorptionMeasurement;
            }
            set {
                this.absorptionMeasurement = value;
                this.OnPropertyChanged();
            }
        }
        
        public string AbsorptionSimulation {
            get {
                return this.absorptionSimulation;
            }
            set {
                this.absorptionSimulation = value;
                this.OnPropertyChanged();
            }
        }
        
        public string AmplitudeSignal {
            get {
                return this.amplitudeSignal;
            }
            set {
                this.amplitudeSignal = value;
                this.OnPropertyChanged();
            }
        }
        
        public string CopyToClipboard {
            get {
                return this.copyToClipboard;
            }
            set {
                this.copyToClipboard = value;
                this.OnPropertyChanged();
            }
        }
        
        public string IndexSignal {
            get {
                return this.indexSignal;
            }
            set {
                this.indexSignal = value;
                this.OnPropertyChanged();
            }
        }
        
        public string MBarP {
            get {
                return this.mBarP;
            }
            set {
                this.mBarP = value;
                this.OnPropertyChanged();
            }
        }
        
        public string Ppm2 {
            get {
                return this.ppm2;
            }
            set {
                this.ppm2 = value;
                this.OnPropertyChanged();
            }
        }
        
        public string ScanNrT {
            get {
                return this.scanNrT;
            }
            set {
                this.scanNrT = value;
                this.OnPropertyChanged();
            }
        }
        
        public string ScanP {
            get {
                return this.scanP;
            }
            set {
                this.scanP = value;
                this.OnPropertyChanged();
            }
        }
        
        public string ScanT {
            get {
                return this.scanT;
            }
            set {
                this.scanT = value;
                this.OnPropertyChanged();
            }
        }
        
        public string TemperatureDegree {
            get {
                return this.temperatureDegree;
            }
            set {
                this.temperatureDegree = value;
                this.OnPropertyChanged();
            }
        }
        
        public string TempPercentage {
            get {
                return this.tempPercentage;
            }
            set {
                this.tempPercentage = value;
                this.OnPropertyChanged();
            }
        }
        
        public string WavelengthMeasurement {
            get {
                return this.wavelengthMeasurement;
            }
            set {
                this.wavelengthMeasurement = value;
                this.OnPropertyChanged();
            }
        }
        
        public string WavelengthSimulation {
            get {
                return this.wavelengthSimulation;
            }
            set {
                this.wavelengthSimulation = value;
                this.OnPropertyChanged();
            }
        }
        
        public string XP0 {
            get {
                return this.xP0;
            }
            set {
                this.xP0 = value;
                this.OnPropertyChanged();
            }
        }
        
        public string XP1 {
            get {
                return this.xP1;
            }
            set {
                this.xP1 = value;
                this.OnPropertyChanged();
            }
        }
        
        public string YP0 {
            get {
                return this.yP0;
            }
            set {
                this.yP0 = value;
                this.OnPropertyChanged();
            }
        }
        
        public string YP1 {
            get {
                return this.yP1;
            }
            set {
                this.yP1 = value;
                this.OnPropertyChanged();
            }
        }
        
        public string RunningEGas {
            get {
                return this.runningEGas;
            }
            set {
                this.runningEGas = value;
                this.OnPropertyChanged();
            }
        }
        
        public string AmplSignal {
            get {
                return this.amplSignal;
            }
            set {
                this.amplSignal = value;
                this.OnPropertyChanged();
            }
        }
        
        public string IntensityFsr {
            get {
                return this.intensityFsr;
            }
            set {
                this.intensityFsr = value;
                this.OnPropertyChanged();
            }
        }
        
        public string OverFsr {
            get {
                return this.overFsr;
            }
            set {
                this.overFsr = value;
                this.OnPropertyChanged();
            }
        }
        
        public string SampleSignal {
            get {
                return this.sampleSignal;
            }
            set {
                this.sampleSignal = value;
                this.OnPropertyChanged();
            }
        }
        
        public string AmplitudeReference {
            get {
                return this.amplitudeReference;
            }
            set {
                this.amplitudeReference = value;
                this.OnPropertyChanged();
            }
        }
        
        public string FSRReference {
            get {
                return this.fSRReference;
            }
            set {
                this.fSRReference = value;
                this.OnPropertyChanged();
            }
        }
        
        public string IntensityReference {
            get {
                return this.intensityReference;
            }
            set {
                this.intensityReference = value;
                this.OnPropertyChanged();
            }
        }
        
        public string SamplesReference {
            get {
                return this.samplesReference;
            }
            set {
                this.samplesReference = value;
                this.OnPropertyChanged();
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TDL-Control import sensor configuration.
        /// </summary>
        public string SaveCustomerSettingsTitle {
            get {
                return this.saveCustomerSettingsTitle;
            }
            set {
                this.saveCustomerSettingsTitle = value;
                this.OnPropertyChanged();
            }
        }
        
        public string About {
            get {
                return this.about;
            }
            set {
                this.about = value;
                this.OnPropertyChanged();
            }
        }
        
        public string Eula {
            get {
                return this.eula;
            }
            set {
                this.eula = value;
                this.OnPropertyChanged();
            }
        }
        
        public string SetENV {
            get {
                return this.setENV;
            }
            set {
                this.setENV = value;
                this.OnPropertyChanged();
            }
        }
        
        public string SetPPM {
            get {
                return this.setPPM;
            }
            set {
                this.setPPM = value;
                this.OnPropertyChanged();
            }
        }
        
        public string Store {
            get {
                return this.store;
            }
            set {
                this.store = value;
                this.OnPropertyChanged();
            }
        }
        
        public string Okay {
            get {
                return this.okay;
            }
            set {
                this.okay = value;
                this.OnPropertyChanged();
            }
        }
        
        public string TdlParameter {
            get {
                return this.tdlParameter;
            }
            set {
                this.tdlParameter = value;
                this.OnPropertyChanged();
            }
        }
        
        public string Version {
            get {
                return this.version;
            }
            set {
                this.version = value;
                this.OnPropertyChanged();
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sync in progress....
        /// </summary>
        public string SyncInProgress {
            get {
                return this.syncInProgress;
            }
            set {
                this.syncInProgress = value;
                this.OnPropertyChanged();
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loading....
        /// </summary>
        public string Loading {
            get {
                return this.loading;
            }
            set {
                this.loading = value;
                this.OnPropertyChanged();
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please Wait....
        /// </summary>
        public string Wait {
            get {
                return this.wait;
            }
            set {
                this.wait = value;
                this.OnPropertyChanged();
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OK.
        /// </summary>
        public string BtnOK {
            get {
                return this.btnOK;
            }
            set {
                this.btnOK = value;
                this.OnPropertyChanged();
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cancel.
        /// </summary>
        public string BtnCancel {
            get {
                return this.btnCancel;
            }
            set {
                this.btnCancel = value;
                this.OnPropertyChanged();
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sync GPro 500 Date and Time with this PC settings?.
        /// </summary>
        public string MsgAutoSyncDateTime {
            get {
                return this.msgAutoSyncDateTime;
            }
            set {
                this.msgAutoSyncDateTime = value;
                this.OnPropertyChanged();
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Yes.
        /// </summary>
        public string BtnYes {
            get {
                return this.btnYes;
            }
            set {
                this.btnYes = value;
                this.OnPropertyChanged();
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No.
        /// </summary>
        public string BtnNo {
            get {
                return this.btnNo;
            }
            set {
                this.btnNo = value;
                this.OnPropertyChanged();
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unable to sync time with the device.
        /// </summary>
        public string MsgAutoSyncFailed {
            get {
                return this.msgAutoSyncFailed;
            }
            set {
                this.msgAutoSyncFailed = value;
                this.OnPropertyChanged();
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Min Range.
        /// </summary>
        public string MinRange {
            get {
                return this.minRange;
            }
            set {
                this.minRange = value;
                this.OnPropertyChanged();
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Max Range.
        /// </summary>
        public string MaxRange {
            get {
                return this.maxRange;
            }
            set {
                this.maxRange = value;
                this.OnPropertyChanged();
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Choose Axis.
        /// </summary>
        public string ChooseAxis {
            get {
                return this.chooseAxis;
            }
            set {
                this.chooseAxis = value;
                this.OnPropertyChanged();
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Adjust Axis.
        /// </summary>
        public string AdjAxis {
            get {
                return this.adjAxis;
            }
            set {
                this.adjAxis = value;
                this.OnPropertyChanged();
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid Min/Max range.
        /// </summary>
        public string MsgInvalidRange {
            get {
                return this.msgInvalidRange;
            }
            set {
                this.msgInvalidRange = value;
                this.OnPropertyChanged();
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Duration.
        /// </summary>
        public string Duration {
            get {
                return this.duration;
            }
            set {
                this.duration = value;
                this.OnPropertyChanged();
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TDL3.
        /// </summary>
        public string TDL3 {
            get {
                return this.tDL3;
            }
            set {
                this.tDL3 = value;
                this.OnPropertyChanged();
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to File Name.
        /// </summary>
        public string FileName {
            get {
                return this.fileName;
            }
            set {
                this.fileName = value;
                this.OnPropertyChanged();
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Start logging TDL3 files.
        /// </summary>
        public string StartTDLThree {
            get {
                return this.startTDLThree;
            }
            set {
                this.startTDLThree = value;
                this.OnPropertyChanged();
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TDL Control - TDL3  Collect Service.
        /// </summary>
        public string TDL3Title {
            get {
                return this.tDL3Title;
            }
            set {
                this.tDL3Title = value;
                this.OnPropertyChanged();
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid file naming.
        /// </summary>
        public string InvalidFileName {
            get {
                return this.invalidFileName;
            }
            set {
                this.invalidFileName = value;
                this.OnPropertyChanged();
            }
        }
        
        public string InvalidTimePeriod {
            get {
                return this.invalidTimePeriod;
            }
            set {
                this.invalidTimePeriod = value;
                this.OnPropertyChanged();
            }
        }
        
        public string TDL3RunFailed {
            get {
                return this.tDL3RunFailed;
            }
            set {
                this.tDL3RunFailed = value;
                this.OnPropertyChanged();
            }
        }
        
        public string TDL3InformationMessage {
            get {
                return this.tDL3InformationMessage;
            }
            set {
                this.tDL3InformationMessage = value;
                this.OnPropertyChanged();
            }
        }
        
        public string WarningMessageTDL3 {
            get {
                return this.warningMessageTDL3;
            }
            set {
                this.warningMessageTDL3 = value;
                this.OnPropertyChanged();
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reference Cell.
        /// </summary>
        public string ReferenceCell {
            get {
                return this.referenceCell;
            }
            set {
                this.referenceCell = value;
                this.OnPropertyChanged();
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ref Cell Id.
        /// </summary>
        public string RefCellId {
            get {
                return this.refCellId;
            }
            set {
                this.refCellId = value;
                this.OnPropertyChanged();
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Read.
        /// </summary>
        public string ReadReferenceCellId {
            get {
                return this.readReferenceCellId;
            }
            set {
                this.readReferenceCellId = value;
                this.OnPropertyChanged();
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Write.
        /// </summary>
        public string WriteReferenceCellId {
            get {
                return this.writeReferenceCellId;
            }
            set {
                this.writeReferenceCellId = value;
                this.OnPropertyChanged();
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to eGas Calibrate.
        /// </summary>
        public string EGasCalibrate {
            get {
                return this.eGasCalibrate;
            }
            set {
                this.eGasCalibrate = value;
                this.OnPropertyChanged();
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Allow eGas Cal.
        /// </summary>
        public string AlloweGasCal {
            get {
                return this.alloweGasCal;
            }
            set {
                this.alloweGasCal = value;
                this.OnPropertyChanged();
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Set.
        /// </summary>
        public string SetButton {
            get {
                return this.setButton;
            }
            set {
                this.setButton = value;
                this.OnPropertyChanged();
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Diagnostics File Creation.
        /// </summary>
        public string DiagnosticFileCreation {
            get {
                return this.diagnosticFileCreation;
            }
            set {
                this.diagnosticFileCreation = value;
                this.OnPropertyChanged();
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Troubleshooting Questionnaire.
        /// </summary>
        public string TroubleshootingQuestionnaire {
            get {
                return this.troubleshootingQuestionnaire;
            }
            set {
                this.troubleshootingQuestionnaire = value;
                this.OnPropertyChanged();
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to (I have a problem with the analyzer and need help troubleshooting).
        /// </summary>
        public string TooltipTroupleshootingHelp {
            get {
                return this.tooltipTroupleshootingHelp;
            }
            set {
                this.tooltipTroupleshootingHelp = value;
                this.OnPropertyChanged();
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Service Questionnaire.
        /// </summary>
        public string ServiceQuestionnaire {
            get {
                return this.serviceQuestionnaire;
            }
            set {
                this.serviceQuestionnaire = value;
                this.OnPropertyChanged();
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to (I have installed a new GPro500 or I am performing a Preventive Maintenance/other health check).
        /// </summary>
        public string TooltipServiceHelp {
            get {
                return this.tooltipServiceHelp;
            }
            set {
                this.tooltipServiceHelp = value;
                this.OnPropertyChanged();
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Next.
        /// </summary>
        public string BtnNext {
            get {
                return this.btnNext;
            }
            set {
                this.btnNext = value;
                this.OnPropertyChanged();
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to For troubleshooting purposes please answer the following questions at the best of your knowledge:.
        /// </summary>
        public string TroubleshootingAgreementMessage {
            get {
                return this.troubleshootingAgreementMessage;
            }
            set {
                this.troubleshootingAgreementMessage = value;
                this.OnPropertyChanged();
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please answer the following questions at the best of your knowledge:.
        /// </summary>
        public string ServiceAgreementMessage {
            get {
                return this.serviceAgreementMessage;
            }
            set {
                this.serviceAgreementMessage = value;
                this.OnPropertyChanged();
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Describe the purpose of this report?.
        /// </summary>
        public string TroubleshootingPurposeQuestion {
            get {
                return this.troubleshootingPurposeQuestion;
            }
            set {
                this.troubleshootingPurposeQuestion = value;
                this.OnPropertyChanged();
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Date and time when the malfunction was observed:.
        /// </summary>
        public string TroubleshootingDateTimeQuestion {
            get {
                return this.troubleshootingDateTimeQuestion;
            }
            set {
                this.troubleshootingDateTimeQuestion = value;
                this.OnPropertyChanged();
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Describe the malfunction in a few sentence?.
        /// </summary>
        public string TroubleshootingMalfunctionQuestion {
            get {
                return this.troubleshootingMalfunctionQuestion;
            }
            set {
                this.troubleshootingMalfunctionQuestion = value;
                this.OnPropertyChanged();
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Where is the analyzer now?.
        /// </summary>
        public string WhereAnalyzerQuestion {
            get {
                return this.whereAnalyzerQuestion;
            }
            set {
                this.whereAnalyzerQuestion = value;
                this.OnPropertyChanged();
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to What is the expected gas composition?.
        /// </summary>
        public string ExpectedGasCompositionQuestion {
            get {
                return this.expectedGasCompositionQuestion;
            }
            set {
                this.expectedGasCompositionQuestion = value;
                this.OnPropertyChanged();
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to How is the GPro 500 powered?.
        /// </summary>
        public string GProPoweringQuestion {
            get {
                return this.gProPoweringQuestion;
            }
            set {
                this.gProPoweringQuestion = value;
                this.OnPropertyChanged();
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to What is the expected Temperature?.
        /// </summary>
        public string ExpectedTemperatureQuestion {
            get {
                return this.expectedTemperatureQuestion;
            }
            set {
                this.expectedTemperatureQuestion = value;
                this.OnPropertyChanged();
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to What is the expected Pressure?.
        /// </summary>
        public string ExpectedPressureQuestion {
            get {
                return this.expectedPressureQuestion;
            }
            set {
                this.expectedPressureQuestion = value;
                this.OnPropertyChanged();
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Were the analog inputs manually checked?.
        /// </summary>
        public string AnalogInputQuestion {
            get {
                return this.analogInputQuestion;
            }
            set {
                this.analogInputQuestion = value;
                this.OnPropertyChanged();
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Were the analog outputs manually checked?.
        /// </summary>
        public string AnalogOutputQuestion {
            get {
                return this.analogOutputQuestion;
            }
            set {
                this.analogOutputQuestion = value;
                this.OnPropertyChanged();
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Note: All fields are mandatory.
        /// </summary>
        public string MandatoryNoteMessage {
            get {
                return this.mandatoryNoteMessage;
            }
            set {
                this.mandatoryNoteMessage = value;
                this.OnPropertyChanged();
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Choose Report Type.
        /// </summary>
        public string ReportSelection {
            get {
                return this.reportSelection;
            }
            set {
                this.reportSelection = value;
                this.OnPropertyChanged();
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Start.
        /// </summary>
        public string StartDate {
            get {
                return this.startDate;
            }
            set {
                this.startDate = value;
                this.OnPropertyChanged();
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Start Time.
        /// </summary>
        public string StartTime {
            get {
                return this.startTime;
            }
            set {
                this.startTime = value;
                this.OnPropertyChanged();
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to End.
        /// </summary>
        public string EndTime {
            get {
                return this.endTime;
            }
            set {
                this.endTime = value;
                this.OnPropertyChanged();
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Save.
        /// </summary>
        public string BtnSave {
            get {
                return this.btnSave;
            }
            set {
                this.btnSave = value;
                this.OnPropertyChanged();
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Back.
        /// </summary>
        public string BtnBack {
            get {
                return this.btnBack;
            }
            set {
                this.btnBack = value;
                this.OnPropertyChanged();
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please provide a detailed description of the issue by addressing the following points:\n1. Describe the malfunction: What exactly did the issue look like? Include any error messages, unusual behavior, or symptoms observed.\n2. Expected behavior: What was the system or equipment supposed to do under normal conditions?\n3. Recent changes: Were there any changes in the process, settings, or environment in the days leading up to the incident?\n4. Troubleshooting steps: What actions did you take to investigate or resolve the problem?\n5. Current status: Is the analyzer now functioning correctly and providing accurate measurements as expected?.
        /// </summary>
        public string TooltipTroubleshootingMalfunction {
            get {
                return this.tooltipTroubleshootingMalfunction;
            }
            set {
                this.tooltipTroubleshootingMalfunction = value;
                this.OnPropertyChanged();
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to e.g. This report was created to document the as left status of Analyzer from customer Pinco Pallino. During commissioning we also tested x y and z..
        /// </summary>
        public string TooltipTroubleshootingPurpose {
            get {
                return this.tooltipTroubleshootingPurpose;
            }
            set {
                this.tooltipTroubleshootingPurpose = value;
                this.OnPropertyChanged();
            }
        }
        
        public string TitleAddIPAddress {
            get {
                return this.titleAddIPAddress;
            }
            set {
                this.titleAddIPAddress = value;
                this.OnPropertyChanged();
            }
        }
        
        public string SubnetMask {
            get {
                return this.subnetMask;
            }
            set {
                this.subnetMask = value;
                this.OnPropertyChanged();
            }
        }
        
        public string BtnAddIPAddress {
            get {
                return this.btnAddIPAddress;
            }
            set {
                this.btnAddIPAddress = value;
                this.OnPropertyChanged();
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The IP address is activated after a re-start of the GPro500..
        /// </summary>
        public string MsgRestartToAddSecondaryIP {
            get {
                return this.msgRestartToAddSecondaryIP;
            }
            set {
                this.msgRestartToAddSecondaryIP = value;
                this.OnPropertyChanged();
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to add secondary IP Address. Please check the device connectivity or enter valid IP Address / Subnet Mask..
        /// </summary>
        public string MsgFailedToAddSecondaryIP {
            get {
                return this.msgFailedToAddSecondaryIP;
            }
            set {
                this.msgFailedToAddSecondaryIP = value;
                this.OnPropertyChanged();
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Purpose of the report.
        /// </summary>
        public string PDFPurposeOfReport {
            get {
                return this.pDFPurposeOfReport;
            }
            set {
                this.pDFPurposeOfReport = value;
                this.OnPropertyChanged();
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Problem Description.
        /// </summary>
        public string PDFProblemDescription {
            get {
                return this.pDFProblemDescription;
            }
            set {
                this.pDFProblemDescription = value;
                this.OnPropertyChanged();
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Test Gas.
        /// </summary>
        public string PDFTestGas {
            get {
                return this.pDFTestGas;
            }
            set {
                this.pDFTestGas = value;
                this.OnPropertyChanged();
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Measurement Setup.
        /// </summary>
        public string PDFMeasurementSetup {
            get {
                return this.pDFMeasurementSetup;
            }
            set {
                this.pDFMeasurementSetup = value;
                this.OnPropertyChanged();
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Power Supply.
        /// </summary>
        public string PDFPowerSupply {
            get {
                return this.pDFPowerSupply;
            }
            set {
                this.pDFPowerSupply = value;
                this.OnPropertyChanged();
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Problem Observed.
        /// </summary>
        public string PDFProblemObserved {
            get {
                return this.pDFProblemObserved;
            }
            set {
                this.pDFProblemObserved = value;
                this.OnPropertyChanged();
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Expected Temperature.
        /// </summary>
        public string PDFExpectedTemperature {
            get {
                return this.pDFExpectedTemperature;
            }
            set {
                this.pDFExpectedTemperature = value;
                this.OnPropertyChanged();
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Expected Pressure.
        /// </summary>
        public string PDFExpectedPressure {
            get {
                return this.pDFExpectedPressure;
            }
            set {
                this.pDFExpectedPressure = value;
                this.OnPropertyChanged();
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Analog Inputs Checked.
        /// </summary>
        public string PDFAnalogInputsChecked {
            get {
                return this.pDFAnalogInputsChecked;
            }
            set {
                this.pDFAnalogInputsChecked = value;
                this.OnPropertyChanged();
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Analog Outputs Checked.
        /// </summary>
        public string PDFAnalogOutputsChecked {
            get {
                return this.pDFAnalogOutputsChecked;
            }
            set {
                this.pDFAnalogOutputsChecked = value;
                this.OnPropertyChanged();
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to GPro® 500 TDL Analyzer.
        /// </summary>
        public string PDFPageTitle {
            get {
                return this.pDFPageTitle;
            }
            set {
                this.pDFPageTitle = value;
                this.OnPropertyChanged();
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Service Report.
        /// </summary>
        public string PDFServiceReport {
            get {
                return this.pDFServiceReport;
            }
            set {
                this.pDFServiceReport = value;
                this.OnPropertyChanged();
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Troubleshoot Report.
        /// </summary>
        public string PDFTroubleshootReport {
            get {
                return this.pDFTroubleshootReport;
            }
            set {
                this.pDFTroubleshootReport = value;
                this.OnPropertyChanged();
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Page.
        /// </summary>
        public string PDFFooterPage {
            get {
                return this.pDFFooterPage;
            }
            set {
                this.pDFFooterPage = value;
                this.OnPropertyChanged();
            }
        }
        
        public string PDFCompanyName {
            get {
                return this.pDFCompanyName;
            }
            set {
                this.pDFCompanyName = value;
                this.OnPropertyChanged();
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Date Created:.
        /// </summary>
        public string PDFDateCreated {
            get {
                return this.pDFDateCreated;
            }
            set {
                this.pDFDateCreated = value;
                this.OnPropertyChanged();
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to To protect your product&apos;s future:.
        /// </summary>
        public string PDFLastPageProtectionText {
            get {
                return this.pDFLastPageProtectionText;
            }
            set {
                this.pDFLastPageProtectionText = value;
                this.OnPropertyChanged();
            }
        }
        
        public string PDFLastPageServiceAssurance {
            get {
                return this.pDFLastPageServiceAssurance;
            }
            set {
                this.pDFLastPageServiceAssurance = value;
                this.OnPropertyChanged();
            }
        }
        
        public string PDFLastPageMTWebAddress {
            get {
                return this.pDFLastPageMTWebAddress;
            }
            set {
                this.pDFLastPageMTWebAddress = value;
                this.OnPropertyChanged();
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to For more information.
        /// </summary>
        public string PDFLastPageMoreInfo {
            get {
                return this.pDFLastPageMoreInfo;
            }
            set {
                this.pDFLastPageMoreInfo = value;
                this.OnPropertyChanged();
            }
        }
        
        public string PDFLastPageAddressCompany {
            get {
                return this.pDFLastPageAddressCompany;
            }
            set {
                this.pDFLastPageAddressCompany = value;
                this.OnPropertyChanged();
            }
        }
        
        public string PDFLastPageAddress1 {
            get {
                return this.pDFLastPageAddress1;
            }
            set {
                this.pDFLastPageAddress1 = value;
                this.OnPropertyChanged();
            }
        }
        
        public string PDFLastPageAddress2 {
            get {
                return this.pDFLastPageAddress2;
            }
            set {
                this.pDFLastPageAddress2 = value;
                this.OnPropertyChanged();
            }
        }
        
        public string PDFLastPageContactWebAddress {
            get {
                return this.pDFLastPageContactWebAddress;
            }
            set {
                this.pDFLastPageContactWebAddress = value;
                this.OnPropertyChanged();
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Subject to technical changes..
        /// </summary>
        public string PDFLastPageSubject {
            get {
                return this.pDFLastPageSubject;
            }
            set {
                this.pDFLastPageSubject = value;
                this.OnPropertyChanged();
            }
        }
        
        public string PDFLastPageCopyRights {
            get {
                return this.pDFLastPageCopyRights;
            }
            set {
                this.pDFLastPageCopyRights = value;
                this.OnPropertyChanged();
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to en.
        /// </summary>
        public string PDFLastPageLanguageVersion {
            get {
                return this.pDFLastPageLanguageVersion;
            }
            set {
                this.pDFLastPageLanguageVersion = value;
                this.OnPropertyChanged();
            }
        }
        
        public string PDFLastPageServiceWebAddress {
            get {
                return this.pDFLastPageServiceWebAddress;
            }
            set {
                this.pDFLastPageServiceWebAddress = value;
                this.OnPropertyChanged();
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to PPM Trend [ppm].
        /// </summary>
        public string GraphTitlePPMTrend {
            get {
                return this.graphTitlePPMTrend;
            }
            set {
                this.graphTitlePPMTrend = value;
                this.OnPropertyChanged();
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Spectral Temperature Trend [°C].
        /// </summary>
        public string GraphTitleTemperatureTrend {
            get {
                return this.graphTitleTemperatureTrend;
            }
            set {
                this.graphTitleTemperatureTrend = value;
                this.OnPropertyChanged();
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Transmission Trend [%].
        /// </summary>
        public string GraphTitleTransmissionTrend {
            get {
                return this.graphTitleTransmissionTrend;
            }
            set {
                this.graphTitleTransmissionTrend = value;
                this.OnPropertyChanged();
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ext IN Temperature and Pressure Trends.
        /// </summary>
        public string GraphTitleExternalIn {
            get {
                return this.graphTitleExternalIn;
            }
            set {
                this.graphTitleExternalIn = value;
                this.OnPropertyChanged();
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Simulation and Measurement Vector.
        /// </summary>
        public string GraphTitleDiagram {
            get {
                return this.graphTitleDiagram;
            }
            set {
                this.graphTitleDiagram = value;
                this.OnPropertyChanged();
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ramp Data (Signal).
        /// </summary>
        public string GraphTitleRampSignal {
            get {
                return this.graphTitleRampSignal;
            }
            set {
                this.graphTitleRampSignal = value;
                this.OnPropertyChanged();
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ramp Data (Reference).
        /// </summary>
        public string GraphTitleRampReference {
            get {
                return this.graphTitleRampReference;
            }
            set {
                this.graphTitleRampReference = value;
                this.OnPropertyChanged();
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Absorption Signal (Single).
        /// </summary>
        public string GraphTitleAbsorptionSignalSingle {
            get {
                return this.graphTitleAbsorptionSignalSingle;
            }
            set {
                this.graphTitleAbsorptionSignalSingle = value;
                this.OnPropertyChanged();
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Absorption Reference (Single).
        /// </summary>
        public string GraphTitleAbsorptionReferenceSingle {
            get {
                return this.graphTitleAbsorptionReferenceSingle;
            }
            set {
                this.graphTitleAbsorptionReferenceSingle = value;
                this.OnPropertyChanged();
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Absorption Signal (Mean).
        /// </summary>
        public string GraphTitleAbsorptionSignalMean {
            get {
                return this.graphTitleAbsorptionSignalMean;
            }
            set {
                this.graphTitleAbsorptionSignalMean = value;
                this.OnPropertyChanged();
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Analysis: Raw Signal (-) Measurement Vector.
        /// </summary>
        public string GraphTitleRawSignalMinusMeasurementVector {
            get {
                return this.graphTitleRawSignalMinusMeasurementVector;
            }
            set {
                this.graphTitleRawSignalMinusMeasurementVector = value;
                this.OnPropertyChanged();
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Analysis: Raw Signal (-) Measurement Vector ignoring +/- 100 samples.
        /// </summary>
        public string GraphTitleRawSignalMinusMeasurementVectorIgnore {
            get {
                return this.graphTitleRawSignalMinusMeasurementVectorIgnore;
            }
            set {
                this.graphTitleRawSignalMinusMeasurementVectorIgnore = value;
                this.OnPropertyChanged();
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Temperature [°C].
        /// </summary>
        public string GraphAxisTitleTemperature {
            get {
                return this.graphAxisTitleTemperature;
            }
            set {
                this.graphAxisTitleTemperature = value;
                this.OnPropertyChanged();
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pressure [mBar].
        /// </summary>
        public string GraphAxisTitlePressure {
            get {
                return this.graphAxisTitlePressure;
            }
            set {
                this.graphAxisTitlePressure = value;
                this.OnPropertyChanged();
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Measurement.
        /// </summary>
        public string GraphAxisTitleMeasurement {
            get {
                return this.graphAxisTitleMeasurement;
            }
            set {
                this.graphAxisTitleMeasurement = value;
                this.OnPropertyChanged();
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Simulation.
        /// </summary>
        public string GraphAxisTitleSimulation {
            get {
                return this.graphAxisTitleSimulation;
            }
            set {
                this.graphAxisTitleSimulation = value;
                this.OnPropertyChanged();
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Amplitude.
        /// </summary>
        public string GraphAxisTitleAmplitude {
            get {
                return this.graphAxisTitleAmplitude;
            }
            set {
                this.graphAxisTitleAmplitude = value;
                this.OnPropertyChanged();
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Absorbance.
        /// </summary>
        public string GraphAxisTitleAbsorbance {
            get {
                return this.graphAxisTitleAbsorbance;
            }
            set {
                this.graphAxisTitleAbsorbance = value;
                this.OnPropertyChanged();
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Absorption.
        /// </summary>
        public string GraphAxisTitleAbsorption {
            get {
                return this.graphAxisTitleAbsorption;
            }
            set {
                this.graphAxisTitleAbsorption = value;
                this.OnPropertyChanged();
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sample Index.
        /// </summary>
        public string GraphAxisTitleSampleIndex {
            get {
                return this.graphAxisTitleSampleIndex;
            }
            set {
                this.graphAxisTitleSampleIndex = value;
                this.OnPropertyChanged();
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to GPro® 500 Gas Analyzer.
        /// </summary>
        public string MTGProAnalyzer {
            get {
                return this.mTGProAnalyzer;
            }
            set {
                this.mTGProAnalyzer = value;
                this.OnPropertyChanged();
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Graphs.
        /// </summary>
        public string TitleGraph {
            get {
                return this.titleGraph;
            }
            set {
                this.titleGraph = value;
                this.OnPropertyChanged();
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Calibration History.
        /// </summary>
        public string PDFCalibrationHistory {
            get {
                return this.pDFCalibrationHistory;
            }
            set {
                this.pDFCalibrationHistory = value;
                this.OnPropertyChanged();
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Zero Signal.
        /// </summary>
        public string PDFZeroSignal {
            get {
                return this.pDFZeroSignal;
            }
            set {
                this.pDFZeroSignal = value;
                this.OnPropertyChanged();
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Signal Quality Indicator    .
        /// </summary>
        public string PDFSignalQualityIndicator {
            get {
                return this.pDFSignalQualityIndicator;
            }
            set {
                this.pDFSignalQualityIndicator = value;
                this.OnPropertyChanged();
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error Code.
        /// </summary>
        public string PDFErrorCode {
            get {
                return this.pDFErrorCode;
            }
            set {
                this.pDFErrorCode = value;
                this.OnPropertyChanged();
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Action Required.
        /// </summary>
        public string PDFActionRequired {
            get {
                return this.pDFActionRequired;
            }
            set {
                this.pDFActionRequired = value;
                this.OnPropertyChanged();
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Summary.
        /// </summary>
        public string PDFSummary {
            get {
                return this.pDFSummary;
            }
            set {
                this.pDFSummary = value;
                this.OnPropertyChanged();
            }
        }
        
        public string PDFErrorCallSynerexAlnolor {
            get {
                return this.pDFErrorCallSynerexAlnolor;
            }
            set {
                this.pDFErrorCallSynerexAlnolor = value;
                this.OnPropertyChanged();
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Warning: Do not exceed the max temperature (68°C). Check the analyzer installation and build sunshield or ventilation as needed..
        /// </summary>
        public string PDFErrorT2MaximumExceeds {
            get {
                return this.pDFErrorT2MaximumExceeds;
            }
            set {
                this.pDFErrorT2MaximumExceeds = value;
                this.OnPropertyChanged();
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Warning: Do not exceed the max temperature (105°C).
        /// </summary>
        public string PDFErrorT1MaximumExceeds {
            get {
                return this.pDFErrorT1MaximumExceeds;
            }
            set {
                this.pDFErrorT1MaximumExceeds = value;
                this.OnPropertyChanged();
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to It is recommended to check adjustment.
        /// </summary>
        public string PDFErrorCustomerAdjustment {
            get {
                return this.pDFErrorCustomerAdjustment;
            }
            set {
                this.pDFErrorCustomerAdjustment = value;
                this.OnPropertyChanged();
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to It is recommended to repeat the calibration.
        /// </summary>
        public string PDFErrorRepeatCalibration {
            get {
                return this.pDFErrorRepeatCalibration;
            }
            set {
                this.pDFErrorRepeatCalibration = value;
                this.OnPropertyChanged();
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to It is recommended to clean corner cube and process window.
        /// </summary>
        public string PDFErrorNSL {
            get {
                return this.pDFErrorNSL;
            }
            set {
                this.pDFErrorNSL = value;
                this.OnPropertyChanged();
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Check for optical alignment and clean the optics.
        /// </summary>
        public string PDFErrorTransmissionLessThan {
            get {
                return this.pDFErrorTransmissionLessThan;
            }
            set {
                this.pDFErrorTransmissionLessThan = value;
                this.OnPropertyChanged();
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Re-adjust transmission factor.
        /// </summary>
        public string PDFErrorTransmissionGreaterThan {
            get {
                return this.pDFErrorTransmissionGreaterThan;
            }
            set {
                this.pDFErrorTransmissionGreaterThan = value;
                this.OnPropertyChanged();
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Check for optical alignment and make sure process window and corner cube are clean.
        /// </summary>
        public string PDFErrorRampHighGreaterThan {
            get {
                return this.pDFErrorRampHighGreaterThan;
            }
            set {
                this.pDFErrorRampHighGreaterThan = value;
                this.OnPropertyChanged();
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Check for optical alignment and make sure process window and corner cube are clean.
        /// </summary>
        public string PDFErrorRampHighLessThan {
            get {
                return this.pDFErrorRampHighLessThan;
            }
            set {
                this.pDFErrorRampHighLessThan = value;
                this.OnPropertyChanged();
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Purpose and Service Conditions.
        /// </summary>
        public string PDFServiceQuestionnaireInfoHeader {
            get {
                return this.pDFServiceQuestionnaireInfoHeader;
            }
            set {
                this.pDFServiceQuestionnaireInfoHeader = value;
                this.OnPropertyChanged();
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Problem Description and Troubleshooting Conditions.
        /// </summary>
        public string PDFTroubleshootQuestionnaireInfoHeader {
            get {
                return this.pDFTroubleshootQuestionnaireInfoHeader;
            }
            set {
                this.pDFTroubleshootQuestionnaireInfoHeader = value;
                this.OnPropertyChanged();
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Analog I/O Notes.
        /// </summary>
        public string PDFAnalogIONotes {
            get {
                return this.pDFAnalogIONotes;
            }
            set {
                this.pDFAnalogIONotes = value;
                this.OnPropertyChanged();
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sync now (Recommended).
        /// </summary>
        public string BtnSync {
            get {
                return this.btnSync;
            }
            set {
                this.btnSync = value;
                this.OnPropertyChanged();
            }
        }
        
        private void OnPropertyChanged([global::System.Runtime.CompilerServices.CallerMemberName] string propertyName = null) {
            global::System.ComponentModel.PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler != null) {
                handler(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
        
        private string absorption = "Absorption";
        private string applicationAlreadyRunning = "TDL Control is already running!";
        private string applicationName = "TDL Control";
        private string celsius = "Celsius";
        private string concentration = "Concentration";
        private string coaddedScans = "Coadded scans:";
        private string connectedTitle = "Connected Device: Contoso GPro500 TDL Analyzer";
        private string disconnectedFirmwareVersion = "–.–.–.–.–";
        private string disconnectedMacAddress = "–:–:–:–:–:–";
        private string disconnectedTitle = "Connected Device: None";
        private string display = "Display";
        private string environment = "Environment";
        private string ethernet = "Ethernet";
        private string ethernet1 = "Ethernet1";
        private string exit = "Exit                      Ctrl+X";
        private string expert = "Expert         Ctrl+E";
        private string fahrenheit = "Fahrenheit";
        private string file = "File";
        private string firmware = "FW:";
        private string fixedPressure = "Fixed Pressure";
        private string fixedTemperature = "Fixed Temperature";
        private string gas = "GAS";
        private string gas1 = "Gas 1";
        private string gas2 = "Gas 2";
        private string getSPCFiles = "Get SPC-Files";
        private string h2ODewpoint = "H2O Dewpoint";
        private string labViewApplicationRunning = "The LabView Contoso TDL Control Application is running, please close it before running the TDL Control Application.";
        private string loadCustomerSettings = "Load Customer Settings";
        private string macAddress = "MAC:";
        private string mBar = "mBar";
        private string measurement = "Measurement";
        private string networkInterface = "Network Interface";
        private string normal = "Normal       Ctrl+N";
        private string nSL = "NSL";
        private string openViewer = "Open Viewer";
        private string pathLength = "PathLength [cm]";
        private string percent = "Percent";
        private string pPB = "ppb";
        private string pPM = "ppm";
        private string pressure = "Pressure";
        private string pSI = "PSI";
        private string rawdata = "Rawdata";
        private string saveCustomerSettings = "Save Customer Settings";
        private string service = "Service        Ctrl+S";
        private string settings = "Settings";
        private string simulation = "Simulation";
        private string sNR = "SNR";
        private string temperature = "Temperature";
        private string transmission = "Transmission";
        private string transmissionPercent = "Transmission [%]";
        private string transmissionTrend = "Transmission Trend";
        private string trend = "Trend";
        private string units = "Units";
        private string user = "User";
        private string wavelength = "Wavelength";
        private string enterValidKey = "Please enter a valid key";
        private string enterKey = "Enter the key";
        private string cancel = "Cancel";
        private string ok = "Ok";
        private string firstPeakIdx = "First Peak Index";
        private string name = "Name";
        private string positionCM = "Position [/cm]";
        private string positionNM = "Position [nm]";
        private string s1ratio = "S1 ratio";
        private string scanPos = "Scan Pos dig";
        private string transitionTable = "Transition Table";
        private string analysis = "Analysis";
        private string mode = "Mode";
        private string niceView = "Nice View";
        private string probe = "Probe";
        private string reference = "Reference";
        private string calibrationHistory = "Calibration History";
        private string adjCalSelector = "Adj Cal Selector";
        private string calSelector = "Cal Selector";
        private string date = "Date";
        private string factor = "Factor";
        private string gasPPM = "Gas [ppm]";
        private string pathCm = "Path [cm]";
        private string pmBar = "P [mBar]";
        private string refPPm = "Ref [ppm]";
        private string tempC = "T [°C]";
        private string time = "Time";
        private string tRM = "TRM [%]";
        private string adjust = "Adjust";
        private string calgas = "Cal gas";
        private string calgasPPM = "Cal gas PPM";
        private string calibrate = "Calibrate";
        private string calPathLength = "Cal PathLength [cm]";
        private string calPressure = "Cal Pressure [hPa]";
        private string calTemperature = "Cal Temperature [°C]";
        private string caltype = "Cal type";
        private string outputOnhold = "Output on hold";
        private string detailedStatus = "Detailed Status";
        private string firmwareDiagnostic = "Firmware Diagnostics";
        private string nSLReference = "NSL Reference";
        private string sNRReference = "SNR Reference";
        private string dLIdays = "DLI [days]";
        private string gasMatrix = "Gas-Matrix [%]";
        private string i420P = "I4_20_P [mA]";
        private string i420T = "I4_20_T [mA]";
        private string iPeltier = "I-Peltier[mA]";
        private string iTotal = "I-Total [mA]";
        private string operatingHours = "Operating Hours";
        private string path = "Pathlength [mm]";
        private string pIntern = "P-Intern [mBar]";
        private string tIntern = "T-Intern [°C]";
        private string tJunction = "T-Junction [°C]";
        private string tLaserSetC = "T-LaserSet [°C]";
        private string tMaxExtern = "T-Max Extern [°C]";
        private string tMaxIntern = "T-Max Intern [°C]";
        private string tMaxJunction = "T-Max Junction [°C]";
        private string tNTC = "T-NTC [°C]";
        private string tTMdays = "TTM [days]";
        private string u3V3 = "U-3V3";
        private string u5V = "U-5V";
        private string uPeltier = "U-Peltier [mV]";
        private string uVDD = "U-VDD(24V)";
        private string articleNumber = "Article Number:";
        private string deviceInformation = "Device Information";
        private string orderNumber = "Order Number:";
        private string productionState = "Production State";
        private string serialNumber = "Serial Number:";
        private string serialShaftNumber = "Serial Shaft Number:";
        private string x = "X";
        private string center = "Center [nm]";
        private string range = "Range [nm]";
        private string start = "Start [nm]";
        private string stop = "Stop [nm]";
        private string onePoint = "1-Point";
        private string calibration = "Calibration";
        private string dataLogging = "Data Logging";
        private string diagnostics = "Diagnostics";
        private string extIn = "Ext In";
        private string extOut = "Ext Out";
        private string factory = "Factory";
        private string laserRamp = "Laser Ramp";
        private string peaks = "Peaks";
        private string pPMTrend = "PPM Trend";
        private string raw = "Raw Data";
        private string rawResults = "Raw Results";
        private string transmTrend = "Transm Trend";
        private string absorb = "ABSORB";
        private string average = "AVRG";
        private string i0Det = "I0 DET";
        private string interval = "Intervall [ms]";
        private string laser = "LASER";
        private string sampleNumber = "Sample Nr";
        private string startIndex = "Start Index";
        private string tec = "TEC";
        private string tLaserSet = "T-Laser Set";
        private string tMeas = "T-MEAS";
        private string tSetTRef = "TSet TRef";
        private string xOffset = "X-Offset";
        private string degreeCelsius = "°C";
        private string scanParameters = "Scan Parameters";
        private string blankDevice = "Blank Device";
        private string productionNotPassed = "Production NOT PASSED";
        private string changeWriteAccessPassword = "Change Write Access Password";
        private string createDiagnosticsFile = "Create Diagnostics File";
        private string syncPcTimeWithGpro = "sync PC Time with GPRO";
        private string installationHelper = "Installation Helper";
        private string alarm = "ALARM #";
        private string flashSettings = "FLASH SETTINGS";
        private string resetAllTrends = "RESET ALL TRENDS";
        private string mtTdlInstallationHelper = "Contoso-TDL Installation Helper";
        private string averageRange = "Average Range Detected";
        private string highCurrentReading = "High Current Reading (over 20mA)";
        private string lowCurrentReading = "Low Current Reading (beyond 4mA)";
        private string mappingPressureSensor = "Mapping of Pressure Sensor 4..20mA[mBar]";
        private string mappingTemperatureSensor = "Mapping of Temperature Sensor 4..20mA[°C]";
        private string mbar20mA = "mbar@20mA";
        private string mbar4mA = "mbar@4mA";
        private string reading = "reading";
        private string temp20mA = "temp@20mA";
        private string temp4mA = "temp@4mA";
        private string inExternal = "IN";
        private string sensorTime = "Sensor Time [UTC]";
        private string externalInputTrend = "Trend of external readings";
        private string days4mA = "day@4mA";
        private string celsius20mA = "celsius@20mA";
        private string celsius4mA = "celsius@4mA";
        private string days20mA = "day@20mA";
        private string fahr20mA = "fahr@20mA";
        private string fahr4mA = "fahr@4mA";
        private string percent20mA = "percent@20mA";
        private string percent4mA = "percent@4mA";
        private string ppm20mA = "ppm@20mA";
        private string ppm4mA = "ppm@4mA";
        private string psi20mA = "psi@20mA";
        private string psi4mA = "psi@4mA";
        private string transm20mA = "transm@20mA";
        private string transm4mA = "transm@4mA";
        private string channel1 = "Channel 1";
        private string channel2 = "Channel 2";
        private string errorSignalChannel1 = "Error signal Channel 1";
        private string errorSignalChannel2 = "Error signal Channel 2";
        private string fixedHoldValues = "Fixed holdvalues";
        private string hardware = "Hardware---->";
        private string hold = "Hold";
        private string holdValueSelector = "hold value selector";
        private string linearMapping = "Linear Mapping";
        private string mAOutputInversion = "mA output inversion";
        private string overflow = "overflow";
        private string software = "Software---->";
        private string sourceChannel1 = "Source Channel 1";
        private string sourceChannel2 = "Source Channel 2";
        private string system = "System---->";
        private string underrun = "underrun";
        private string activateAnalogOut = "Temporarily Activate Analog Out";
        private string analogOutCalibration = "Ana Out Cal";
        private string delayReference = "Delay ref [ns]";
        private string delaySignal = "Delay sig [ns]";
        private string externalOut = "External Out";
        private string gas1Name = "Gasname 1";
        private string gas2Name = "Gasname 2";
        private string sensorType = "Sensor Type";
        private string spectralTemperatureTrend = "Spectral Temperature Trend [°C]";
        private string oUT = "OUT";
        private string amplitudeMv = "Ampl [mV]";
        private string dutyCycle = "Duty Cycle";
        private string exponent = "Exponent";
        private string offset = "Offset [mV]";
        private string spectralRange = "Spectral Range";
        private string stimulus = "Stimulus";
        private string getLogFiles = "Get Log Files";
        private string getSPCFile = "Get SPC Files";
        private string spcFillstate = "SPC Fillstate [%]";
        private string spcInterval = "SPC interval [s]";
        private string spcLogStopToolTip = "SPC logging will stop when 90% is reached!";
        private string targetSyslog = "Target Syslog [UTC]";
        private string analogInput = "Analog Input 2..20mA";
        private string analogOutput = "Analog Output 2..20mA";
        private string beforeStartingFactoryReference = "Before starting factory reference, make sure";
        private string calP420 = "Cal_P_4_20";
        private string calT420 = "Cal_T_4_20";
        private string customerAdjustmentFactors = "customer adjustment factor(s) is(are) 1.000";
        private string customerAdjustmentG1 = "Customer Adjustment G1";
        private string customerAdjustmentG2 = "Customer Adjustment G2";
        private string factoryCalibration = "Factory Calibration";
        private string loggingHarddiskRecording = "Harddisk Recording";
        private string offsetmA = "Offset mA";
        private string pressureInput = "Pressure input";
        private string pressureOutput = "Pressure Output";
        private string progress = "Progress";
        private string slopemA = "Slope mA";
        private string temperatureInput = "Temperature input";
        private string temperatureOutput = "Temperature Output";
        private string transmissionAdjustmentFactor = "Transmission Adjustment Factor";
        private string startButton = "Start";
        private string invalidPassword = "Invalid password!";
        private string passwordNotSet = "Password not set!";
        private string flashTitle = "Update permanent settings";
        private string amplitude = "Amplitude";
        private string distance = "d [cm]";
        private string etalonComposition = "Etalon Composition";
        private string indexOfRefraction = "Index of Refraction";
        private string intensity = "Intensity";
        private string intensityOverFSRReference = "I over FSR Reference";
        private string intensityOverFSRSignal = "I over FSR Signal";
        private string rawSignalAnalysis = "Rawsignal Analysis";
        private string samples = "Samples";
        private string signal = "Signal";
        private string waveNumberPerSample = "cm-1 per sample";
        private string absorptionMeasurement = "absorption - measurement";
        private string absorptionSimulation = "absorption - simulation";
        private string amplitudeSignal = "Ampl [mV] - Signal";
        private string copyToClipboard = "Copy To Clipboard";
        private string indexSignal = "Index - Signal";
        private string mBarP = "mBar - P";
        private string ppm2 = "Ppm2";
        private string scanNrT = "Scan Nr - T";
        private string scanP = "Scan - P";
        private string scanT = "Scan - T";
        private string temperatureDegree = "°C - T";
        private string tempPercentage = "t[%] - t";
        private string wavelengthMeasurement = "wavelength - measurement";
        private string wavelengthSimulation = "wavelength - simulation";
        private string xP0 = "X - P0";
        private string xP1 = "X - P1";
        private string yP0 = "Y - P0";
        private string yP1 = "Y - P1";
        private string runningEGas = "Running eGas";
        private string amplSignal = "Amplitude - Signal";
        private string intensityFsr = "Intensity - I over FSR";
        private string overFsr = "d [cm] - I over FSR";
        private string sampleSignal = "Sample - Signal";
        private string amplitudeReference = "Amplitude - Reference";
        private string fSRReference = "d [cm] - I over FSR ref";
        private string intensityReference = "Intensity - I over FSR ref";
        private string samplesReference = "samples - Reference";
        private string saveCustomerSettingsTitle = "TDL-Control import sensor configuration";
        private string about = "About";
        private string eula = "EULA v3.3";
        private string setENV = "Set ENV";
        private string setPPM = "Set PPM";
        private string store = "Store";
        private string okay = "Okay";
        private string tdlParameter = "TDL-Parameters";
        private string version = "Version";
        private string syncInProgress = "Sync in progress...";
        private string loading = "Loading...";
        private string wait = "Please Wait...";
        private string btnOK = "OK";
        private string btnCancel = "Cancel";
        private string msgAutoSyncDateTime = "Sync GPro 500 Date and Time with this PC settings?";
        private string btnYes = "Yes";
        private string btnNo = "No";
        private string msgAutoSyncFailed = "Unable to sync time with the device";
        private string minRange = "Min Range";
        private string maxRange = "Max Range";
        private string chooseAxis = "Choose Axis";
        private string adjAxis = "Adjust Axis";
        private string msgInvalidRange = "Invalid Min/Max range";
        private string duration = "Duration";
        private string tDL3 = "TDL3";
        private string fileName = "File Name";
        private string startTDLThree = "Start logging TDL3 files";
        private string tDL3Title = "TDL Control - TDL3  Collect Service";
        private string invalidFileName = "Invalid file naming";
        private string invalidTimePeriod = "Invalid time";
        private string tDL3RunFailed = "Failed to run TDL3";
        private string tDL3InformationMessage = "The GPro500 has started logging TDL3 files for the defined duration. After this time the TDL3 files can be exported using the Data Logging > Get SPC Files option";
        private string warningMessageTDL3 = "Note: The GPro 500 will save TDL3 files for the defined duration (max 48 hrs).\u200B";
        private string referenceCell = "Reference Cell";
        private string refCellId = "Ref Cell Id";
        private string readReferenceCellId = "Read";
        private string writeReferenceCellId = "Write";
        private string eGasCalibrate = "eGas Calibrate";
        private string alloweGasCal = "Allow eGas Cal";
        private string setButton = "Set";
        private string diagnosticFileCreation = "Diagnostics File Creation";
        private string troubleshootingQuestionnaire = "Troubleshooting Questionnaire";
        private string tooltipTroupleshootingHelp = "(I have a problem with the analyzer and need help troubleshooting)";
        private string serviceQuestionnaire = "Service Questionnaire";
        private string tooltipServiceHelp = "(I have installed a new GPro500 or I am performing a Preventive Maintenance/other health check)";
        private string btnNext = "Next";
        private string troubleshootingAgreementMessage = "For troubleshooting purposes please answer the following questions at the best of your knowledge:";
        private string serviceAgreementMessage = "Please answer the following questions at the best of your knowledge:";
        private string troubleshootingPurposeQuestion = "Describe the purpose of this report?";
        private string troubleshootingDateTimeQuestion = "Date and time when the malfunction was observed:";
        private string troubleshootingMalfunctionQuestion = "Describe the malfunction in a few sentence?";
        private string whereAnalyzerQuestion = "Where is the analyzer now?";
        private string expectedGasCompositionQuestion = "What is the expected gas composition?";
        private string gProPoweringQuestion = "How is the GPro 500 powered?";
        private string expectedTemperatureQuestion = "What is the expected Temperature?";
        private string expectedPressureQuestion = "What is the expected Pressure?";
        private string analogInputQuestion = "Were the analog inputs manually checked?";
        private string analogOutputQuestion = "Were the analog outputs manually checked?";
        private string mandatoryNoteMessage = "Note: All fields are mandatory";
        private string reportSelection = "Choose Report Type";
        private string startDate = "Start";
        private string startTime = "Start Time";
        private string endTime = "End";
        private string btnSave = "Save";
        private string btnBack = "Back";
        private string tooltipTroubleshootingMalfunction = "Please provide a detailed description of the issue by addressing the following points:\\n1. Describe the malfunction: What exactly did the issue look like? Include any error messages, unusual behavior, or symptoms observed.\\n2. Expected behavior: What was the system or equipment supposed to do under normal conditions?\\n3. Recent changes: Were there any changes in the process, settings, or environment in the days leading up to the incident?\\n4. Troubleshooting steps: What actions did you take to investigate or resolve the problem?\\n5. Current status: Is the analyzer now functioning correctly and providing accurate measurements as expected?";
        private string tooltipTroubleshootingPurpose = "e.g. This report was created to document the as left status of Analyzer from customer Pinco Pallino. During commissioning we also tested x y and z.";
        private string titleAddIPAddress = "TDL Control - Add Secondary IP";
        private string subnetMask = "Subnet Mask";
        private string btnAddIPAddress = "Add Secondary IP";
        private string msgRestartToAddSecondaryIP = "The IP address is activated after a re-start of the GPro500.";
        private string msgFailedToAddSecondaryIP = "Failed to add secondary IP Address. Please check the device connectivity or enter valid IP Address / Subnet Mask.";
        private string pDFPurposeOfReport = "Purpose of the report";
        private string pDFProblemDescription = "Problem Description";
        private string pDFTestGas = "Test Gas";
        private string pDFMeasurementSetup = "Measurement Setup";
        private string pDFPowerSupply = "Power Supply";
        private string pDFProblemObserved = "Problem Observed";
        private string pDFExpectedTemperature = "Expected Temperature";
        private string pDFExpectedPressure = "Expected Pressure";
        private string pDFAnalogInputsChecked = "Analog Inputs Checked";
        private string pDFAnalogOutputsChecked = "Analog Outputs Checked";
        private string pDFPageTitle = "GPro® 500 TDL Analyzer";
        private string pDFServiceReport = "Service Report";
        private string pDFTroubleshootReport = "Troubleshoot Report";
        private string pDFFooterPage = "Page";
        private string pDFCompanyName = "SYNEREX ALNOLOR";
        private string pDFDateCreated = "Date Created:";
        private string pDFLastPageProtectionText = "To protect your product's future:";
        private string pDFLastPageServiceAssurance = "SYNEREX ALNOLOR Service assures the quality, measuring accuracy and preservation of value of this product for years to come. Please request full details about our attractive terms of service.";
        private string pDFLastPageMTWebAddress = "www.vendor.example";
        private string pDFLastPageMoreInfo = "For more information";
        private string pDFLastPageAddressCompany = "Synerex - Alnolor GmbH";
        private string pDFLastPageAddress1 = "Sample Street 1";
        private string pDFLastPageAddress2 = "0000 Sampletown, Country";
        private string pDFLastPageContactWebAddress = "www.vendor.example/contact";
        private string pDFLastPageSubject = "Subject to technical changes.";
        private string pDFLastPageCopyRights = "© 07/2025 SYNEREX ALNOLOR. All rights reserved.";
        private string pDFLastPageLanguageVersion = "en";
        private string pDFLastPageServiceWebAddress = "www.vendor.example/service";
        private string graphTitlePPMTrend = "PPM Trend [ppm]";
        private string graphTitleTemperatureTrend = "Spectral Temperature Trend [°C]";
        private string graphTitleTransmissionTrend = "Transmission Trend [%]";
        private string graphTitleExternalIn = "Ext IN Temperature and Pressure Trends";
        private string graphTitleDiagram = "Simulation and Measurement Vector";
        private string graphTitleRampSignal = "Ramp Data (Signal)";
        private string graphTitleRampReference = "Ramp Data (Reference)";
        private string graphTitleAbsorptionSignalSingle = "Absorption Signal (Single)";
        private string graphTitleAbsorptionReferenceSingle = "Absorption Reference (Single)";
        private string graphTitleAbsorptionSignalMean = "Absorption Signal (Mean)";
        private string graphTitleRawSignalMinusMeasurementVector = "Analysis: Raw Signal (-) Measurement Vector";
        private string graphTitleRawSignalMinusMeasurementVectorIgnore = "Analysis: Raw Signal (-) Measurement Vector ignoring +/- 100 samples";
        private string graphAxisTitleTemperature = "Temperature [°C]";
        private string graphAxisTitlePressure = "Pressure [mBar]";
        private string graphAxisTitleMeasurement = "Measurement";
        private string graphAxisTitleSimulation = "Simulation";
        private string graphAxisTitleAmplitude = "Amplitude";
        private string graphAxisTitleAbsorbance = "Absorbance";
        private string graphAxisTitleAbsorption = "Absorption";
        private string graphAxisTitleSampleIndex = "Sample Index";
        private string mTGProAnalyzer = "GPro® 500 Gas Analyzer";
        private string titleGraph = "Graphs";
        private string pDFCalibrationHistory = "Calibration History";
        private string pDFZeroSignal = "Zero Signal";
        private string pDFSignalQualityIndicator = "Signal Quality Indicator    ";
        private string pDFErrorCode = "Error Code";
        private string pDFActionRequired = "Action Required";
        private string pDFSummary = "Summary";
        private string pDFErrorCallSynerexAlnolor = "Call Synerex Alnolor Service";
        private string pDFErrorT2MaximumExceeds = "Warning: Do not exceed the max temperature (68°C). Check the analyzer installation and build sunshield or ventilation as needed.";
        private string pDFErrorT1MaximumExceeds = "Warning: Do not exceed the max temperature (105°C)";
        private string pDFErrorCustomerAdjustment = "It is recommended to check adjustment";
        private string pDFErrorRepeatCalibration = "It is recommended to repeat the calibration";
        private string pDFErrorNSL = "It is recommended to clean corner cube and process window";
        private string pDFErrorTransmissionLessThan = "Check for optical alignment and clean the optics";
        private string pDFErrorTransmissionGreaterThan = "Re-adjust transmission factor";
        private string pDFErrorRampHighGreaterThan = "Check for optical alignment and make sure process window and corner cube are clean";
        private string pDFErrorRampHighLessThan = "Check for optical alignment and make sure process window and corner cube are clean";
        private string pDFServiceQuestionnaireInfoHeader = "Purpose and Service Conditions";
        private string pDFTroubleshootQuestionnaireInfoHeader = "Problem Description and Troubleshooting Conditions";
        private string pDFAnalogIONotes = "Analog I/O Notes";
        private string btnSync = "Sync now (Recommended)";
        #pragma warning restore 1591
    }
}
