using System;
using TELVANOR.TDLControl.Common.Enums;

namespace TELVANOR.TDLControl.Entity.DiagnosticExport
{
    /// <summary>
    ///  This call represents the External Output Diagnostic Data
    /// </summary>
    [Serializable]
    public class DiagnosticExternalOut
    {
        #region AO Settings
        /// <summary>
        /// Gets or sets analog out source channel1.
        /// </summary>
        public EnumSourceChannelType AnalogOutSrcChannel1 { get; set; }

        /// <summary>
        /// Gets or sets the low value corresponding to the lowest output current.
        /// </summary>
        public float O4MaChannel1 { get; set; }

        /// <summary>
        /// Gets or sets the high value corresponding to the highest output current.
        /// </summary>
        public float O2OMaChannel1 { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether channel1 in its low state is on and in its high state off. 
        /// </summary>
        public bool Channel1MaInversion { get; set; }

        /// <summary>
        /// Gets or sets analog out source channel2.
        /// </summary>
        public EnumSourceChannelType AnalogOutSrcChannel2 { get; set; }

        /// <summary>
        /// Gets or sets the low value corresponding to the lowest output current.
        /// </summary>
        public float O4MaChannel2 { get; set; }

        /// <summary>
        /// Gets or sets the high value corresponding to the highest output current.
        /// </summary>
        public float O2OMaChannel2 { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether channel2 in its low state is on and in its high state off. 
        /// </summary>
        public bool Channel2MaInversion { get; set; }
        #endregion

        #region DIO Settings
        /// <summary>
        /// Gets or sets the hardware error channel1 GPIO polarity.
        /// </summary>
        public EnumErrorSignalType HardwareErrorChannel1 { get; set; }

        /// <summary>
        /// Gets or sets the software error channel1 GPIO polarity.
        /// </summary>
        public EnumErrorSignalType SoftwareErrorChannel1 { get; set; }

        /// <summary>
        /// Gets or sets the system error channel1 GPIO polarity. 
        /// </summary>
        public EnumErrorSignalType SystemErrorChannel1 { get; set; }

        /// <summary>
        /// Gets or sets the underrun threshold channel1. 
        /// </summary>
        public long UnderrunErrorChannel1 { get; set; }

        /// <summary>
        /// Gets or sets the overflow threshold channel1. 
        /// </summary>
        public long OverflowErrorChannel1 { get; set; }

        /// <summary>
        /// Gets or sets the hardware error channel2 GPIO polarity.
        /// </summary>
        public EnumErrorSignalType HardwareErrorChannel2 { get; set; }

        /// <summary>
        /// Gets or sets the software error channel2 GPIO polarity.
        /// </summary>
        public EnumErrorSignalType SoftwareErrorChannel2 { get; set; }

        /// <summary>
        /// Gets or sets the system error channel2 GPIO polarity. 
        /// </summary>
        public EnumErrorSignalType SystemErrorChannel2 { get; set; }

        /// <summary>
        /// Gets or sets the underrun threshold channel2. 
        /// </summary>
        public long UnderrunErrorChannel2 { get; set; }

        /// <summary>
        /// Gets or sets the overflow threshold channel2. 
        /// </summary>
        public long OverflowErrorChannel2 { get; set; }
        #endregion

        #region Hold Off Settings
        /// <summary>
        /// Gets or sets the hold value selector.
        /// </summary>
        /// <value>
        /// The hold value selector.
        /// </value>
        public EnumHoldValueSelector HoldValueSelector { get; set; }

        /// <summary>
        /// Gets or sets the hold value channel1.
        /// </summary>
        /// <value>
        /// The hold value channel1.
        /// </value>
        public float HoldValueChannel1 { get; set; }

        /// <summary>
        /// Gets or sets the hold value channel2.
        /// </summary>
        /// <value>
        /// The hold value channel2.
        /// </value>
        public float HoldValueChannel2 { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether hold analog output or not.
        /// </summary>
        /// <value>
        ///   <c>true</c> if [hold analog out]; otherwise, <c>false</c>.
        /// </value>
        public bool HoldAnalogOut { get; set; }
        #endregion
    }
}
