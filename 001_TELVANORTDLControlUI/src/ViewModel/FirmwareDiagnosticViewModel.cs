/*
 * Mirrors device diagnostic, environment and connection data into bindable properties for a
 * diagnostic view. The display values are stored on a shared MtAnalyzerComManager that is resolved
 * lazily from the application services, not in this view model. Environment, diagnostic and
 * connect messages from the messenger are each queued onto the UI dispatcher and handed to a
 * private Set method. That method writes through the property setters and then raises change
 * notifications in bulk. Diagnostic values are copied only while the diagnostic tab is selected,
 * and a disconnect, or loading while disconnected, clears them. A relay command sends a request to
 * sync the device clock with the PC time.
 */
using System;
using System.Globalization;
using System.Windows.Input;

using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;

using mtAnalyzerCom;
using static mtAnalyzerCom.Proto;

using TELVANOR.TDLControl.Common;
using TELVANOR.TDLControl.Common.Utilities;
using TELVANOR.TDLControl.UI.Messages;

namespace TELVANOR.TDLControl.UI.ViewModel
{
	/// <summary>
	/// ViewModel for the Firmware Diagnostic view.
	/// </summary>
	[System.CLSCompliant(false)]
	public class FirmwareDiagnosticViewModel : TdlControlBaseViewModel, CommunityToolkit.Mvvm.Messaging.IRecipient<EnvEventArgs2>, CommunityToolkit.Mvvm.Messaging.IRecipient<DiagnosticEventArgs>, CommunityToolkit.Mvvm.Messaging.IRecipient<ConnectEventArgs>
	{
		#region private fields

		/// <summary>
		/// Backing field for the lazily resolved manager. Many properties below read this field
		/// directly rather than through MtAnalyzerComManager, so they see null until that
		/// property's getter has run once. The ConnectionState getter and setter, used by OnLoaded
		/// and SetDeviceInfo, trigger that resolution.
		/// </summary>
		private MtAnalyzerComManager mtAnalyzerComManager;

		#endregion

		#region Properties

		private MtAnalyzerComManager MtAnalyzerComManager
        {
            get
            {
                if (this.mtAnalyzerComManager == null)
                {
                    // Resolved on first access and cached in the field. If the lookup yields
                    // nothing or an object of another type, the field stays null and the next
                    // access tries again.
                    this.mtAnalyzerComManager = App.Current.Services.GetService(typeof(MtAnalyzerComManager)) as MtAnalyzerComManager;
                }

                return this.mtAnalyzerComManager;
            }
        }

		#endregion
		#region constructor
		/// <summary>
		/// Registers for the three message types as soon as the view model exists, so that the
		/// messenger calls the matching Receive overload for each message sent afterwards.
		/// </summary>
		public FirmwareDiagnosticViewModel()
		{
            // register the Diagnostic event to receive device diagnostic data
            this.Messenger.Register<EnvEventArgs2>(this);
            this.Messenger.Register<DiagnosticEventArgs>(this);
            this.Messenger.Register<ConnectEventArgs>(this);
            // Built without a CanExecute delegate, so the command takes no parameter and can
            // always be executed.
            this.SyncTimeCommand = new RelayCommand(this.SyncPCTime);
		}
		#endregion


		#region Public Properties
		public ICommand SyncTimeCommand { get; }

		/// <summary>
		/// Reads and writes the connection flag kept on the manager. It reports false while no
		/// manager is available, and a set in that case is dropped with no notification.
		/// </summary>
		public bool ConnectionState 
		{ 
			get
			{
				return this.MtAnalyzerComManager != null && this.MtAnalyzerComManager.ConnectionState;
			} 
			set
			{
				if (this.MtAnalyzerComManager != null)
                {
                    // The null check above goes through the property and so resolves the manager,
                    // which makes this direct field write safe to reach.
                    this.mtAnalyzerComManager.ConnectionState = value;
                    this.OnPropertyChanged(nameof(this.ConnectionState));
                }
			} 
		}

		/// <summary>
		/// Reads the backing field directly, so it stays false until the manager has been resolved
		/// elsewhere. SetDeviceInfo assigns it after every connect message.
		/// </summary>
		public bool IsOlderFirmware
		{
			get
			{
				return this.mtAnalyzerComManager != null && this.mtAnalyzerComManager.IsOlderFirmware;
            }

			set
			{
				if(this.mtAnalyzerComManager != null)
				{
					this.mtAnalyzerComManager.IsOlderFirmware = value;
					this.OnPropertyChanged(nameof(this.IsOlderFirmware));
                } 
			}
        }

