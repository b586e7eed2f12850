/*
 * Declares the selection kinds an operation log report works with.
 */
using System.Windows.Forms;

namespace Reports.CustomReports
{
    public partial class frmOperationLogReport : Form
    {
        public enum Selection { None, Users, UserGroups, Discipline }
    }
}
