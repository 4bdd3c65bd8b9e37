namespace TELVANOR.TDLControl.Common.Enums
{
    using System.ComponentModel;

    /// <summary>
    /// Enum Production State
    /// </summary>                                  
    public enum EnumProductionState
    {
        /// <summary>
        /// The Single Channel production finished
        /// </summary>
        [Description("Single Channel finished")]
        SingleChannelFinished = 0,

        /// <summary>
        /// Blank Device production
        /// </summary>
        [Description("blank device")]
        BlankDevice = 1,

        /// <summary>
        /// Production is started
        /// </summary>
        [Description("production started")]
        ProductionStarted = 16,

        /// <summary>
        /// The First Production Step
        /// </summary>
        [Description("first step")]
        FirstStep = 32,

        /// <summary>
        /// Default
        /// </summary>
        [Description("Default")]
        Default = 64,

        /// <summary>
        /// Specific Second Step
        /// </summary>
        [Description("second step")]
        SecondStep = 96,

        /// <summary>
        /// The Dual Channel production finished
        /// </summary>
        [Description("Dual Channel finished")]
        DualChannelFinished = 224
    }
}