		/// <summary>
		/// Display measurement status and errors
		/// </summary>
		public string DetailedStatusValue
		{
			// Returns an empty string rather than null when no manager exists. LoadDefaultData,
			// however, stores null in the manager, so bound text can be either null or empty
			// depending on which path ran.
			get
			{
				if(mtAnalyzerComManager != null)
				{
					return mtAnalyzerComManager.DetailedStatusValue;
				}

				return string.Empty;
			}
			// As with every display setter below, the value goes to the manager and
			// PropertyChanged is raised only if the manager exists; with no manager the value is
			// discarded.
			set
			{
				if(mtAnalyzerComManager != null)
				{
					mtAnalyzerComManager.DetailedStatusValue = value;
					OnPropertyChanged(nameof(DetailedStatusValue));
				}				
			}
		}

		/// <summary>
		/// Display optical path length
		/// </summary>
		public double? PathLengthValue
		{
			get 
			{
				if(mtAnalyzerComManager != null)
				{
					return mtAnalyzerComManager.PathLengthValue;
				}

				// Like the other nullable getters below, this returns 0 instead of null when no
				// manager exists. A view shows zero in that case, but an empty field after
				// LoadDefaultData has stored null in the manager.
				return 0;
			}

			set
			{
				if(mtAnalyzerComManager != null)
				{
					mtAnalyzerComManager.PathLengthValue = value;
					OnPropertyChanged(nameof(PathLengthValue));
				}				
			}
            
        }

		/// <summary>
		/// Display NSL reference measurement in dB
		/// </summary>
		public float? NSLReferenceValue
		{
			get
			{
				if(mtAnalyzerComManager != null)
				{
					return mtAnalyzerComManager.NSLReferenceValue;
				}

				return 0;
			}
			set
			{
				if(mtAnalyzerComManager != null)
				{
					mtAnalyzerComManager.NSLReferenceValue = value;
					OnPropertyChanged(nameof(NSLReferenceValue));
				}				
			}
            
        }

		/// <summary>
		/// Display SNR reference measurement
		/// </summary>
		public float? SNRReferenceValue
		{
			get
			{
				if(mtAnalyzerComManager != null)
				{
					return mtAnalyzerComManager.SNRReferenceValue;
				}

				return 0;
			}
			set
			{
				if(mtAnalyzerComManager != null)
				{
					mtAnalyzerComManager.SNRReferenceValue = value;
					OnPropertyChanged(nameof(SNRReferenceValue));
				}				
			}            
        }


		/// <summary>
		/// Display Operation hours of device
		/// </summary>
		public uint? OperatingHoursValue
		{
			get
			{
				if(mtAnalyzerComManager != null)
				{
					return mtAnalyzerComManager.OperatingHoursValue;
				}

				return 0;
			}

			set
			{
				if(mtAnalyzerComManager != null)
				{
					mtAnalyzerComManager.OperatingHoursValue = value;
					OnPropertyChanged(nameof(OperatingHoursValue));
				}				
			}            
        }

		/// <summary>
		/// Display Laser temperature in °C
		/// </summary>
		public float? TNTCValue
		{
			get
			{
				if(mtAnalyzerComManager != null)
				{
					return mtAnalyzerComManager.TNTCValue;
				}

				return 0;
			}

			set
			{
				if(mtAnalyzerComManager != null)
				{
					mtAnalyzerComManager.TNTCValue = value;
					OnPropertyChanged(nameof(TNTCValue));
				}				
			}            
        }

		/// <summary>
		/// Display TLaserSet NTC value
		/// </summary>
		public float? TLaserSetValue
		{
			get
			{
				if(mtAnalyzerComManager != null)
				{
					return mtAnalyzerComManager.TLaserSetValue;
				}

				return 0;
			}

			set
			{
				if(mtAnalyzerComManager != null)
				{
					mtAnalyzerComManager.TLaserSetValue = value;
					OnPropertyChanged(nameof(TLaserSetValue));
				}				
			}            
        }

		/// <summary>
		/// Display PCB junction temp in °C-Extern Temp
		/// </summary>
		public float? TJunctionValue
		{
			get
			{
				if(mtAnalyzerComManager != null)
				{
					return mtAnalyzerComManager.TJunctionValue;
				}

				return 0;
			}
			set
			{
				if(mtAnalyzerComManager != null)
				{
					mtAnalyzerComManager.TJunctionValue = value;
					OnPropertyChanged(nameof(TJunctionValue));
				}					
			}            
        }

