namespace TELVANOR.TDLControl.Common.Enums
{
    using System.ComponentModel;

    /// <summary>
    /// Enum Temperature Type
    /// </summary>
    public enum EnumTemperatureType
    {
        /// <summary>
        /// Fahrenheit is 0 and Celsius 1; stored settings depend on this order.
        /// </summary>
        [Description("Fahrenheit")]
        /// <summary>
        /// Fahrenheit
        /// </summary>
        Fahrenheit = 0,

        [Description("Celsius")]
        /// <summary>
        /// Celsius
        /// </summary>
        Celsius = 1
    }
}
