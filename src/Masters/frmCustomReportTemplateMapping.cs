using System;
using System.Data;
using Shared;

namespace Masters
{
    /// <summary>
    /// Sets up a new custom report template: REPORT_TEMPLATE_MASTER (name, template file) and its
    /// REPORT_TEMPLATE_MAPPING rows. oDs is the caller's list of templates (TEMPLATE_NAME); a name in it
    /// cannot be used again.
    /// </summary>
    public class frmCustomReportTemplateMapping : frmTemplateMapping
    {
        private readonly DataSet oDsTemplates;

        public frmCustomReportTemplateMapping(ref Tools oTools, ref DataSet oDs)
            : base(ref oTools, "Custom Report Template", new[] { "FIELD_NAME", "FIELD_DESC", "SHEET_NAME_XL", "TARGET_LOCATION", "DETAIL_SECTION" },
                new[] { "Field Name", "Field Description", "Sheet", "Target Cell", "Detail Section" })
        {
            oDsTemplates = oDs;
        }

        protected override Shared.NucleusEnumerators.Document.DocumentType FileType
        {
            get { return Shared.NucleusEnumerators.Document.DocumentType.Reports; }
        }

        protected override string CheckName(string sName)
        {
            if (oDsTemplates != null && oDsTemplates.Tables.Count > 0 && oDsTemplates.Tables[0].Columns.Contains("TEMPLATE_NAME"))
                foreach (DataRow oDr in oDsTemplates.Tables[0].Rows)
                    if (string.Equals(oDr["TEMPLATE_NAME"].ToString().Trim(), sName, StringComparison.OrdinalIgnoreCase))
                        return "A template named '" + sName + "' already exists.";
            return string.Empty;
        }

        protected override string KeyColumn { get { return "TEMPLATE_ID"; } }

        protected override string MappingTable { get { return "REPORT_TEMPLATE_MAPPING"; } }

        protected override DataTable HeaderRow(int iTemplateId, string sName, int iFileId)
        {
            DataTable oDt = new DataTable("REPORT_TEMPLATE_MASTER");
            oDt.Columns.Add("TEMPLATE_ID", typeof(int));
            oDt.Columns.Add("TEMPLATE_NAME", typeof(string));
            oDt.Columns.Add("TEMPLATE_FILE_ID", typeof(int));
            oDt.Columns.Add("LAST_EDITED_BY", typeof(string));
            oDt.Columns.Add("LAST_EDITED_ON", typeof(DateTime));
            string sNow = string.Empty, sErr = string.Empty;
            oTools.GetDate(ref sNow, ref sErr);
            oDt.Rows.Add(iTemplateId, sName, iFileId, oTools.LoginName, sNow.Length > 0 ? Convert.ToDateTime(sNow) : DateTime.Now);
            return oDt;
        }
    }
}