		/// <summary>
		/// Display Intern Temperature in °C
		/// </summary>
		public float? TInternValue
		{
			get
			{
				if(mtAnalyzerComManager != null)
				{
					return mtAnalyzerComManager.TInternValue;
				}

				return 0;
			}

			set
			{
				if(mtAnalyzerComManager != null)
				{
					mtAnalyzerComManager.TInternValue = value;
					OnPropertyChanged(nameof(TInternValue));
				}				
			}            
        }

		/// <summary>
		/// Display Baseboard pressure in hPa
		/// </summary>
		public float? PInternValue
		{
			get
			{
				if(mtAnalyzerComManager != null)
				{
					return mtAnalyzerComManager.PInternValue;
				}

				return 0;
			}

			set
			{
				if(mtAnalyzerComManager != null)
				{
					mtAnalyzerComManager.PInternValue = value;
					OnPropertyChanged(nameof(PInternValue));
				}				
			}            
        }

		/// <summary>
		/// Display Pressure sensor current in mA
		/// </summary>
		public float? I420PValue
		{
			get
			{
				if(mtAnalyzerComManager != null)
				{
					return mtAnalyzerComManager.I420PValue;
				}

				return 0;
			}

			set
			{
				if(mtAnalyzerComManager != null)
				{
					mtAnalyzerComManager.I420PValue = value;
					OnPropertyChanged(nameof(I420PValue));
				}				
			}            
        }

		/// <summary>
		/// Display Temperatur sensor current in mA
		/// </summary>
		public float? I420TValue 
		{
			get
			{
				if(mtAnalyzerComManager != null)
				{
					return mtAnalyzerComManager.I420TValue;
				}

				return 0;
			}

			set
			{
				if(mtAnalyzerComManager != null)
				{
					mtAnalyzerComManager.I420TValue = value;
					OnPropertyChanged(nameof(I420TValue));
				}				
			}            
        }

		/// <summary>
		/// Display TL Total light current. Approx. 200µA
		/// </summary>
		public uint? ITotalValue
		{
			get
			{
				if(mtAnalyzerComManager != null)
				{
					return mtAnalyzerComManager.ITotalValue;
				}

				return 0;
			}

			set
			{
				if(mtAnalyzerComManager != null)
				{
					mtAnalyzerComManager.ITotalValue = value;
					OnPropertyChanged(nameof(ITotalValue));
				}				
			}            
        }

		/// <summary>
		/// Display Number of proprietary gas standard
		/// </summary>
		public uint? GasMatrixValue
		{
			get
			{
				if(mtAnalyzerComManager != null)
				{
					return mtAnalyzerComManager.GasMatrixValue;
				}

				return 0;
			}

			set
			{
				if(mtAnalyzerComManager != null)
				{
					mtAnalyzerComManager.GasMatrixValue = value;
					OnPropertyChanged(nameof(GasMatrixValue));
				}
			}            
        }

		/// <summary>
		/// Display Operating voltage +24 Volt
		/// </summary>
		public float? UVDDValue
		{
			get
			{
				if(mtAnalyzerComManager != null)
				{
					return mtAnalyzerComManager.UVDDValue;
				}

				return 0;
			}

			set
			{
				if(mtAnalyzerComManager != null)
				{
					mtAnalyzerComManager.UVDDValue = value;
					OnPropertyChanged(nameof(UVDDValue));
				}
			}            
        }

		/// <summary>
		/// Display Operating voltage +5 Volt
		/// </summary>
		public float? U5VValue
		{
			get
			{
				if(mtAnalyzerComManager != null)
				{
					return mtAnalyzerComManager.U5VValue;
				}

				return 0;
			}

			set
			{
				if(mtAnalyzerComManager != null)
				{
					mtAnalyzerComManager.U5VValue = value;
					OnPropertyChanged(nameof(U5VValue));
				}				
			}            
        }

		/// <summary>
		/// Display Operating voltage + 3.3 Volt
		/// </summary>
		public float? U3V3Value
		{
			get
			{
				if(mtAnalyzerComManager != null)
				{
					return mtAnalyzerComManager.U3V3Value;
				}

				return 0;
			}

			set
			{
				if(mtAnalyzerComManager != null)
				{
					mtAnalyzerComManager.U3V3Value = value;
					OnPropertyChanged(nameof(U3V3Value));
				}				
			}            
        }

