/*
 * Message carrying one user mode value, which the constructor sets and which stays settable
 * afterwards.
 */
using TELVANOR.TDLControl.Common;
using TELVANOR.TDLControl.UI.ViewModel;

namespace TELVANOR.TDLControl.UI.Messages
{
    public class UserModeChangedMessage
    {
        /// <summary>
        /// Backing field for EnumUserModeType; the property adds no checks.
        /// </summary>
        private EnumUserModeTypes enumUserModeTypes;

        public EnumUserModeTypes EnumUserModeType
        {
            get { return enumUserModeTypes; }
            set { enumUserModeTypes = value; }
        }

        public UserModeChangedMessage(EnumUserModeTypes enumUserModeTypes)
        {
            this.EnumUserModeType = enumUserModeTypes;
        }
    }
}
