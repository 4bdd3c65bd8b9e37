namespace TELVANOR.TDLControl.Common.Enums
{
    using System;
    using System.ComponentModel;
    using TELVANOR.TDLControl.Common;

    /// <summary>
    /// Enum MT tdl Parameter Name
    /// </summary>
    public enum EnumMtTdlParameterName
    {
        /// <summary>
        /// None text
        /// </summary>
        [Description("")]
        None = 0,

        /// <summary>
        /// The offset
        /// </summary>
        [MtTdlParam(false)]
        [Description("Offset [mV]")]
        OffsetmV = 1,

        /// <summary>
        /// The duty cycle
        /// </summary>
        [MtTdlParam(false)]
        [Description("Duty Cycle")]
        DutyCycle = 2,

        /// <summary>
        /// The amplitude
        /// </summary>
        [MtTdlParam(false)]
        [Description("Amplitude [mV]")]
        AmplitudemV = 3,

        /// <summary>
        /// The first peak index
        /// </summary>
        [MtTdlParam(false)]
        [Description("FirstPeakIdx")]
        FirstPeakIdx = 4,

        /// <summary>
        /// The X offset
        /// </summary>
        [MtTdlParam(false)]
        [Description("X-Offset")]
        XOffset = 5,

        /// <summary>
        /// The sample number
        /// </summary>
        [MtTdlParam(false)]
        [Description("Sample Nr")]
        SampleNr = 6,

        /// <summary>
        /// The start index
        /// </summary>
        [MtTdlParam(false)]
        [Description("Start Index")]
        StartIndex = 7,

        /// <summary>
        /// The Spitzen intervall
        /// </summary>
        [MtTdlParam(false)]
        [Description("spc_int_s")]
        SpcIntS = 8,

        /// <summary>
        /// the Meas Int in ms
        /// </summary>
        [MtTdlParam(false)]
        [Description("meas_int_ms")]
        MeasIntMs = 9,

        /// <summary>
        /// Temperature unit
        /// </summary>
        [MtTdlParam(true, typeof(uint))]
        [Description("unit_temperature")]
        UnitTemperature = 10,

        /// <summary>
        /// Pressure unit
        /// </summary>
        [MtTdlParam(true, typeof(uint))]
        [Description("unit_pressure")]
        UnitPressure = 11,

        /// <summary>
        /// Gas unit
        /// </summary>
        [MtTdlParam(true, typeof(uint))]
        [Description("unit_gas")]
        UnitGas = 12,

        /// <summary>
        /// Hold select
        /// </summary>
        [MtTdlParam(true, typeof(uint))]
        [Description("hold_select")]
        HoldSelect = 13,

        /// <summary>
        /// The mask ch 1
        /// </summary>
        [MtTdlParam(true, typeof(uint))]
        [Description("al_mask_ch_1")]
        AlMaskCh1 = 14,

        /// <summary>
        /// The mask ch 2
        /// </summary>
        [MtTdlParam(true, typeof(uint))]
        [Description("al_mask_ch_2")]
        AlMaskCh2 = 15,

        /// <summary>
        /// The ana out source
        /// </summary>
        [MtTdlParam(true, typeof(uint))]
        [Description("ana_out_src")]
        AnaOutSrc = 16,

        /// <summary>
        /// The custom sratio
        /// </summary>
        [MtTdlParam(false)]
        [Description("custom_sratio")]
        CustomSratio = 17,

        /// <summary>
        /// The custom sratio2
        /// </summary>
        [MtTdlParam(false)]
        [Description("custom_sratio2")]
        CustomSratio2 = 18,

        /// <summary>
        /// Temperature Cal 4 - 20
        /// </summary>
        [MtTdlParam(false)]
        [Description("Cal_T_4_20")]
        Cal_T_4_20 = 19,

        /// <summary>
        /// Pressure Cal 4 - 20
        /// </summary>
        [MtTdlParam(false)]
        [Description("Cal_P_4_20")]
        Cal_P_4_20 = 20,

        /// <summary>
        /// The Pressure MBar at 4mA
        /// </summary>
        [MtTdlParam(true, typeof(float))]
        [Description("mbar@4mA")]
        Mbar4mA = 21,

        /// <summary>
        /// The Pressure MBar at 20mA
        /// </summary>
        [MtTdlParam(true, typeof(float))]
        [Description("mbar@20mA")]
        Mbar20mA = 22,

        /// <summary>
        /// The Temperature C at 4mA
        /// </summary>
        [MtTdlParam(true, typeof(float))]
        [Description("temp@4mA")]
        Temp4mA = 23,

        /// <summary>
        /// The Temperature C at 20mA
        /// </summary>
        [MtTdlParam(true, typeof(float))]
        [Description("temp@20mA")]
        Temp20mA = 24,

        /// <summary>
        /// The exponent
        /// </summary>
        [MtTdlParam(false)]
        [Description("Exponent")]
        Exponent = 25,

        /// <summary>
        /// The tlaser set
        /// </summary>
        [MtTdlParam(false)]
        [Description("T-Laser Set")]
        TLaserSet = 26,

        /// <summary>
        /// The temperatur
        /// </summary>
        [MtTdlParam(false)]
        [Description("Temperatur [C]")]
        TemperaturC = 27,

        /// <summary>
        /// The druck mBar
        /// </summary>
        [MtTdlParam(false)]
        [Description("Druck [mBar]")]
        DruckmBar = 28,

        /// <summary>
        /// The o laenge cm
        /// </summary>
        [MtTdlParam(true, typeof(float))]
        [Description("O-Laenge [cm]")]
        OLaengeCm = 29,

        /// <summary>
        /// The o2 reference ppm
        /// </summary>
        [MtTdlParam(true, typeof(float))]
        [Description("O2-Ref [ppm]")]
        O2RefPpm = 30,

        /// <summary>
        /// The gas percentage o at 4mA
        /// </summary>
        [MtTdlParam(true, typeof(float))]
        [Description("perc_o@4mA")]
        PercO4mA = 31,

        /// <summary>
        /// The gas percentage o at 20mA
        /// </summary>
        [MtTdlParam(true, typeof(float))]
        [Description("perc_o@20mA")]
        PercO20mA = 32,

        /// <summary>
        /// The gasperc trs_o at 4mA
        /// </summary>
        [MtTdlParam(true, typeof(float))]
        [Description("perc_trs_o@4mA")]
        PercTrsO4mA = 33,

        /// <summary>
        /// The gasperc trs_o at 20mA
        /// </summary>
        [MtTdlParam(true, typeof(float))]
        [Description("perc_trs_o@20mA")]
        PercTrsO20mA = 34,

        /// <summary>
        /// The ppm o at 4mA
        /// </summary>
        [MtTdlParam(true, typeof(float))]
        [Description("ppm_o@4mA")]
        PpmO4mA = 35,

        /// <summary>
        /// The ppm o at 20mA
        /// </summary>
        [MtTdlParam(true, typeof(float))]
        [Description("ppm_o@20mA")]
        PpmO20mA = 36,

        /// <summary>
        /// The Pressure Mbar o at 4mA
        /// </summary>
        [MtTdlParam(true, typeof(float))]
        [Description("mbar_o@4mA")]
        MbarO4mA = 37,

        /// <summary>
        /// The Pressure Mbar o at 20mA
        /// </summary>
        [MtTdlParam(true, typeof(float))]
        [Description("mbar_o@20mA")]
        MbarO20mA = 38,

        /// <summary>
        /// The f o at 4mA
        /// </summary>
        [MtTdlParam(true, typeof(float))]
        [Description("fahr_o@4mA")]
        FahrO4mA = 39,

        /// <summary>
        /// The f o at 20mA
        /// </summary>
        [MtTdlParam(true, typeof(float))]
        [Description("fahr_o@20mA")]
        FahrO20mA = 40,

        /// <summary>
        /// The PSI o at 4mA
        /// </summary>
        [MtTdlParam(true, typeof(float))]
        [Description("psi_o@4mA")]
        PsiO4mA = 41,

        /// <summary>
        /// The PSI o at 20mA
        /// </summary>
        [MtTdlParam(true, typeof(float))]
        [Description("psi_o@20mA")]
        Psi_O20mA = 42,

        /// <summary>
        /// The Celsius o at 4mA
        /// </summary>
        [MtTdlParam(true, typeof(float))]
        [Description("cels_o@4mA")]
        CelsO4mA = 43,

        /// <summary>
        /// The Celsius o at 20mA
        /// </summary>
        [MtTdlParam(true, typeof(float))]
        [Description("cels_o@20mA")]
        CelsO20mA = 44,

        /// <summary>
        /// The DLI o at 4mA
        /// </summary>
        [MtTdlParam(true, typeof(float))]
        [Description("days_o@4mA")]
        DaysO4mA = 45,

        /// <summary>
        /// The DLI o at 20mA
        /// </summary>
        [MtTdlParam(true, typeof(float))]
        [Description("days_o@20mA")]
        DaysO20mA = 46,

        /// <summary>
        /// The hold value ch 1
        /// </summary>
        [MtTdlParam(true, typeof(float))]
        [Description("hldval_ch1")]
        HldvalCh1 = 47,

        /// <summary>
        /// The hold value ch 2
        /// </summary>
        [MtTdlParam(true, typeof(float))]
        [Description("hldval_ch2")]
        HldvalCh2 = 48,

        /// <summary>
        /// The trs weight
        /// </summary>
        [MtTdlParam(false)]
        [Description("TRS_weight")]
        TRSWeight = 49,

        /// <summary>
        /// The manual pressure
        /// </summary>
        [MtTdlParam(true, typeof(bool))]
        [Description("Pressure_Manual")]
        PressureManual = 50,

        /// <summary>
        /// The manual temperature
        /// </summary>
        [MtTdlParam(true, typeof(bool))]
        [Description("Temperature_Manual")]
        TemperatureManual = 51,

        /// <summary>
        /// The i0 detect
        /// </summary>
        [MtTdlParam(false)]
        [Description("I0_detect")]
        I0Detect = 52,

        /// <summary>
        /// The ana disable
        /// </summary>
        [MtTdlParam(false)]
        [Description("ana disable")]
        AnaDisable = 53,

        /// <summary>
        /// The anaout hold
        /// </summary>
        [MtTdlParam(true, typeof(bool))]
        [Description("anaout_hold")]
        AnaoutHold = 54,

        /// <summary>
        /// The has analog out
        /// </summary>
        [MtTdlParam(false)]
        [Description("has_analog_out")]
        HasAnalogOut = 55,

        /// <summary>
        /// The rang esenable
        /// </summary>
        [MtTdlParam(false)]
        [Description("RAGES-enable")]
        RANGESEnable = 56,

        /// <summary>
        /// The laseren enable
        /// </summary>
        [MtTdlParam(false)]
        [Description("LASER-enable")]
        LASEREnable = 57,

        /// <summary>
        /// The tecen enable
        /// </summary>
        [MtTdlParam(false)]
        [Description("TEC-enable")]
        TECEnable = 58,

        /// <summary>
        /// The sum enable
        /// </summary>
        [MtTdlParam(false)]
        [Description("SUM-enable")]
        SUMEnable = 59,

        /// <summary>
        /// The filter view
        /// </summary>
        [MtTdlParam(false)]
        [Description("filter_view")]
        FilterView = 60,

        /// <summary>
        /// The invert CH2mA
        /// </summary>
        [MtTdlParam(true, typeof(bool))]
        [Description("CH2 mA inversion")]
        CH2mAInversion = 61,

        /// <summary>
        /// The invert CH1mA
        /// </summary>
        [MtTdlParam(true, typeof(bool))]
        [Description("CH1 mA inversion")]
        CH1mAInversion = 62,

        /// <summary>
        /// The firm ware
        /// </summary>
        [MtTdlParam(true, typeof(string))]
        [Description("Firmware")]
        FirmWare = 63,

        /// <summary>
        /// The mac address
        /// </summary>
        [MtTdlParam(true, typeof(string))]
        [Description("MAC-Address")]
        MacAddress = 64,

        /// <summary>
        /// The serial number
        /// </summary>
        [MtTdlParam(true, typeof(string))]
        [Description("Serial_Number")]
        SerialNumber = 65,

        /// <summary>
        /// The shaft serial number
        /// </summary>
        [MtTdlParam(true, typeof(string))]
        [Description("Serial_Shaft_Number")]
        SerialShaftNumber = 66,

        /// <summary>
        /// The order number
        /// </summary>
        [MtTdlParam(true, typeof(string))]
        [Description("Order_Number")]
        OrderNumber = 67,

        /// <summary>
        /// The article number
        /// </summary>
        [MtTdlParam(true, typeof(string))]
        [Description("Article_Number")]
        ArticleNumber = 68,

        /// <summary>
        /// The gas2 reference ppm
        /// </summary>
        [MtTdlParam(true, typeof(float))]
        [Description("Gas2-Ref [ppm]")]
        Gas2Ref = 69,

        /// <summary>
        /// The SigDelay in ns
        /// </summary>
        [MtTdlParam(true, typeof(float))]
        [Description("delay_sig [ns]")]
        DelaySignal = 70,

        /// <summary>
        /// The RefDelay in ns
        /// </summary>
        [MtTdlParam(true, typeof(float))]
        [Description("delay_ref [ns]")]
        DelayReference = 71,

        /// <summary>
        /// The ReferenceCellId
        /// </summary>
        [MtTdlParam(true, typeof(int))]
        [Description("ReferenceCellType")]
        ReferenceCellId = 72,

        /// <summary>
        /// Analog output 1 offset in mA
        /// </summary>
        [MtTdlParam(false)]
        [Description("Out 1 offset mA")]
        Out1Offset = 73,

        /// <summary>
        /// Analog output 1 slope in mA (the device's name starts with a space)
        /// </summary>
        [MtTdlParam(false)]
        [Description(" Out 1 slope mA")]
        Out1Slope = 74,

        /// <summary>
        /// Analog output 2 offset in mA
        /// </summary>
        [MtTdlParam(false)]
        [Description("Out 2 offset mA")]
        Out2Offset = 75,

        /// <summary>
        /// Analog output 2 slope in mA
        /// </summary>
        [MtTdlParam(false)]
        [Description("Out 2 slope mA")]
        Out2Slope = 76,
    }
}
