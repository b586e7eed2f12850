/*
 * Builds a SQL condition fragment that matches or excludes document association statuses, using
 * the status values returned by Shared.StatusCalc.GetPossibilities.
 */
namespace Reports.CustomReports
{
    public partial class cCustomReports
    {
        private string CreateCriteaForAsciationStatus(Shared.Enumerators.Document.AssoicationStatus eAssociationStatus, bool ISAttached, bool isNew, bool IsAllRevision)
        {
            string criteria = string.Empty;
            int[] possibilities = Shared.StatusCalc.GetPossibilities((int)eAssociationStatus, 64);

            // When isNew is set, the leading And is left out, so the fragment can start a clause
            // or be appended to existing criteria.
            if (isNew)
                criteria += " (";
            else
                criteria += "And (";

            // IsAllRevision picks the ALL_REV alias over DI, and ISAttached picks equality terms
            // joined by OR over inequality terms joined by AND.
            if (IsAllRevision)
            {
                if (ISAttached)
                {
                    foreach (int status in possibilities)
                        criteria += " ALL_REV.ASSOCIATION_STATUS = " + status + " OR ";
                }
                else
                {
                    foreach (int status in possibilities)
                        criteria += "ALL_REV.ASSOCIATION_STATUS <> " + status + " AND ";
                }
            }
            else
            {
                if (ISAttached)
                {
                    foreach (int status in possibilities)
                        criteria += "DI.ASSOCIATION_STATUS = " + status + " OR ";
                }
                else
                {
                    foreach (int status in possibilities)
                        criteria += "DI.ASSOCIATION_STATUS <> " + status + " AND ";
                }
            }

            // Cuts the trailing connector: all of " OR ", or "AND " with one space left over. With
            // statuses {1,3}, attached, not new, not all revisions: "And (DI.ASSOCIATION_STATUS =
            // 1 OR DI.ASSOCIATION_STATUS = 3) ".
            criteria = criteria.Substring(0, criteria.Length - 4) + ") ";
            return criteria;
        }
    }
}
