/*
 * Runs a SQL query given by the caller, shows its rows in a read-only grid and turns the rows the
 * user picks into two public strings. Load fills the grid through FillGrid and then passes the
 * form to CWEIManager.Initialise. Select, reached from the Select button or a double-click on the
 * grid, reads the first column of each selected row. It builds sSelValue, a comma-joined list of
 * values, and sAct, a parenthesised OR of conditions on sFieldName, and then closes the form. If
 * the user cancels or selects nothing, both fields stay empty.
 */
using System;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;

namespace Reports
{
	public class frmDynamicSearch : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Panel panel1;
		private DevExpress.XtraGrid.GridControl grdSearch;
		private DevExpress.XtraGrid.Views.Grid.GridView gvSearch;
        private Button btnSelect;
        private Button btnCancel;


		Shared.Tools oTools = null;
		/// <summary>
		/// SQL run by FillGrid after the "*," prefix is added.
		/// </summary>
		string sQuery = string.Empty;
		/// <summary>
		/// Holds the grid's rows; Select reads the type of the first column from Tables[0], so this
		/// must be filled before Select runs.
		/// </summary>
		DataSet oDsTemp = new DataSet();
		public string sSelValue = string.Empty;
		/// <summary>
		/// 0 turns on multi-row selection in FillGrid; any other value allows one row.
		/// </summary>
		int iIsSingle = 0;
		/// <summary>
		/// Column name placed on the left of each condition in sAct.
		/// </summary>
		string sFieldName = string.Empty;
		public string sAct = string.Empty;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Leaves oTools null and sQuery empty.
		/// </summary>
		public frmDynamicSearch()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
		public frmDynamicSearch(ref Shared.Tools roTools, string sSql, int iSingle, string sField)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			oTools = roTools;
			sQuery = sSql;
			iIsSingle = iSingle;
			sFieldName = sField;
		}
		/// <summary>
		/// Forces single selection and leaves sFieldName empty, so a date row adds no condition to
		/// sAct but still adds its value to sSelValue.
		/// </summary>
		public frmDynamicSearch(ref Shared.Tools roTools, string sSql)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			oTools = roTools;
			sQuery = sSql;
			iIsSingle = 1;
		}

		private void frmDynamicSearch_Load(object sender, System.EventArgs e)
		{
			try
			{
				FillGrid();
				
				Shared.CWEIManager oCWEIManager = null;
				object oThis = null;	
				
				oCWEIManager = new Shared.CWEIManager(ref oTools);
				oThis=this;
				string sMess = string.Empty;
				// The form passes itself by reference to Initialise, along with the file name of
				// the running module and the form name.
				if (oCWEIManager.Initialise(Assembly.GetExecutingAssembly().ManifestModule.Name,this.Name,ref oThis,ref sMess)==1)
				{
				}	
			}
			catch(Exception ex)
			{
				try
				{
					oTools.ErrorLog(ex.ToString(), ex.Message, "frmDynamicSearch_Load", this.Name, "Report");
				}
				catch {}
				MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}
		private void FillGrid()
		{
			string[] oSQLs = new string[1];
			int iRet = 0;
			string sErr = string.Empty;
			try
			{
				oSQLs[0] = "*," + sQuery ;
				iRet = oTools.GetData( oTools.Native, oSQLs, ref oDsTemp, ref sErr );
				// Only a return of 1 counts as success here; any other value shows the message and
				// leaves the grid without data.
				if (iRet != 1 )
				{
					MessageBox.Show("The given query is invalid.", oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}
				
                if (oDsTemp != null && oDsTemp.Tables.Count > 0)
                {
                    grdSearch.DataSource = oDsTemp.Tables[0];
                    if (iIsSingle == 0)
                    {
                        gvSearch.OptionsSelection.MultiSelect = true;
                    }
                    else
                    {
                        gvSearch.OptionsSelection.MultiSelect = false;
                    }
                }
			}
			catch(Exception ex)
			{
				try
				{
					oTools.ErrorLog(ex.ToString(), ex.Message, "FillGrid", this.Name, "Report");
				}
				catch {}
				MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			finally
			{
				oSQLs = null;
			}
		}

		private void btnSelect_Click(object sender, System.EventArgs e)
		{
			try
			{
				Select();
			}
			catch(Exception ex)
			{
				try
				{
					oTools.ErrorLog(ex.ToString(), ex.Message, "btnSelect_Click", this.Name, "Report");
				}
				catch {}
				MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			finally
			{
			}
		}
		private void Select()
		{
			int iRow = gvSearch.FocusedRowHandle;
			string sCurrValue = string.Empty;
            // Selected rows are read from the grid's focused view and not directly from gvSearch.
            int[] iRows = (grdSearch.FocusedView as DevExpress.XtraGrid.Views.Grid.GridView).GetSelectedRows();
			sSelValue = string.Empty;
			string sValue=string.Empty;
			string sWhere = string.Empty;
			// This runs outside the try, so if no table was loaded the exception goes to the
			// calling handler's catch.
			string sDataTypeName = oDsTemp.Tables[0].Columns[0].DataType.Name;

			try
			{
				if (iRows!=null && iRows.Length>0)
				{
					sAct = string.Empty;
					for (int i=0;i<iRows.Length;i++)
					{
						sValue = (grdSearch.FocusedView as DevExpress.XtraGrid.Views.Grid.GridView).GetDataRow(iRows[i])[0].ToString();
						// Blank values are skipped entirely and add nothing to either string.
						if (sValue.Trim().Length>0)
						{
							sWhere = string.Empty;
							if (sDataTypeName.Equals("DateTime"))
							{
								try
								{
									// A date is rewritten as yyyy/MMM/dd with en-US month
									// abbreviations, and the condition covers that whole day from
									// 00:00:00.000 to 23:59:59.000.
									sValue = Convert.ToDateTime(sValue).ToString("yyyy/MMM/dd",System.Globalization.CultureInfo.CreateSpecificCulture("en-US"));
									if (sFieldName.Trim().Length > 0)
									{
										sWhere = sValue;
										sWhere = sFieldName + " BETWEEN  N'" + sWhere + " 00:00:00.000' and N'" + sWhere + " 23:59:59.000' " ;
									}
								}
								catch {}
							}
							else
							{
								// The value goes through oTools.CompileSQL before it is wrapped in
								// N'...'.
								sWhere = sFieldName + "= N'" + oTools.CompileSQL(sValue) + "'";
							}
							if (sWhere.Length > 0)
							{
								// For example, rows A and B with field CODE give sAct "(CODE= N'A'
								// OR CODE= N'B')" and sSelValue "A,B", if CompileSQL returns both
								// values unchanged.
								if (sAct.Length > 0)
									sAct += " OR ";
								sAct += sWhere;
							}
							if (sValue.Trim().Length > 0)
							{
								if (sSelValue.Length > 0)
									sSelValue += ",";
								sSelValue += sValue;
							}
						}
						
					}
					if (sAct.Length > 0)
						sAct = "(" + sAct + ")";
					// The form closes only when at least one row is selected; otherwise it stays
					// open and both strings are empty.
					this.Close();
				}
			}
			catch(Exception ex)
			{
				try
				{
					oTools.ErrorLog(ex.ToString(), ex.Message, "Select", this.Name, "Report");
				}
				catch {}
				MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			finally
			{
				iRows = null;
			}
		
		}

		/// <summary>
		/// A double-click runs the same Select as the button, so both ways give the same strings
		/// and the same close behavior.
		/// </summary>
		private void grdSearch_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			try
			{
				Select();
			}
			catch(Exception ex)
			{
				try
				{
					oTools.ErrorLog(ex.ToString(), ex.Message, "grdSearch_MouseDoubleClick", this.Name, "Report");
				}
				catch {}
				MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			finally
			{
			}
		
		}


        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDynamicSearch));
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnSelect = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.grdSearch = new DevExpress.XtraGrid.GridControl();
            this.gvSearch = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdSearch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvSearch)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnSelect);
            this.panel1.Controls.Add(this.btnCancel);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // btnSelect
            // 
            resources.ApplyResources(this.btnSelect, "btnSelect");
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.UseVisualStyleBackColor = true;
            this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // grdSearch
            // 
            resources.ApplyResources(this.grdSearch, "grdSearch");
            this.grdSearch.MainView = this.gvSearch;
            this.grdSearch.Name = "grdSearch";
            this.grdSearch.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvSearch});
            this.grdSearch.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.grdSearch_MouseDoubleClick);
            // 
            // gvSearch
            // 
            this.gvSearch.GridControl = this.grdSearch;
            this.gvSearch.Name = "gvSearch";
            this.gvSearch.OptionsBehavior.Editable = false;
            this.gvSearch.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gvSearch.OptionsView.ShowAutoFilterRow = true;
            // 
            // frmDynamicSearch
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grdSearch);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmDynamicSearch";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.frmDynamicSearch_Load);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdSearch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvSearch)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion
	}
}
