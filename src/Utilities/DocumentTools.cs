using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using Shared;

namespace Utilities
{
    /// <summary>
    /// The program's file store: every stored file has a FILE_INDEX row (FILE_ID, FILE_TYPE, ORIGINAL_F_NAME)
    /// and its bytes in FILE_CONTENT under the same FILE_ID. Calls return 1 on success and -1 with the
    /// message in the error string.
    /// </summary>
    public class DocumentTools
    {
        private Tools oTools;

        public DocumentTools(ref Tools oTools)
        {
            this.oTools = oTools;
        }

        /// <summary>When true, View opens files with iUser_Viewer instead of the viewer set up for the extension.</summary>
        public bool IsviewerSet { get; set; }

        /// <summary>The viewer (a ControlSettings.ViewerSettings value) that View uses when IsviewerSet.</summary>
        public int iUser_Viewer { get; set; }

        /// <summary>The folder where files are copied out to be viewed.</summary>
        internal static string CacheFolder(Tools oTools)
        {
            return Path.Combine(Convert.ToString(oTools.LocalUserAppDataPath), "Cache");
        }

        /// <summary>Stores the file sFilePath as a new file of the given type; iFileID receives its FILE_ID.</summary>
        public int Add_File(ref int iFileID, string sFilePath, ref string sMsg, Shared.NucleusEnumerators.Document.DocumentType eType)
        {
            try
            {
                byte[] bContent = File.ReadAllBytes(sFilePath);
                DataSet oDs = new DataSet();
                if (oTools.QueryWithParameters("SELECT ISNULL(MAX(FILE_ID), 0) + 1 AS NEXT_ID FROM FILE_INDEX", null, ref oDs, ref sMsg) != 1)
                    return -1;
                int iNewID = Convert.ToInt32(oDs.Tables[0].Rows[0]["NEXT_ID"]);
                DataTable oDtIndex = new DataTable("FILE_INDEX");
                oDtIndex.Columns.Add("FILE_ID", typeof(int));
                oDtIndex.Columns.Add("FILE_TYPE", typeof(int));
                oDtIndex.Columns.Add("ORIGINAL_F_NAME", typeof(string));
                oDtIndex.Rows.Add(iNewID, (int)eType, Path.GetFileName(sFilePath));
                DataSet oDsIndex = new DataSet();
                oDsIndex.Tables.Add(oDtIndex);
                if (oTools.BulkCopy(oDsIndex, null, null, "FILE_INDEX", ref sMsg) != 1)
                    return -1;
                // The content goes in after the index row; when it fails the index row is taken out again.
                if (oTools.BulkCopy(ContentSet(iNewID, bContent), null, null, "FILE_CONTENT", ref sMsg) != 1)
                {
                    string sIgnore = string.Empty;
                    Remove_File(iNewID, ref sIgnore);
                    return -1;
                }
                iFileID = iNewID;
                return 1;
            }
            catch (Exception ex)
            {
                return Failed(ex, "Add_File", ref sMsg);
            }
        }

        /// <summary>Puts the content of sFilePath (and its name) in place of the stored file iFileID.</summary>
        public int Replace_File(int iFileID, string sFilePath, ref string sMessage)
        {
            try
            {
                byte[] bContent = File.ReadAllBytes(sFilePath);
                DataSet oDs = new DataSet();
                if (oTools.QueryWithParameters("UPDATE FILE_INDEX SET ORIGINAL_F_NAME = @name WHERE FILE_ID = @id",
                    new Dictionary<string, object> { { "@name", Path.GetFileName(sFilePath) }, { "@id", iFileID } }, ref oDs, ref sMessage) != 1)
                    return -1;
                string[] sBefore = { "DELETE FROM FILE_CONTENT WHERE FILE_ID = " + iFileID };
                return oTools.BulkCopy(ContentSet(iFileID, bContent), sBefore, null, "FILE_CONTENT", ref sMessage) == 1 ? 1 : -1;
            }
            catch (Exception ex)
            {
                return Failed(ex, "Replace_File", ref sMessage);
            }
        }

