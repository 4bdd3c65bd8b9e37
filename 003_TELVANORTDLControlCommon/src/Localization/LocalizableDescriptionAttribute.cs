/*
 * Attribute that tags a member with the resource id used to fetch its localized display text, plus
 * an optional measure type string.
 */
using System;

namespace TELVANOR.TDLControl.Common.Localization
{
    /// <summary>
    /// Several may be attached, but the localization helpers read only the first one found.
    /// </summary>
    [AttributeUsage(AttributeTargets.All, Inherited = false, AllowMultiple = true)]
    public sealed class LocalizableDescriptionAttribute : Attribute
    {
        public LocalizableDescriptionAttribute(ResourceIdentifier resourceId, string measureType = "")
        {
            ResourceId = resourceId;
            Measuretype = measureType;
        }

        public string Measuretype { get; }

        public ResourceIdentifier ResourceId { get; }
    }
}
