/*
 * Builds a list holding one MtTdlParameterDataModel for each value that
 * EnumUtil<EnumMtTdlParameterName>.GetValues(false) returns, in the order returned, each starting
 * with null old and new values.
 */
using System;
using System.Collections.Generic;
using TELVANOR.TDLControl.Common;
using TELVANOR.TDLControl.Common.Enums;

namespace TELVANOR.TDLControl.BusinessLayer.Model
{
    [CLSCompliant(false)]
    public class MtTdlParameterDataModelCollection
    {
        public IList<MtTdlParameterDataModel> MtTdlParameterCollection { get; private set; }

        /// <summary>
        /// Private and leaves the list null, so Create is the only way to get an instance, and it
        /// assigns the list before adding to it.
        /// </summary>
        private MtTdlParameterDataModelCollection()
        { 
        }

        public static MtTdlParameterDataModelCollection Create()
        {
            var result = new MtTdlParameterDataModelCollection();
            result.MtTdlParameterCollection = new List<MtTdlParameterDataModel>();

            var values = EnumUtil<EnumMtTdlParameterName>.GetValues(false);
            foreach (var value in values)
            {
                result.MtTdlParameterCollection.Add(MtTdlParameterDataModel.Create(value, null, null));
            }

            return result;
        }
    }
}
