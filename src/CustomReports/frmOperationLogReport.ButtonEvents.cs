/*
 * Collects the criteria for an audit-log report in a grid bound to oDsLocal.Tables[0]. Each row is
 * keyed by its FIELD text (OBJECTS, PROJECT_NO, OBJECT_NO, OPERATION, USER_GROUP, LOGIN_NAME and
 * others) and holds a quoted VALUE for querying next to a readable DISPLAY. Choosing an object
 * kind runs CollectObjectDetail, which maps the text to iObject, clears dependent rows and sets a
 * row filter so only the criteria that kind uses stay visible; the selection handler then clears
 * the object, operation and type rows. Editor button clicks open pickers, join the returned rows
 * into comma lists and write them back, keeping shared fields such as sProjectID, sObjNo and
 * sWbsIds in step for generation. Enter in most editors calls tsbtnGenerate_Click, and the
 * minimise, restore and close buttons are shown only while the form is maximised.
 */
using System;
using System.Windows.Forms;
using System.Data;
using DevExpress.XtraEditors.Controls;
using WMsg;
namespace Reports.CustomReports
{
    public partial  class frmOperationLogReport : System.Windows.Forms.Form
    {
        #region Button Events

        /// <summary>
        /// Fills the project row from an order search. The button's Tag holds the grid row handle
        /// of the row it belongs to, so the handler reads that row and ignores any row whose FIELD
        /// is not PROJECT_NO.
        /// </summary>
        private void RIBEProjectNo_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            try
            {
                int iRet = -1;
                string sMsg = "";
                DataSet oDail = new DataSet();
                // The focused row is remembered so focus can be moved off and back after the edit,
                // which makes the view show the new cell values.
                int RowIndex = gridView.FocusedRowHandle;
                DataRow DR;
                // When iObject is 3 or 4, no project choice is offered and the handler just
                // returns.
                if ( iObject == 3 || iObject == 4 )
                    return;

                if (e.Button.Index == 0)
                {
                    DR = GrdCriteria.MainView.GetDataRow(int.Parse(e.Button.Tag.ToString()));
                    if (!DR["FIELD"].ToString().Equals("PROJECT_NO"))
                    { return; }
                    // The search runs only when iObject is not 99; for 99 the click does nothing.
                    if(iObject != 99)
                    {
                        // The search object is created once and kept in oCommonSearch for later
                        // clicks.
                        if(oCommonSearch == null)
                            oCommonSearch = new Search.CommomSearch(ref oTools);
                        // sProjectID goes in by reference, carrying the current selection. A
                        // negative return is turned into an exception, so the catch below logs
                        // sMsg and shows it.
                        if (oCommonSearch.Get_Order(ref oDail, ref sProjectID, ref sMsg, true) < 0)
                        {
                            throw (new Exception(sMsg));
                        }

                        if (oDail == null)
                        {
                            return;
                        }
                        // All three lists are cleared before they are rebuilt, so the result
                        // replaces the earlier choice instead of adding to it.
                        sOrderNo = string.Empty;
                        sDorderNo = string.Empty;
                        sProjectID = string.Empty;

                        // Each order adds to three lists: plain order numbers for display, quoted
                        // N'…' literals run through oTools.CompileSQL for the query value, and
                        // ORDER_ID values. For orders P1 and P2 this builds "P1,P2," and " N'P1',
                        // N'P2',", and the trailing comma is cut below.
                        foreach (DataRow oDr in oDail.Tables[0].Rows)
                        {
                            sOrderNo = sOrderNo + oDr["ORDER_NO"].ToString().Trim() + ",";
                            sDorderNo = sDorderNo + " N'" + oTools.CompileSQL(oDr["ORDER_NO"].ToString().Trim()) + "',";
                            sProjectID = sProjectID + oDr["ORDER_ID"].ToString() + ",";
                        }
                        // The cut is guarded because an empty result has no trailing comma; with
                        // no rows, all three lists stay empty and the row is cleared.
                        if (sOrderNo.Length > 0)
                        {
                            sOrderNo = sOrderNo.Substring(0, sOrderNo.Length - 1);
                            sDorderNo = sDorderNo.Substring(0, sDorderNo.Length - 1);
                            sProjectID = sProjectID.Substring(0, sProjectID.Length - 1);
                        }
                        DR["DISPLAY"] = sOrderNo.ToString();
                        DR["VALUE"] = sDorderNo.ToString();
                        gridView.FocusedRowHandle = -1;
                        gridView.FocusedRowHandle = RowIndex;
                        // AcceptChanges marks the edited rows as unchanged, so the table holds no
                        // pending edits.
                        oDsLocal.AcceptChanges();

                        // A new project list clears the OBJECT_NO row and sTaskID, so an object
                        // choice made under the earlier projects is not kept.
                        DataRow[] oDrObject = oDsLocal.Tables[0].Select("FIELD= 'OBJECT_NO'");
                        if (oDrObject.Length != 0)
                        {
                            oDrObject[0]["VALUE"] = string.Empty;
                            oDrObject[0]["DISPLAY"] = string.Empty;
                            gridView.FocusedRowHandle = -1;
                            gridView.FocusedRowHandle = RowIndex;
                            oDsLocal.AcceptChanges(); 
                            sTaskID = string.Empty;
                        }
                        oDsLocal.AcceptChanges();
                     }
                }
           }
           catch (Exception ex)
            {
                // Logging has its own try block, so a failure to log never stops the message from
                // being shown.
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "Report");
                }
                catch { }
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

 
         }

        /// <summary>
        /// Opens the operation picker for the current object kind and writes the chosen operation
        /// descriptions into the OPERATION row.
        /// </summary>
        private void RIBEOperation_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
             try
            {
                bool bOk = false;
                string sMsg = string.Empty;
                string sDescription = string.Empty;
                DataRow DR = null;
                int RowIndex = gridView.FocusedRowHandle;
                if (e.Button.Index == 0)
                {
                    DR = GrdCriteria.MainView.GetDataRow(int.Parse(e.Button.Tag.ToString()));
                    if (!DR["FIELD"].ToString().Equals("OPERATION")) return;

                    // frmOperation receives the shared oDsOperation, with its current SELECTED
                    // marks, together with iObject.
                    if (oDsOperation == null) oDsOperation = new DataSet();

                    frmOperation oFrm = new frmOperation(ref oTools,oDsOperation ,iObject);
                    // bIsDocument is switched off whenever iObjectType is anything other than 0.
                    if (iObjectType != 0)
                        oFrm.bIsDocument = false;
                     oFrm.ShowDialog();
                    // Only a confirmed dialog replaces oDsOperation with a copy of the dialog's
                    // table. A cancelled dialog returns before the grid row is touched.
                    bOk = oFrm.bOk;
                    if (bOk)
                        oDsOperation = oFrm.oDsLocal.Copy();
                    oDsOperation.Dispose();
                    oFrm.Dispose();
                    if (bOk == false) return;
                 
                    if (oDsOperation != null &&  oDsOperation.Tables.Count > 0 && oDsOperation.Tables[0].Rows.Count > 0)
                    {
                        // Selected rows that belong to another object kind are unmarked here, so
                        // only operations of iObject are joined. With Create and Delete selected
                        // for this kind, the row gets "Create,Delete" in both VALUE and DISPLAY.
                        foreach (DataRow oDrOp in oDsOperation.Tables[0].Rows)
                        {
                            if (oDrOp["SELECTED"] != System.DBNull.Value && oDrOp["SELECTED"].ToString().Length > 0 )
                            {
                                // SELECTED must hold integer text; anything else throws and lands
                                // in the catch below.
                                if (Convert.ToInt32(oDrOp["SELECTED"].ToString()) == 1)
                                    {
                                    if (Convert.ToInt32(oDrOp["OBJECT_TYPE"].ToString()) == iObject)
                                        sDescription += oDrOp["DESCRIPTION"].ToString().Trim() + ",";
                                    else
                                        oDrOp["SELECTED"] = 0;
                                }
                            }
                        }
                        if (sDescription.Length > 1) sDescription = sDescription.Substring(0, sDescription.Length - 1);
                    }
                    DR["VALUE"] = sDescription.ToString();
                    DR["DISPLAY"] = sDescription.ToString();
                    gridView.FocusedRowHandle = -1;
                    gridView.FocusedRowHandle = RowIndex;
                    oDsLocal.AcceptChanges();
                }
            }
            catch(Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "Report");
                }
                catch { }
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);                
            }



        }
        
        #endregion

        #region SELCETION CHANGED

        /// <summary>
        /// Reacts to a new choice in the object kind editor. It posts the edit and runs
        /// CollectObjectDetail, and when the kind really changed it resets every criterion that
        /// depends on it.
        /// </summary>
        private void RICEObjects_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                int idepobj = iObject;
                // iObjectType starts at -1 on each change, meaning no object type is chosen until
                // the GENO_KEY branch below sets one.
                iObjectType =-1;
                bObjChange = true;
                sWbsIds = string.Empty;
                // Focus moves to the grid and PostEditor pushes the editor's text into the OBJECTS
                // row, because CollectObjectDetail reads the kind from that row's DISPLAY.
                grdLog.Focus();
                gridView.PostEditor();
                oDsLocal.AcceptChanges();
                CollectObjectDetail();
                // CollectObjectDetail saves the old kind in iDObject before it maps the new one,
                // so the two differ only when the user picked a different kind.
                if (iObject != iDObject)
                {
                    oDrSelect = oDsLocal.Tables[0].Select("FIELD= 'OBJECT_NO'");
                    if (oDrSelect.Length != 0)
                    {
                        // The object row's NAME caption becomes the label that sObject holds for
                        // the new kind, such as "Task Name(s)", and its earlier value is dropped.
                        oDrSelect[0]["NAME"] = sObject;
                        oDrSelect[0]["VALUE"] = "";
                        oDrSelect[0]["DISPLAY"] = "";
                    }
                    oDrSelect = oDsLocal.Tables[0].Select("FIELD= 'OPERATION'");
                    if (oDrSelect.Length != 0)
                    {
                        // For Reports the operation is preset to "View"; for every other kind it
                        // is cleared.
                        if (iObject == (int)ObjectType.Reports)
                        {
                            oDrSelect[0]["VALUE"] = "View";
                            oDrSelect[0]["DISPLAY"] = "View";
                            oDsLocal.AcceptChanges();
                        }
                        else
                        {
                            oDrSelect[0]["VALUE"] = string.Empty;
                            oDrSelect[0]["DISPLAY"] = string.Empty;
                        }
                    }
                    // Recording the kind now means a repeat event for the same choice skips all
                    // the resets.
                    iDObject = iObject;
                    RIBEDocNo.TextEditStyle = TextEditStyles.Standard;
                    // iObjectType is still -1 here, so for Movements the object editor is always
                    // set to DisableTextEditor at this point; other kinds keep Standard.
                    if (iObject == (int)ObjectType.Movements)
                    {
                        if (iObjectType !=-1)
                            RIBEDocNo.TextEditStyle = TextEditStyles.Standard;
                        else
                            RIBEDocNo.TextEditStyle = TextEditStyles.DisableTextEditor;
                    }
                    gridView.PostEditor();
                    oDsLocal.AcceptChanges();
                    oDrSelect = oDsLocal.Tables[0].Select("FIELD= 'OBJECT_TYPE'");
                    if (oDrSelect.Length != 0)
                    {
                        oDrSelect[0]["DISPLAY"] = string.Empty;
                        oDrSelect[0]["VALUE"] = string.Empty;
                        oDsLocal.AcceptChanges();
                    }
                    // When a GENO_KEY row exists, it is cleared. If an OBJECT_TYPE row also
                    // exists, it is preset to Document, which makes iObjectType Documents and sets
                    // the object editor back to Standard.
                    oDrSelect = oDsLocal.Tables[0].Select("FIELD= 'GENO_KEY'");
                    if (oDrSelect.Length != 0)
                    {
                        oDrSelect[0]["VALUE"] = string.Empty;
                        oDrSelect[0]["DISPLAY"] = string.Empty;
                        grdLog.Focus();
                        gridView.PostEditor();
                        oDsLocal.AcceptChanges();
                        oDrSelect = oDsLocal.Tables[0].Select("FIELD= 'OBJECT_TYPE'");
                        if (oDrSelect.Length != 0)
                        {
                            oDrSelect[0]["DISPLAY"] = "Document";
                            oDrSelect[0]["VALUE"] = oDrSelect[0]["DISPLAY"].ToString();
                            oDsLocal.AcceptChanges();
                            iObjectType = (int)ObjectType.Documents;
                        }
                        if (iObjectType != -1)
                            RIBEDocNo.TextEditStyle = TextEditStyles.Standard;
                        else
                            RIBEDocNo.TextEditStyle = TextEditStyles.DisableTextEditor;
                    }

                    oDsLocal.AcceptChanges();
                    // Resets the marks in the operation list to match the new kind. This needs
                    // oDsOperation to already hold the table loaded by CollectOperationDetails.
                    // Under Reports, only the row with OBJECT_TYPE 16 and OPERATION 3 stays
                    // marked.
                    foreach (DataRow DR in oDsOperation.Tables[0].Rows)
                    {
                        if (iObject == (int)ObjectType.Reports && DR["OBJECT_TYPE"].ToString() == "16" && DR["OPERATION"].ToString() =="3")
                            DR["SELECTED"] = 1;
                        else
                            DR["SELECTED"] = 0;
                    }
                }
            }
            catch(Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "Freamework");
                }
                catch { }
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }


        }

        /// <summary>
        /// Fills the object row, or the genealogy key row, from an object search.
        /// </summary>
        private void RIBEDocNo_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            try
            {
                int iRet = -1;
                string sMsg = string.Empty;
                DataSet oDail = new DataSet();
                DataRow DR;

                int  RowIndex = gridView.FocusedRowHandle;
                if (e.Button.Index == 0)
                {
                    DR = GrdCriteria.MainView.GetDataRow(int.Parse(e.Button.Tag.ToString()));
                    // A genealogy key cannot be searched before an object type is chosen, so the
                    // user gets message M_9464 and nothing changes.
                    if (DR["FIELD"].ToString().Equals("GENO_KEY") && iObjectType == -1) // For Genealogy
                    {
                        MessageBox.Show(MsgManager.GetMessage("M_9464"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }  
                    // A result other than 1 throws only when sMsg carries text; a failure without
                    // a message goes on with whatever oDail holds.
                    if (SearchObject(ref oDail, ref sMsg) != 1)
                    {
                        iRet = -1;
                        if (sMsg.Length > 0)
                            throw (new Exception(sMsg));
                    }
                    // For Task the oDail result is not read. The fields sObjNo and sDObjNo are
                    // written as they stand, and only when bOk is true.
                    if (iObject != (int)ObjectType.Task)
                    {
                        if (oDail == null || oDail.Tables.Count == 0)
                            return;
                        // An empty search result clears the row, so a search with nothing picked
                        // removes an earlier choice.
                        if (oDail.Tables[0].Rows.Count == 0)
                        {
                            DR["VALUE"] = string.Empty;
                            DR["DISPLAY"] = string.Empty;
                            gridView.FocusedRowHandle = -1;
                            gridView.FocusedRowHandle = RowIndex;
                            oDsLocal.AcceptChanges();
                            return;
                        }

                        // These shared fields are cleared before the column check, so a result
                        // without the sColumnName column empties them yet leaves the grid row as
                        // it was.
                        sDObjNo = string.Empty;
                        sObjNo = string.Empty;
                        sWbsIds = string.Empty;
                        sProjectID = string.Empty;
                        if (!oDail.Tables[0].Columns.Contains(sColumnName.Trim()))
                            return;
                        // The column named by sColumnName supplies the numbers. ORDER_ID and
                        // WBS_ID are gathered only when the result has those columns, so
                        // sProjectID or sWbsIds stay empty otherwise. Rows D1 and D2 give DISPLAY
                        // "D1,D2" and VALUE " N'D1', N'D2'".
                        foreach (DataRow oDr in oDail.Tables[0].Rows)
                        {
                            sDObjNo = sDObjNo + oDr[sColumnName].ToString().Trim() + ",";
                            sObjNo = sObjNo + " N'" + oTools.CompileSQL(oDr[sColumnName].ToString().Trim()) + "',";
                            if (oDail.Tables[0].Columns.Contains("ORDER_ID"))
                                sProjectID = sProjectID + oDr["ORDER_ID"].ToString().Trim() + ",";
                            if (oDail.Tables[0].Columns.Contains("WBS_ID"))
                                sWbsIds = sWbsIds + oDr["WBS_ID"].ToString().Trim() + ",";
                        }
                        if (sDObjNo.Length > 0)
                        {
                            // Each list is trimmed on its own, because the optional lists can be
                            // empty while the number lists are not.
                            if (sDObjNo != string.Empty)
                                sDObjNo = sDObjNo.Substring(0, sDObjNo.Length - 1);
                            if (sObjNo != string.Empty)
                                sObjNo = sObjNo.Substring(0, sObjNo.Length - 1);
                            if (sProjectID != string.Empty)
                                sProjectID = sProjectID.Substring(0, sProjectID.Length - 1);
                            if (sWbsIds != string.Empty)
                                sWbsIds = sWbsIds.Substring(0, sWbsIds.Length - 1);
                        }
                        DR["VALUE"] = sObjNo.ToString();
                        DR["DISPLAY"] = sDObjNo.ToString();
                        gridView.FocusedRowHandle = -1;
                        gridView.FocusedRowHandle = RowIndex;
                        oDsLocal.AcceptChanges();
                        // RefreshData redraws the grid so the new text shows at once.
                        GrdCriteria.MainView.RefreshData();

                    }
                    else
                    {
                        if (bOk)
                        {
                            DR["VALUE"] = sObjNo.ToString();
                            DR["DISPLAY"] = sDObjNo.ToString();
                            gridView.FocusedRowHandle = -1;
                            gridView.FocusedRowHandle = RowIndex;
                            oDsLocal.AcceptChanges();
                            GrdCriteria.MainView.RefreshData();
                        }
                    }
                }
 
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "Freamework");
                }
                catch { }
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }


        }

        /// <summary>
        /// Fills the user group row from the group picker.
        /// </summary>
        private void RIBEGroup_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            try
            {
                int iRet = -1;
                string sMsg = string.Empty;
                DataRow DR;

                int RowIndex = gridView.FocusedRowHandle;

                if (e.Button.Index == 0)
                {
                    DR = GrdCriteria.MainView.GetDataRow(int.Parse(e.Button.Tag.ToString()));
                    if (!DR["FIELD"].ToString().Equals("USER_GROUP"))
                    {
                        return;
                    }
                    // A group set with no tables is reset to null, so the picker gets null instead
                    // of an empty set.
                    if (oDsGroup != null && oDsGroup.Tables.Count == 0)
                    {
                        oDsGroup = null;
                    }
                    // function to get selected group 
                    Search.CommomSearch oCmsSearch = new Search.CommomSearch(ref oTools);
                    // Only -1 counts as failure. The picker's choice comes back in the oDsGroup
                    // field, which persists to the next click.
                    iRet = oCmsSearch.Get_SelectGroups(ref oDsGroup, ref sMsg);
                    if (iRet == -1)
                    {
                        throw (new Exception(sMsg));
                    }
                    //if dataset is null or 0 rows exists then return from here
                    if (oDsGroup == null || oDsGroup.Tables.Count == 0)
                    {
                        return;
                    }
                    if (oDsGroup.Tables[0].Rows.Count > 0)
                    {
                        string sGroupId = string.Empty;
                        string sGroupDesc = string.Empty;
                        DataSet oDsSelectGroup = oDsGroup.Copy();                        
                        // Both lists are built from GROUP_DESC. VALUE holds the items run through
                        // oTools.CompileSQL and quoted for a query, and DISPLAY holds the plain
                        // text unquoted, so groups A and B give VALUE "'A','B'" and
                        // DISPLAY "A,B".
                        foreach (DataRow dr1 in oDsGroup.Tables[0].Rows)
                        {
                            sGroupId = sGroupId + "'" + oTools.CompileSQL(dr1["GROUP_DESC"].ToString()) + "',";
                            sGroupDesc = sGroupDesc + dr1["GROUP_DESC"].ToString() + ",";

                        }
                        if (!sGroupId.Equals(string.Empty))
                        {
                            sGroupId = sGroupId.Substring(0, sGroupId.Length - 1);
                        }
                        if (!sGroupDesc.Equals(string.Empty))
                        {
                            sGroupDesc = sGroupDesc.Substring(0, sGroupDesc.Length - 1);
                        }

                        DR["VALUE"] = sGroupId;
                        DR["DISPLAY"] = sGroupDesc;
                        gridView.FocusedRowHandle = -1;
                        gridView.FocusedRowHandle = RowIndex;
                        oDsLocal.AcceptChanges();
                    }
                    else
                    {
                        // A pick that returns no rows clears the group criterion.
                        DR["VALUE"] = string.Empty;
                        DR["DISPLAY"] = string.Empty;
                        gridView.FocusedRowHandle = -1;
                        gridView.FocusedRowHandle = RowIndex;
                        oDsLocal.AcceptChanges();
                    }
                    // Refresh control after values are selected.
                    GrdCriteria.MainView.RefreshData();
                }
 
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "Freamework");
                }
                catch { }
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }


         }

        /// <summary>
        /// Fills the login row from the user picker and mirrors the choice into the USER_NAME row.
        /// </summary>
        private void RIBEUser_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            try
            {
                int iRet = -1;
                string sMsg = string.Empty;
                DataRow DR;
                bool iCodeRepoFlag = true;
                Search.CommomSearch oCmnSearch = new Search.CommomSearch(ref oTools);
                int RowIndex = gridView.FocusedRowHandle;
                
                if (e.Button.Index == 0)
                {
                    DR = GrdCriteria.MainView.GetDataRow(int.Parse(e.Button.Tag.ToString()));
                    if (!DR["FIELD"].ToString().Equals("LOGIN_NAME"))
                    {
                        return;
                    }
                    // using CommomSearch Function Get_SelectUsers.
                    iRet = oCmnSearch.Get_SelectUsers(ref oDsUsers, ref sMsg, iCodeRepoFlag, false);
                    // A -1 result with an empty message is treated as no choice, not as an error.
                    if (iRet == -1)
                    {
                        if(sMsg.Trim().Length > 0)
                            throw (new Exception(sMsg));
                    }
                    //if dataset is null or 0 rows exists then return from here
                    if (oDsUsers == null || oDsUsers.Tables.Count == 0)
                    {
                        return;
                    }

                    if (oDsUsers.Tables[0].Rows.Count > 0)
                    {
                        string sLoginId = string.Empty;
                        string sUserName = string.Empty;
                        string sDLoginId = string.Empty;
                        DataSet oDsSelectUser = oDsUsers.Copy();
                        
                        // Logins go into a quoted list for VALUE and a plain list for DISPLAY, and
                        // user names go into a third list. For logins u1 and u2 named Ann and Bob,
                        // VALUE is "'u1','u2'", DISPLAY is "u1,u2" and the name list is "Ann,Bob".
                        foreach (DataRow dr1 in oDsUsers.Tables[0].Rows)
                        {
                            sLoginId = sLoginId + "'" + oTools.CompileSQL(dr1["LOGIN_NAME"].ToString()) + "',";
                            sUserName = sUserName + dr1["USER_NAME"].ToString() + ",";
                            sDLoginId = sDLoginId + dr1["LOGIN_NAME"].ToString() + ",";
                        }
                        if (!sLoginId.Equals(string.Empty))
                        {
                            sLoginId = sLoginId.Substring(0, sLoginId.Length - 1);
                        }
                        if (!sUserName.Equals(string.Empty))
                        {
                            sUserName = sUserName.Substring(0, sUserName.Length - 1);
                        }
                        if (!sDLoginId.Equals(string.Empty))
                        {
                            sDLoginId = sDLoginId.Substring(0, sDLoginId.Length - 1);
                        }
                        DR["VALUE"] = sLoginId;
                        DR["DISPLAY"] = sDLoginId;
                        // The USER_NAME row takes the same quoted login list as its VALUE but
                        // shows the user names, so both rows filter on login while showing
                        // different text. This expects a USER_NAME row to exist.
                        if (DR["FIELD"].ToString().Equals("LOGIN_NAME") && sLoginId.Length > 0 && sDLoginId.Length >0)
                        {
                            DataRow[] rDrUsername= null;
                            rDrUsername= oDsLocal.Tables[0].Select("FIELD='USER_NAME'");
                            rDrUsername[0]["VALUE"] = sLoginId;
                            rDrUsername[0]["DISPLAY"] = sUserName;
                            oDsLocal.AcceptChanges();
                        }
                        gridView.FocusedRowHandle = -1;
                        gridView.FocusedRowHandle = RowIndex;
                        oDsLocal.AcceptChanges();
                    }
                    else
                    {
                        // An empty pick clears both the login row and the USER_NAME row, so they
                        // stay in step.
                        DR["VALUE"] = string.Empty;
                        DR["DISPLAY"] = string.Empty;
                        if (DR["FIELD"].ToString().Equals("LOGIN_NAME"))
                        {
                            DataRow[] rDrUsername = null;
                            rDrUsername = oDsLocal.Tables[0].Select("FIELD='USER_NAME'");
                            rDrUsername[0]["VALUE"] = string.Empty;
                            rDrUsername[0]["DISPLAY"] = string.Empty;
                            oDsLocal.AcceptChanges();
                        }
                        gridView.FocusedRowHandle = -1;
                        gridView.FocusedRowHandle = RowIndex;
                        oDsLocal.AcceptChanges();
                    }
                    // Refresh control after values are selected.
                    GrdCriteria.MainView.RefreshData();
                }
 
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "Freamework");
                }
                catch { }
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }


        }
        #endregion
        /// <summary>
        /// Enter anywhere on the form starts report generation; any error from it is dropped
        /// silently.
        /// </summary>
        private void frmOperationLogReport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Return)
                {
                    tsbtnGenerate_Click(sender, e);
                }
            }
            catch
            {
            }
        }

        #region Key Down Event
        /// <summary>
        /// Enter in the group editor also starts generation, as it does in the user, operation and
        /// date editors below.
        /// </summary>
        private void RIBEGroup_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Return)
                {
                    tsbtnGenerate_Click(sender, e);
                }
            }
            catch
            {
            }

        }

        /// <summary>
        /// The project editor does not react to keys, so Enter there does not start generation.
        /// </summary>
        private void RIBEProjectNo_KeyDown(object sender, KeyEventArgs e)
        {
        }

        private void RIBEUser_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Return)
                {
                    tsbtnGenerate_Click(sender, e);
                }
            }
            catch { }


        }
        private void RICEOperations_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Return)
                {
                    tsbtnGenerate_Click(sender, e);
                }

            }
            catch { }
        }

        private void RIDEFrom_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Return)
                {
                    tsbtnGenerate_Click(sender, e);
                }
            }
            catch { }

        }

        private void RIDETo_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Return)
                {
                    tsbtnGenerate_Click(sender, e);
                }
            }
            catch
            {
            }
        }

        #endregion

        #region RestXs
        /// <summary>
        /// Minimising also hides the form, so it leaves the screen until tsbRestore_Click shows it
        /// again.
        /// </summary>
        private void tsbMinimise_Click(object sender, EventArgs e)
        {
            try
            {
                WindowState = FormWindowState.Minimized;
                this.Hide();
            }
            catch
            {

            }
        }

        /// <summary>
        /// Returns the form to normal size, makes it visible and keeps it above other windows
        /// through TopMost; any error is ignored.
        /// </summary>
        private void tsbRestore_Click(object sender, EventArgs e)
        {
            try
            {
                WindowState = FormWindowState.Normal;
                StartPosition = FormStartPosition.CenterScreen;
                this.Visible = true;
                TopMost = true;
                this.Refresh();
                this.BringToFront();
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Errors while closing are logged but not shown to the user.
        /// </summary>
        private void tsbClose_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "tsbClose_Click", this.Name, "Reports");
                }
                catch { }
            }
        }

        /// <summary>
        /// The minimise, restore and close buttons are shown only while the form is maximised and
        /// are hidden in any other state.
        /// </summary>
        private void frmOperationLogReport_Resize(object sender, EventArgs e)
        {
            if (WindowState == FormWindowState.Maximized)
            {
                tsbMinimise.Visible = true;
                tsbRestore.Visible = true;
                tsbClose.Visible = true;
            }
            else
            {
                tsbMinimise.Visible = false;
                tsbRestore.Visible = false;
                tsbClose.Visible = false;
            }

        }

        /// <summary>
        /// When the typed text parses as a date, it is passed through SetDatetime and written back
        /// as dd-MMM-yyyy with the en-US culture, so the month always reads as an English short
        /// name. Text that does not parse is left unchanged.
        /// </summary>
        private void RIDEFrom_ParseEditValue(object sender, ConvertEditValueEventArgs e)
        {

            try
            {
                DateTime date;
                date = new DateTime();
                if (e.Value != null && DateTime.TryParse(e.Value.ToString(), out date))
                {
                    SetDatetime(ref date);
                    e.Value = date.ToString("dd-MMM-yyyy", System.Globalization.CultureInfo.CreateSpecificCulture("en-US"));
                }
            }
            catch
            {
            }

        }



        /// <summary>
        /// Applies the same conversion as the From editor to the To date.
        /// </summary>
        private void RIDETo_ParseEditValue(object sender, ConvertEditValueEventArgs e)
        {
            try
            {
                DateTime date;
                date = new DateTime();
                if (e.Value != null && DateTime.TryParse(e.Value.ToString(), out date))
                {
                    SetDatetime(ref date);
                    e.Value = date.ToString("dd-MMM-yyyy", System.Globalization.CultureInfo.CreateSpecificCulture("en-US"));
                }
            }
            catch
            {
            }

        }

        #endregion

        #region FUNCTIONS
        /// <summary>
        /// Loads every object operation into oDsOperation with a SELECTED column that starts at 0,
        /// which the operation picker and the kind change handler later set. Returns 1 on success,
        /// or -1 with sErr filled.
        /// </summary>
        private int CollectOperationDetails(ref string sErr)
        {
            try
            {
                string[] sSql = new String[1];//declare the string array with equal number of sqls to obtain the required values
                sSql[0] = "*, SELECT OBJECT_TYPE,OPERATION,DESCRIPTION,0 AS SELECTED FROM OBJECT_OPERATION ORDER BY OBJECT_TYPE ,DESCRIPTION,OPERATION";
                if (oTools.GetData(oTools.Native, sSql, ref oDsOperation, ref sErr) != 1)
                    throw (new Exception(sErr));
                return 1;
            }
            catch (Exception ex)
            {
                // The error text gets a prefix so the caller can show why the operation list is
                // missing.
                sErr = "Failed to collect operation list" + ex.Message;
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "CollectOperationDetails ", "Reports", "Reports");
                }
                catch { }
                return -1;

            }

        }

        /// <summary>
        /// Maps the OBJECTS row's text to iObject and its label sObject, clears criteria that no
        /// longer apply and filters the grid to the rows this kind uses.
        /// </summary>
        private void CollectObjectDetail()
        {

            DataRow[] DR = null;
            string sObjectType = string.Empty;
            try
            {
                DR = oDsLocal.Tables[0].Select("FIELD= 'OBJECTS'");
                // With no OBJECTS row or an empty choice, the method returns early and leaves
                // bObjChange as the caller set it.
                if (DR.Length == 0)
                    return;
                // The old kind is saved before the switch, and the caller compares it with the new
                // iObject to see whether the kind changed.
                iDObject = iObject;
                sObjectType = DR[0]["DISPLAY"].ToString().Trim();
                if (sObjectType.Length < 1)
                    return;
                DR[0]["VALUE"] = sObjectType;
                // Text not in the list leaves iObject unchanged. Genealogy sets no label, so
                // sObject keeps the previous one.
                switch (sObjectType)
               {
                    case "Document":
                        iObject = (int)ObjectType.Documents;
                        sObject = "Document Number(s)";
                        break;
                    case "Task":
                        iObject = (int)ObjectType.Task;
                        sObject = "Task Name(s)";
                        break;
                    case "Change Request":
                        iObject = (int)ObjectType.ChangeRequest;
                        sObject = "Change Request Reference Number(s)";
                        break;
                    case "Change Note":
                        iObject = (int)ObjectType.ChangeNote;
                        sObject = "Change Note Reference Number(s)";
                        break;
                    case "Minutes of Meeting":
                        iObject = (int)ObjectType.MOM;
                        sObject = "Minutes of Meeting Reference Number(s)";
                        break;
                    case "Transmittal":
                        iObject = (int)ObjectType.Transmittal;
                        sObject = "Transmittal Reference Number(s)";
                        break;
                    case "Project":
                        iObject = (int)ObjectType.Project;
                        sObject = "Project Number(s)";
                        break;
                    case "WBS":
                        iObject = (int)ObjectType.WBS;
                        sObject = "WBS Reference Number(s)";
                        break;
                    case "Masters":
                        iObject = (int)ObjectType.Masters;
                        sObject = "Created/Password Modified User(s)";
                        break;
                    case "Part":
                        iObject = (int)ObjectType.Parts;
                        sObject = "Part Number(s)";
                        break;
                    case "Genealogy":
                        iObject = (int)ObjectType.Movements;
                        break; 
                    case "Reports":
                        iObject = (int)ObjectType.Reports;
                        sObject = "Report Name";
                        break;
                       
                 }    
                if (iObject != iDObject)
                {
                    // For these kinds, a change of kind also drops the project selection and
                    // sProjectID; the operation row is cleared on every change.
                    if (iObject == (int)ObjectType.ChangeRequest || iObject == (int)ObjectType.ChangeNote
                        || iObject == (int)ObjectType.Parts || iObject == (int)ObjectType.Masters || iObject == (int)ObjectType.Project)
                    {
                        DR = oDsLocal.Tables[0].Select("FIELD= 'PROJECT_NO'");
                        if (DR.Length != 0)
                        {
                            DR[0]["VALUE"] = string.Empty;
                            DR[0]["DISPLAY"] = string.Empty;
                            sProjectID = string.Empty;
                        }
                    }
                    DR = oDsLocal.Tables[0].Select("FIELD= 'OPERATION'");
                    if (DR.Length != 0)
                    {
                        DR[0]["VALUE"] = string.Empty;
                        DR[0]["DISPLAY"] = string.Empty;
                    }
                    oDsLocal.AcceptChanges();
                }

                // Each branch sets a RowFilter on OBJECT_FILTER and rebinds the grid to the
                // filtered view, so rows with the listed values disappear. For Project, WBS,
                // Change Note, Change Request and Masters, rows with -1, -3, 0 and -4 are hidden.
                if (iObject == (int)ObjectType.Project || iObject == (int)ObjectType.WBS
                                      || iObject == (int)ObjectType.ChangeNote || iObject == (int)ObjectType.ChangeRequest || iObject == (int)ObjectType.Masters)
                {
                    oDsLocal.Tables[0].DefaultView.RowFilter = "OBJECT_FILTER <> -1 AND OBJECT_FILTER <> -3 AND OBJECT_FILTER <> 0  AND OBJECT_FILTER <> -4";
                    GrdCriteria.DataSource = oDsLocal.Tables[0].DefaultView;
                }
                else if (iObject == (int)ObjectType.Parts)
                {
                    // Parts hides -2 as well as the values hidden for Project.
                    oDsLocal.Tables[0].DefaultView.RowFilter = "OBJECT_FILTER <> -2 AND OBJECT_FILTER <> -1 AND OBJECT_FILTER <> -3 AND OBJECT_FILTER <> 0  AND OBJECT_FILTER <> -4";
                    GrdCriteria.DataSource = oDsLocal.Tables[0].DefaultView;
                }
                else if (iObject == (int)ObjectType.Reports)
                {
                    // Reports is the only kind whose filter keeps the rows with -4.
                    oDsLocal.Tables[0].DefaultView.RowFilter = "OBJECT_FILTER <> -2 and OBJECT_FILTER <> -3  and OBJECT_FILTER <> -1 and OBJECT_FILTER <> 0  ";
                    GrdCriteria.DataSource = oDsLocal.Tables[0].DefaultView;
                }
                else if (iObject == (int)ObjectType.Movements)
                {

                    // Movements is the only kind whose filter keeps the rows with 0 and -3.
                    oDsLocal.Tables[0].DefaultView.RowFilter = "OBJECT_FILTER <> -2 and OBJECT_FILTER <> -1  AND OBJECT_FILTER <> -4";
                    GrdCriteria.DataSource = oDsLocal.Tables[0].DefaultView;
                }
                else  
                {
                    // Every other kind, including Documents and Task, hides -3, 0 and -4 and keeps
                    // the -1 and -2 rows.
                    oDsLocal.Tables[0].DefaultView.RowFilter = "OBJECT_FILTER <> -3 AND OBJECT_FILTER <> 0  AND OBJECT_FILTER <> -4";
                    GrdCriteria.DataSource = oDsLocal.Tables[0].DefaultView;
                }
                // bObjChange is cleared only after a filter is applied; an early return or an
                // error leaves it as the caller set it.
                bObjChange = false;
            }
            catch (Exception ex)
            {
                // Errors here are only logged; the caller gets no signal and goes on with the
                // current iObject.
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "CollectOperationDetails ", "Reports", "Reports");
                }
                catch { }

            }

        }

        #endregion
    }
}
