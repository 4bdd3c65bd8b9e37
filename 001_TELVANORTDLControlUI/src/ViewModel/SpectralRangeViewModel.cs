/*
 * Shows the spectral window of the latest measurement (start, stop, center and width) for binding.
 * Each value is stored both on a shared, lazily resolved MtAnalyzerComManager and on that
 * manager's DeviceMetaData. A Diagramm2EventArgs message supplies an intercept, a slope and a
 * measurement array, and the window is computed from them on the UI dispatcher. A ConnectEventArgs
 * message updates the connection flag and zeroes the window on disconnect.
 */
using System;

using CommunityToolkit.Mvvm.Messaging;

using mtAnalyzerCom;

using TELVANOR.TDLControl.Common;

namespace TELVANOR.TDLControl.UI.ViewModel
{
	[System.CLSCompliant(false)]
	public class SpectralRangeViewModel : TdlControlBaseViewModel, CommunityToolkit.Mvvm.Messaging.IRecipient<ConnectEventArgs>, CommunityToolkit.Mvvm.Messaging.IRecipient<Diagramm2EventArgs>
	{
		private bool showTitle;
		private MtAnalyzerComManager mtAnalyzerComManager;

		private MtAnalyzerComManager MtAnalyzerComManager
		{
			get
			{
				if (this.mtAnalyzerComManager == null)
				{
					this.mtAnalyzerComManager = App.Current.Services.GetService(typeof(MtAnalyzerComManager)) as MtAnalyzerComManager;
				}

				return this.mtAnalyzerComManager;
			}
		}

		public SpectralRangeViewModel()
		{
			this.Messenger.Register<ConnectEventArgs>(this);
			this.Messenger.Register<Diagramm2EventArgs>(this);
		}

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
					this.MtAnalyzerComManager.ConnectionState = value;
					this.OnPropertyChanged(nameof(this.ConnectionState));
				}
			}
		}

		public bool ShowTitle
		{
			get
			{
				return this.showTitle;
			}
			// Internal setter that does nothing when the value is unchanged, so no redundant
			// notification is raised.
			internal set
			{
				if (value == this.showTitle)
				{
					return;
				}

				this.showTitle = value;
				this.OnPropertyChanged(nameof(this.ShowTitle));
			}
		}

		public float Center
		{
			get
			{
				if (this.MtAnalyzerComManager != null)
				{
					return this.MtAnalyzerComManager.Center;
				}

				return 0;
			}

			set
			{
				// Each spectral setter writes both the manager and its DeviceMetaData so the two
				// copies agree; with no manager the value is dropped.
				if (this.MtAnalyzerComManager != null)
				{
					this.MtAnalyzerComManager.Center = value;
					this.MtAnalyzerComManager.DeviceMetaData.Center = value;
					this.OnPropertyChanged(nameof(this.Center));
				}
			}
		}

		public float Range
		{
			get
			{
				if (this.MtAnalyzerComManager != null)
				{
					return this.MtAnalyzerComManager.Range;
				}

				return 0;
			}

			set
			{
				if (this.MtAnalyzerComManager != null)
				{
					this.MtAnalyzerComManager.Range = value;
					this.MtAnalyzerComManager.DeviceMetaData.Range = value;
					this.OnPropertyChanged(nameof(this.Range));
				}
			}
		}

		public float Start
		{
			get
			{
				if (this.MtAnalyzerComManager != null)
				{
					return this.MtAnalyzerComManager.Start;
				}

				return 0;
			}
			set
			{
				if (this.MtAnalyzerComManager != null)
				{
					this.MtAnalyzerComManager.Start = value;
					this.MtAnalyzerComManager.DeviceMetaData.Start = value;
					this.OnPropertyChanged(nameof(this.Start));
				}
			}
		}

		public float Stop
		{
			get
			{
				if (this.MtAnalyzerComManager != null)
				{
					return this.MtAnalyzerComManager.Stop;
				}

				return 0;
			}

			set
			{
				if (this.MtAnalyzerComManager != null)
				{
					this.MtAnalyzerComManager.Stop = value;
					this.MtAnalyzerComManager.DeviceMetaData.Stop = value;
					this.OnPropertyChanged(nameof(this.Stop));
				}
			}
		}

		protected override void OnLoaded()
		{
			// The title is shown only if the spectrum tab is selected when the view loads; it is
			// not re-evaluated on later tab changes in this class.
			this.ShowTitle = SelectedTabViewType == EnumTabViewTypes.SPECTRUM ? true : false;
			if (!this.ConnectionState)
			{
				this.LoadDefaultData();
			}
		}

		public void Receive(ConnectEventArgs message)
		{
			try
			{
				App.Current.Dispatcher.BeginInvoke(() =>
				{
					this.ConnectionState = message.State;

					// Reads the flag back from the manager, so a missing manager reads as
					// disconnected and takes the reset branch.
					if (!this.ConnectionState)
					{
						this.LoadDefaultData();
					}
				});				
			}
			catch (Exception ex)
			{
				LogManager.WriteError(string.Empty, ex);
			}
		}

		public void Receive(Diagramm2EventArgs message)
		{
			try
			{
				App.Current.Dispatcher.BeginInvoke(() =>
				{
					this.SetSpectralRange(message);
				});
			}
			catch (Exception ex)
			{
				LogManager.WriteError(string.Empty, ex);
			}
		}

		private void NotifyAllPropertyChanged()
		{
			this.OnPropertyChanged(nameof(this.Start));
			this.OnPropertyChanged(nameof(this.Range));
			this.OnPropertyChanged(nameof(this.Stop));
			this.OnPropertyChanged(nameof(this.Center));
			this.OnPropertyChanged(nameof(this.ShowTitle));
		}

		private void LoadDefaultData()
		{
			this.Start = 0;
			this.Range = 0;
			this.Stop = 0;
			this.Center = 0;

			this.NotifyAllPropertyChanged();
		}

		/// <summary>
		/// Computes the window on every diagram message, with no tab check.
		/// </summary>
		private void SetSpectralRange(Diagramm2EventArgs args)
		{
			try
			{
				// calculate and set the start - stop - center - range
				this.Start = args.SpectralRange.intercept;
				int nMeasurement = args.Measurement.Length;
				// For example, an intercept of 1000, a slope of 0.05 and 400 measurement points
				// give a Range of 20, a Stop of 1020 and a Center of 1010.
				this.Range = nMeasurement * args.SpectralRange.slope;
				// Stop and Center read Start and Range back through the manager, so those two must
				// be set first; with no manager each read returns 0.
				this.Stop = this.Start + this.Range;
				this.Center = this.Start + (this.Range / 2);

				this.NotifyAllPropertyChanged();
			}
			catch (Exception ex)
			{
				LogManager.WriteError(string.Empty, ex);
			}
		}
	}
}
