/*
 * Defines a contract for producing troubleshoot and service reports from questionnaire info plus
 * two gas strings.
 */
namespace TELVANOR.TDLControl.Common.PDF
{
    public interface IReportService
    {
        /**
        * Method to generate Troubleshoot/Service Report.
        */
        bool GenerateTroubleshootReport(QuestionnaireInfo QuestionnaireInfo, string gas1, string gas2);
        bool GenerateServiceReport(QuestionnaireInfo QuestionnaireInfo, string gas1,string gas2);
    }
}
