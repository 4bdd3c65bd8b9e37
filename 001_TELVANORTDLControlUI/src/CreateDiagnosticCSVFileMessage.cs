using TELVANOR.TDLControl.Common;

namespace TELVANOR.TDLControl.UI
{
    /// <summary>
    /// Use to create diagnostic file.
    /// </summary>
    public class CreateDiagnosticCSVFileMessage
    {
        #region Properties
        /// <summary>
        /// Contains questionnaire setting <see cref="QuestionnaireInfo"/>
        /// </summary>
        public QuestionnaireInfo QuestionnaireInfo { get; set; }
        #endregion

        #region Constructor

        /// <summary>
        /// Stores the value as given; a null value is not rejected.
        /// </summary>
        public CreateDiagnosticCSVFileMessage(QuestionnaireInfo questionnaireInfo)
        {
            QuestionnaireInfo = questionnaireInfo;
        }
        #endregion
    }
}
