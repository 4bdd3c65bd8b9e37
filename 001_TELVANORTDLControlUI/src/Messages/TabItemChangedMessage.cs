/*
 * Message pairing a tab view type with the DevExpress tab control it belongs to, so receivers get
 * both the kind and the control instance.
 */
using DevExpress.Xpf.Core;
using TELVANOR.TDLControl.Common;

namespace TELVANOR.TDLControl.UI.Messages
{
    public class TabItemChangedMessage
    {
        public EnumTabViewTypes EnumTabViewType { get; set; }

        public DXTabControl TabControl { get; set; }

        public TabItemChangedMessage(EnumTabViewTypes myEnumTabViewType, DXTabControl myTabControl)
        {
            this.EnumTabViewType = myEnumTabViewType;
            this.TabControl = myTabControl;
        }
    }
}
