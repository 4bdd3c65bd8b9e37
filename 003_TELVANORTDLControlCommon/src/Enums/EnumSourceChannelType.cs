namespace TELVANOR.TDLControl.Common.Enums
{
    /// <summary>
    /// Source Channel Types defining the TrendChannel source
    /// </summary>
    public enum EnumSourceChannelType
    {
        /// <summary>
        /// The second EnumValue argument is the index attached to the entry and mostly equals the
        /// member value.
        /// </summary>
        [EnumValue("Gas1 Concentration [ppm]", 0)]
        /// <summary>
        /// GasPPM Trend by ppm
        /// </summary>
        Ppmx10 = 0,

        [EnumValue("Gas1 Concentration [%]", 1)]
        /// <summary>
        /// GasPPM Trend by %
        /// </summary>
        Percentx10 = 1,

        [EnumValue("Pressure [mBar]", 2)]
        /// <summary>
        /// Pressure Trend by mBar
        /// </summary>
        POutMbar = 2,

        [EnumValue("Temperature [°C]", 3)]
        /// <summary>
        /// Temperature Trend by °C
        /// </summary>
        TOutCelsius = 3,

        [EnumValue("Transmission [%]", 4)]
        /// <summary>
        /// Transmission Trend by %
        /// </summary>
        TranslmO4mA20mA = 4,

        [EnumValue("DLI [days]", 5)]
        /// <summary>
        /// DLI Trend
        /// </summary>
        Days = 5,

        [EnumValue("TTM [days]", 6)]
        /// <summary>
        /// TTM Trend
        /// </summary>
        Min = 6,

        [EnumValue("Pressure [psi]", 7)]
        /// <summary>
        /// Pressure Trend by psi
        /// </summary>
        POutPSI = 7,

        [EnumValue("Temperature [°F]", 8)]
        /// <summary>
        /// Temperature Trend by °F
        /// </summary>
        TOutFahrenheit = 8,

        [EnumValue("Gas2 Concentration [ppm]", 9)]
        /// <summary>
        /// GasPPM 2 Trend by ppm
        /// </summary>
        Ppmx1000 = 9,

        [EnumValue("Gas2 Concentration [%]", 10)]
        /// <summary>
        /// GasPPM 2 Trend by %
        /// </summary>
        Percent100 = 10,

        /// <summary>
        /// Dewpoint reuses indexes 9 and 10, the same as the Gas2 entries, so these indexes are not
        /// unique.
        /// </summary>
        [EnumValue("Dewpoint [°C]", 9)]
        /// <summary>
        /// Dewpoint Trend by °C
        /// </summary>
        Percent = 11,

        [EnumValue("Dewpoint [°F]", 10)]
        /// <summary>
        /// Dewpoint Trend by °F
        /// </summary>
        Percentx100 = 12
    }
}