		/// <summary>
		/// Display Tec's current voltage in Volt
		/// </summary>
		public float? UPeltierValue
		{
			get
			{
				if(mtAnalyzerComManager != null)
				{
					return mtAnalyzerComManager.UPeltierValue;
				}

				return 0;
			}
			set
			{
				if(mtAnalyzerComManager != null)
				{
					mtAnalyzerComManager.UPeltierValue = value;
					OnPropertyChanged(nameof(UPeltierValue));
				}
			}            
        }

		/// <summary>
		/// Display Tec's current current in Ampere
		/// </summary>
		public float? IPeltierValue
		{
			get
			{
				if(mtAnalyzerComManager != null)
				{
					return mtAnalyzerComManager.IPeltierValue;
				}

				return 0;
			}

			set
			{
				if(mtAnalyzerComManager != null)
				{
					mtAnalyzerComManager.IPeltierValue = value;
					OnPropertyChanged(nameof(IPeltierValue));
				}				
			}            
        }

		/// <summary>
		/// Display Laser current in mA
		/// </summary>
		public float? DLIValue
		{
			get
			{
				if(mtAnalyzerComManager != null)
				{
					return mtAnalyzerComManager.DLIValue;
				}

				return 0;
			}

			set
			{
				if(mtAnalyzerComManager != null)
				{
					mtAnalyzerComManager.DLIValue = value;
					OnPropertyChanged(nameof(DLIValue));
				}				
			}            
        }

		public float? TTMValue
		{
			get
			{
				if(mtAnalyzerComManager != null)
				{
					return mtAnalyzerComManager.TTMValue;
				}

				return 0;
			}

			set
			{
				if(mtAnalyzerComManager != null)
				{
					mtAnalyzerComManager.TTMValue = value;
					OnPropertyChanged(nameof(TTMValue));
				}				
			}            
        }

		/// <summary>
		/// Display Thermocouple maximum TNTC_Extern
		/// </summary>
		public float? TMaxExternValue
		{
			get
			{
				if(mtAnalyzerComManager != null)
				{
					return mtAnalyzerComManager.TMaxExternValue;
				}

				return 0;
			}

			set
			{
				if(mtAnalyzerComManager != null)
				{
					mtAnalyzerComManager.TMaxExternValue = value;
					OnPropertyChanged(nameof(TMaxExternValue));
				}				
			}            
        }

		/// <summary>
		/// Display Temperature sensor maximum i2c_read_int
		/// </summary>
		public float? TMaxInternValue
		{
			get
			{
				if(mtAnalyzerComManager != null)
				{
					return mtAnalyzerComManager.TMaxInternValue;
				}

				return 0;
			}
			set
			{
				if(mtAnalyzerComManager != null)
				{
					mtAnalyzerComManager.TMaxInternValue = value;
					OnPropertyChanged(nameof(TMaxInternValue));
				}				
			}            
        }

		/// <summary>
		/// Display Thermocouple maximum i2c_read_int
		/// </summary>
		public float? TMaxJunctionValue
		{
			get
			{
				if(mtAnalyzerComManager != null)
				{
					return mtAnalyzerComManager.TMaxJunctionValue;
				}

				return 0;
			}

			set
			{
				if(mtAnalyzerComManager != null)
				{
					mtAnalyzerComManager.TMaxJunctionValue = value;
					OnPropertyChanged(nameof(TMaxJunctionValue));
				}				
			}            
        }
		#endregion
		#region Public Methods
		/// <summary>
		/// Reading ConnectionState here also resolves the manager. When no device is connected, the
		/// values are cleared so that readings still held by the manager are not shown.
		/// </summary>
		protected override void OnLoaded()
		{
			try
			{
				if (!this.ConnectionState)
				{
					this.LoadDefaultData();
				}
			}
			catch (Exception ex)
			{
				// Exceptions are logged and swallowed so that loading the view does not fail.
				LogManager.WriteError(string.Empty, ex);
			}
		}

		/// <summary>
		/// The update is queued with BeginInvoke so that bound properties change on the UI thread,
		/// whatever thread sent the message. This try covers only the queuing; errors inside the
		/// queued work are caught by SetEnvironmentData's own try.
		/// </summary>
		public void Receive(EnvEventArgs2 args)
		{
			try
			{
				App.Current.Dispatcher.BeginInvoke(() =>
				{
					this.SetEnvironmentData(args);					
				});
			}
			catch (Exception ex)
			{
				LogManager.WriteError(string.Empty, ex);
			}
		}
		/// <summary>
		/// Same dispatch pattern as for environment data; SetDiagnosticsData handles errors in the
		/// queued work.
		/// </summary>
		public void Receive(DiagnosticEventArgs args)
		{
			try
			{
				App.Current.Dispatcher.BeginInvoke(() =>
				{
					this.SetDiagnosticsData(args);
				});				
			}
			catch (Exception ex)
			{
				LogManager.WriteError(string.Empty, ex);
			}
		}

