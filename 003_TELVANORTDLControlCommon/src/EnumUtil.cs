/*
 * Lists the values of enum type T in Enum.GetValues order, optionally dropping any member whose
 * name is "None" in any letter case.
 */
using System;
using System.Collections.Generic;

namespace TELVANOR.TDLControl.Common
{
    public static class EnumUtil<T>
    {
        public static IList<T> GetValues(bool bIncludeNone = true)
        {
            IList<T> EnumValues = new List<T>();
            foreach (var value in Enum.GetValues(typeof(T)))
            {
                // The comparison uses the member's name, so an alias named None for another value
                // is dropped too. A T that is not an enum makes Enum.GetValues throw.
                if (bIncludeNone || value.ToString().ToUpperInvariant() != "NONE")
                {
                    EnumValues.Add((T)value);
                }
            }
            return EnumValues;
        }
    }
}
