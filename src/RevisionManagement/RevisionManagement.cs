using Shared;

namespace RevisionManagement
{
    /// <summary>The revision module's entry; the reports create it before showing its revision series dialog.</summary>
    public class RevisionManagement
    {
        private Tools oTools;

        public RevisionManagement(ref Tools oTools)
        {
            this.oTools = oTools;
        }
    }
}