		/// <summary>
		/// Same dispatch pattern; SetDeviceInfo handles errors in the queued work.
		/// </summary>
		public void Receive(ConnectEventArgs args)
		{
			try
			{
				App.Current.Dispatcher.BeginInvoke(() =>
				{
					this.SetDeviceInfo(args);
				});
			}
			catch (Exception ex)
			{
				LogManager.WriteError(string.Empty, ex);
			}
		}
		#endregion

		#region Private Methods

		/// <summary>
		/// Raises PropertyChanged for the listed properties after a bulk update, on top of the
		/// notifications each setter has already raised. SNRReferenceValue is not in this list and
		/// relies on its own setter's notification.
		/// </summary>
		private void NotifyAllPropertyChanged()
		{
			this.OnPropertyChanged(nameof(this.ConnectionState));
			this.OnPropertyChanged(nameof(this.IsOlderFirmware));
		
			this.OnPropertyChanged(nameof(this.DetailedStatusValue));
			this.OnPropertyChanged(nameof(this.PathLengthValue));
			this.OnPropertyChanged(nameof(this.NSLReferenceValue));
			this.OnPropertyChanged(nameof(this.OperatingHoursValue));
			this.OnPropertyChanged(nameof(this.TNTCValue));
			this.OnPropertyChanged(nameof(this.TLaserSetValue));
			this.OnPropertyChanged(nameof(this.TJunctionValue));
			this.OnPropertyChanged(nameof(this.TInternValue));
			this.OnPropertyChanged(nameof(this.PInternValue));
			this.OnPropertyChanged(nameof(this.I420PValue));
			this.OnPropertyChanged(nameof(this.I420TValue));
			this.OnPropertyChanged(nameof(this.ITotalValue));
			this.OnPropertyChanged(nameof(this.GasMatrixValue));
			this.OnPropertyChanged(nameof(this.UVDDValue));
			this.OnPropertyChanged(nameof(this.U5VValue));
			this.OnPropertyChanged(nameof(this.U3V3Value));
			this.OnPropertyChanged(nameof(this.UPeltierValue));
			this.OnPropertyChanged(nameof(this.IPeltierValue));
			this.OnPropertyChanged(nameof(this.DLIValue));
			this.OnPropertyChanged(nameof(this.TTMValue));
			this.OnPropertyChanged(nameof(this.TMaxExternValue));
			this.OnPropertyChanged(nameof(this.TMaxInternValue));
			this.OnPropertyChanged(nameof(this.TMaxJunctionValue));
		}

