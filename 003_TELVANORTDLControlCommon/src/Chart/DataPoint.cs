/*
 * Pairs an argument (x) with a value (y) as a serializable chart point.
 */
using System;

namespace TELVANOR.TDLControl.Common.Chart
{
    [Serializable]
    public class DataPoint
    {
        public double Argument { get; set; }
        public double Value { get; set; }
        public DataPoint(double argument, double value)
        {
            Argument = argument;
            Value = value;
        }
    }
}
