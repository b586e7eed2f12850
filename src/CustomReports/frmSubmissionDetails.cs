/*
 * Lets the user choose the filters and extra columns for a submission-details report, and stores
 * the choice as two comma-separated strings: a readable summary in sSelectedCriteria and a
 * positional list of flags, dates and numbers in sSelectedvalues. The constructor takes the
 * previous pair. Load hands the positional list to Fillvalues, which ticks the boxes again; each
 * tick raises the CheckedChanged handlers, which enable, disable, show or clear dependent
 * controls. OK rebuilds both strings from the controls in a fixed slot order and closes the form,
 * while Cancel closes without touching them. Fillvalues and btnOK_Click must keep the same slot
 * order.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Data.SqlClient;


namespace Reports.CustomReports
{
    public partial class frmSubmissionDetails : System.Windows.Forms.Form
    {
        /// <summary>
        /// Shared helper used for error logging, for the application name in message boxes and for
        /// the CompileSQL check in btnOK_Click. It is null when the parameterless constructor is
        /// used.
        /// </summary>
        public Shared.Tools oTools = null;
        /// <summary>
        /// Readable summary built by btnOK_Click: each chosen option is a phrase with a leading
        /// space and a trailing comma, and the final comma is removed.
        /// </summary>
        public string sSelectedCriteria = String.Empty;
        /// <summary>
        /// After btnOK_Click this holds 22 comma-separated slots. Slots 0 to 8 are the first nine
        /// option boxes and 9 is Ageing Days. Slots 10 to 13 are start date, start ticked, end date
        /// and end ticked. Slot 14 is 1 for Transmittal Created On, 15 to 18 are the four later
        /// boxes, 19 is 1 for Released On, and 20 and 21 are the days box and its text.
        /// </summary>
        public string sSelectedvalues = String.Empty;

        /// <summary>
        /// With this constructor oTools stays null, so the logging calls in the handlers fail
        /// inside their own inner try and are dropped.
        /// </summary>
        public frmSubmissionDetails()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Copies the caller's tools and previous selection into the fields before Load runs
        /// Fillvalues. Assigning to the fields does not write back through the ref parameters, so
        /// the results built by btnOK_Click are left in the public fields.
        /// </summary>
        public frmSubmissionDetails(ref Shared.Tools roTools, ref string rsSelectedCriteria, ref string rsSelectedvalues)
        {
            InitializeComponent();
            oTools = roTools;
            sSelectedCriteria = rsSelectedCriteria;
            sSelectedvalues = rsSelectedvalues;
        }

        /// <summary>
        /// Show All Revisions keeps Show Old Revisions, Workflow Details and previous transmittal
        /// revisions disabled while ticked, and reveals Show Entire WBS unticked. Unticking
        /// re-enables them and hides Show Entire WBS, again unticked, so a hidden box is not left
        /// adding a 1 to slot 16.
        /// </summary>
        private void chkShowAllRev_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (chkShowAllRev.Checked == true)
                {
                    chkShowOldRevision.Enabled = false;
                    chkWFDetails.Enabled = false;
                    chkShowPrevTransRevisions.Enabled = false;
                    chkEntireWBS.Visible = true;
                    chkEntireWBS.Checked = false;
                }
                else
                {
                    if (chkShowOldRevision.Enabled == false)
                    {
                        chkShowOldRevision.Enabled = true;
                    }
                    chkWFDetails.Enabled = true;
                    if (chkShowPrevTransRevisions.Enabled == false)
                    {
                        chkShowPrevTransRevisions.Enabled = true;
                    }
                    chkEntireWBS.Visible = false;
                    chkEntireWBS.Checked = false;
                }
            }
            catch (Exception ex)
            {
                // Logging is wrapped in its own try, so a failure there (for example a null
                // oTools) is swallowed instead of escaping the event handler.
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "chkShowAllRev_CheckedChanged", this.Name, "Reports");
                }
                catch { }
            }

        }

        /// <summary>
        /// Workflow Details unticks and disables the two revision boxes, Not Due But Submitted and
        /// previous transmittal revisions, and hides Show Entire WBS. Each Checked = false here
        /// raises that box's own handler, which changes Enabled on other boxes. Because of that the
        /// Enabled lines are interleaved with the unticks, and moving them changes which boxes end
        /// up enabled.
        /// </summary>
        private void chkWFDetails_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (chkWFDetails.Checked == true)
                {
                    chkShowAllRev.Enabled = false;
                    chkShowAllRev.Checked = false;
                    chkShowOldRevision.Enabled = false;
                    chkShowOldRevision.Checked = false;
                    chkDocNDBS.Enabled = false;
                    chkDocNDBS.Checked = false;
                    chkShowPrevTransRevisions.Enabled=false;
                    chkShowPrevTransRevisions.Checked=false;
                    // Show Entire WBS is made visible by the Show All Revisions and previous
                    // transmittal revisions handlers; here it is unticked before being hidden.
                    if (chkEntireWBS.Visible == true)
                    {
                        chkEntireWBS.Checked = false;
                        chkEntireWBS.Visible = false;
                    }
                }
                else
                {
                    // Unticking re-enables the four boxes but does not restore their earlier
                    // ticks.
                    chkShowOldRevision.Enabled = true;
                    chkShowAllRev.Enabled = true;
                    chkDocNDBS.Enabled = true;
                    chkShowPrevTransRevisions.Enabled = true;
                }
            }
            catch(Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "chkWFDetails_CheckedChanged", this.Name, "Reports");
                }
                catch { }
            }

        }

        /// <summary>
        /// While Show Old Revisions is ticked, Workflow Details, Show All Revisions and previous
        /// transmittal revisions are disabled; unticking enables all three again.
        /// </summary>
        private void chkShowOldRevision_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (chkShowOldRevision.Checked == true)
                {
                    chkWFDetails.Enabled = false;
                    chkShowAllRev.Enabled = false;
                    chkShowPrevTransRevisions.Enabled = false;
                }
                else
                {
                    chkWFDetails.Enabled = true;
                    if (chkShowAllRev.Enabled == false)
                    {
                        chkShowAllRev.Enabled = true;
                    }
                    if (chkShowPrevTransRevisions.Enabled == false)
                    {
                        chkShowPrevTransRevisions.Enabled = true;
                    }
                }
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "chkShowOldRevision_CheckedChanged", this.Name, "Reports");
                }
                catch { }
            }
        }

        /// <summary>
        /// cmbTransDate, the basis used for resubmission, is enabled only while Pending for
        /// Resubmission is ticked. Ticking also disables Ageing Days. Unticking re-enables it only
        /// when Pending for Submission is also unticked, because either pending box on its own
        /// excludes ageing.
        /// </summary>
        private void chkDocPendingForReSub_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (chkDocPendingForReSub.Checked == false)
                {
                    cmbTransDate.Enabled = false;
                }

                if (chkDocPendingForReSub.Checked == true)
                {
                    chkAgeingDays.Enabled = false;
                    cmbTransDate.Enabled = true;

                }
                else if (chkCustomerSchDPS.Checked == false && chkDocPendingForReSub.Checked == false)
                {
                    chkAgeingDays.Enabled = true;
                }

            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "chkDocPendingForReSub_CheckedChanged", this.Name, "Reports");
                }
                catch { }
            }

        }
        /// <summary>
        /// Mirrors the resubmission handler for the Ageing Days rule: Ageing Days stays disabled
        /// while either pending box is ticked. For example, with both ticked, unticking this one
        /// leaves Ageing Days disabled because the second test fails.
        /// </summary>
        private void chkCustomerSchDPS_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (chkCustomerSchDPS.Checked == true)
                {
                    chkAgeingDays.Enabled = false;
                }
                else
                    if ((chkCustomerSchDPS.Checked == false) && (chkDocPendingForReSub.Checked == false))
                    {
                        chkAgeingDays.Enabled = true;
                    }
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "chkCustomerSchDPS_CheckedChanged", this.Name, "Reports");
                }
                catch { }
            }
        }

        /// <summary>
        /// The other side of that rule. Ticking Ageing Days disables both pending boxes and enables
        /// the two date pickers, and unticking reverses it. Unlike the other handlers, errors here
        /// are swallowed without logging.
        /// </summary>
        private void chkAgeingDays_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (chkAgeingDays.Checked == false)
                {
                    chkDocPendingForReSub.Enabled = true;
                    chkCustomerSchDPS.Enabled = true;
                    dtpAgeingFrom.Enabled = false;
                    dtpAgeingToDate.Enabled = false;
                }
                else
                {
                    chkDocPendingForReSub.Enabled = false;
                    chkCustomerSchDPS.Enabled = false;
                    dtpAgeingToDate.Enabled = true;
                    dtpAgeingFrom.Enabled = true;
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Rebuilds both result fields in a fixed slot order. Each option appends "1," or "0,", so
        /// every slot is present whether or not its option is ticked. The form is closed in
        /// finally; an exception shows a message box and can leave the fields partly built.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            string sStartDate = string.Empty;
            string sEndDate = string.Empty;
            string getCldFormat = string.Empty;
            // Cleared so the selection passed to the constructor is replaced rather than appended
            // to.
            sSelectedCriteria = string.Empty;
            sSelectedvalues = string.Empty;

            try
            {
                // Slot 0; the eight boxes after it follow in the order Fillvalues reads them back.
                if (chkCustomerSchDPS.Checked)
                {
                    sSelectedCriteria += " Document Is Pending for submission,";
                    sSelectedvalues += 1 + "," ;
                }
                else
                {
                    sSelectedvalues += 0 + ",";
                }
                if (chkPendCustApp.Checked)
                {
                    sSelectedCriteria += " Document  Pending With Customer For Approval,";
                    sSelectedvalues += 1 + ",";
                }
                else
                {
                    sSelectedvalues += 0 + ",";
                }
                if (chkDocPendingForReSub.Checked)
                {
                    sSelectedCriteria += " Document  Pending  For Resubmission ( Based On:";
                    sSelectedvalues += 1 + ",";
                    // The criteria text names the basis taken from cmbTransDate, and any item
                    // other than Released On is reported as Created On. An item must be selected;
                    // on a fresh form Fillvalues selects index 0.
                    if (cmbTransDate.SelectedItem.ToString().Equals("Transmittal Released On"))
                    {
                        sSelectedCriteria += " Transmittal Released On),";
                    }
                    else
                    {
                        sSelectedCriteria += " Transmittal Created On),";
                    }
                }
                else
                {
                    sSelectedvalues += 0 + ",";
                }
                if (chkDocNDBS.Checked)
                {
                    sSelectedCriteria += " Document  Is Not Due But Submitted,";
                    sSelectedvalues += 1 + ",";
                }
                else
                {
                    sSelectedvalues += 0 + ",";
                }
                if (chkIsDelayed.Checked)
                {
                    sSelectedCriteria += " Delayed,";
                    sSelectedvalues += 1 + ",";
                }
                else
                {
                    sSelectedvalues += 0 + ",";
                }
                if (chkCustomProperty.Checked)
                {
                    sSelectedCriteria += " CustomProperties,";
                    sSelectedvalues += 1 + ",";
                }
                else
                {
                    sSelectedvalues += 0 + ",";
                }
                if (chkWFDetails.Checked)
                {
                    sSelectedCriteria += " Workflow Details,";
                    sSelectedvalues += 1 + ",";
                }
                else
                {
                    sSelectedvalues += 0 + ",";
                }
                if (chkShowOldRevision.Checked)
                {
                    sSelectedCriteria += " Show Old Revisions,";
                    sSelectedvalues += 1 + ",";
                }
                else
                {
                    sSelectedvalues += 0 + ",";
                }
                if (chkShowAllRev.Checked)
                {
                    sSelectedCriteria += " Show All Revisions,";
                    sSelectedvalues += 1 + ",";
                }
                else
                {
                    sSelectedvalues += 0 + ",";
                }
                // Ageing Days fills five slots, 9 to 13. Dates are formatted with en-US so the
                // separator is "/", giving yyyy/MM/dd 00:00:00 for the start and 23:59:59 for the
                // end, which covers the whole end day. If a picker's own check box is unticked, an
                // empty date slot followed by 0 is written, so the slot count stays the same.
                if (chkAgeingDays.Checked)
                {
                    sSelectedCriteria += " Ageing Days,";
                    sStartDate = dtpAgeingFrom.Value.ToString("yyyy/MM/dd", System.Globalization.CultureInfo.CreateSpecificCulture("en-US")) + " 00:00:00" ;
                    sEndDate = dtpAgeingToDate.Value.ToString("yyyy/MM/dd", System.Globalization.CultureInfo.CreateSpecificCulture("en-US")) + " 23:59:59" ;
                    sSelectedvalues += 1 + ",";
                    if (dtpAgeingFrom.Checked)
                    {
                        sSelectedvalues += sStartDate + ",";
                        sSelectedvalues += 1 + ",";
                    }
                    else
                    {
                        sSelectedvalues += ",";
                        sSelectedvalues += 0 + ",";
                    }
                    if (dtpAgeingToDate.Checked)
                    {
                        sSelectedvalues += sEndDate + ",";
                        sSelectedvalues += 1 + ",";
                    }
                    else
                    {
                        sSelectedvalues += ",";
                        sSelectedvalues += 0 + ",";
                    }
                }
                else
                {
                    // Five zeros: the Ageing Days flag plus the four date slots. This keeps the
                    // later slots at the same index as when ageing is ticked.
                    sSelectedvalues += 0 + "," + 0 + "," + 0 + "," + 0 + "," + 0 + ",";
                }
                // Slot 14 is written whether or not resubmission is ticked: 1 for Created On, 0
                // otherwise. Its 1/0 meaning is the reverse of slot 19.
                if (cmbTransDate.SelectedItem.ToString().Equals("Transmittal Created On"))
                {
                    sSelectedvalues += 1 + ",";
                }
                else
                {
                    sSelectedvalues += 0 + ",";
                }
                // Slots 15 to 17 are plain flags for previous transmittal revisions, Show Entire
                // WBS and After Ageing Days.
                if (chkShowPrevTransRevisions.Checked)
                {
                    sSelectedCriteria += " Show All Previous Transmittal Revisions,";
                    sSelectedvalues += 1 + ",";
                }
                else
                {
                    sSelectedvalues += 0 + ",";
                }
                if (chkEntireWBS.Checked)
                {
                    sSelectedCriteria += " Show Entire WBS,";
                    sSelectedvalues += 1 + ",";
                }
                else
                {
                    sSelectedvalues += 0 + ",";
                }

                if (chkAfterageingDays.Checked)
                {
                    sSelectedCriteria += " After ageing days,";
                    sSelectedvalues += 1 + ",";
                }
                else
                {
                    sSelectedvalues += 0 + ",";
                }

                // Slots 18 and 19 hold the flag, then 1 for Released On or 0 for Created On. When
                // the box is unticked, both slots are 0.
                if (chkElapsedDaysBasedOn.Checked)
                {
                    sSelectedCriteria += " Elapsed days Based On:";
                    sSelectedvalues += 1 + ",";
                    if (cmbElapsedDaysBaseOn.SelectedItem.ToString().Equals("Transmittal Released On"))
                    {
                        sSelectedCriteria += " Transmittal Released On,";
                        sSelectedvalues += 1 + ",";
                    }
                    else
                    {
                        sSelectedCriteria += " Transmittal Created On,";
                        sSelectedvalues += 0 + ",";
                    }
                }
                else
                {
                    sSelectedvalues += 0 + ",0,";
                }

                // Slots 20 and 21 hold the flag and the raw TxtDays text; the text is also
                // appended to the criteria summary. When the box is unticked, both slots are 0.
                if (chkNoOfDaysAfterRelease.Checked)
                {
                    sSelectedCriteria += " Number of Days After Release:";
                    sSelectedvalues += 1 + ",";
                    sSelectedCriteria += TxtDays.Text + ",";
                    sSelectedvalues += TxtDays.Text + ",";
                }
                else
                {
                    sSelectedvalues += 0 + ",0,";
                }

                // When CompileSQL gives a non-empty result for the list, the last character is
                // dropped. Every branch above ends with a comma, so only that final separator
                // goes; for example, a list ending "0,0," becomes "0,0".
                if (oTools.CompileSQL(sSelectedvalues) != "")
                {
                    sSelectedvalues = sSelectedvalues.Substring(0, sSelectedvalues.Length - 1);
                }

                // Same trimming for the summary, whose last phrase also ends with a comma.
                if (oTools.CompileSQL(sSelectedCriteria) != "")
                {
                    sSelectedCriteria = sSelectedCriteria.Substring(0, sSelectedCriteria.Length - 1);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
                // Runs after success and after the error message, so OK always closes the form.
                Close();
            }
        }

        /// <summary>
        /// Leaves both result fields exactly as the constructor set them.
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
                    oTools.ErrorLog(ex.ToString(), ex.Message, "btnCancel_Click", this.Name, "Reports");
                }
                catch { }
            }
        }

        /// <summary>
        /// Restores the previous selection after the controls exist; by this point the constructor
        /// has already filled the fields.
        /// </summary>
        private void frmSubmissionDetails_Load(object sender, EventArgs e)
        {
            try
            {
                Fillvalues();
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "Reports");
                }
                catch { }
            }
        }

        /// <summary>
        /// Splits the slot list written by btnOK_Click and sets each control by index, in the same
        /// order. Setting Checked to a new value raises that box's CheckedChanged handler, so the
        /// enable, visibility and clearing rules are rebuilt as if the user had clicked. For that
        /// reason, values those handlers clear are restored after them. Any error, such as a list
        /// with too few slots, stops restoring silently, with earlier controls already set.
        /// </summary>
        private void Fillvalues()
        {
            try
            {
                // An empty list means a fresh form. The else branch selects the first item in both
                // combo boxes so btnOK_Click has a selected item to read.
                if (!sSelectedvalues.Equals(string.Empty))
                {
                    string[] ssSelectedvalues = sSelectedvalues.Split(',');
                    if (ssSelectedvalues[0].ToString().Equals("1"))
                    {
                        chkCustomerSchDPS.Checked = true;
                    }
                    else
                    {
                        chkCustomerSchDPS.Checked = false;
                    }

                    // A single-slot list restores only the first box; otherwise slots 1 to 21 are
                    // read by index.
                    if (ssSelectedvalues.Length > 1)
                    {
                        if (ssSelectedvalues[1].ToString().Equals("1"))
                        {
                            chkPendCustApp.Checked = true;
                        }
                        else
                        {
                            chkPendCustApp.Checked = false;
                        }

                        if (ssSelectedvalues[2].ToString().Equals("1"))
                        {
                            chkDocPendingForReSub.Checked = true;
                        }
                        else
                        {
                            chkDocPendingForReSub.Checked = false;
                        }
                        if (ssSelectedvalues[3].ToString().Equals("1"))
                        {
                            chkDocNDBS.Checked = true;
                        }
                        else
                        {
                            chkDocNDBS.Checked = false;
                        }
                        if (ssSelectedvalues[4].ToString().Equals("1"))
                        {
                            chkIsDelayed.Checked = true;
                        }
                        else
                        {
                            chkIsDelayed.Checked = false;
                        }
                        if (ssSelectedvalues[5].ToString().Equals("1"))
                        {
                            chkCustomProperty.Checked = true;
                        }
                        else
                        {
                            chkCustomProperty.Checked = false;
                        }
                        if (ssSelectedvalues[6].ToString().Equals("1"))
                        {
                            chkWFDetails.Checked = true;
                        }
                        else
                        {
                            chkWFDetails.Checked = false;
                        }
                        if (ssSelectedvalues[7].ToString().Equals("1"))
                        {
                            chkShowOldRevision.Checked = true;
                        }
                        else
                        {
                            chkShowOldRevision.Checked = false;
                        }
                        if (ssSelectedvalues[8].ToString().Equals("1"))
                        {
                            chkShowAllRev.Checked = true;
                        }
                        else
                        {
                            chkShowAllRev.Checked = false;
                        }
                        if (ssSelectedvalues[9].ToString().Equals("1"))
                        {
                            chkAgeingDays.Checked = true;
                        }
                        else
                        {
                            chkAgeingDays.Checked = false;
                        }
                        // Dates are parsed back with Convert.ToDateTime, which uses the current
                        // culture, and only non-empty slots 10 and 12 are applied.
                        if (chkAgeingDays.Checked)
                        {
                            if (ssSelectedvalues[10].ToString().Length > 0)
                                dtpAgeingFrom.Value = Convert.ToDateTime(ssSelectedvalues[10].ToString());

                            if (ssSelectedvalues[12].ToString().Length > 0)
                                dtpAgeingToDate.Value = Convert.ToDateTime(ssSelectedvalues[12].ToString());

                            if (ssSelectedvalues[14].ToString().Equals("1"))
                            {
                                cmbTransDate.Text = "Transmittal Created On";
                            }
                            else
                            {
                                cmbTransDate.Text = "Transmittal Released On";
                            }
                        }
                        // Slot 14 is applied whether or not Ageing Days is ticked. Setting Text on
                        // the drop-down list selects the item with that text.
                        if (!chkAgeingDays.Checked)
                        {
                            if (ssSelectedvalues[14].ToString().Equals("1"))
                            {
                                cmbTransDate.Text = "Transmittal Created On";
                            }
                            else
                            {
                                cmbTransDate.Text = "Transmittal Released On";
                            }
                        }
                        if (ssSelectedvalues[15].ToString().Equals("1"))
                        {
                            chkShowPrevTransRevisions.Checked = true;
                        }
                        else
                        {
                            chkShowPrevTransRevisions.Checked = false;
                        }
                        // Set after slots 8 and 15, whose handlers show Show Entire WBS and untick
                        // it, so the restored tick survives.
                        if (ssSelectedvalues[16].ToString().Equals("1"))
                        {
                            chkEntireWBS.Checked = true;
                        }
                        else
                        {
                            chkEntireWBS.Checked = false;
                        }

                        // Slots 17, 18 and 20 come after slot 1, because the Pending With Customer
                        // handler unticks these three boxes whenever it changes.
                        if (ssSelectedvalues[17].ToString().Equals("1"))
                        {
                            chkAfterageingDays.Checked = true;
                        }
                        else
                        {
                            chkAfterageingDays.Checked = false;
                        }

                        if (ssSelectedvalues[18].ToString().Equals("1"))
                        {
                            chkElapsedDaysBasedOn.Checked = true;
                        }
                        else
                        {
                            chkElapsedDaysBasedOn.Checked = false;
                        }
                        // 1 selects Released On and anything else Created On, matching the 1/0
                        // written for slot 19.
                        if (ssSelectedvalues[19].ToString().Equals("1"))
                        {
                            cmbElapsedDaysBaseOn.Text = "Transmittal Released On";

                        }
                        else
                        {
                            cmbElapsedDaysBaseOn.Text = "Transmittal Created On";
                        }

                        if (ssSelectedvalues[20].ToString().Equals("1"))
                        {
                            chkNoOfDaysAfterRelease.Checked = true;
                        }
                        else
                        {
                            chkNoOfDaysAfterRelease.Checked = false;
                        }
                        // The text is restored after the tick because ticking the box runs its
                        // handler, which empties TxtDays.
                        if (chkNoOfDaysAfterRelease.Checked)
                        {
                            TxtDays.Text = ssSelectedvalues[21].ToString();
                        }

                    }

                }
                else
                {
                    cmbTransDate.SelectedIndex = 0;
                    cmbElapsedDaysBaseOn.SelectedIndex = 0;

                }
            }
            catch (Exception)
            {
            }
            finally
            {
            }
        }

        /// <summary>
        /// Not Due But Submitted disables Workflow Details while ticked; unlike most handlers here
        /// it has no try block.
        /// </summary>
        private void chkDocNDBS_CheckedChanged(object sender, EventArgs e)
        {
            if (chkDocNDBS.Checked == true)
            {
                chkWFDetails.Enabled = false;
            }
            else
            {
                chkWFDetails.Enabled = true;
            }
        }

        /// <summary>
        /// Same pattern as the Show All Revisions handler. While previous transmittal revisions are
        /// shown, Show All Revisions, Show Old Revisions and Workflow Details are disabled, and
        /// Show Entire WBS is shown unticked.
        /// </summary>
        private void chkShowPrevTransRevisions_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (chkShowPrevTransRevisions.Checked)
                {
                    chkShowAllRev.Enabled = false;
                    chkShowOldRevision.Enabled = false;
                    chkWFDetails.Enabled = false;
                    chkEntireWBS.Visible = true;
                    chkEntireWBS.Checked = false;
                }
                else
                {
                    if (chkShowAllRev.Enabled == false)
                    {
                        chkShowAllRev.Enabled = true;
                    }
                    if (chkShowOldRevision.Enabled == false)
                    {
                        chkShowOldRevision.Enabled = true;
                    }
                    chkWFDetails.Enabled = true;
                    chkEntireWBS.Visible = false;
                    chkEntireWBS.Checked = false;
                }
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "chkShowAllRev_CheckedChanged", this.Name, "Reports");
                }
                catch { }
            }
        }

        /// <summary>
        /// Keeps the elapsed-days basis combo enabled only while its box is ticked.
        /// </summary>
        private void chkElapsedDaysBasedOn_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (chkElapsedDaysBasedOn.Checked == false)
                {
                    cmbElapsedDaysBaseOn.Enabled = false;
                }
                if (chkElapsedDaysBasedOn.Checked == true)
                {
                    cmbElapsedDaysBaseOn.Enabled = true;
                }

            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "chkDocPendingForReSub_CheckedChanged", this.Name, "Reports");
                }
                catch { }
            }

        }

        /// <summary>
        /// The three sub-options are unticked on every change, before Enabled is set, so none stays
        /// ticked while disabled or carries over when re-enabled. Each untick runs that box's own
        /// handler, which empties TxtDays and may re-enable a sibling box.
        /// </summary>
        private void chkPendCustApp_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                chkAfterageingDays.Checked = false;
                chkNoOfDaysAfterRelease.Checked = false;
                chkElapsedDaysBasedOn.Checked = false;
                if (chkPendCustApp.Checked == true)
                {
                    chkAfterageingDays.Enabled = true;
                    chkNoOfDaysAfterRelease.Enabled = true;
                    chkElapsedDaysBasedOn.Enabled = true;

                }
                else
                {
                    chkAfterageingDays.Enabled = false;
                    chkNoOfDaysAfterRelease.Enabled = false;
                    chkElapsedDaysBasedOn.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "chkPendCustApp_CheckedChanged", this.Name, "Reports");
                }
                catch { }
            }
        }

        /// <summary>
        /// Number of Days After Release and After Ageing Days exclude each other through Enabled.
        /// TxtDays is emptied on both transitions and is enabled only while this box is ticked.
        /// </summary>
        private void chkNoOfDaysAfterRelease_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if(chkNoOfDaysAfterRelease.Checked ==true)
                {
                    TxtDays.Text = "";
                    TxtDays.Enabled = true;
                    chkAfterageingDays.Enabled = false;
                        
                }
                else 
                {
                    TxtDays.Text = "";
                    TxtDays.Enabled = false;
                    chkAfterageingDays.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "chkPendCustApp_CheckedChanged", this.Name, "Reports");
                }
                catch { }
            }
        }

        /// <summary>
        /// Counterpart of the days handler: ticking disables Number of Days After Release, and
        /// TxtDays is emptied either way.
        /// </summary>
        private void chkAfterageingDays_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (chkAfterageingDays.Checked == true)
                {
                    chkNoOfDaysAfterRelease.Enabled = false;
                    TxtDays.Text = "";
                }
                else
                {
                    chkNoOfDaysAfterRelease.Enabled = true;
                    TxtDays.Text = "";
                }
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "chkPendCustApp_CheckedChanged", this.Name, "Reports");
                }
                catch { }
            }
        }

        /// <summary>
        /// Wired to the panel's Paint event; it draws nothing, so only the default painting
        /// happens.
        /// </summary>
        private void panel1_Paint(object sender, PaintEventArgs e)
        {

        }
    }
}
