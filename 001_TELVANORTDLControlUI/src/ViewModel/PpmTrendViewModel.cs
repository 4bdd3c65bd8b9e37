/*
 * Turns analyzer measurement messages into two concentration trends, gas 1 on the left Y axis and
 * gas 2 on the right, and keeps their axis ranges, labels and zoom state in step. Each
 * EnvEventArgs2 sample is posted to the UI dispatcher, converted from ppm, and held in a temporary
 * list. CalculateGraphRange moves those lists into the bound collections at most about once per
 * second and recomputes the Y ranges. Connection, show-trend and label state are stored on the
 * MtAnalyzerComManager taken from the app's service container, not on this object. A
 * GasTypeChanging message stops buffering until GasTypeChanged has converted the stored points,
 * and ranges entered in the adjust dialog override computed ones until ResetAllTrendsMessage
 * zeroes them.
 */
namespace TELVANOR.TDLControl.UI.ViewModel
{
	using TELVANOR.TDLControl.Common;
	using TELVANOR.TDLControl.Common.Enums;
	using TELVANOR.TDLControl.Common.RangeObservableCollection;
	using TELVANOR.TDLControl.Common.Utilities;
	using TELVANOR.TDLControl.UI.Helper;
	using TELVANOR.TDLControl.UI.Messages;
	using OxyPlot;
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Windows;
	using CommunityToolkit.Mvvm.Messaging;
	using mtAnalyzerCom;