		/// <summary>
		/// Copies one diagnostic record into the display properties, but only while the diagnostic
		/// tab is selected. On other tabs the values keep their previous contents, although the
		/// bulk notification still runs.
		/// </summary>
		private void SetDiagnosticsData(DiagnosticEventArgs args)
		{
			try
			{
				if (this.SelectedTabViewType == EnumTabViewTypes.DIAGNOSTIC)
				{
					TRegisters tReg = args.TDL_Diagnostic;

					// Formats the status as eight upper-case hex digits with zero padding; for
					// example, a status of 255 becomes "000000FF".
					this.DetailedStatusValue = tReg.rtdp_status.ToString("X8", CultureInfo.InvariantCulture);
					// Each target is filled from the TDL_Diagnostic field on its right. Source and
					// target names do not match, so the mapping is exactly as written here and
					// cannot be inferred from the names.
					this.OperatingHoursValue = args.TDL_Diagnostic.uptime;
					this.TNTCValue = args.TDL_Diagnostic.T_LaserAct_read;
					this.TLaserSetValue = args.TDL_Diagnostic.T_LaserSet_read;
					this.TJunctionValue = args.TDL_Diagnostic.T1_Dallas;
					this.TInternValue = args.TDL_Diagnostic.T2_Maxim;
					this.PInternValue = args.TDL_Diagnostic.U_2V5;
					this.I420PValue = args.TDL_Diagnostic.I_P_4_20;
					this.I420TValue = args.TDL_Diagnostic.I_T_4_20;
					this.ITotalValue = args.TDL_Diagnostic.als_status;
					// Explicit cast to uint to fit the property type.
					this.GasMatrixValue = (uint)args.TDL_Diagnostic.Dallas_ID;
					this.UVDDValue = args.TDL_Diagnostic.U_24V;
					this.U5VValue = args.TDL_Diagnostic.U_5V;
					this.U3V3Value = args.TDL_Diagnostic.U_3V3;
					this.UPeltierValue = args.TDL_Diagnostic.U_Peltier;
					this.IPeltierValue = args.TDL_Diagnostic.I_Peltier;
					this.DLIValue = args.TDL_Diagnostic.DLI;
					this.TTMValue = args.TDL_Diagnostic.TTM;
					this.TMaxExternValue = args.TDL_Diagnostic.T_Ext_Maximum;
					this.TMaxInternValue = args.TDL_Diagnostic.T2_Maximum;
					this.TMaxJunctionValue = args.TDL_Diagnostic.T1_Maximum;
				
					// NSL reference value
					this.NSLReferenceValue = args.TDL_Diagnostic.T_7793;
					// SNR reference value
					this.SNRReferenceValue = args.TDL_Diagnostic.adc_dac_shift;
				}							
				// Outside the tab check, so the view is refreshed even when no value was copied.
				this.NotifyAllPropertyChanged();
			}
			catch (Exception ex)
			{
				LogManager.WriteError(string.Empty, ex);
			}
		}

		/// <summary>
		/// Takes the path length from every environment message with no tab check, unlike the
		/// diagnostic values.
		/// </summary>
		private void SetEnvironmentData(EnvEventArgs2 args)
		{
			try
			{
				this.PathLengthValue = args.PathLength;
				this.NotifyAllPropertyChanged();
			}
			catch (Exception ex)
			{
				LogManager.WriteError(string.Empty, ex);
			}
		}

		private void SetDeviceInfo(ConnectEventArgs args)
		{
			try
			{
				// Set first, so the manager's connection flag matches the message before any
				// dependent value changes.
				this.ConnectionState = args.State;
				if (!args.State)
				{
					// On disconnect the readings are cleared and the firmware flag is reset, so a
					// later connection starts from a blank view.
					this.LoadDefaultData();
					this.IsOlderFirmware = false;
				}
				else
				{
					// The parsed version decides the flag: for example, a result of 7 or 7.2 marks
					// current firmware, while 6.9 marks older firmware.
					decimal firmwareVersion = IpAddressConverter.GetFirmwareVersion(args.Version);

					if (firmwareVersion >= 7)
					{
						this.IsOlderFirmware = false;
					}
					else
					{
						this.IsOlderFirmware = true;
					}
				}				
			}
			catch (Exception ex)
			{
				LogManager.WriteError(string.Empty, ex);
			}
		}

		/// <summary>
		/// Stores null in each display value on the manager, including path length and the two
		/// reference values, so nullable bindings show empty fields. With no manager the setters do
		/// nothing, and only the notifications run.
		/// </summary>
		private void LoadDefaultData()
		{
			this.DetailedStatusValue = null;			
			this.OperatingHoursValue = null;
			this.TNTCValue = null;
			this.TLaserSetValue = null;
			this.TJunctionValue = null;
			this.TInternValue = null;
			this.PInternValue = null;
			this.I420PValue = null;
			this.I420TValue = null;
			this.ITotalValue = null;
			this.GasMatrixValue = null;
			this.UVDDValue = null;
			this.U5VValue = null;
			this.U3V3Value = null;
			this.UPeltierValue = null;
			this.IPeltierValue = null;
			this.DLIValue = null;
			this.TTMValue = null;
			this.TMaxExternValue = null;
			this.TMaxInternValue = null;
			this.TMaxJunctionValue = null;
			this.PathLengthValue = null;
			this.NSLReferenceValue = null;
			this.SNRReferenceValue = null;

			// Each setter above has already notified; this call repeats the notifications as one
			// batch.
			this.NotifyAllPropertyChanged();
		}


		/// <summary>
		/// Only sends a SyncDeviceDateTimeCommand message and does not contact the device itself,
		/// so the sync happens only if some recipient of that message is registered.
		/// </summary>
		private void SyncPCTime()
		{
			this.Messenger.Send<SyncDeviceDateTimeCommand>(new SyncDeviceDateTimeCommand());
		}

		#endregion
	}
}
