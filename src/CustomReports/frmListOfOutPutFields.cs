/*
 * Lets the user pick report output fields from the available ones, put them in order, and return
 * the choice as comma-separated strings. On load it queries the fields for the parent report type,
 * also filtering by child type for some parents, and adds generated level rows through AddLevels.
 * It then preselects the rows whose FIELD_NAME appears in the incoming sFieldName. Select and
 * deselect copy rows between the available table oDs and the selected table oDsSelectedItems,
 * temporarily keying the selected table on TEMP_ID. Up and down swap the ID values of neighbouring
 * selected rows and re-sort by ID, and OK rebuilds sFieldName and sFieldDesc from the selected
 * tree's node order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;

namespace Reports.CustomReports
{
    public partial class frmListOfOutPutFields : Form
    {
        /// <summary>
        /// Supplied by the caller and used for queries, SQL escaping, error logging and the message
        /// box caption.
        /// </summary>
        private Shared.Tools oTools = null;
        /// <summary>
        /// Used as the REPORT_ID filter when the parent type is 1, 2 or 4, and by AddLevels when
        /// choosing which level rows to add.
        /// </summary>
        private int iChildReportType = -1;
        /// <summary>
        /// Chooses the PARENT_ID filter and which level rows AddLevels appends.
        /// </summary>
        private int iParentRepoprtType = -1;
        /// <summary>
        /// Comma-separated descriptions of the chosen fields; OK clears and rebuilds it.
        /// </summary>
        public string sFieldDesc = string.Empty;
        /// <summary>
        /// On entry, a comma-separated list of field names to preselect, with quotes allowed; after
        /// OK, the chosen names, each wrapped in single quotes.
        /// </summary>
        public string sFieldName = string.Empty;

        /// <summary>
        /// Available fields: query rows plus generated level rows.
        /// </summary>
        System.Data.DataSet oDs = new DataSet();
        /// <summary>
        /// Selected fields, cloned from oDs on load so both tables share one schema.
        /// </summary>
        System.Data.DataSet oDsSelectedItems = new DataSet();
        
        /// <summary>
        /// The ref parameters are only read; results are left in the public fields sFieldDesc and
        /// sFieldName.
        /// </summary>
        public frmListOfOutPutFields(ref Shared.Tools roTools, int riChildReportType, int riParentRepoprtType, ref string rsFieldDesc, ref string rsFieldName)
        {
            oTools = roTools;
            iChildReportType = riChildReportType;
            iParentRepoprtType = riParentRepoprtType;
            sFieldDesc = rsFieldDesc;
            sFieldName = rsFieldName;
            InitializeComponent();
        }

        private void frmListOfOutPutFields_Load(object sender, EventArgs e)
        {
            string[] ssql = new string[1];
            try
            {
                string errMsg = string.Empty;
                // Each row carries the stored ID plus 10000 in ID and the stored ID itself in
                // TEMP_ID, so a stored ID of 7 gives ID 10007 and TEMP_ID 7; AddLevels builds its
                // rows the same way.
                ssql[0] = "*,SELECT ID+10000 AS ID,FIELD_NAME,FIELD_DESC, ID as TEMP_ID FROM REPORT_OUTPUT_FIELDS WHERE PARENT_ID= " + iParentRepoprtType;
                // Only parent types 1, 2 and 4 are narrowed further by the child report type.
                if (iParentRepoprtType == 4 || iParentRepoprtType == 2 || iParentRepoprtType == 1)
                {
                    ssql[0] += "AND REPORT_ID=" + iChildReportType;
                }
                ssql[0] += "ORDER BY FIELD_DESC";

                // Nothing is bound unless GetData returns a positive value, so the lists stay
                // empty on failure.
                if (oTools.GetData(oTools.Native,ssql, ref oDs,ref errMsg) > 0)
                {
                    if (oDs != null && oDs.Tables.Count > 0)
                    {
                        // Level rows are added before the key and the clone, so they can be
                        // preselected too.
                        AddLevels(ref oDs);

                        // DataSet.Clone copies the schema, including this ID key, into the
                        // selected table.
                        oDs.Tables[0].PrimaryKey = new DataColumn[] { oDs.Tables[0].Columns["ID"] }; 
                        oDsSelectedItems = oDs.Clone();
                        if (sFieldName.Length > 0)
                        {
                            // Quotes are stripped so the format produced by OK, such as 'A','B',
                            // reads back as A and B; spaces after commas are not trimmed.
                            sFieldName = sFieldName.Replace("'","");
                            string[] vTmp = null;
                            vTmp = sFieldName.Split(',');
                            foreach (string str in vTmp)
                            {
                                // Every row with a matching name is imported, so a name that
                                // occurs twice adds two selected rows.
                                DataRow[] dr = oDs.Tables[0].Select("FIELD_NAME='" + str + "'");
                                if (dr != null && dr.Length >0)
                                {
                                    foreach (DataRow _dr in dr)
                                    {
                                        oDsSelectedItems.Tables[0].ImportRow(_dr);
                                    }
                                }

                            }
                        }
                        oDs.Tables[0].DefaultView.Sort = "FIELD_DESC";

                        xtlAOutputFields.KeyFieldName = "Id";
                        xtlAOutputFields.DataSource = oDs.Tables[0].DefaultView;
                        xtlSOutputFields.KeyFieldName = "Id";
                        xtlSOutputFields.DataSource = oDsSelectedItems.Tables[0].DefaultView;
                    }
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            finally
            {
                ssql = null;
            }
        }

        private void btnSelect_Click(object sender, EventArgs e)
        {
            DataRow oDrU = null;
            try
            {
                // The key is switched to TEMP_ID for the lookup, so a field already in the
                // selected list is skipped and each field is added only once; the key is cleared
                // again afterwards.
                oDsSelectedItems.Tables[0].PrimaryKey = new DataColumn[] { oDsSelectedItems.Tables[0].Columns["TEMP_ID"] };
                foreach (TreeListNode tln in xtlAOutputFields.Selection)
                {
                    oDrU = oDsSelectedItems.Tables[0].Rows.Find(tln["TEMP_ID"].ToString());
                    if (oDrU == null)
                    {
                        oDrU = oDsSelectedItems.Tables[0].NewRow();
                        oDrU["FIELD_NAME"] = tln["FIELD_NAME"];
                        oDrU["FIELD_DESC"] = tln["FIELD_DESC"];
                        oDrU["ID"] = tln["ID"];
                        oDrU["TEMP_ID"] = tln["TEMP_ID"];

                        oDsSelectedItems.Tables[0].Rows.Add(oDrU);
                        oDsSelectedItems.AcceptChanges();
                    }
                }
                oDsSelectedItems.Tables[0].PrimaryKey = null;
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                try
                {
                    // Logging failures are swallowed, so the message box is the only sure sign of
                    // an error.
                    oTools.ErrorLog(er.ToString(), er.Message, "btnSelect_Click", this.Name, "Reports");
                }
                catch
                { }
                }
        }

        private void btlDeselect_Click(object sender, EventArgs e)
        {
            DataRow dr = null;
            try
            {
                // Uses the same temporary TEMP_ID key as select, so rows are found by their stored
                // ID.
                oDsSelectedItems.Tables[0].PrimaryKey = new DataColumn[] { oDsSelectedItems.Tables[0].Columns["TEMP_ID"] };
                foreach (TreeListNode tln in xtlSOutputFields.Selection)
                {
                    dr = oDsSelectedItems.Tables[0].Rows.Find(tln["TEMP_ID"]);
                    if (dr != null)
                    {
                        oDsSelectedItems.Tables[0].Rows.Remove(dr);
                        oDsSelectedItems.AcceptChanges();
                    }
                }

                oDsSelectedItems.Tables[0].PrimaryKey = null;
            }

            catch (Exception er)
            {
                try
                {
                    // Errors here are only logged, and no message is shown to the user.
                    oTools.ErrorLog(er.ToString(), er.Message, "", this.Name, "Reports");
                }
                catch
                { }
                }
        }

        private void btnUP_Click(object sender, EventArgs e)
        {
            try
            {
                // Moves the single selected row one place up; see MoveStageUpDown.
                MoveStageUpDown("UP");

            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                try
                {
                    oTools.ErrorLog(er.ToString(), er.Message, "", this.Name, "Reports");
                }
                catch
                { }
            }
        }

        private void btnDown_Click(object sender, EventArgs e)
        {
            try
            {
                MoveStageUpDown("DOWN");
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                try
                {
                    // Logs under a different module name than the other handlers.
                    oTools.ErrorLog(er.ToString(), er.Message, "", this.Name, "Workflow");
                }
                catch
                { }
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            sFieldName = string.Empty;
            sFieldDesc = string.Empty;

            try
            {
                // loop the treelist
                if (oDsSelectedItems.Tables[0].Rows.Count > 0)
                {
                    // Nodes are read in display order, which follows ascending ID after any up or
                    // down moves. Names A and B with descriptions X and Y give 'A','B' and X,Y;
                    // only names pass through CompileSQL.
                    foreach (TreeListNode tln in xtlSOutputFields.Nodes)
                    {
                        sFieldName += "'" + oTools.CompileSQL(tln["FIELD_NAME"].ToString()) + "',";
                        sFieldDesc += tln["FIELD_DESC"] + ",";
                    }
                    // Drops the trailing comma left by the loop.
                    if (sFieldDesc.Length > 0) sFieldDesc = sFieldDesc.Substring(0, sFieldDesc.Length - 1);
                    if (sFieldName.Length > 0) sFieldName = sFieldName.Substring(0, sFieldName.Length - 1);
                }
                // The form closes either way; with nothing selected, both result strings stay
                // empty.
                this.Close();
            }

            catch (Exception er)
            {
                MessageBox.Show(er.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            finally
            {
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        # region - Private Helpers -
        /// <summary>
        /// Swaps the ID of the one selected node with that of its previous or next neighbour in a
        /// copy of the selected data, merges the copy back, and sorts by ID so the rows trade
        /// places on screen.
        /// </summary>
        private void MoveStageUpDown(string sOperMode)
        {
            int bNodeId, sNodeId;

            DevExpress.XtraTreeList.Nodes.TreeListNode selNode = null;
            DevExpress.XtraTreeList.Nodes.TreeListNode updNode = null;
            DataRow updDr = null;
            DataRow curDr = null;
            DataSet dsC = null;

            // Clears any key left by select or deselect before the copy is made.
            oDsSelectedItems.Tables[0].PrimaryKey = null;
            if (xtlSOutputFields.Nodes.Count == 0)
                return;

            dsC = oDsSelectedItems.Copy();

            // Returns when more than one node is selected, so only single moves are allowed.
            if (xtlSOutputFields.Selection.Count > 1)
                return;

            selNode = xtlSOutputFields.Selection[0];
            if (selNode == null)
                return;

            // At the top or bottom edge there is no neighbour, and nothing changes.
            updNode = (sOperMode == "UP") ? xtlSOutputFields.Selection[0].PrevNode : xtlSOutputFields.Selection[0].NextNode;
            if (updNode == null)
                return;

            if (selNode["ID"].ToString() == "" || updNode["ID"].ToString() == "")
                return;

            // The copy is keyed on ID so both rows can be found directly.
            dsC.Tables[0].PrimaryKey = new DataColumn[] { dsC.Tables[0].Columns["ID"] };
            curDr = dsC.Tables[0].Rows.Find(selNode["ID"]);
            updDr = dsC.Tables[0].Rows.Find(updNode["ID"]);

            if (curDr == null || updDr == null)
                return;


            bNodeId = Convert.ToInt32(selNode["ID"].ToString());
            sNodeId = Convert.ToInt32(updNode["ID"].ToString());

            // Placeholders keep the ID key from seeing two rows with the same value mid-swap. With
            // 10007 selected and 10003 above it, moving up leaves the selected row at 10003 and
            // the other at 10007.
            curDr["ID"] = -1;
            updDr["ID"] = -2;

            curDr["ID"] = sNodeId;
            updDr["ID"] = bNodeId;

            oDsSelectedItems.Merge(dsC);
            oDsSelectedItems.AcceptChanges();

            xtlSOutputFields.ClearSorting();
            // Ascending ID sort makes the swapped values show up as swapped positions.
            xtlSOutputFields.Columns["ID"].SortOrder = System.Windows.Forms.SortOrder.Ascending;
        }

        /// <summary>
        /// Appends one row per content level and, for some report types, one row per task level,
        /// with IDs placed above the current maximum stored ID.
        /// </summary>
        private void AddLevels(ref DataSet oDs)
        {
            string[] oContentLevels = null;
            string[] oTaskLevels = null;
            string[] ssql = new string[1];
            DataSet dsMAx = new DataSet();
            int iMAX = -1;
            string errMsg = string.Empty;
            int iCount = 0;

            CustomReport oClass = null;
            try
            {

                oClass = new CustomReport(ref oTools);
                if (oClass.TaskDocLevelsNames(ref oContentLevels, ref oTaskLevels) == 1)
                {
                    // MAX(ID)+1 seeds the generated IDs: with MAX 50, the first row gets TEMP_ID
                    // 51 and ID 10051. If the query fails, iMAX stays -1 and numbering starts at
                    // TEMP_ID -1, ID 9999.
                    ssql[0] = "*,SELECT MAX(ID) as MAX FROM REPORT_OUTPUT_FIELDS";
                    if (oTools.GetData(oTools.Native,ssql, ref dsMAx, ref errMsg) > 0)
                    {
                        iMAX = Convert.ToInt32(dsMAx.Tables[0].Rows[0]["MAX"].ToString()) + 1;
                    }

                    // Parent types 1 and 4 with child type 0 or 1 get content levels named
                    // LEVEL_0_n followed by task levels named LEVEL_1_n.
                    if (iParentRepoprtType == 1 || iParentRepoprtType == 4)
                    {
                        if (iChildReportType == 0 || iChildReportType == 0 || iChildReportType == 1)
                        {
                            foreach (string fieldDesc in oContentLevels)
                            {
                                DataRow dr = oDs.Tables[0].NewRow();
                                dr["ID"] = iMAX + 10000;
                                dr["FIELD_NAME"] = "LEVEL_0_"+ iCount.ToString();
                                dr["FIELD_DESC"] = fieldDesc.ToString();
                                dr["TEMP_ID"] = iMAX;
                                oDs.Tables[0].Rows.Add(dr);
                                iMAX++;
                                iCount++;
                            }

                            // Leaves a gap of one number between the groups, so three content
                            // levels at 51 to 53 put the first task level at 55; names restart at
                            // 0.
                            iMAX++;
                            iCount = 0;
                            foreach (string fieldDesc in oTaskLevels)
                            {
                                DataRow dr = oDs.Tables[0].NewRow();
                                dr["ID"] = iMAX + 10000;
                                dr["FIELD_NAME"] = "LEVEL_1_" + iCount.ToString();
                                dr["FIELD_DESC"] = fieldDesc.ToString();
                                dr["TEMP_ID"] = iMAX;
                                oDs.Tables[0].Rows.Add(dr);
                                iMAX++;
                                iCount++;
                            }
                        }
                    }
                    // Parent type 2 gets only content levels, whatever the child type.
                    if (iParentRepoprtType == 2)
                    {
                        foreach (string fieldDesc in oContentLevels)
                        {
                            DataRow dr = oDs.Tables[0].NewRow();
                            dr["ID"] = iMAX + 10000;
                            dr["FIELD_NAME"] = "LEVEL_0_" + iCount.ToString();
                            dr["FIELD_DESC"] = fieldDesc.ToString();
                            dr["TEMP_ID"] = iMAX;
                            oDs.Tables[0].Rows.Add(dr);
                            iMAX++;
                            iCount++;
                        }
                    }


                }
            }
            catch(Exception er)
            {
                // Errors are only logged, so the form still loads, possibly with some or no level
                // rows.
                try
                {
                    oTools.ErrorLog(er.ToString(), er.Message, "AddLevels", this.Name, "Reports");
                }
                catch
                { }
            }
            finally
            {
                oContentLevels = null;
                oTaskLevels = null;
                ssql = null;
                oClass = null;
                dsMAx = null;
            }
        }
        #endregion

        
    }
}
