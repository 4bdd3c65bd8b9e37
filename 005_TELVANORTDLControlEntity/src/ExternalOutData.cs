/*
 * Holds the configuration and error settings of two analog output channels: which source each
 * channel carries, lower and upper limits for each unit the output can show, hold behaviour,
 * current inversion, error counters and the error signal chosen per error kind. All members are
 * plain get and set pairs with no validation or linkage between them, so keeping a channel's
 * source consistent with the limit pair that applies to it is left to the code that fills and
 * reads the object.
 */
using TELVANOR.TDLControl.Common.Enums;

namespace TELVANOR.TDLControl.Entity
{
    public class ExternalOutData
    {
        /// <summary>
        /// Both sources start at the enum value 0, whichever member that is.
        /// </summary>
        private EnumSourceChannelType analogOutSrcChannel1;
        private EnumSourceChannelType analogOutSrcChannel2;

        /// <summary>
        /// Each unit has one lower/upper pair shared by both channels rather than a pair per
        /// channel; nothing keeps lower below upper, and an inverted or equal pair is stored as
        /// given.
        /// </summary>
        private float concentrationPercentlowerLimit;
        private float concentrationPercentUpperLimit;

        private float transmissionLowerLimit;
        private float transmissionUpperLimit;

        private float concentrationPpmLowerLimit;
        private float concentrationPpmUpperLimit;

        private float pressureMbarLowerLimit;
        private float pressureMbarUpperLimit;

        /// <summary>
        /// Fahrenheit and Celsius, like mbar and psi, are stored as separate pairs, so changing one
        /// pair does not convert or update its counterpart.
        /// </summary>
        private float temperatureFahrenheitLowerLimit;
        private float temperatureFahrenheitUpperLimit;

        private float pressurePsiLowerLimit;
        private float pressurePsiUpperLimit;

        private float temperatureCelsiusLowerLimit;
        private float temperatureCelsiusUpperLimit;

        /// <summary>
        /// The days pair follows the same pattern as the other unit pairs and is equally unchecked.
        /// </summary>
        private float daysLowerLimit;
        private float daysUpperLimit;

        /// <summary>
        /// Hold values are kept per channel and default to 0.
        /// </summary>
        private float holdValueChannel1;
        private float holdValueChannel2;

        /// <summary>
        /// One hold flag covers both channels, while inversion is set per channel; all three start
        /// false.
        /// </summary>
        private bool holdAnalogOut;
        private bool channel1MaInversion;
        private bool channel2MaInversion;

        /// <summary>
        /// Starts at the enum value 0.
        /// </summary>
        private EnumHoldValueSelector holdValueSelector;

        /// <summary>
        /// Underrun and overflow values are 64-bit per channel and start at 0; this class never
        /// increments them and only holds what is assigned.
        /// </summary>
        private long underrunErrorChannel1;
        private long underrunErrorChannel2;
        private long overflowErrorChannel1;
        private long overflowErrorChannel2;

        /// <summary>
        /// Each of the three error kinds has its own signal setting per channel, six settings in
        /// all, each starting at enum value 0.
        /// </summary>
        private EnumErrorSignalType hardwareErrorChannel1;
        private EnumErrorSignalType hardwareErrorChannel2;

        private EnumErrorSignalType softwareErrorChannel1;
        private EnumErrorSignalType softwareErrorChannel2;

        private EnumErrorSignalType systemErrorChannel1;
        private EnumErrorSignalType systemErrorChannel2;

        public EnumSourceChannelType AnalogOutSrcChannel1 { get => analogOutSrcChannel1; set => analogOutSrcChannel1 = value; }
        public EnumSourceChannelType AnalogOutSrcChannel2 { get => analogOutSrcChannel2; set => analogOutSrcChannel2 = value; }

        /// <summary>
        /// The lower-case l in ConcentrationPercentlowerLimit is part of the name and must be
        /// matched exactly by anything using it by name.
        /// </summary>
        public float ConcentrationPercentlowerLimit { get => concentrationPercentlowerLimit; set => concentrationPercentlowerLimit = value; }
        public float ConcentrationPercentUpperLimit { get => concentrationPercentUpperLimit; set => concentrationPercentUpperLimit = value; }

