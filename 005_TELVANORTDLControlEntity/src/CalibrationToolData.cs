/*
 * Plain settings holder for a calibration tool, with defaults of 209000 for the gas ppm value, 22
 * for temperature, 1013 for pressure and 20 for path length; the selector starts at 0 and hold-out
 * at false.
 */
using System.Collections.ObjectModel;

namespace TELVANOR.TDLControl.Entity
{
    public class CalibrationToolData
    {
        private int adjustCalSelector;
        private float gasPpm = 209000;
        private float calTemperature = 22;
        private float calPressure = 1013;
        private float calPathLength = 20;
        private bool holdOut;

        /// <summary>
        /// Starts as an empty, non-null list; the setter replaces the instance, so handlers
        /// subscribed to the old collection's change events do not see the new one.
        /// </summary>
        private ObservableCollection<string> availableGases = new();

        public int AdjustCalSelector { get => adjustCalSelector; set => adjustCalSelector = value; }
        public float GasPpm { get => gasPpm; set => gasPpm = value; }
        public float CalPressure { get => calPressure; set => calPressure = value; }
        public float CalTemperature { get => calTemperature; set => calTemperature = value; }
        public float CalPathLength { get => calPathLength; set => calPathLength = value; }
        public ObservableCollection<string> AvailableGases { get => availableGases; set => availableGases = value; }
        public bool HoldOut { get => holdOut; set => holdOut = value; }
    }
}
