/*
 * Wraps an observable collection of calibration history table rows; the collection starts empty
 * and non-null, but its setter can replace it with any instance.
 */
using TELVANOR.TDLControl.Common.CalibrationHistory;
using System.Collections.ObjectModel;

namespace TELVANOR.TDLControl.Entity
{
    public class CalibrationHistoryData
    {
        private ObservableCollection<CalibrationHistoryTableData> calibrationHistoryTableRowCollection = new();

        public ObservableCollection<CalibrationHistoryTableData> CalibrationHistoryTableRowCollection
        {
            get => calibrationHistoryTableRowCollection;
            set => calibrationHistoryTableRowCollection = value;
        }
    }
}
