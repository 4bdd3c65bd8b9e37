/*
 * Attribute carrying a description text plus visibility and mandatory flags. The description is
 * read by GetPropertyDescription, whose result CsvExport uses for column headers.
 */
using System;

namespace TELVANOR.TDLControl.Common
{
    [AttributeUsage(AttributeTargets.All)]
    public sealed class PropertyDescriptionAttribute : Attribute
    {
        public string Description { get; private set; }

        public bool IsVisible { get; private set; } = true;

        public bool IsMandatory { get; private set; }

        /// <summary>
        /// The constructor always assigns IsVisible, so its initializer only matters if the
        /// constructor changes; both flags default to true and false here.
        /// </summary>
        public PropertyDescriptionAttribute(string description, bool isVisible = true, bool isMandatory = false)
        {
            this.Description = description;
            this.IsVisible = isVisible;
            this.IsMandatory = isMandatory;
        }
    }
}
