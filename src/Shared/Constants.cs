using System.Configuration;

namespace Shared
{
    public class Constants
    {
        public static class Tags
        {
            /// <summary>Address of the document viewer server (setting SURL).</summary>
            public static string SURL { get; set; } = ConfigurationManager.AppSettings["SURL"] ?? string.Empty;
        }
    }
}
