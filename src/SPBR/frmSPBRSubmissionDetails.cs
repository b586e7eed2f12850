/*
 * Submission-details criterion of the stored-procedure report editor. It has the contract of
 * frmSubmissionDetails (the same constructor and the chosen criteria in sSelectedCriteria and
 * sSelectedvalues), so it is that dialog.
 */
namespace Reports.CustomReports
{
    public class frmSPBRSubmissionDetails : frmSubmissionDetails
    {
        public frmSPBRSubmissionDetails(ref Shared.Tools roTools, ref string rsSelectedCriteria, ref string rsSelectedvalues)
            : base(ref roTools, ref rsSelectedCriteria, ref rsSelectedvalues)
        {
        }
    }
}
