using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using Shared;

namespace FileManager
{
    /// <summary>Where a stored file can be read from, and which viewer opens a kind of file.</summary>
    public class FileManager
    {
        private Tools oTools;

        public FileManager(ref Tools oTools)
        {
            this.oTools = oTools;
        }

        /// <summary>
        /// The viewer set up for files with the extension sExtension (".pdf") in eMode: the login's own
        /// VIEWER_SETTINGS row, else the row for everyone (empty LOGIN_NAME). Without a row eViewer keeps the
        /// caller's default. Returns 1, or -1 with the message.
        /// </summary>
        public int GetViewer(string sExtension, Shared.Enumerators.ControlSettings.ViewMode eMode,
            ref Shared.Enumerators.ControlSettings.ViewerSettings eViewer, ref string sErrMsg)
        {
            DataSet oDs = new DataSet();
            Dictionary<string, object> oParameters = new Dictionary<string, object>
            {
                { "@extension", (sExtension ?? string.Empty).ToLowerInvariant() }, { "@mode", (int)eMode }, { "@login", oTools.LoginName },
            };
            if (oTools.QueryWithParameters("SELECT VIEWER, LOGIN_NAME FROM VIEWER_SETTINGS WHERE LOWER(FILE_EXTENSION) = @extension AND VIEW_MODE = @mode"
                + " AND (LOGIN_NAME = @login OR ISNULL(LOGIN_NAME, N'') = N'') ORDER BY LOGIN_NAME DESC", oParameters, ref oDs, ref sErrMsg) != 1)
                return -1;
            if (oDs.Tables[0].Rows.Count > 0)
                eViewer = (Shared.Enumerators.ControlSettings.ViewerSettings)Convert.ToInt32(oDs.Tables[0].Rows[0]["VIEWER"]);
            return 1;
        }

        /// <summary>
        /// Makes the files listed in dsViewers (FILE_ID, ORIGINAL_F_NAME) available to this machine: the files
        /// live in the database's file store, so each is copied out to the cache folder. oDsServerFilePath
        /// gets one row per file (FILE_ID, ORIGINAL_F_NAME, SERVER_ID, FILE_PATH) and iServerId the server
        /// they were read from (0, the database). Returns 1, or -1 with the message.
        /// </summary>
        public int GetFileAvilableServer(DataSet dsViewers, ref DataSet oDsServerFilePath, ref int iServerId, ref string sErrMessage)
        {
            DataTable oDt = new DataTable("FILE_PATHS");
            oDt.Columns.Add("FILE_ID", typeof(int));
            oDt.Columns.Add("ORIGINAL_F_NAME", typeof(string));
            oDt.Columns.Add("SERVER_ID", typeof(int));
            oDt.Columns.Add("FILE_PATH", typeof(string));
            Utilities.DocumentTools oDocTools = new Utilities.DocumentTools(ref oTools);
            foreach (DataRow oDr in dsViewers.Tables[0].Rows)
            {
                int iFileId = Convert.ToInt32(oDr["FILE_ID"]);
                string sName = dsViewers.Tables[0].Columns.Contains("ORIGINAL_F_NAME") ? oDr["ORIGINAL_F_NAME"].ToString() : string.Empty;
                string sFile = sName.Length > 0 ? Path.Combine(Utilities.DocumentTools.CacheFolder(oTools), sName) : string.Empty;
                if (oDocTools.Copy_File(iFileId, ref sFile, ref sErrMessage) != 1)
                    return -1;
                oDt.Rows.Add(iFileId, Path.GetFileName(sFile), 0, sFile);
            }
            oDsServerFilePath = new DataSet();
            oDsServerFilePath.Tables.Add(oDt);
            iServerId = 0;
            return 1;
        }
    }
}
