/*
 * Runs the filter grid of an operation-log report form. Each criteria row in oDsLocal.Tables[0]
 * has a FIELD key, a NAME label, a VALUE used for the query and a DISPLAY text shown to the user.
 * Events on the criteria view (gridView inside GrdCriteria) write VALUE and DISPLAY and keep the
 * shared iObjectType code in step with the chosen object type. They also switch the
 * document-number editor RIBEDocNo between editable and disabled. The user and discipline buttons
 * open search dialogs and store the picks as comma-separated lists, date editors rewrite typed
 * dates into one fixed text form, and the results view gvDTDCM gets its column chooser and
 * description editor here.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors.Controls;
using Search;
using DevExpress.XtraGrid.Views.Layout;

using System.Globalization;
using Shared;



namespace Reports.CustomReports
{
    public partial class frmOperationLogReport : Form
    {
        private void tsbtnShowCust_Click(object sender, EventArgs e)
        {
            // Opens the DevExpress column customization window for the results view, where the
            // user can hide or restore columns.
            this.gvDTDCM.ColumnsCustomization();
        }

        private void tsbHelp_Click(object sender, EventArgs e)
        {
            oTools.ShowHelp_Event();
        }

        private void splitContainer1_SplitterMoved(object sender, SplitterEventArgs e)
        {

        }
        
        #region Date

        /// <summary>
        /// Rebuilds the date by turning it into text and parsing it back with the current culture.
        /// If that fails, the user sees the message, the failure is logged, and e keeps the value
        /// it came in with.
        /// </summary>
        private void SetDatetime(ref DateTime e)
        {
            try
            {
                e = Convert.ToDateTime(e.ToString(), DateTimeFormatInfo.CurrentInfo);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK,
                                MessageBoxIcon.Exclamation);
                // Logging sits in its own empty catch, so a logging failure cannot replace the
                // message the user has already seen.
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "SetDatetime", this.Name, "Document");
                }
                catch { }
            }
        }
         #endregion 
        private void RICEObjectType_SelectedIndexChanged(object sender, EventArgs e)
        {

            // The focused row handle is saved before the grid is touched, so focus can return to
            // the same criteria row afterwards.
            int rhIndex = gridView.FocusedRowHandle;
            try
            {
                // Moving focus to the grid and posting the editor pushes the combo's new choice
                // into the bound row before the row is read back from the dataset.
                this.grdLog.Focus();
                gridView.PostEditor();
                oDsLocal.AcceptChanges();
                oDrSelect = oDsLocal.Tables[0].Select("FIELD= 'OBJECT_TYPE'");
                if (oDrSelect.Length != 0)
                {
                    // For the object type row, VALUE is set to the same text as DISPLAY, such as
                    // "Document".
                    oDrSelect[0]["VALUE"] = oDrSelect[0]["DISPLAY"].ToString();
                    // Setting focus to -1 and then back to the saved row makes the view reload the
                    // row's cells, so the new values show at once.
                    gridView.FocusedRowHandle = -1;
                    gridView.FocusedRowHandle = rhIndex;
                    oDsLocal.AcceptChanges();
                }
                
                // Turns the display text into the shared object type code: Document 0, Task 1,
                // Part 2, Project 5, and -1 for anything else. The document-number editor below
                // depends on this code.
                if (oDrSelect[0]["DISPLAY"].ToString() == "Document")
                    iObjectType = 0;
                else if (oDrSelect[0]["DISPLAY"].ToString() == "Task")
                    iObjectType = 1;
                else if (oDrSelect[0]["DISPLAY"].ToString() == "Part")
                    iObjectType = 2;
                else if (oDrSelect[0]["DISPLAY"].ToString() == "Project")
                    iObjectType = 5;
                else
                    iObjectType = -1;

                // Document numbers can only be typed once a known object type is chosen; with code
                // -1 the text box of RIBEDocNo is disabled.
                if (iObjectType != -1)
                    RIBEDocNo.TextEditStyle = TextEditStyles.Standard;
                else
                    RIBEDocNo.TextEditStyle = TextEditStyles.DisableTextEditor;

                // A new object type clears the GENO_KEY criterion, so numbers picked for the old
                // type are not kept.
                oDrSelect = oDsLocal.Tables[0].Select("FIELD= 'GENO_KEY'");
                if (oDrSelect.Length != 0)
                {
                    oDrSelect[0]["VALUE"] = string.Empty;
                    oDrSelect[0]["DISPLAY"] = string.Empty;
                }
                oDsLocal.AcceptChanges();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, oTools.ApplicationName,
                              MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

            }
        }

        /// <summary>
        /// Empty handler; the try block has no body, so it does nothing.
        /// </summary>
        private void gvLog_CustomRowCellEdit(object sender, DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventArgs e)
        {

            try
            {
            }
            catch (Exception)
            {
            }
        }

        private void gvDTDCM_FocusedColumnChanged(object sender, FocusedColumnChangedEventArgs e)
        {
            try
            {                
                // The description editor is attached only when the user moves into the description
                // column. The check uses the column's Name, while the lookup below uses its field
                // name, "Operation Description". Any exception here is dropped without a message.
                if (gvDTDCM.FocusedColumn != null)
                {
                    if (gvDTDCM.FocusedColumn.Name == "colOperationDescription")
                    {
                        
                        gvDTDCM.Columns["Operation Description"].ColumnEdit = rpiOperationDescription;
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        private void RIDEFrom_DateTimeChanged(object sender, EventArgs e)
        {
            try
            {
                // If TryParse fails, dtval is DateTime.MinValue, and that value is what gets
                // formatted back into the editor.
                DateTime dtval = new DateTime();
                if (gridView != null && gridView.ActiveEditor != null)
                {
                    if (gridView.ActiveEditor.Text != "")
                    {
                        DateTime.TryParse(gridView.ActiveEditor.Text.ToString(), out dtval);
                        SetDatetime(ref dtval);

                        // The en-US culture keeps the month as an English three-letter
                        // abbreviation whatever the user's culture is, giving text such as
                        // day-Mon-year with a four-digit year. This handler only acts while an
                        // editor is open and holds text.
                        gridView.ActiveEditor.Text = dtval.ToString("dd-MMM-yyyy", System.Globalization.CultureInfo.CreateSpecificCulture("en-US"));
                    }
                }
            }
            catch
            {
            }
        }

        private void RIDETo_DateTimeChanged(object sender, EventArgs e)
        {
            try
            {
                // Same steps as the From editor: parse the typed text, run it through SetDatetime,
                // then write it back in the fixed dd-MMM-yyyy en-US form.
                DateTime dtval = new DateTime();
                if (gridView != null && gridView.ActiveEditor != null)
                {
                    if (gridView.ActiveEditor.Text != "")
                    {
                        DateTime.TryParse(gridView.ActiveEditor.Text.ToString(), out dtval);
                        SetDatetime(ref dtval);
                        gridView.ActiveEditor.Text = dtval.ToString("dd-MMM-yyyy", System.Globalization.CultureInfo.CreateSpecificCulture("en-US"));
                    }
                }
            }
            catch
            {
            }
        }
                

        private void RIBEUserName_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            try
            {
                // Get_SelectUsers returns -1 on failure; an exception is raised only when it also
                // gives a non-blank message. A -1 with an empty message goes on to the checks
                // below.
                int dblReturn = -1;

                string strMessage = string.Empty;
                DataRow dr;
                bool blnMultiSelect = true;
                bool blnSingleUser = true;

                CommomSearch oSearch = new CommomSearch(ref oTools);

                int sfIndex = gridView.FocusedRowHandle;
                // Only the first button of the editor is handled. Its Tag holds the row handle of
                // the criteria row that owns it.
                if (e.Button.Index == 0)
                {
                    dr = ((GridView)GrdCriteria.MainView).GetDataRow(int.Parse(e.Button.Tag.ToString()));

                    // Clicks on rows other than USER_NAME are ignored, so this editor does nothing
                    // elsewhere in the grid.
                    if (!dr["FIELD"].ToString().Equals("USER_NAME"))
                    {
                        return;
                    }
                    dblReturn = oSearch.Get_SelectUsers(ref oDsUsers, ref strMessage, blnMultiSelect, blnSingleUser);
                    if (dblReturn == -1)
                    {
                        if (strMessage.Trim().Length > 0)
                            throw (new Exception(strMessage));
                    }

                    if (oDsUsers == null || oDsUsers.Tables.Count == 0)
                    {
                        return;
                    }
                    if (oDsUsers.Tables[0].Rows.Count > 0)
                    {
                        string strcheckeduser = string.Empty;
                        string strcheckedDisplayName = string.Empty;
                        string strcheckedDisplayloginName = string.Empty;
                        string strcheckedloginName = string.Empty;
                        DataSet distinctData = oDsUsers.Copy();
                        // Builds two lists from the picked users. VALUE gets each login name
                        // passed through CompileSQL and wrapped in single quotes; DISPLAY gets the
                        // plain user names. For users u1 and u2 this gives 'u1','u2' for VALUE.
                        foreach (DataRow drNew in oDsUsers.Tables[0].Rows)
                        {
                            strcheckeduser += "'" + oTools.CompileSQL(drNew["LOGIN_NAME"].ToString()) + "',";
                            strcheckedDisplayloginName += oTools.CompileSQL(drNew["LOGIN_NAME"].ToString()) + ",";
                            strcheckedDisplayName += drNew["USER_NAME"].ToString() + ",";
                            strcheckedloginName += drNew["USER_NAME"].ToString() + ",";
                        }
                        // Each list ends with a trailing comma, which is cut off here. Every
                        // picked row adds to all the lists, so they are either all empty or all
                        // non-empty.
                        if (!strcheckeduser.Equals(string.Empty))
                        {
                            strcheckeduser = strcheckeduser.Substring(0, strcheckeduser.Length - 1);
                        }
                        if (!strcheckedDisplayName.Equals(string.Empty))
                        {
                            strcheckedDisplayName = strcheckedDisplayName.Substring(0, strcheckedDisplayName.Length - 1);
                        }
                        if (!strcheckedloginName.Equals(string.Empty))
                        {
                            strcheckedloginName = strcheckedloginName.Substring(0, strcheckedloginName.Length - 1);
                            strcheckedDisplayloginName = strcheckedDisplayloginName.Substring(0, strcheckedDisplayloginName.Length - 1);
                        }
                            
                        dr["VALUE"] = strcheckeduser;
                        dr["DISPLAY"] = strcheckedloginName;
                        // The picked logins are copied into the LOGIN_NAME criteria row. The table
                        // must have that row; if it does not, therow[0] throws and the catch below
                        // reports the error.
                        if (dr["FIELD"].ToString().Equals("USER_NAME") && strcheckeduser.Length > 0 && strcheckedloginName.Length > 0)
                        {
                            DataRow[] therow = null;
                            therow = oDsLocal.Tables[0].Select("FIELD='LOGIN_NAME'");
                            therow[0]["VALUE"] = strcheckeduser;
                            therow[0]["DISPLAY"] = strcheckedDisplayloginName;
                            oDsLocal.AcceptChanges();
                        }

                        gridView.FocusedRowHandle = -1;
                        gridView.FocusedRowHandle = sfIndex;
                        oDsLocal.AcceptChanges();
                    }
                    else
                    {
                        dr["VALUE"] = string.Empty;
                        dr["DISPLAY"] = string.Empty;
                        if (dr["FIELD"].ToString().Equals("USER_NAME"))
                        {
                            DataRow[] therow = null;
                            therow = oDsLocal.Tables[0].Select("FIELD='LOGIN_NAME'");
                            therow[0]["VALUE"] = string.Empty ;
                            therow[0]["DISPLAY"] = string.Empty ;
                            oDsLocal.AcceptChanges();
                        }

                        gridView.FocusedRowHandle = -1;
                        gridView.FocusedRowHandle = sfIndex;
                        oDsLocal.AcceptChanges();
                    }
                    // Refreshes the criteria view so the new DISPLAY text shows at once.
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
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

        }

        private void RIBEOriginName_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            try
            {
                int dblReturn = -1;

                string strMessage = string.Empty;
                DataSet ds = new DataSet();
                DataRow dr;
                bool blnMultiSelect = true;                

                CommomSearch oSearch = new CommomSearch(ref oTools);

                int sfIndex = gridView.FocusedRowHandle;
                // Discipline type 1 and the current VALUE are passed to Get_Discipline. The
                // current VALUE is the quoted code list from any earlier pick.
                int disciplineType = 1;
                string disName = string.Empty;;

                if (e.Button.Index == 0)
                {
                    // As with the user button, the Tag holds the row handle, and only the
                    // ORIGIN_NAME row reacts.
                    dr = ((GridView)GrdCriteria.MainView).GetDataRow(int.Parse(e.Button.Tag.ToString()));

                    if (!dr["FIELD"].ToString().Equals("ORIGIN_NAME"))
                    {
                        return;
                    }
                    disName = dr["VALUE"].ToString();
                    dblReturn = oSearch.Get_Discipline(ref ds, disciplineType, blnMultiSelect, disName, ref strMessage);
                    if (dblReturn == -1)
                    {
                        if (strMessage.Trim().Length > 0)
                            throw (new Exception(strMessage));
                    }

                    if (ds == null || ds.Tables.Count == 0)
                    {
                        return;
                    }
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        string strcheckeduser = string.Empty;
                        string strcheckedloginName = string.Empty;
                        DataSet distinctData = ds.Copy();
                        // VALUE becomes a quoted, comma-separated list of discipline codes, each
                        // passed through CompileSQL, and DISPLAY becomes the matching discipline
                        // names. The trailing commas are cut off after the loop. No other criteria
                        // row is changed.
                        foreach (DataRow drNew in ds.Tables[0].Rows)
                        {
                            strcheckeduser += "'" + oTools.CompileSQL(drNew["DISPLN_CODE"].ToString()) + "',";
                            strcheckedloginName += drNew["DISPLN_NAME"].ToString() + ",";
                        }
                        if (!strcheckeduser.Equals(string.Empty))
                        {
                            strcheckeduser = strcheckeduser.Substring(0, strcheckeduser.Length - 1);
                        }                        
                        if (!strcheckedloginName.Equals(string.Empty))
                        {
                            strcheckedloginName = strcheckedloginName.Substring(0, strcheckedloginName.Length - 1);
                        }                        

                        dr["VALUE"] = strcheckeduser;
                        dr["DISPLAY"] = strcheckedloginName;

                        gridView.FocusedRowHandle = -1;
                        gridView.FocusedRowHandle = sfIndex;                        
                        oDsLocal.AcceptChanges();
                    }
                    else
                    {
                        // If the dialog returns no rows, the origin criterion is cleared.
                        dr["VALUE"] = string.Empty;
                        dr["DISPLAY"] = string.Empty;

                        gridView.FocusedRowHandle = -1;
                        gridView.FocusedRowHandle = sfIndex;
                        oDsLocal.AcceptChanges();
                    }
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
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

        }

        private void gridView_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {

        }

        private void gridView_CustomRowCellEdit(object sender, DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventArgs e)
        {
            try
            {
                // Only the first selected row of the focused view is read, even though the array
                // is sized for the whole selection.
                int[] intSelectedRows = new int[100];
                intSelectedRows = (this.GrdCriteria.FocusedView as ColumnView).GetSelectedRows();
                if (intSelectedRows.Length != 0)
                {
                    DataRow[] dr = new DataRow[intSelectedRows.Length];
                    dr[0] = (this.GrdCriteria.FocusedView as ColumnView).GetDataRow(intSelectedRows[0]);

                    if (dr != null && dr.Length != 0 && dr[0] != null)
                    {
                        // RIBEDocNo is one repository item shared by every cell that uses it, so
                        // these settings affect all of them. It becomes editable on the Document
                        // Number(s) row and read-only on all other rows except Object Type. On the
                        // Object Type row, whatever state the object type code last set is kept.
                        if (dr[0]["NAME"].ToString().Equals("Document Number(s)"))
                        {
                            RIBEDocNo.ReadOnly = false;
                            RIBEDocNo.TextEditStyle = TextEditStyles.Standard;
                        }
                        else if (!dr[0]["NAME"].ToString().Equals("Object Type"))
                        {
                            RIBEDocNo.ReadOnly = true;
                            RIBEDocNo.TextEditStyle = TextEditStyles.DisableTextEditor;
                            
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
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void GrdCriteria_Click(object sender, EventArgs e)
        {

        }

        private void gridView_FocusedRowChanged_1(object sender, FocusedRowChangedEventArgs e)
        {
            try
            {
                int[] intSelectedRows = new int[100];
                intSelectedRows = (this.GrdCriteria.FocusedView as ColumnView).GetSelectedRows();
                if (intSelectedRows.Length != 0)
                {
                    DataRow[] dr = new DataRow[intSelectedRows.Length];
                    dr[0] = (this.GrdCriteria.FocusedView as ColumnView).GetDataRow(intSelectedRows[0]);

                    if (dr != null && dr.Length != 0 && dr[0] != null)
                    {
                        // When the Object Type row gains focus, rpiObject becomes the editor for
                        // the whole gcDisplay column. This applies at column level, so it stays in
                        // place for other rows afterwards.
                        if (dr[0]["NAME"].ToString().Equals("Object Type"))
                        {
                            gcDisplay.ColumnEdit = rpiObject;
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
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void rpicbObjectType_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void rpicbObjectType_Click(object sender, EventArgs e)
        {
        }

        private void rpicbObjectType_EditValueChanged(object sender, EventArgs e)
        {
        }

        private void gridView_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            try
            {
                int[] intSelectedRows = new int[100];
                // Expects at least one selected row; with none, intSelectedRows[0] throws and the
                // catch reports the error.
                intSelectedRows = (this.GrdCriteria.FocusedView as ColumnView).GetSelectedRows();
                DataRow[] dr = new DataRow[intSelectedRows.Length];
                dr[0] = (this.GrdCriteria.FocusedView as ColumnView).GetDataRow(intSelectedRows[0]);
                // Only the OBJECT_TYPE row is mapped. The checks are separate ifs, but each tests
                // a different text, so at most one of them runs. An unknown value leaves the row
                // and iObjectType unchanged. Document, Task and Part store the codes "0", "1" and
                // "2" in VALUE.
                if (dr[0]["FIELD"].ToString() == "OBJECT_TYPE")
                {
                    if (e.Value.ToString() == "Document")
                    {
                        dr[0]["DISPLAY"] = "Document";
                        dr[0]["VALUE"] = "0";
                        iObjectType = 0;
                    }

                    if (e.Value.ToString() == "Part")
                    {
                        dr[0]["DISPLAY"] = "Part";
                        dr[0]["VALUE"] = "2";
                        iObjectType = 2;
                    }

                    if (e.Value.ToString() == "Task")
                    {
                        dr[0]["DISPLAY"] = "Task";
                        dr[0]["VALUE"] = "1";
                        iObjectType = 1;
                    }

                    if (e.Value.ToString() == "Project")
                    {
                        dr[0]["DISPLAY"] = "Project";
                        dr[0]["VALUE"] = "5";
                        iObjectType = 5;
                    }
                    
                    // Commits the row change to the dataset, so later reads of the table and its
                    // row states see the new values.
                    oDsLocal.AcceptChanges();
                }
                // Copies the committed value into the open editor's text, so the cell shows the
                // same value as the dataset.
                gridView.ActiveEditor.Text = e.Value.ToString();
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "Freamework");
                }
                catch { }
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the container of designer-created components only when called from
            // Dispose(), not from the finalizer, and then lets the Form release its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
