/*
 * Attribute on fields holding a flag for inclusion in a saved configuration and an optional data
 * type.
 */
using System;

namespace TELVANOR.TDLControl.Common
{
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class MtTdlParamAttribute : Attribute
    {
        public bool CanIncludeInSaveConfig { get; private set; }

        public Type DataType { get; private set; }

        public MtTdlParamAttribute(bool canIncludeInSaveConfig, Type dataType)
        {
            this.CanIncludeInSaveConfig = canIncludeInSaveConfig;
            this.DataType = dataType;
        }

        /// <summary>
        /// This constructor leaves DataType null, so readers must handle a missing type.
        /// </summary>
        public MtTdlParamAttribute(bool canIncludeInSaveConfig)
        {
            this.CanIncludeInSaveConfig = canIncludeInSaveConfig;
        }
    }
}
