using System;
using System.Data;
using Shared;
using Shared.NucleusEnumerators;

namespace Nucleus_GateWay
{
    /// <summary>The gateway's work breakdown structure calls.</summary>
    public class cWorkBreakdownStructure
    {
        private Tools oTools;

        public cWorkBreakdownStructure(ref Tools oTools)
        {
            this.oTools = oTools;
        }

        /// <summary>
        /// Recomputes the completion percentages of the tasks of WBS iWbsId and then the status of its summary
        /// tasks, with the database's procedures UPDATE_TASK_PERC and UPDATE_SUMMARY_TASK_STATUS.
        /// </summary>
        public ReturnCode_Nucleus UpdateWBSPercentage(int iWbsId, ref string sErr)
        {
            try
            {
                DataSet oDs = new DataSet();
                string[] sSQL = { "*,EXEC UPDATE_TASK_PERC N'" + iWbsId + "', 0", "*,EXEC UPDATE_SUMMARY_TASK_STATUS N'" + iWbsId + "', 0" };
                if (oTools.GetData(oTools.Native, sSQL, ref oDs, ref sErr) != 1)
                    return ReturnCode_Nucleus.Failure;
                return ReturnCode_Nucleus.Success;
            }
            catch (Exception ex)
            {
                sErr = ex.Message;
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "UpdateWBSPercentage", "cWorkBreakdownStructure", "Nucleus_GateWay"); }
                catch { }
                return ReturnCode_Nucleus.Failure;
            }
        }
    }
}
