using System;
using System.Collections.Generic;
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

        protected override string[] SaveTemplate(string sName, int iFileId, List<DataRow> oRows)
        {
            List<string> oSql = new List<string>();
            oSql.Add("INSERT INTO REPORT_TEMPLATE_MASTER (TEMPLATE_ID, TEMPLATE_NAME, TEMPLATE_FILE_ID, LAST_EDITED_BY, LAST_EDITED_ON) SELECT ISNULL(MAX(TEMPLATE_ID), 0) + 1, N'"
                + oTools.CompileSQL(sName) + "', " + iFileId + ", N'" + oTools.CompileSQL(oTools.LoginName) + "', GETDATE() FROM REPORT_TEMPLATE_MASTER");
            foreach (DataRow oDr in oRows)
                oSql.Add("INSERT INTO REPORT_TEMPLATE_MAPPING (TEMPLATE_ID, FIELD_NAME, FIELD_DESC, SHEET_NAME_XL, TARGET_LOCATION, DETAIL_SECTION) SELECT TEMPLATE_ID, "
                    + SqlText(oDr, "FIELD_NAME") + ", " + SqlText(oDr, "FIELD_DESC") + ", " + SqlText(oDr, "SHEET_NAME_XL") + ", " + SqlText(oDr, "TARGET_LOCATION") + ", "
                    + SqlText(oDr, "DETAIL_SECTION") + " FROM REPORT_TEMPLATE_MASTER WHERE TEMPLATE_FILE_ID = " + iFileId);
            return oSql.ToArray();
        }
    }
}