        /// <summary>Deletes the stored file iFileId.</summary>
        public int Remove_File(int iFileId, ref string sMessageCode)
        {
            string[] sSQL = { "DELETE FROM FILE_CONTENT WHERE FILE_ID = " + iFileId, "DELETE FROM FILE_INDEX WHERE FILE_ID = " + iFileId };
            string[] sOut = new string[2];
            return oTools.ExecuteSQL(oTools.Native, sSQL, ref sOut, ref sMessageCode) == 1 ? 1 : -1;
        }

        /// <summary>
        /// Writes the stored file iFileID to sFile. An empty sFile, or one naming a folder, gets the stored
        /// name in that folder (the cache folder when empty), and sFile comes back as the path written.
        /// </summary>
        public int Copy_File(int iFileID, ref string sFile, ref string sErrMsg)
        {
            try
            {
                DataSet oDs = new DataSet();
                if (oTools.QueryWithParameters("SELECT FI.ORIGINAL_F_NAME, FC.CONTENT FROM FILE_INDEX FI INNER JOIN FILE_CONTENT FC ON FC.FILE_ID = FI.FILE_ID WHERE FI.FILE_ID = @id",
                    new Dictionary<string, object> { { "@id", iFileID } }, ref oDs, ref sErrMsg) != 1)
                    return -1;
                if (oDs.Tables.Count == 0 || oDs.Tables[0].Rows.Count == 0)
                    throw new Exception("The file " + iFileID + " is not in the file store.");
                DataRow oDr = oDs.Tables[0].Rows[0];
                if (string.IsNullOrEmpty(sFile))
                    sFile = Path.Combine(CacheFolder(oTools), oDr["ORIGINAL_F_NAME"].ToString());
                else if (Directory.Exists(sFile))
                    sFile = Path.Combine(sFile, oDr["ORIGINAL_F_NAME"].ToString());
                string sFolder = Path.GetDirectoryName(Path.GetFullPath(sFile));
                if (!Directory.Exists(sFolder))
                    Directory.CreateDirectory(sFolder);
                File.WriteAllBytes(sFile, oDr["CONTENT"] == DBNull.Value ? new byte[0] : (byte[])oDr["CONTENT"]);
                return 1;
            }
            catch (Exception ex)
            {
                return Failed(ex, "Copy_File", ref sErrMsg);
            }
        }

        /// <summary>Opens the local file sFullFilePath in its viewer (iUser_Viewer when IsviewerSet, else the one set up for its extension).</summary>
        public int View(string sFullFilePath, ref string sErrMessage)
        {
            try
            {
                if (!File.Exists(sFullFilePath))
                    throw new Exception("File not found: " + sFullFilePath);
                Shared.Enumerators.ControlSettings.ViewerSettings eViewer = Shared.Enumerators.ControlSettings.ViewerSettings.NativeApplication;
                if (IsviewerSet)
                    eViewer = (Shared.Enumerators.ControlSettings.ViewerSettings)iUser_Viewer;
                else if (new FileManager.FileManager(ref oTools).GetViewer(Path.GetExtension(sFullFilePath), Shared.Enumerators.ControlSettings.ViewMode.Read, ref eViewer, ref sErrMessage) == -1)
                    return -1;
                if (eViewer == Shared.Enumerators.ControlSettings.ViewerSettings.AutoVue)
                {
                    AutoVue.frmJview oViewer = new AutoVue.frmJview(string.Empty, ref oTools);
                    return oViewer.ViewFile(sFullFilePath, ref sErrMessage);
                }
                Process.Start(new ProcessStartInfo(sFullFilePath) { UseShellExecute = true });
                return 1;
            }
            catch (Exception ex)
            {
                return Failed(ex, "View", ref sErrMessage);
            }
        }

        /// <summary>Copies the stored file iFileID to the cache folder and opens it.</summary>
        public int View_File(int iFileID, ref string sErr)
        {
            string sFile = string.Empty;
            if (Copy_File(iFileID, ref sFile, ref sErr) != 1)
                return -1;
            return View(sFile, ref sErr);
        }

