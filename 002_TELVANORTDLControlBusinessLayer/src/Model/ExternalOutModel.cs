/*
 * Exposes every field of one ExternalOutData entity as a property of a model: source channel
 * choices, lower and upper limits per quantity and unit, hold values, inversion flags, and
 * per-channel error settings. Create builds the model and a new entity together, so any instance
 * made through it can be read and written at once. The model keeps no values of its own: a read
 * returns what the entity holds, and a write changes the same object that callers get from
 * ExternalOutData. Dispose only marks the instance as disposed and releases nothing.
 */
using System;
using TELVANOR.TDLControl.Common.Enums;
using TELVANOR.TDLControl.Entity;

namespace TELVANOR.TDLControl.BusinessLayer.Model
{
    /// <summary>
    /// The class derives from no base class and is not declared IDisposable. Its setters therefore
    /// raise no change notifications, and a using statement cannot take it, so Dispose has to be
    /// called by name.
    /// </summary>
    [CLSCompliant(false)]
    public class ExternalOutModel
    {
        /// <summary>
        /// Set by the first Dispose(bool) call; only that method reads or writes it.
        /// </summary>
        private bool m_DisposedValue;

        /// <summary>
        /// Protected, so instances come from Create, which also supplies the entity. A subclass
        /// instance built through this constructor starts with a null ExternalOutData, and every
        /// forwarding property throws NullReferenceException until one is assigned.
        /// </summary>
        protected ExternalOutModel()
        {
        }

        /// <summary>
        /// Uses an object initializer to attach a newly constructed ExternalOutData, so every
        /// property below is usable right after the call.
        /// </summary>
        public static ExternalOutModel Create()
        {
            var result = new ExternalOutModel
            {
                ExternalOutData = new ExternalOutData()
            };

            return result;
        }

        /// <summary>
        /// Only flips m_DisposedValue from false to true; disposing is not read and nothing is
        /// released, so a second call finds the flag set and does nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!m_DisposedValue)
            {
                m_DisposedValue = true;
            }
        }

        /// <summary>
        /// Routes to the virtual overload so that an override of Dispose(bool) in a subclass runs.
        /// </summary>
        public void Dispose()
        {
            //// Do not change this code. Put cleanup code in 'Dispose(bool disposing)' method
            Dispose(disposing: true);
        }

        /// <summary>
        /// The single entity behind every property below; the internal setter lets code in this
        /// assembly swap it, after which all properties read and write the new object.
        /// </summary>
        public ExternalOutData ExternalOutData { get; internal set; }

        /// <summary>
        /// Stored straight into the entity; an enum property accepts any underlying integer, so an
        /// undefined EnumSourceChannelType value passes through unchecked.
        /// </summary>
        public EnumSourceChannelType AnalogOutSrcChannel1
        {
            get => ExternalOutData.AnalogOutSrcChannel1;
            set => ExternalOutData.AnalogOutSrcChannel1 = value;
        }

        public EnumSourceChannelType AnalogOutSrcChannel2
        {
            get => ExternalOutData.AnalogOutSrcChannel2;
            set => ExternalOutData.AnalogOutSrcChannel2 = value;
        }

        /// <summary>
        /// Limits come in lower and upper pairs per quantity and unit, and each setter stores its
        /// value alone. Nothing here keeps a lower limit below its upper one. The Fahrenheit and
        /// Celsius pairs, and the mbar and psi pairs, are held as separate values and not converted
        /// into one another.
        /// </summary>
        public float ConcentrationPercentlowerLimit
        {
            get => ExternalOutData.ConcentrationPercentlowerLimit;
            set => ExternalOutData.ConcentrationPercentlowerLimit = value;
        }

        public float ConcentrationPercentUpperLimit
        {
            get => ExternalOutData.ConcentrationPercentUpperLimit;
            set => ExternalOutData.ConcentrationPercentUpperLimit = value;
        }

        public float TransmissionLowerLimit
        {
            get => ExternalOutData.TransmissionLowerLimit;
            set => ExternalOutData.TransmissionLowerLimit = value;
        }

        public float TransmissionUpperLimit
        {
            get => ExternalOutData.TransmissionUpperLimit;
            set => ExternalOutData.TransmissionUpperLimit = value;
        }

        public float ConcentrationPpmLowerLimit
        {
            get => ExternalOutData.ConcentrationPpmLowerLimit;
            set => ExternalOutData.ConcentrationPpmLowerLimit = value;
        }

        public float ConcentrationPpmUpperLimit
        {
            get => ExternalOutData.ConcentrationPpmUpperLimit;
            set => ExternalOutData.ConcentrationPpmUpperLimit = value;
        }

        public float PressureMbarLowerLimit
        {
            get => ExternalOutData.PressureMbarLowerLimit;
            set => ExternalOutData.PressureMbarLowerLimit = value;
        }

        public float PressureMbarUpperLimit
        {
            get => ExternalOutData.PressureMbarUpperLimit;
            set => ExternalOutData.PressureMbarUpperLimit = value;
        }

        public float TemperatureFahrenheitLowerLimit
        {
            get => ExternalOutData.TemperatureFahrenheitLowerLimit;
            set => ExternalOutData.TemperatureFahrenheitLowerLimit = value;
        }

