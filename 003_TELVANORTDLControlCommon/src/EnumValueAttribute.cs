/*
 * Attribute for enum fields that pairs a text description with an integer value. AllowMultiple
 * lets one field carry several pairs.
 */
using System;

namespace TELVANOR.TDLControl.Common
{
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public sealed class EnumValueAttribute : Attribute
    {
        public string Description { get; private set; }

		public int Value { get; private set; }

		/// <summary>
		/// Both values are set only here, because the setters are private.
		/// </summary>
		public EnumValueAttribute(string description, int value)
        {
            this.Description = description;
			this.Value = value;
        }
    }
}