        public float TransmissionLowerLimit { get => transmissionLowerLimit; set => transmissionLowerLimit = value; }
        public float TransmissionUpperLimit { get => transmissionUpperLimit; set => transmissionUpperLimit = value; }

        public float ConcentrationPpmLowerLimit { get => concentrationPpmLowerLimit; set => concentrationPpmLowerLimit = value; }
        public float ConcentrationPpmUpperLimit { get => concentrationPpmUpperLimit; set => concentrationPpmUpperLimit = value; }

        public float PressureMbarLowerLimit { get => pressureMbarLowerLimit; set => pressureMbarLowerLimit = value; }
        public float PressureMbarUpperLimit { get => pressureMbarUpperLimit; set => pressureMbarUpperLimit = value; }

        public float TemperatureFahrenheitLowerLimit { get => temperatureFahrenheitLowerLimit; set => temperatureFahrenheitLowerLimit = value; }
        public float TemperatureFahrenheitUpperLimit { get => temperatureFahrenheitUpperLimit; set => temperatureFahrenheitUpperLimit = value; }

        public float PressurePsiLowerLimit { get => pressurePsiLowerLimit; set => pressurePsiLowerLimit = value; }
        public float PressurePsiUpperLimit { get => pressurePsiUpperLimit; set => pressurePsiUpperLimit = value; }

        public float TemperatureCelsiusLowerLimit { get => temperatureCelsiusLowerLimit; set => temperatureCelsiusLowerLimit = value; }
        public float TemperatureCelsiusUpperLimit { get => temperatureCelsiusUpperLimit; set => temperatureCelsiusUpperLimit = value; }

        public float DaysLowerLimit { get => daysLowerLimit; set => daysLowerLimit = value; }
        public float DaysUpperLimit { get => daysUpperLimit; set => daysUpperLimit = value; }

        public float HoldValueChannel1 { get => holdValueChannel1; set => holdValueChannel1 = value; }
        public float HoldValueChannel2 { get => holdValueChannel2; set => holdValueChannel2 = value; }

        public bool HoldAnalogOut { get => holdAnalogOut; set => holdAnalogOut = value; }
        public bool Channel1MaInversion { get => channel1MaInversion; set => channel1MaInversion = value; }
        public bool Channel2MaInversion { get => channel2MaInversion; set => channel2MaInversion = value; }

        public EnumHoldValueSelector HoldValueSelector { get => holdValueSelector; set => holdValueSelector = value; }

        public long UnderrunErrorChannel1 { get => underrunErrorChannel1; set => underrunErrorChannel1 = value; }
        public long UnderrunErrorChannel2 { get => underrunErrorChannel2; set => underrunErrorChannel2 = value; }
        public long OverflowErrorChannel1 { get => overflowErrorChannel1; set => overflowErrorChannel1 = value; }
        public long OverflowErrorChannel2 { get => overflowErrorChannel2; set => overflowErrorChannel2 = value; }

        public EnumErrorSignalType HardwareErrorChannel1 { get => hardwareErrorChannel1; set => hardwareErrorChannel1 = value; }
        public EnumErrorSignalType HardwareErrorChannel2 { get => hardwareErrorChannel2; set => hardwareErrorChannel2 = value; }

        public EnumErrorSignalType SoftwareErrorChannel1 { get => softwareErrorChannel1; set => softwareErrorChannel1 = value; }
        public EnumErrorSignalType SoftwareErrorChannel2 { get => softwareErrorChannel2; set => softwareErrorChannel2 = value; }

        public EnumErrorSignalType SystemErrorChannel1 { get => systemErrorChannel1; set => systemErrorChannel1 = value; }
        public EnumErrorSignalType SystemErrorChannel2 { get => systemErrorChannel2; set => systemErrorChannel2 = value; }
    }
}