	/// <summary>
	/// The constructor registers this object with the messenger for each of the five message types
	/// listed here, and each Receive overload below handles one of them.
	/// </summary>
	[System.CLSCompliant(false)]
	public class PpmTrendViewModel : TdlControlBaseViewModel,
		IRecipient<ConnectEventArgs>,
		IRecipient<EnvEventArgs2>,
		IRecipient<ResetAllTrendsMessage>,
		IRecipient<GasTypeChangingMessage>,
		IRecipient<GasTypeChangedMessage>
	{
		#region Fields
		/// <summary>
		/// Used only by MinRangeXGas1 to show the newest 5000 samples; nothing in this class
		/// removes points from the collections.
		/// </summary>
		public const int MaxPointCount = 5000;

		/// <summary>
		/// Filled on first use by the MtAnalyzerComManager property and then reused.
		/// </summary>
		private MtAnalyzerComManager mtAnalyzerComManager = null;
		/// <summary>
		/// Pressure of the last accepted sample, kept so GasTypeChanged can convert the whole
		/// stored history with it.
		/// </summary>
		private float pressure_hPa = 0f;
		/// <summary>
		/// Buffers for samples that arrive between flushes; CalculateGraphRange moves them into the
		/// bound collections and then empties them.
		/// </summary>
		private IList<DataPoint> tempGas1PpmTrendDataPoints = new List<DataPoint>();
		private IList<DataPoint> tempGas2PpmTrendDataPoints = new List<DataPoint>();
		private RangeObservableCollection<DataPoint> _gas1PpmTrendDataPoints = new RangeObservableCollection<DataPoint>();
		private RangeObservableCollection<DataPoint> _gas2PpmTrendDataPoints = new RangeObservableCollection<DataPoint>();
		/// <summary>
		/// Set by GasTypeChanging and cleared inside the dispatcher callback that finishes the
		/// conversion; while true, new samples are not buffered.
		/// </summary>
		private bool isConcentrationConversionInProgress;
		/// <summary>
		/// X value of each point; raised once per accepted sample and set back to 0 by
		/// LoadDefaultData.
		/// </summary>
		private int sampleIndex;
		/// <summary>
		/// Computed ranges, used when no user override is set; the maxima start at 1 so the first
		/// span is nonzero.
		/// </summary>
		private double minRangeGas1;
		private double maxRangeGas1 = 1;
		private double minRangeGas2;
		private double maxRangeGas2 = 1;
		private bool isInZoomingState = false;
		/// <summary>
		/// Set true by a trend reset and cleared by the next flush that finds points in either
		/// collection.
		/// </summary>
		private bool canResetZoomLevel = false;
		/// <summary>
		/// Filled on first use by the CustomDialogAdjustMinMaxValueViewModel property.
		/// </summary>
		private CustomDialogAdjustMinMaxValueViewModel customDialogAdjustMinMaxValueViewModel = null;
		#endregion

		#region Constructors
		/// <summary>
		/// dialogService may be null; ApplyAxisRange then gets no dialog result and changes
		/// nothing.
		/// </summary>
		public PpmTrendViewModel(IDialogService dialogService)
		{
			this.Messenger.Register<ConnectEventArgs>(this);
			this.Messenger.Register<EnvEventArgs2>(this);
			this.Messenger.Register<ResetAllTrendsMessage>(this);
			this.Messenger.Register<GasTypeChangingMessage>(this);
			this.Messenger.Register<GasTypeChangedMessage>(this);

			this.DialogService = dialogService;
			// Links the adjust dialog's view model to its view so ShowDialog can open it later.
			this.DialogService?.Register<CustomDialogAdjustMinMaxValueViewModel, CustomDialogAdjustMinMaxValueView>();
		}

		/// <summary>
		/// Raised with null event data after a ResetAllTrendsMessage has been handled.
		/// </summary>
		public event EventHandler ResetTrend;
		#endregion 

		#region Public Properties 
		/// <summary>
		/// Gets or sets the plot model.
		/// </summary>
		public OxyPlot.PlotModel PlotModel { get; set; }

		/// <summary>
		/// Gets or sets the connection state.
		/// </summary>
		public bool ConnectionState
		{
			get
			{
				// Returns false when the manager cannot be resolved from the service container.
				if (this.MtAnalyzerComManager == null)
				{
					return false;
				}

				return this.MtAnalyzerComManager.ConnectionState;
			}
			set
			{
				// Writes only on change, and also raises IsDualGasDevice because that property
				// reads the same manager.
				if (this.MtAnalyzerComManager != null &&
					this.MtAnalyzerComManager.ConnectionState != value)
				{
					this.MtAnalyzerComManager.ConnectionState = value;

					OnPropertyChanged(nameof(this.IsDualGasDevice));
					OnPropertyChanged(nameof(this.ConnectionState));
				}
			}
		}

		/// <summary>
		/// Gets or sets the show gas 1 trend state.
		/// </summary>
		public bool ShowGas1Trend
		{
			get
			{
				if (this.MtAnalyzerComManager == null)
				{
					return false;
				}

				return this.MtAnalyzerComManager.PPMShowGas1Trend;
			}
			set
			{
				if (this.MtAnalyzerComManager != null &&
					this.MtAnalyzerComManager.PPMShowGas1Trend != value)
				{
					this.MtAnalyzerComManager.PPMShowGas1Trend = value;
					// Mirrors visibility into the adjust dialog so it offers the left axis only
					// while the gas 1 trend is shown.
					this.CustomDialogAdjustMinMaxValueViewModel.CanShowLeftAxis = value;

					OnPropertyChanged(nameof(this.ShowGas1Trend));
					OnPropertyChanged(nameof(this.CanShowAdjAxis));
				}
			}
		}

		/// <summary>
		/// Gets or sets the show gas 2 trend state.
		/// </summary>
		public bool ShowGas2Trend
		{
			get
			{
				if (this.MtAnalyzerComManager == null)
				{
					return false;
				}

				return this.MtAnalyzerComManager.PPMShowGas2Trend;
			}
			set
			{
				if (this.MtAnalyzerComManager != null &&
					this.MtAnalyzerComManager.PPMShowGas2Trend != value)
				{
					this.MtAnalyzerComManager.PPMShowGas2Trend = value;
					// Same mirroring for the right axis and the gas 2 trend.
					this.CustomDialogAdjustMinMaxValueViewModel.CanShowRightAxis = value;

					OnPropertyChanged(nameof(this.ShowGas2Trend));
					OnPropertyChanged(nameof(this.CanShowAdjAxis));
				}
			}
		}

		/// <summary>
		/// Gets or sets the Trend label.
		/// </summary>
		public string TrendLabel
		{
			get
			{
				// The label text lives on the shared manager; it is rebuilt by LoadDefaultData and
				// by every accepted sample.
				return this.MtAnalyzerComManager?.PPMTrendLabel;
			}
			set
			{
				if (this.MtAnalyzerComManager?.PPMTrendLabel != value)
				{
					this.MtAnalyzerComManager.PPMTrendLabel = value;
					OnPropertyChanged(nameof(this.TrendLabel));
				}
			}
		}

		/// <summary>
		/// Gets the is dual gas device state.
		/// </summary>
		public bool IsDualGasDevice
		{
			get
			{
				return (this.MtAnalyzerComManager != null) ?
					this.MtAnalyzerComManager.PPMIsDualGasDevice :
					false;
			}
		}

		/// <summary>
		/// Gets or sets the Gas 1 label.
		/// </summary>
		public string Gas1Label
		{
			get
			{
				return this.MtAnalyzerComManager?.PPMGas1Label;
			}
			set
			{
				if (this.MtAnalyzerComManager?.PPMGas1Label != value)
				{
					this.MtAnalyzerComManager.PPMGas1Label = value;
					OnPropertyChanged(nameof(this.Gas1Label));
				}
			}
		}

		/// <summary>
		/// Gets or sets the Gas 2 label.
		/// </summary>
		public string Gas2Label
		{
			get
			{
				return this.MtAnalyzerComManager?.PPMGas2Label;
			}
			set
			{
				if (this.MtAnalyzerComManager?.PPMGas2Label != null)
				{
					this.MtAnalyzerComManager.PPMGas2Label = value;
				}
			}
		}

		/// <summary>
		/// Gets or sets the gas 1 Gas PPM trend data points.
		/// </summary>
		public RangeObservableCollection<DataPoint> Gas1PpmTrendDataPoints
		{
			get
			{
				return this._gas1PpmTrendDataPoints;
			}
			set
			{
				if (this._gas1PpmTrendDataPoints != value)
				{
					this._gas1PpmTrendDataPoints = value;
					OnPropertyChanged(nameof(this.Gas1PpmTrendDataPoints));
				}
			}
		}

		/// <summary>
		/// Gets or sets the gas 2 Gas PPM trend data points.
		/// </summary>
		public RangeObservableCollection<DataPoint> Gas2PpmTrendDataPoints
		{
			get
			{
				return this._gas2PpmTrendDataPoints;
			}
			set
			{
				if (this._gas2PpmTrendDataPoints != value)
				{
					this._gas2PpmTrendDataPoints = value;
					OnPropertyChanged(nameof(this.Gas2PpmTrendDataPoints));
				}
			}
		}

		/// <summary>
		/// Gets or sets PPM trend data point sample index.
		/// </summary>
		public int SampleIndex
		{
			get
			{
				return this.sampleIndex;
			}
			set
			{
				if (this.sampleIndex != value)
				{
					this.sampleIndex = value;
				}
			}
		}

		/// <summary>
		/// Gets the major step x axis.
		/// </summary>
		public int MajorStepX
		{
			get
			{
				// The X step comes from the gas 1 point count only; the gas 2 count is not
				// considered.
				return GraphHelper.GetMajorCount(this.Gas1PpmTrendDataPoints.Count);
			}
		}

		/// <summary>
		/// Gets or sets the temp minimum left.
		/// </summary>
		public double TempMinLeft { get; set; }

		/// <summary>
		/// Gets or sets the temp maximum left.
		/// </summary>
		public double TempMaxLeft { get; set; }

		/// <summary>
		/// Gets or sets the temp minimum right.
		/// </summary>
		public double TempMinRight { get; set; }

		/// <summary>
		/// Gets or sets the temp maximum right.
		/// </summary>
		public double TempMaxRight { get; set; }

		/// <summary>
		/// Gets the minimum range gas 1.
		/// </summary>
		public double MinRangeGas1
		{
			get
			{
				// A user range counts as set when either bound is nonzero, so 0 to 0 means no
				// override. Example: TempMinLeft 0 and TempMaxLeft 50 return 0..50, while both 0
				// fall back to minRangeGas1.
				if (this.TempMinLeft != 0 || this.TempMaxLeft != 0)
				{
					return this.TempMinLeft;
				}
				else
				{
					return this.minRangeGas1;
				}
			}
			set
			{
				// Writes are dropped while zooming so flushes don't move an axis the user fixed;
				// with an override set, a write here doesn't change what the getter returns.
				if (!this.IsInZoomingState)
				{
					this.minRangeGas1 = value;
					OnPropertyChanged(nameof(this.MinRangeGas1));
				}
			}
		}

		/// <summary>
		/// Gets the maximum range gas 1.
		/// </summary>
		public double MaxRangeGas1
		{
			get
			{
				if (this.TempMinLeft != 0 || this.TempMaxLeft != 0)
				{
					return this.TempMaxLeft;
				}
				else
				{
					return this.maxRangeGas1;
				}
			}
			set
			{
				if (!this.IsInZoomingState)
				{
					this.maxRangeGas1 = value;
					OnPropertyChanged(nameof(this.MaxRangeGas1));
				}
			}
		}

		/// <summary>
		/// Gets the minimum range gas 2.
		/// </summary>
		public double MinRangeGas2
		{
			get
			{
				// Same override rule for the right axis, driven by TempMinRight and TempMaxRight.
				if (this.TempMinRight != 0 || this.TempMaxRight != 0)
				{
					return this.TempMinRight;
				}
				else
				{
					return this.minRangeGas2;
				}
			}
			set
			{
				if (!this.IsInZoomingState)
				{
					this.minRangeGas2 = value;
					OnPropertyChanged(nameof(this.MinRangeGas2));
				}
			}
		}

		/// <summary>
		/// Gets the maximum range gas 2.
		/// </summary>
		public double MaxRangeGas2
		{
			get
			{
				if (this.TempMinRight != 0 || this.TempMaxRight != 0)
				{
					return this.TempMaxRight;
				}
				else
				{
					return this.maxRangeGas2;
				}
			}
			set
			{
				if (!this.IsInZoomingState)
				{
					this.maxRangeGas2 = value;
					OnPropertyChanged(nameof(this.MaxRangeGas2));
				}
			}
		}

		/// <summary>
		/// Gets the major step Y gas 1 axis.
		/// </summary>
		public double MajorStepYGas1
		{
			get
			{
				// Ten major divisions per axis, for example a 2..12 range gives a step of 1. While
				// zooming, the span is read from PlotModel.Axes[1], the left Y axis.
				if (this.IsInZoomingState)
				{
					return (this.PlotModel.Axes[1].Maximum - this.PlotModel.Axes[1].Minimum) / 10;
				}
				else
				{
					return (this.MaxRangeGas1 - this.MinRangeGas1) / 10;
				}
			}
		}

		/// <summary>
		/// Gets the major step Y gas 2 axis.
		/// </summary>
		public double MajorStepYGas2
		{
			get
			{
				if (this.IsInZoomingState)
				{
					// Axes[2] is the right Y axis that the gas 2 range and the dialog's right
					// range apply to.
					return (this.PlotModel.Axes[2].Maximum - this.PlotModel.Axes[2].Minimum) / 10;
				}
				else
				{
					return (this.MaxRangeGas2 - this.MinRangeGas2) / 10;
				}
			}
		}

		/// <summary>
		/// Gets the total X axis count.
		/// </summary>
		public int TotalXAxisCount
		{
			get
			{
				// Never returns 0, so the X axis keeps a span of at least 1 when there is no data.
				if (this.Gas1PpmTrendDataPoints.Count != 0)
				{
					return this.Gas1PpmTrendDataPoints.Count;
				}
				else
				{
					return 1;
				}
			}
		}

		/// <summary>
		/// Gets or sets the x axis minimum range for gas 1.
		/// </summary>
		public int MinRangeXGas1
		{
			get
			{
				// Left edge of the visible X window. Example: 5200 points give 200, so only the
				// last 5000 are in view.
				if (this.TotalXAxisCount > MaxPointCount)
				{
					return this.TotalXAxisCount - MaxPointCount;
				}
				else
				{
					return 0;
				}
			}
		}

		/// <summary>
		/// Gets or sets IsInZoomingState property value.
		/// </summary>
		public bool IsInZoomingState
		{
			get
			{
				return this.isInZoomingState;
			}
			set
			{
				if (this.isInZoomingState != value)
				{
					this.isInZoomingState = value;
				}
			}
		}

		/// <summary>
		/// Gets or sets can reset zoom level.
		/// </summary>
		public bool CanResetZoomLevel
		{
			get
			{
				return this.canResetZoomLevel;
			}
			set
			{
				if (this.canResetZoomLevel != value)
				{
					this.canResetZoomLevel = value;
				}
			}
		}

		/// <summary>
		/// Gets the custom adjust min max value dial.og service.
		/// </summary>
		private CustomDialogAdjustMinMaxValueViewModel CustomDialogAdjustMinMaxValueViewModel
		{
			get
			{
				if (this.customDialogAdjustMinMaxValueViewModel == null)
				{
					// Resolved once from App.Current.Services and cached; it is null if the type
					// isn't registered, which ApplyAxisRange and both reset helpers check.
					this.customDialogAdjustMinMaxValueViewModel = App.Current.Services.GetService(typeof(CustomDialogAdjustMinMaxValueViewModel)) as CustomDialogAdjustMinMaxValueViewModel;
				}

				return this.customDialogAdjustMinMaxValueViewModel;
			}
		}

		/// <summary>
		/// Gets the show adjust axis visibility state.
		/// </summary>
		public bool CanShowAdjAxis
		{
			get
			{
				// Raised by both show-trend setters, since it depends on either one.
				return this.ShowGas1Trend || this.ShowGas2Trend;
			}
		}
		#endregion 

		#region Private Properties 
		/// <summary>
		/// Gets or sets the MTAnalyzer com manager.
		/// </summary>
		private MtAnalyzerComManager MtAnalyzerComManager
		{
			get
			{
				if (this.mtAnalyzerComManager == null)
				{
					// Resolved once from App.Current.Services and cached; the getters above treat
					// a null result as disconnected.
					this.mtAnalyzerComManager = App.Current.Services.GetService(typeof(MtAnalyzerComManager)) as MtAnalyzerComManager;
				}

				return this.mtAnalyzerComManager;
			}
		}

		/// <summary>
		/// Gets the device meta data.
		/// </summary>
		private Common.DeviceMetaData DeviceMetaData
		{
			get
			{
				// Supplies the GasType used both as the unit index in labels and as the target of
				// concentration conversion.
				return this.MtAnalyzerComManager.DeviceMetaData;
			}
		}

		/// <summary>
		/// Gets or sets the last sync date time.
		/// </summary>
		private DateTime LastSyncDateTime { get; set; }


		/// <summary>
		/// Gets or sets the temp gas 1 Gas PPM trend data points.
		/// </summary>
		private IList<DataPoint> TempGas1PpmTrendDataPoints
		{
			get
			{
				return this.tempGas1PpmTrendDataPoints;
			}
			set
			{
				if (this.tempGas1PpmTrendDataPoints != value)
				{
					this.tempGas1PpmTrendDataPoints = value;
				}
			}
		}

		/// <summary>
		/// Gets or sets the temp gas 2 Gas PPM trend data points.
		/// </summary>
		private IList<DataPoint> TempGas2PpmTrendDataPoints
		{
			get
			{
				return this.tempGas2PpmTrendDataPoints;
			}
			set
			{
				if (this.tempGas2PpmTrendDataPoints != value)
				{
					this.tempGas2PpmTrendDataPoints = value;
				}
			}
		}

		/// <summary>
		/// Gets or sets the dialog service.
		/// </summary>
		private IDialogService DialogService { get; set; }
		#endregion 

		#region Private Methods 
		/// <summary>
		/// Load default data
		/// </summary>
		private void LoadDefaultData()
		{
			try
			{
				// The reset is only queued, so this method returns before it runs; the catch
				// covers the queuing call, and exceptions inside the lambda surface on the
				// dispatcher.
				App.Current.Dispatcher.BeginInvoke(() =>
				{
					this.SampleIndex = 0;
					// New collections replace the old ones, so the bound plot series receive a
					// property change for the new instance.
					this.Gas1PpmTrendDataPoints = new RangeObservableCollection<DataPoint>();
					this.Gas2PpmTrendDataPoints = new RangeObservableCollection<DataPoint>();

					this.TempGas1PpmTrendDataPoints = new List<DataPoint>();
					this.TempGas2PpmTrendDataPoints = new List<DataPoint>();

					// Placeholder ranges of 1..2 give a nonzero span; the setters drop them if
					// zooming is still on when the lambda runs.
					this.MinRangeGas1 = 1;
					this.MaxRangeGas1 = 2;
					this.MinRangeGas2 = 1;
					this.MaxRangeGas2 = 2;

					// Fixed index into Constants.GasUnits for the default label, used until a
					// sample with a gas name arrives.
					int unitIndex = 1;

					this.TrendLabel = Resources.Gas +
										" [" +
										Constants.GasUnits[unitIndex] +
										"]" +
										" " +
										Resources.Trend;

					this.Gas1Label = Resources.Gas1;
					this.Gas2Label = Resources.Gas2;

					// Needs PlotModel to be set already, because the notification ends by
					// resetting Axes[0].
					this.NotifyAllPropertyChanged();
				});
			}
			catch (Exception ex)
			{
				LogManager.WriteError(string.Empty, ex);
			}
		}

		/// <summary>
		/// Notify all property changed
		/// </summary>
		private void NotifyAllPropertyChanged()
		{
			OnPropertyChanged(nameof(this.ConnectionState));
			OnPropertyChanged(nameof(this.ShowGas1Trend));
			OnPropertyChanged(nameof(this.ShowGas2Trend));
			OnPropertyChanged(nameof(this.TrendLabel));
			OnPropertyChanged(nameof(this.IsDualGasDevice));
			OnPropertyChanged(nameof(this.Gas1Label));
			OnPropertyChanged(nameof(this.Gas2Label));
			OnPropertyChanged(nameof(this.Gas1PpmTrendDataPoints));
			OnPropertyChanged(nameof(this.Gas2PpmTrendDataPoints));
			OnPropertyChanged(nameof(this.MajorStepX));
			OnPropertyChanged(nameof(this.MajorStepYGas1));
			OnPropertyChanged(nameof(this.MajorStepYGas2));
			OnPropertyChanged(nameof(this.MaxRangeGas1));
			OnPropertyChanged(nameof(this.MinRangeGas1));
			OnPropertyChanged(nameof(this.MaxRangeGas2));
			OnPropertyChanged(nameof(this.MinRangeGas2));
			OnPropertyChanged(nameof(this.TotalXAxisCount));
			OnPropertyChanged(nameof(this.MinRangeXGas1));
			// Resets the X axis view in OxyPlot so it follows the new range, which undoes any X
			// pan or zoom on every notification.
			this.PlotModel.Axes[0].Reset();
		}

		/// <summary>
		/// Sets the PPM trend.
		/// </summary>
		private void SetPpmTrendData(EnvEventArgs2 args)
		{
			try
			{
				// Samples are ignored until the device is connected and its metadata is present,
				// and SampleIndex is not advanced for them.
				if (this.ConnectionState && this.MtAnalyzerComManager != null && this.DeviceMetaData != null)
				{
					// Incremented before the conversion check, so samples dropped during a gas
					// type change still leave a gap in X. Example: dropping samples 7 and 8 makes
					// the next stored point X = 9.
					this.SampleIndex++;
					// Kept so GasTypeChanged can convert the whole stored history with the most
					// recent pressure.
					this.pressure_hPa = args.ResultParam.Pressure_hPa;

					string gas1Label, gas2Label;
					// An empty label means that gas channel is absent, and no point is stored for
					// it.
					this.MtAnalyzerComManager.GetSensorType(out gas1Label, out gas2Label);

					int unitIndex = 1;

					// The default label is replaced when the sample carries a gas name, using
					// DeviceMetaData.GasType as the unit index.
					this.TrendLabel = Resources.Gas +
										" [" +
										Constants.GasUnits[unitIndex] +
										"]" +
										" " +
										Resources.Trend;

					if (!string.IsNullOrEmpty(args.GasName))
					{
						this.TrendLabel = args.GasName +
											" [" +
											Constants.GasUnits[this.DeviceMetaData.GasType] +
											"]" +
											" " +
											Resources.Trend;
					}

					this.Gas1Label = Resources.Gas1;
					if (!string.IsNullOrEmpty(gas1Label))
					{
						this.Gas1Label = gas1Label;

						// Converts the ppm reading with this sample's pressure into the unit
						// selected by the device's current gas type.
						var concentration = ConcentrationConverter.ConvertFromPpm(args.ResultParam.gas_ppm,
							args.ResultParam.Pressure_hPa,
							this.DeviceMetaData.GasType);

						var item = new DataPoint(SampleIndex, concentration);

						if (!this.isConcentrationConversionInProgress)
						{
							this.TempGas1PpmTrendDataPoints.Add(item);
						}
					}

					this.Gas2Label = Resources.Gas2;
					// Gas 2 also needs a non-NaN reading, so samples without a gas 2 value add
					// nothing to that series.
					if (!string.IsNullOrEmpty(gas2Label) && !float.IsNaN(args.ResultParam.gas2_ppm))
					{
						this.Gas2Label = gas2Label;

						// Gas 2 uses the same GasType as gas 1, so both series share one unit.
						var concentration = ConcentrationConverter.ConvertFromPpm(args.ResultParam.gas2_ppm,
							args.ResultParam.Pressure_hPa,
							this.DeviceMetaData.GasType);

						var item2 = new DataPoint(SampleIndex, concentration);

						if (!this.isConcentrationConversionInProgress)
						{
							this.TempGas2PpmTrendDataPoints.Add(item2);
						}
					}

					// Called for every sample; the flush inside it is throttled by time.
					this.CalculateGraphRange();
				}
			}
			catch (Exception ex)
			{
				LogManager.WriteError(string.Empty, ex);
			}
		}

		/// <summary>
		/// Calculate the graph range
		/// </summary>
		private void CalculateGraphRange()
		{
			// Flushes only when more than one second has passed since the last flush.
			// LastSyncDateTime starts at its default value, so the first sample flushes at once;
			// samples 0.2 s apart are then added in batches of about five.
			if (DateTime.Now.Subtract(this.LastSyncDateTime).TotalSeconds > 1)
			{
				double minGas1 = 0;
				double maxGas1 = 0;
				double minGas2 = 0;
				double maxGas2 = 0;

				// Ranges come from the points already flushed, before the buffered ones are added,
				// so the newest batch affects the range only at the next flush.
				if (this.Gas1PpmTrendDataPoints.Count > 0)
				{
					minGas1 = this.Gas1PpmTrendDataPoints.Select(x => x.Y).Min();
					maxGas1 = this.Gas1PpmTrendDataPoints.Select(x => x.Y).Max();

					// The first flush that finds data ends the reset state set by
					// ResetAllTrendsMessage.
					if (this.CanResetZoomLevel && this.Gas1PpmTrendDataPoints.Count > 0)
					{
						this.CanResetZoomLevel = false;
					}

					this.MinRangeGas1 = minGas1;
					this.MaxRangeGas1 = maxGas1;
				}

				if (this.Gas2PpmTrendDataPoints.Count > 0)
				{
					minGas2 = this.Gas2PpmTrendDataPoints.Select(x => x.Y).Min();
					maxGas2 = this.Gas2PpmTrendDataPoints.Select(x => x.Y).Max();

					if (this.CanResetZoomLevel && this.Gas2PpmTrendDataPoints.Count > 0)
					{
						this.CanResetZoomLevel = false;
					}

					this.MinRangeGas2 = minGas2;
					this.MaxRangeGas2 = maxGas2;
				}

				// Widens a flat line so the axis keeps a nonzero span. Example: all values 5.0
				// give about 4.9..5.1.
				if (this.MinRangeGas1 == this.MaxRangeGas1)
				{
					this.MinRangeGas1 = this.MinRangeGas1 - 0.1f;
					this.MaxRangeGas1 = this.MaxRangeGas1 + 0.1f;
				}

				if (this.MinRangeGas2 == this.MaxRangeGas2)
				{
					this.MinRangeGas2 = minGas2 - 0.1f;
					this.MaxRangeGas2 = maxGas2 + 0.1f;
				}

				// While a conversion is running the buffers are not appended, because they would
				// hold values in the old unit.
				if (!this.isConcentrationConversionInProgress)
				{
					this.Gas1PpmTrendDataPoints.AddRange(this.TempGas1PpmTrendDataPoints);
					this.Gas2PpmTrendDataPoints.AddRange(this.TempGas2PpmTrendDataPoints);
				}

				// Cleared on every flush, whether or not they were appended.
				this.TempGas1PpmTrendDataPoints.Clear();
				this.TempGas2PpmTrendDataPoints.Clear();

				this.LastSyncDateTime = DateTime.Now;
			}

			// Runs on every call, not just on flushes, so bindings refresh and Axes[0] is reset
			// for each sample.
			this.NotifyAllPropertyChanged();
		}

		/// <summary>
		/// Occurs when reset trend
		/// </summary>
		/// <param name="e">
		/// The event data.
		/// </param>
		private void OnResetTrend(EventArgs e)
		{
			this.ResetTrend?.Invoke(this, e);
		}

		/// <summary>
		/// Reset the custom dialog adjust min max value.
		/// </summary>
		private void ResetCustomDialogAdjustMinMaxValue()
		{
			// Seeds the dialog with the current visibility and the extent of the flushed points;
			// an empty series gives 0..0.
			if (this.CustomDialogAdjustMinMaxValueViewModel != null)
			{
				this.CustomDialogAdjustMinMaxValueViewModel.CanShowLeftAxis = this.ShowGas1Trend;
				this.CustomDialogAdjustMinMaxValueViewModel.CanShowRightAxis = this.ShowGas2Trend;

				this.CustomDialogAdjustMinMaxValueViewModel.MinLeft = this.Gas1PpmTrendDataPoints.Count > 0 ? this.Gas1PpmTrendDataPoints.Min(x => x.Y) : 0;
				this.CustomDialogAdjustMinMaxValueViewModel.MaxLeft = this.Gas1PpmTrendDataPoints.Count > 0 ? this.Gas1PpmTrendDataPoints.Max(x => x.Y) : 0;
				this.CustomDialogAdjustMinMaxValueViewModel.MinRight = this.Gas2PpmTrendDataPoints.Count > 0 ? this.Gas2PpmTrendDataPoints.Min(x => x.Y) : 0;
				this.CustomDialogAdjustMinMaxValueViewModel.MaxRight = this.Gas2PpmTrendDataPoints.Count > 0 ? this.Gas2PpmTrendDataPoints.Max(x => x.Y) : 0;
			}
		}
		#endregion Private Methods  

		#region Public Methods 
		/// <summary>
		/// The PpmTrendViewModel initialize function.
		/// </summary>
		public void Initialize()
		{
			try
			{
				// Holds Globals.LockObj while setting default visibility: gas 1 shown, gas 2
				// hidden, stored on the shared manager.
				lock (Globals.LockObj)
				{
					this.ShowGas1Trend = true;
					this.ShowGas2Trend = false;

					//// If not yet connected to the instrument.
					if (!this.ConnectionState)
					{
						// When already connected, the existing trends and labels are kept.
						this.LoadDefaultData();
					}
				}
			}
			catch (Exception ex)
			{
				LogManager.WriteError(string.Empty, ex);
			}
		}

		/// <summary>
		/// Receive EnvEventArgs2 message
		/// </summary>
		/// <param name="args">
		/// EnvEventArgs2 message args.
		/// </param>
		public void Receive(EnvEventArgs2 args)
		{
			try
			{
				LogManager.WriteErrorInDebugMode("Start PpmTrendViewModel->Receive->EnvEventArgs2");

				// The work is posted to the UI dispatcher, so samples are processed one at a time
				// in posting order, and the plot-bound collections are only changed there.
				App.Current.Dispatcher.BeginInvoke(() =>
				{
					this.SetPpmTrendData(args);
				});

				LogManager.WriteErrorInDebugMode("End PpmTrendViewModel->Receive->EnvEventArgs2");
			}
			catch (Exception ex)
			{
				LogManager.WriteError(string.Empty, ex);
			}
		}

		/// <summary>
		/// Receive ConnectEventArgs message
		/// </summary>
		/// <param name="args">
		/// ConnectEventArgs message args.
		/// </param>
		public void Receive(ConnectEventArgs args)
		{
			try
			{
				LogManager.WriteErrorInDebugMode("Start PpmTrendViewModel->Receive->ConnectEventArgs");

				App.Current.Dispatcher.BeginInvoke(() =>
				{
					// Disconnecting clears the trends through LoadDefaultData, which queues one
					// more dispatcher callback.
					this.ConnectionState = args.State;

					if (!this.ConnectionState)
					{
						this.LoadDefaultData();
					}
				});

				LogManager.WriteErrorInDebugMode("End PpmTrendViewModel->Receive->ConnectEventArgs");
			}
			catch (Exception ex)
			{
				LogManager.WriteError(string.Empty, ex);
			}
		}

		/// <summary>
		/// Receive ResetAllTrendsMessage message
		/// </summary>
		/// <param name="message">
		/// ResetAllTrendsMessage message.
		/// </param>
		public void Receive(ResetAllTrendsMessage message)
		{
			try
			{
				LogManager.WriteErrorInDebugMode("Start PpmTrendViewModel->Receive->ResetAllTrendsMessage");

				// Clears the user range overrides, so the range getters fall back to the computed
				// values.
				this.TempMinLeft = 0;
				this.TempMaxLeft = 0;
				this.TempMinRight = 0;
				this.TempMaxRight = 0;
				// Queued, so it runs after the zoom flag below is cleared and its placeholder
				// ranges are accepted by the setters.
				this.LoadDefaultData();
				this.CanResetZoomLevel = true;
				this.IsInZoomingState = false;
				// Lets subscribers such as the view reset the plot.
				this.OnResetTrend(null);
				LogManager.WriteErrorInDebugMode("End PpmTrendViewModel->Receive->ResetAllTrendsMessage");
			}
			catch (Exception ex)
			{
				LogManager.WriteError(string.Empty, ex);
			}
		}

		/// <summary>
		/// Receive GasTypeChangingMessage message
		/// </summary>
		/// <param name="message">
		/// GasTypeChangingMessage message.
		/// </param>
		public void Receive(GasTypeChangingMessage message)
		{
			// Set at once rather than on the dispatcher, so samples already queued but not yet
			// processed are also kept out of the buffers.
			this.isConcentrationConversionInProgress = true;
		}

		/// <summary>
		/// Receive GasTypeChangedMessage message
		/// </summary>
		/// <param name="message">
		/// GasTypeChangedMessage message.
		/// </param>
		public void Receive(GasTypeChangedMessage message)
		{
			try
			{
				LogManager.WriteErrorInDebugMode("Start PpmTrendViewModel->Receive->GasTypeChangedMessage");

				App.Current.Dispatcher.BeginInvoke(() =>
				{
					// Converts every stored point from the previous gas type to the new one, using
					// the last stored pressure.
					this.Gas1PpmTrendDataPoints = ConcentrationConverter.ConvertGasPpmTrendDataPoints(this.Gas1PpmTrendDataPoints,
						this.pressure_hPa,
						message.PreviousGasType,
						message.GasType);

					this.Gas2PpmTrendDataPoints = ConcentrationConverter.ConvertGasPpmTrendDataPoints(this.Gas2PpmTrendDataPoints,
						this.pressure_hPa,
						message.PreviousGasType,
						message.GasType);

					// Cleared in the same dispatcher callback, so sampling resumes only after both
					// series are converted.
					this.isConcentrationConversionInProgress = false;
				});

				LogManager.WriteErrorInDebugMode("End PpmTrendViewModel->Receive->GasTypeChangedMessage");
			}
			catch (Exception ex)
			{
				LogManager.WriteError(string.Empty, ex);
			}
		}

		/// <summary>
		/// Recalculate axis.
		/// </summary>
		public void RecalculateAxis()
		{
			// Unlike CalculateGraphRange, this widens a flat line upward by 1 only, for example
			// 3..3 gives 3..4. The setters drop the writes while zooming, and user overrides still
			// win in the getters.
			if (this.Gas1PpmTrendDataPoints.Count > 0)
			{
				this.MinRangeGas1 = this.Gas1PpmTrendDataPoints.Select(x => x.Y).Min();
				this.MaxRangeGas1 = this.Gas1PpmTrendDataPoints.Select(x => x.Y).Max();

				if (this.MinRangeGas1 == this.MaxRangeGas1)
				{
					this.MaxRangeGas1 = this.MaxRangeGas1 + 1;
				}
			}

			if (this.Gas2PpmTrendDataPoints.Count > 0)
			{
				this.MinRangeGas2 = this.Gas2PpmTrendDataPoints.Select(x => x.Y).Min();
				this.MaxRangeGas2 = this.Gas2PpmTrendDataPoints.Select(x => x.Y).Max();

				if (this.MinRangeGas2 == this.MaxRangeGas2)
				{
					this.MaxRangeGas2 = this.MaxRangeGas2 + 1;
				}
			}

			this.NotifyAllPropertyChanged();
		}

		/// <summary>
		/// Apply axis range
		/// </summary>
		public void ApplyAxisRange()
		{
			// Seeds the dialog first, so it opens on the current data extent and trend visibility.
			this.ResetCustomDialogAdjustMinMaxValue();

			if (this.CustomDialogAdjustMinMaxValueViewModel != null)
			{
				// A null DialogService gives a null result, which skips everything below.
				bool? dialogResult = this.DialogService?.ShowDialog<CustomDialogAdjustMinMaxValueViewModel>(this.CustomDialogAdjustMinMaxValueViewModel);

				if (dialogResult.HasValue && dialogResult.Value == true)
				{
					// The range is stored (or cleared by 0 to 0) and applied only when min and max
					// differ, so the axis never gets a zero span. Stored values are returned by
					// MinRangeGas1 and its siblings.
					if (this.CustomDialogAdjustMinMaxValueViewModel.IsLeftRangeUsable)
					{
						this.TempMinLeft = this.CustomDialogAdjustMinMaxValueViewModel.MinLeft;
						this.TempMaxLeft = this.CustomDialogAdjustMinMaxValueViewModel.MaxLeft;
					}
					if (this.CustomDialogAdjustMinMaxValueViewModel.IsRightRangeUsable)
					{
						this.TempMinRight = this.CustomDialogAdjustMinMaxValueViewModel.MinRight;
						this.TempMaxRight = this.CustomDialogAdjustMinMaxValueViewModel.MaxRight;
					}

					// Only the axis selected in the dialog is applied to the plot, though both
					// overrides may have been stored. Setting the absolute limits keeps pan and
					// zoom within the chosen range.
					if (this.CustomDialogAdjustMinMaxValueViewModel.SelectedEnumAxisType == EnumAxisType.Left && this.TempMinLeft != this.TempMaxLeft)
					{
						this.PlotModel.Axes[1].Minimum = this.TempMinLeft;
						this.PlotModel.Axes[1].AbsoluteMinimum = this.TempMinLeft;
						this.PlotModel.Axes[1].Maximum = this.TempMaxLeft;
						this.PlotModel.Axes[1].AbsoluteMaximum = this.TempMaxLeft;
						this.PlotModel.Axes[1].Reset();
					}
					else if (this.CustomDialogAdjustMinMaxValueViewModel.SelectedEnumAxisType == EnumAxisType.Right && this.TempMinRight != this.TempMaxRight)
					{
						this.PlotModel.Axes[2].Minimum = this.TempMinRight;
						this.PlotModel.Axes[2].AbsoluteMinimum = this.TempMinRight;
						this.PlotModel.Axes[2].Maximum = this.TempMaxRight;
						this.PlotModel.Axes[2].AbsoluteMaximum = this.TempMaxRight;

						this.PlotModel.Axes[2].Reset();
					}

					// Set after any accepted dialog, even when no axis changed, and freezes the
					// computed ranges until a reset.
					this.IsInZoomingState = true;
				}
			}
		}

		/// <summary>
		/// Copy to clip board
		/// </summary>
		public void CopyToClipboard()
		{
			try
			{
				// The text is tab-separated, and the gas 2 column header is added only when both
				// series have the same number of points.
				string unitsLabel = this.MtAnalyzerComManager?.MeasurementDataGas1Label;
				string gasString = Resources.Gas1 + '\t' + unitsLabel + '\t';

				if (this.Gas1PpmTrendDataPoints.Count == this.Gas2PpmTrendDataPoints.Count)
				{
					gasString += Resources.Gas2 + '\t' + unitsLabel + '\n';
				}
				else
				{
					gasString += '\n';
				}

				CsvExport<DataPoint> csvExport = new CsvExport<DataPoint>();

				// Both series go to CsvExport with a tab separator, and the result is appended
				// below the header line.
				gasString += csvExport.GetCsvString("\t", this.Gas1PpmTrendDataPoints, this.Gas2PpmTrendDataPoints, false);
				Clipboard.SetText(gasString);
			}
			catch (Exception ex)
			{
				LogManager.WriteError(string.Empty, ex);
			}
		}

		/// <summary>
		/// Reset the custom dialog adjust axis.
		/// </summary>
		public void ResetCustomDialogAdjustAxis()
		{
			// Like ResetCustomDialogAdjustMinMaxValue, but it leaves axis visibility alone and
			// selects the left axis.
			if (this.CustomDialogAdjustMinMaxValueViewModel != null)
			{
				this.CustomDialogAdjustMinMaxValueViewModel.MinLeft = this.Gas1PpmTrendDataPoints.Count > 0 ? this.Gas1PpmTrendDataPoints.Min(x => x.Y) : 0;
				this.CustomDialogAdjustMinMaxValueViewModel.MaxLeft = this.Gas1PpmTrendDataPoints.Count > 0 ? this.Gas1PpmTrendDataPoints.Max(x => x.Y) : 0;
				this.CustomDialogAdjustMinMaxValueViewModel.MinRight = this.Gas2PpmTrendDataPoints.Count > 0 ? this.Gas2PpmTrendDataPoints.Min(x => x.Y) : 0;
				this.CustomDialogAdjustMinMaxValueViewModel.MaxRight = this.Gas2PpmTrendDataPoints.Count > 0 ? this.Gas2PpmTrendDataPoints.Max(x => x.Y) : 0;
				this.CustomDialogAdjustMinMaxValueViewModel.SelectedEnumAxisType = EnumAxisType.Left;
			}
		}
		#endregion 
	}
}
