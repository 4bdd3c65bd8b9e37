namespace TELVANOR.TDLControl.Common.Enums
{
    /// <summary>
    /// Source of an analog output channel. The value is the device code packed into
    /// ana_out_src (4 bits per channel), and the second EnumValue argument repeats it.
    /// </summary>
    public enum EnumSourceChannelType
    {
        [EnumValue("Concentration [ppm x10]", 0)]
        Ppmx10 = 0,

        [EnumValue("Concentration [ppm x1000]", 1)]
        Ppmx1000 = 1,

        [EnumValue("Concentration [% x10]", 2)]
        Percentx10 = 2,

        [EnumValue("Concentration [% 100]", 3)]
        Percent100 = 3,

        [EnumValue("Pressure [mBar]", 4)]
        POutMbar = 4,

        [EnumValue("Temperature [°C]", 5)]
        TOutCelsius = 5,

        [EnumValue("Transmission [%]", 6)]
        TranslmO4mA20mA = 6,

        [EnumValue("DLI [days]", 7)]
        Days = 7,

        [EnumValue("TTM [days]", 8)]
        Min = 8,

        [EnumValue("Pressure [psi]", 9)]
        POutPSI = 9,

        [EnumValue("Temperature [°F]", 10)]
        TOutFahrenheit = 10,

        [EnumValue("Concentration [%]", 11)]
        Percent = 11,

        [EnumValue("Concentration [% x100]", 12)]
        Percentx100 = 12
    }
}
