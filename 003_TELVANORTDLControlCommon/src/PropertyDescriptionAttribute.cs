using System;

namespace TELVANOR.TDLControl.Common
{
    [AttributeUsage(AttributeTargets.All)]
    public sealed class PropertyDescriptionAttribute : Attribute
    {
        public string Description { get; private set; }

        public bool IsVisible { get; private set; } = true;
        public PropertyDescriptionAttribute(string description, bool isVisible = true)
        {
            this.Description = description;
            this.IsVisible = isVisible;
        }
    }
}