        /// <summary>Opens the file of the associated document iDocIdAsso (DOC_INFO_ASSO); sFilepath receives the local copy.</summary>
        public int View_Associated(int iDocIdAsso, ref string sFilepath)
        {
            string sErr = string.Empty;
            DataSet oDs = new DataSet();
            if (oTools.QueryWithParameters("SELECT FILE_ID FROM DOC_INFO_ASSO WHERE DOC_ID_ASSO = @id", new Dictionary<string, object> { { "@id", iDocIdAsso } },
                ref oDs, ref sErr) != 1 || oDs.Tables[0].Rows.Count == 0)
            {
                sFilepath = sErr.Length > 0 ? sErr : "The associated document has no file.";
                return -1;
            }
            string sFile = string.Empty;
            if (Copy_File(Convert.ToInt32(oDs.Tables[0].Rows[0]["FILE_ID"]), ref sFile, ref sErr) != 1 || View(sFile, ref sErr) != 1)
            {
                sFilepath = sErr;
                return -1;
            }
            sFilepath = sFile;
            return 1;
        }

        /// <summary>
        /// Copies the stored file iFileId to the cache folder and opens it in the PDF viewer of the system; the copy
        /// is a file of the user's own, so bReadOnly and bAllowDownLoad change nothing here.
        /// </summary>
        public int ViewinPDFViewer(int iFileId, bool bReadOnly, bool bAllowDownLoad, ref string sErrMessage)
        {
            string sFile = string.Empty;
            if (Copy_File(iFileId, ref sFile, ref sErrMessage) != 1)
                return -1;
            try
            {
                Process.Start(new ProcessStartInfo(sFile) { UseShellExecute = true });
                return 1;
            }
            catch (Exception ex)
            {
                return Failed(ex, "ViewinPDFViewer", ref sErrMessage);
            }
        }

        /// <summary>eType when iId is an object of that kind (associated document, stored file or document), else -1.</summary>
        public Shared.Enumerators.Document.DocumentType GetDocumentType(int iId, Shared.Enumerators.Document.DocumentType eType)
        {
            string sSql;
            switch (eType)
            {
                case Shared.Enumerators.Document.DocumentType.Associated_Document:
                    sSql = "SELECT COUNT(*) AS N FROM DOC_INFO_ASSO WHERE DOC_ID_ASSO = @id"; break;
                case Shared.Enumerators.Document.DocumentType.File:
                    sSql = "SELECT COUNT(*) AS N FROM FILE_INDEX WHERE FILE_ID = @id"; break;
                default:
                    sSql = "SELECT COUNT(*) AS N FROM DOC_INFO WHERE IDOC_ID = @id"; break;
            }
            DataSet oDs = new DataSet();
            string sErr = string.Empty;
            if (oTools.QueryWithParameters(sSql, new Dictionary<string, object> { { "@id", iId } }, ref oDs, ref sErr) == 1 && Convert.ToInt32(oDs.Tables[0].Rows[0]["N"]) > 0)
                return eType;
            return (Shared.Enumerators.Document.DocumentType)(-1);
        }

        /// <summary>1 when an active PDF conversion instance of the given kind is registered (PDF_GENERATION_INSTANCES), else 0 with a message.</summary>
        public int CheckPDFConversionInstance(Shared.Enumerators.PDFGenerationInstances eInstance, ref string sErrMsg)
        {
            DataSet oDs = new DataSet();
            if (oTools.QueryWithParameters("SELECT COUNT(*) AS N FROM PDF_GENERATION_INSTANCES WHERE INSTANCE_TYPE = @type AND IS_ACTIVE = 1",
                new Dictionary<string, object> { { "@type", (int)eInstance } }, ref oDs, ref sErrMsg) != 1)
                return -1;
            if (Convert.ToInt32(oDs.Tables[0].Rows[0]["N"]) > 0)
                return 1;
            sErrMsg = "No PDF conversion instance is running for " + eInstance + ".";
            return 0;
        }

        private static DataSet ContentSet(int iFileID, byte[] bContent)
        {
            DataTable oDt = new DataTable("FILE_CONTENT");
            oDt.Columns.Add("FILE_ID", typeof(int));
            oDt.Columns.Add("CONTENT", typeof(byte[]));
            oDt.Rows.Add(iFileID, bContent);
            DataSet oDs = new DataSet();
            oDs.Tables.Add(oDt);
            return oDs;
        }

        private int Failed(Exception ex, string sMethod, ref string sErr)
        {
            sErr = ex.Message;
            try { oTools.ErrorLog(ex.ToString(), ex.Message, sMethod, "DocumentTools", "Utilities"); }
            catch { }
            return -1;
        }
    }
}
