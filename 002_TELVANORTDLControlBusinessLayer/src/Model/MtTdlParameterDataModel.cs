/*
 * Presents one parameter entry for display, built on an MtTdlParameterData entity: its name,
 * numeric type code, include flag, and an old and a new value. Create fills the entity from a
 * parameter name and optional values. DisplayOldValue and DisplayNewValue turn the boxed values
 * into invariant text chosen by Type, and CanShow compares those two texts to decide whether the
 * entry is listed. Setters that change the entity raise PropertyChanged for the property and for
 * the display text derived from it.
 */
using System;
using System.Globalization;
using CommunityToolkit.Mvvm.ComponentModel;
using TELVANOR.TDLControl.Common;
using TELVANOR.TDLControl.Common.Enums;
using TELVANOR.TDLControl.Entity;

namespace TELVANOR.TDLControl.BusinessLayer.Model
{
    [CLSCompliant(false)]
    public class MtTdlParameterDataModel : ObservableObject
    {
        private bool m_DisposedValue;

        protected MtTdlParameterDataModel()
        {
        }

        /// <summary>
        /// Both values default to null, which makes both Display properties return an empty string
        /// until values are assigned.
        /// </summary>
        public static MtTdlParameterDataModel Create(EnumMtTdlParameterName parameterName, object oldValue = null, object newValue = null)
        {
            var result = new MtTdlParameterDataModel
            {
                MtTdlParameterData = new MtTdlParameterData(parameterName, oldValue, newValue, true)
            };

            return result;
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!m_DisposedValue)
            {
                m_DisposedValue = true;
            }
        }

        public void Dispose()
        {
            //// Do not change this code. Put cleanup code in 'Dispose(bool disposing)' method
            Dispose(disposing: true);
        }

        public MtTdlParameterData MtTdlParameterData { get; internal set; }

        /// <summary>
        /// The setter is private and also raises Name, because Name is read from the same entity.
        /// </summary>
        public EnumMtTdlParameterName ParameterName
        {
            get => MtTdlParameterData.ParameterName;
            private set
            {
                MtTdlParameterData.ParameterName = value;
                OnPropertyChanged(nameof(ParameterName));
                OnPropertyChanged(nameof(Name));
            }
        }
        
        /// <summary>
        /// Writes the flag to the entity and notifies bindings of Include.
        /// </summary>
        public bool Include
        {
            get => MtTdlParameterData.Include;
            set
            {
                MtTdlParameterData.Include = value;
                OnPropertyChanged(nameof(Include));
            }
        }

        public string Name => MtTdlParameterData.Name;

        public int Type => MtTdlParameterData.Type;

        /// <summary>
        /// Empty for the None entry; otherwise the type code as invariant digits, for example a
        /// code of 3 gives "3".
        /// </summary>
        public string DisplayType => ParameterName == EnumMtTdlParameterName.None ? string.Empty : Type.ToString(CultureInfo.InvariantCulture);

        /// <summary>
        /// Also raises DisplayOldValue, since that text is recomputed from this value on every
        /// read.
        /// </summary>
        public object OldValue
        {
            get => MtTdlParameterData.OldValue;
            set
            {
                MtTdlParameterData.OldValue = value;
                OnPropertyChanged(nameof(OldValue));
                OnPropertyChanged(nameof(DisplayOldValue));
            }
        }

        /// <summary>
        /// Also raises DisplayNewValue for the same reason.
        /// </summary>
        public object NewValue
        {
            get => MtTdlParameterData.NewValue;
            set
            {
                MtTdlParameterData.NewValue = value;
                OnPropertyChanged(nameof(NewValue));
                OnPropertyChanged(nameof(DisplayNewValue));
            }
        }

        /// <summary>
        /// True for the None entry whatever the values are. Otherwise it is true only when the new
        /// text is non-empty and differs from the old text, ignoring case. Example: Float values
        /// 1.0 and 1.0004 both format as "1.000", so the entry is hidden; 1.0 and 1.5 give "1.000"
        /// and "1.500", so it shows.
        /// </summary>
        public bool CanShow
        {
            get
            {
                var result = false;

                if (ParameterName == EnumMtTdlParameterName.None || (!string.IsNullOrEmpty(DisplayNewValue) && !string.Equals(DisplayOldValue, DisplayNewValue, StringComparison.OrdinalIgnoreCase)))
                {
                    result = true;
                }

                return result;
            }
        }

        /// <summary>
        /// Empty when OldValue is null, prints as empty, or Type matches none of the three cases.
        /// Bool and Int unbox, so OldValue must hold exactly a boxed bool or int there, or an
        /// InvalidCastException is thrown. Float goes through Convert.ToDecimal and "N3"; for
        /// example, 1234.5 gives "1,234.500".
        /// </summary>
        public string DisplayOldValue
        {
            get
            {
                var result = string.Empty;
                if (!string.IsNullOrEmpty(OldValue?.ToString()))
                {
                    switch (Type)
                    {
                        case (int)EnumMtTdlParameterReadDataType.Bool:
                            result = ((bool)OldValue).ToString();
                            break;
                        case (int)EnumMtTdlParameterReadDataType.Int:
                            result = ((int)OldValue).ToString(CultureInfo.InvariantCulture);
                            break;
                        case (int)EnumMtTdlParameterReadDataType.Float:
                            if (!string.IsNullOrEmpty(OldValue?.ToString()))
                            {
                                var convertOldValue = Convert.ToDecimal(OldValue, CultureInfo.InvariantCulture);
                                result = string.Format(CultureInfo.InvariantCulture, "{0:N3}", convertOldValue);
                            }

                            break;
                    }
                }

                return result;
            }
        }

        /// <summary>
        /// Same rules as DisplayOldValue, applied to NewValue. A Float given as the string "1.25"
        /// is parsed with the invariant culture and shown as "1.250".
        /// </summary>
        public string DisplayNewValue
        {
            get
            {
                var result = string.Empty;
                if (!string.IsNullOrEmpty(NewValue?.ToString()))
                {
                    switch (Type)
                    {
                        case (int)EnumMtTdlParameterReadDataType.Bool:
                            result = ((bool)NewValue).ToString();
                            break;
                        case (int)EnumMtTdlParameterReadDataType.Int:
                            if (!string.IsNullOrEmpty(NewValue?.ToString()))
                            { 
                                result = ((int)NewValue).ToString(CultureInfo.InvariantCulture);
                            }

                            break;
                        case (int)EnumMtTdlParameterReadDataType.Float:
                            if (!string.IsNullOrEmpty(NewValue?.ToString()))
                            {
                                var convertNewValue = Convert.ToDecimal(NewValue, CultureInfo.InvariantCulture);
                                result = string.Format(CultureInfo.InvariantCulture, "{0:N3}", convertNewValue);
                            }

                            break;
                    }
                }

                return result;
            }
        }
    }
}
