/*
 * Shows a checklist of APR_REQ_CODE and APR_REQ_DESC rows read from DOC_APR_REQ_CODES_MSTR and
 * returns the user's choice through the public sARCCode and sARCDes fields. oTools must be set
 * before Load, because FillARC queries through it and ticks the rows whose codes appear in the
 * incoming sARCCode. In single mode the tick column and select-all box are hidden and the focused
 * row is returned. In multi mode every ticked node is joined into comma-separated lists. The
 * caller reads the fields after the form closes.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Shared;

namespace Reports.CustomReports
{
    public partial class frmARC : Form
    {
        #region Variables
        public Tools oTools = null;
        /// <summary>
        /// Holds the query result; its first table backs the tree list, and its ICHK column carries
        /// the tick state as 1 or 0, matching repICHK's checked and unchecked values.
        /// </summary>
        DataSet oDsARC = new DataSet();
        /// <summary>
        /// On input this is placed inside an IN filter to pre-tick rows, for example 'A','B'; after
        /// OK it holds the quoted codes of the chosen rows joined by commas.
        /// </summary>
        public string sARCCode = string.Empty;
        public string sARCDes = string.Empty;
        bool IsSingle = false;
        #endregion

        #region Constructors
        /// <summary>
        /// The parameterless constructor leaves oTools null, so oTools must be assigned before the
        /// form is shown or loading cannot query.
        /// </summary>
        public frmARC()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The ref parameters are only read, so later changes to the fields do not reach the
        /// caller's variables; the caller must read them from the form.
        /// </summary>
        public frmARC(ref Tools roTools, ref string rsARCCode, ref string rsARCDes, bool rIsSingle)
        {
            InitializeComponent();
            oTools = roTools;
            sARCCode = rsARCCode;
            sARCDes = rsARCDes;
            IsSingle = rIsSingle;
        }

        #endregion

        #region Form Events
        private void frmARC_Load(object sender, EventArgs e)
        {
            int iRetval = -1;
            string sErr = string.Empty;
            // A VisibleIndex of -1 hides the tick column, so in single mode the choice comes from
            // the focused row instead.
            if (IsSingle)
            {
                treeListColumn1.VisibleIndex = -1;
                chkSelectAll.Visible = false;
            } 
            else 
            {
                treeListColumn1.VisibleIndex = 0;
                chkSelectAll.Visible = true;
            }
            iRetval = FillARC(ref sErr);
            // FillARC returns 1 on success; any other value shows a warning, with the error text
            // appended when there is any.
            if (iRetval != 1)
            {
                MessageBox.Show("Error while collecting data" + (sErr != string.Empty ? ": " + sErr : ""), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        #endregion

        #region User Defined Fucntions
        /// <summary>
        /// Function to fill ARC
        /// </summary>
        private int FillARC(ref string sErr)
        {
            int iRetval = -1;
            string[] sSQL = new string[1];
            DataRow[] drArr = null;
            int iCheck = 1;
            try
            {
                // Every row starts with ICHK 0 so the tick column has a value to bind to, and rows
                // arrive sorted by description.
                sSQL[0] = "*,SELECT  0 AS ICHK,APR_REQ_CODE, APR_REQ_DESC "+
                    " FROM DOC_APR_REQ_CODES_MSTR "+
                    " ORDER BY APR_REQ_DESC ";
                iRetval = oTools.GetData(oTools.Native, sSQL, ref oDsARC, ref sErr);
                if (iRetval == 1)
                {
                    if (oDsARC != null && oDsARC.Tables.Count > 0 && oDsARC.Tables[0].Rows.Count > 0)
                    {
                        // An empty incoming list skips pre-ticking; otherwise the list goes
                        // verbatim into DataTable.Select, so it must already be in filter syntax,
                        // such as quoted values joined by commas.
                        if (!sARCCode.Equals(string.Empty))
                        {
                            drArr = oDsARC.Tables[0].Select("APR_REQ_CODE IN (" + sARCCode.ToString() + ")");
                            if (drArr.Length > 0)
                            {
                                foreach (DataRow dr in drArr)
                                {
                                    dr["ICHK"]=iCheck;
                                }
                            }
                            // AcceptChanges commits the pre-set ticks so the rows are not left
                            // marked as modified.
                            oDsARC.AcceptChanges();
                        }
                        xtlARC.DataSource = oDsARC.Tables[0].DefaultView;
                        xtlARC.KeyFieldName = "APR_REQ_CODe";
                    }
                    // The blank caption keeps the tick column header empty; it is set even when no
                    // rows came back.
                    xtlARC.Columns["ICHK"].Caption = " ";
                }
            }
            catch (Exception ex)
            {
                // Logging failures are swallowed so that the original message still reaches sErr.
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "Reports");
                }
                catch
                {
                }
                sErr = ex.Message;
                iRetval = -1;
            }
            return iRetval;
        }
        #endregion User Defined Fucntions

        #region Control Events
        private void repICHK_CheckStateChanged(object sender, EventArgs e)
        {
            try
            {
                // Posting the editor writes the checkbox value into ICHK at once, so btnOK_Click
                // sees the tick without the user leaving the cell.
                xtlARC.PostEditor();
            }
            catch (Exception)
            {
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Clearing first means a run with nothing chosen returns empty strings rather than the
            // values passed in.
            sARCCode = string.Empty;
            sARCDes = string.Empty;
            try
            {
                if (IsSingle)
                {
                    if (xtlARC.Selection.Count > 0)
                    {
                        // The single code is wrapped in quotes, so code X gives 'X', the same
                        // format multi mode produces.
                        sARCCode = "'" + oTools.CompileSQL(xtlARC.Selection[0]["APR_REQ_CODE"].ToString())+"'";
                        sARCDes = xtlARC.Selection[0]["APR_REQ_DESC"].ToString();
                    }
                }
                else
                {
                    foreach (DevExpress.XtraTreeList.Nodes.TreeListNode dr in xtlARC.Nodes)
                    {
                        // Ticked nodes add a quoted code and a comma, so ticking A and B gives
                        // 'A','B', before the trailing comma is dropped below.
                        if (Convert.ToInt32(dr["ICHK"].ToString()) == 1)
                        {
                            sARCCode = sARCCode + "'" + oTools.CompileSQL(dr["APR_REQ_CODE"].ToString())+"',";
                            sARCDes = sARCDes + dr["APR_REQ_DESC"].ToString() + ",";
                        }
                    }
                    if (oTools.CompileSQL(sARCCode) != "")
                    {
                        sARCCode = sARCCode.Substring(0, sARCCode.Length - 1);
                    }
                    // The description list is trimmed under the same test on sARCCode, since both
                    // lists gain an entry for each ticked node.
                    if (oTools.CompileSQL(sARCCode) != "")
                    {
                        sARCDes = sARCDes.Substring(0, sARCDes.Length - 1);
                    }
                }

            }
            catch (Exception ex)
            {
                // The error is only logged; the finally block still closes the form, possibly with
                // partly built lists.
                oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "Reports");
            }
            finally
            {
                this.Close();
            }
        }

        /// <summary>
        /// Cancel closes without touching sARCCode or sARCDes, so the caller sees the values it
        /// passed in.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "btnCancel_Click",
                        this.Name, "Reports");
                }
                catch
                {
                }
            }
        }


        private void chkSelectAll_CheckedChanged(object sender, EventArgs e)
        {
            SelectDelectAll();
        }
        #endregion Control Events

        #region User Defined Fucntions

        /// <summary>
        /// Sets ICHK on every row to 1 or 0 to follow chkSelectAll, committing after each row;
        /// errors are shown to the user.
        /// </summary>
        private void SelectDelectAll()
        {
            try { 
            if (oDsARC != null && oDsARC.Tables.Count > 0 && oDsARC.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow drAll in oDsARC.Tables[0].Rows)
                {
                    if (this.chkSelectAll.Checked)
                    {
                        drAll["ICHK"] = 1;
                    }
                    else
                    {
                        drAll["ICHK"] = 0;
                    }
                    oDsARC.AcceptChanges();
                }
            }
            }catch(Exception ex)
            {MessageBox.Show(ex.Message,oTools.ApplicationName,MessageBoxButtons.OK,MessageBoxIcon.Warning);}
        }
        #endregion User Defined Fucntions

        #region Control Events
        /// <summary>
        /// Double-click returns the focused row in the same quoted form as single-mode OK and
        /// closes, in either mode, replacing any ticked list; errors are swallowed and the form
        /// then stays open.
        /// </summary>
        private void xtlARC_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            try { 
            if (xtlARC.Selection.Count > 0)
            {
                sARCCode = "'"+oTools.CompileSQL(xtlARC.Selection[0]["APR_REQ_CODE"].ToString()) + "'";
                sARCDes = xtlARC.Selection[0]["APR_REQ_DESC"].ToString();
            }
            this.Close();
            }catch(Exception)
            {}
        }
        #endregion Control Events
    }
}
