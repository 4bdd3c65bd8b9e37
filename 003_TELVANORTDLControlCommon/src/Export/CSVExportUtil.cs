namespace TELVANOR.TDLControl.Common.Export
{
    /// <summary>
    /// Utility class for zync related csv routines
    /// </summary>
    public sealed class CSVExportUtil
    {
        /// <summary>
        /// Old column name
        /// </summary>
        private const string oldNSLRerefenceColumnName = "T_7793";
        /// <summary>
        /// New column name
        /// </summary>
        private const string newNSLRerefenceColumnName = "NSL_Reference";
        /// <summary>
        /// Old column name
        /// </summary>
        private const string oldGasMatrixColumnName = "Dallas_ID";
        /// <summary>
        /// New column name
        /// </summary>
        private const string newGasMatrixColumnName = "Gas_Matrix";
        /// <summary>
        /// Old column name
        /// </summary>
        private const string oldPInternColumnName = "U_2V5";
        /// <summary>
        /// New column name
        /// </summary>
        private const string newPInternColumnName = "P-Intern_(mBar)";
        /// <summary>
        /// Old column name
        /// </summary>
        private const string oldOperatingHoursColumnName = "uptime";
        /// <summary>
        /// New column name
        /// </summary>
        private const string newOperatingHoursColumnName = "Operating_hours";
        /// <summary>
        /// Old column name
        /// </summary>
        private const string oldSNRReferenceColumnName = "adc_dac_shift";
        /// <summary>
        /// New column name
        /// </summary>
        private const string newSNRReferenceColumnName = "SNR_Reference";
        /// <summary>
        /// Old column name
        /// </summary>
        private const string oldITotalColumnName = "als_status";
        /// <summary>
        /// New column name
        /// </summary>
        private const string newITotalColumnName = "I-Total";

        /// <summary>
        /// Gets the changed column name with the given parameter.
        /// </summary>
        /// <param name="myColumnName">Name of my column.</param>
        /// <param name="isZyncVersion">if set to <c>true</c> [is zync version].</param>
        /// <returns></returns>
        public static string GetZyncColumnName(string myColumnName, bool isZyncVersion)
        {
            string _columnName = myColumnName;
            // Only exports marked as the zync version get renamed columns; otherwise the name
            // passes through unchanged.
            if (isZyncVersion)
            {
                // Each old device column name maps to exactly one new export name, and
                // GetNonZyncColumnName holds the reverse of this table, so a pair added here must
                // be added there too.
                switch (myColumnName)
                {
                    case oldNSLRerefenceColumnName:
                        _columnName = newNSLRerefenceColumnName;
                        break;
                    case oldGasMatrixColumnName:
                        _columnName = newGasMatrixColumnName;
                        break;
                    case oldPInternColumnName:
                        _columnName = newPInternColumnName;
                        break;
                    case oldOperatingHoursColumnName:
                        _columnName = newOperatingHoursColumnName;
                        break;
                    case oldSNRReferenceColumnName:
                        _columnName = newSNRReferenceColumnName;
                        break;
                    case oldITotalColumnName:
                        _columnName = newITotalColumnName;
                        break;
                    // Names outside the table, including null, are returned as given.
                    default:
                        _columnName = myColumnName;
                        break;
                }
            }
            return _columnName;
        }

        /// <summary>
        /// Gets the non zync column name with the given parameter.
        /// </summary>
        /// <param name="myColumnName"></param>
        /// <returns></returns>
        public static string GetNonZyncColumnName(string myColumnName)
        {
            // The reverse lookup runs with no version flag, so any input that already equals one
            // of the new names is mapped back to its old name.
            string _columnName = myColumnName;
            switch (myColumnName)
            {
                case newNSLRerefenceColumnName:
                    _columnName = oldNSLRerefenceColumnName;
                    break;
                case newGasMatrixColumnName:
                    _columnName = oldGasMatrixColumnName;
                    break;
                case newPInternColumnName:
                    _columnName = oldPInternColumnName;
                    break;
                case newOperatingHoursColumnName:
                    _columnName = oldOperatingHoursColumnName;
                    break;
                case newSNRReferenceColumnName:
                    _columnName = oldSNRReferenceColumnName;
                    break;
                case newITotalColumnName:
                    _columnName = oldITotalColumnName;
                    break;
                default:
                    _columnName = myColumnName;
                    break;
            }
            return _columnName;
        }
    }
}
