using System;

namespace TELVANOR.TDLControl.Common
{
    /// <summary>
    /// Represents an object describing the error, that has occurred.
    /// </summary> 
    public interface IFailure : IEquatable<IFailure>
    {
        /// <summary>
        /// Gets the object containing additional informations about an error.
        /// </summary>
        object AdditionalInfo { get; }

        /// <summary>
        /// Gets the object, identifying an error.
        /// </summary>
        string Identifier { get; }
    }
}