        public float TemperatureFahrenheitUpperLimit
        {
            get => ExternalOutData.TemperatureFahrenheitUpperLimit;
            set => ExternalOutData.TemperatureFahrenheitUpperLimit = value;
        }

        public float PressurePsiLowerLimit
        {
            get => ExternalOutData.PressurePsiLowerLimit;
            set => ExternalOutData.PressurePsiLowerLimit = value;
        }

        public float PressurePsiUpperLimit
        {
            get => ExternalOutData.PressurePsiUpperLimit;
            set => ExternalOutData.PressurePsiUpperLimit = value;
        }

        public float TemperatureCelsiusLowerLimit
        {
            get => ExternalOutData.TemperatureCelsiusLowerLimit;
            set => ExternalOutData.TemperatureCelsiusLowerLimit = value;
        }

        public float TemperatureCelsiusUpperLimit
        {
            get => ExternalOutData.TemperatureCelsiusUpperLimit;
            set => ExternalOutData.TemperatureCelsiusUpperLimit = value;
        }

        /// <summary>
        /// The day limits are floats like the other limits, so fractional days are kept as given.
        /// </summary>
        public float DaysLowerLimit
        {
            get => ExternalOutData.DaysLowerLimit;
            set => ExternalOutData.DaysLowerLimit = value;
        }

        public float DaysUpperLimit
        {
            get => ExternalOutData.DaysUpperLimit;
            set => ExternalOutData.DaysUpperLimit = value;
        }

        /// <summary>
        /// The hold values per channel, the HoldAnalogOut switch and HoldValueSelector are stored
        /// independently, with no link between them in this class.
        /// </summary>
        public float HoldValueChannel1
        {
            get => ExternalOutData.HoldValueChannel1;
            set => ExternalOutData.HoldValueChannel1 = value;
        }

        public float HoldValueChannel2
        {
            get => ExternalOutData.HoldValueChannel2;
            set => ExternalOutData.HoldValueChannel2 = value;
        }

        public bool HoldAnalogOut
        {
            get => ExternalOutData.HoldAnalogOut;
            set => ExternalOutData.HoldAnalogOut = value;
        }

        /// <summary>
        /// The inversion flags are per channel, so setting one leaves the other channel unchanged.
        /// </summary>
        public bool Channel1MaInversion
        {
            get => ExternalOutData.Channel1MaInversion;
            set => ExternalOutData.Channel1MaInversion = value;
        }

        public bool Channel2MaInversion
        {
            get => ExternalOutData.Channel2MaInversion;
            set => ExternalOutData.Channel2MaInversion = value;
        }

        public EnumHoldValueSelector HoldValueSelector
        {
            get => ExternalOutData.HoldValueSelector;
            set => ExternalOutData.HoldValueSelector = value;
        }

        /// <summary>
        /// The underrun and overflow settings are long values per channel, written without range
        /// checks.
        /// </summary>
        public long UnderrunErrorChannel1
        {
            get => ExternalOutData.UnderrunErrorChannel1;
            set => ExternalOutData.UnderrunErrorChannel1 = value;
        }

        public long UnderrunErrorChannel2
        {
            get => ExternalOutData.UnderrunErrorChannel2;
            set => ExternalOutData.UnderrunErrorChannel2 = value;
        }

        public long OverflowErrorChannel1
        {
            get => ExternalOutData.OverflowErrorChannel1;
            set => ExternalOutData.OverflowErrorChannel1 = value;
        }

        public long OverflowErrorChannel2
        {
            get => ExternalOutData.OverflowErrorChannel2;
            set => ExternalOutData.OverflowErrorChannel2 = value;
        }

        /// <summary>
        /// Error signal choices for hardware, software and system errors, one per channel, each
        /// written straight to the entity and open to any value of EnumErrorSignalType's underlying
        /// type.
        /// </summary>
        public EnumErrorSignalType HardwareErrorChannel1
        {
            get => ExternalOutData.HardwareErrorChannel1;
            set => ExternalOutData.HardwareErrorChannel1 = value;
        }

        public EnumErrorSignalType HardwareErrorChannel2
        {
            get => ExternalOutData.HardwareErrorChannel2;
            set => ExternalOutData.HardwareErrorChannel2 = value;
        }

        public EnumErrorSignalType SoftwareErrorChannel1
        {
            get => ExternalOutData.SoftwareErrorChannel1;
            set => ExternalOutData.SoftwareErrorChannel1 = value;
        }

        public EnumErrorSignalType SoftwareErrorChannel2
        {
            get => ExternalOutData.SoftwareErrorChannel2;
            set => ExternalOutData.SoftwareErrorChannel2 = value;
        }

        public EnumErrorSignalType SystemErrorChannel1
        {
            get => ExternalOutData.SystemErrorChannel1;
            set => ExternalOutData.SystemErrorChannel1 = value;
        }

        public EnumErrorSignalType SystemErrorChannel2
        {
            get => ExternalOutData.SystemErrorChannel2;
            set => ExternalOutData.SystemErrorChannel2 = value;
        }
    }
}
