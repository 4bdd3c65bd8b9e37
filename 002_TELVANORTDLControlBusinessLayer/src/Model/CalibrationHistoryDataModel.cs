/*
 * Holds calibration history table rows by wrapping a CalibrationHistoryData entity and exposing
 * its row collection; instances come only from Create, which attaches a new entity before
 * returning the model.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using TELVANOR.TDLControl.Entity;
using System;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using TELVANOR.TDLControl.Common.CalibrationHistory;

namespace TELVANOR.TDLControl.BusinessLayer.Model
{
	[CLSCompliant(false)]
	public class CalibrationHistoryDataModel : ObservableObject, IDisposable
	{
		public CalibrationHistoryData CalibrationHistoryData { get; internal set; } = null!;

		public ObservableCollection<CalibrationHistoryTableData> CalibrationHistoryTableRowCollection
		{
			// With no entity attached, each read returns a new empty collection, so rows added to
			// that result are not kept anywhere.
			get => null != this.CalibrationHistoryData ? this.CalibrationHistoryData.CalibrationHistoryTableRowCollection : new ObservableCollection<CalibrationHistoryTableData>();
			set { if (null != this.CalibrationHistoryData) { this.CalibrationHistoryData.CalibrationHistoryTableRowCollection = value; } }
		}

		private bool m_DisposedValue;

		/// <summary>
		/// Protected so that callers go through Create and never get a model without its entity.
		/// </summary>
		protected CalibrationHistoryDataModel()
        {
        }

		public static CalibrationHistoryDataModel Create()
		{
			var Model = new CalibrationHistoryDataModel();
			Model.CalibrationHistoryData = new CalibrationHistoryData();
			return Model;
        }

		/// <summary>
		/// Only sets the flag; nothing is released, the disposing argument is not read, and
		/// repeated calls change nothing.
		/// </summary>
		protected virtual void Dispose(bool disposing)
        {
            if (!m_DisposedValue)
            {
                m_DisposedValue = true;
            }
        }

		[ExcludeFromCodeCoverage]
		public void Dispose()
        {
			this.Dispose(true);
		}
    }
}
