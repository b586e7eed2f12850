namespace Shared.Enumerators
{
    public class ControlData
    {
        /// <summary>The kind of database server the program is connected to.</summary>
        public enum DatabaseType
        {
            SQL = 0,
            ORACLE = 1,
        }
    }

    public class ControlSettings
    {
        /// <summary>The viewer a file is opened with; stored as its number in the viewer settings.</summary>
        public enum ViewerSettings
        {
            NONE = -1,
            Native = 0,
            NativeApplication = 1,
            NativeApplication_fromEDMA = 2,
            Native_MS = 3,
            AutoVue = 4,
            Viewone = 5,
            PDF = 6,
            PDFViewer = 7,
            SPIRE = 8,
            SPIREQ = 9,
            ThirdPartyApplication = 10,
            VS = 11,
            WEBBROWSER = 12,
        }

        /// <summary>What the user means to do with the file that is opened (the code passes 0 for read).</summary>
        public enum ViewMode
        {
            Read = 0,
            ViewOnly = 1,
        }
    }

    public class Document
    {
        /// <summary>Bit flags of a document's ASSOCIATION_STATUS; the code only casts them (see StatusCalc).</summary>
        public enum AssoicationStatus
        {
        }

        /// <summary>The kind of object an id belongs to when a mail attachment is opened.</summary>
        public enum DocumentType
        {
            Document = 0,
            Associated_Document = 1,
            File = 2,
        }
    }

    public class ErrorNumbers
    {
        /// <summary>The program's return convention: 1 done, -1 failed.</summary>
        public enum Custom
        {
            Process_Failure = -1,
            Process_Completed = 1,
        }
    }

    public class Mail
    {
        /// <summary>Which outside (non-login) addresses of a mail are also sent out: bit 1 the To list, bit 2 the CC list.</summary>
        [System.Flags]
        public enum ExternalMailList
        {
            None = 0,
            To = 1,
            CC = 2,
        }
    }

    /// <summary>True and false as the program's int results (1 done, -1 failed).</summary>
    public enum Numeric_Values
    {
        iFalse = -1,
        iTrue = 1,
    }

    /// <summary>RECENT_REPORTS.REPORT_TYPE of a generated PDF report; saved result sets carry their report category (0..5).</summary>
    public enum Reports
    {
        PdfMaster = -1,
    }

    /// <summary>
    /// Object kinds of the operation log and the searches, numbered as OPERATION_LOG.OBJECT_TYPE (the object
    /// kind of the operation-log report): the report's SearchObject switches its object kind against these.
    /// Document (one document, as the genealogy search of a task report asks for it) is not an operation-log kind.
    /// </summary>
    public enum Objects
    {
        Documents = 0,
        TasksRegister = 1,
        GenealogyTree = 99,
        DCR = 3,
        DCN = 4,
        Orders = 5,
        Users = 7,
        Transmittal = 8,
        MOM = 9,
        WBS = 10,
        Document = 11,
    }

    /// <summary>The kinds of PDF conversion instance a job can ask for.</summary>
    public enum PDFGenerationInstances
    {
        CUSTOM_REPORT = 1,
    }

    /// <summary>The modules a task search can be opened for.</summary>
    public enum SearchModules
    {
        ActivityProgress = 1,
    }
}
