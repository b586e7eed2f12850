// Stand-in for the report server's SOAP web service (ReportService2010 endpoint of the report server).
// A local HTTP service that answers the SOAP calls that the Reports proxy (Reports.WrenchReportingService2010)
// makes, from a folder of report files: each file is a report, each sub-folder a folder of the catalog.
// Usage: ReportServer.exe [ReportFolder] [Prefix]   (defaults from appSettings ReportFolder and Prefix)
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml;
using System.Xml.Linq;

namespace ReportServerStandIn
{
    internal static class Program
    {
        private const string sSoapNs = "http://schemas.xmlsoap.org/soap/envelope/";
        private const string sRsNs = "http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer";

        private static int Main(string[] args)
        {
            string sFolder = args.Length > 0 ? args[0] : ConfigurationManager.AppSettings["ReportFolder"];
            string sPrefix = args.Length > 1 ? args[1] : ConfigurationManager.AppSettings["Prefix"];
            if (string.IsNullOrEmpty(sFolder) || string.IsNullOrEmpty(sPrefix))
            {
                Console.Error.WriteLine("Usage: ReportServer.exe ReportFolder Prefix (or appSettings ReportFolder and Prefix)");
                return 2;
            }
            sFolder = Path.GetFullPath(sFolder);
            if (!Directory.Exists(sFolder))
            {
                Console.Error.WriteLine("Report folder not found: " + sFolder);
                return 2;
            }

            HttpListener oListener = new HttpListener();
            oListener.Prefixes.Add(sPrefix);
            oListener.Start();
            Console.WriteLine("Report server listening on " + sPrefix + " for " + sFolder);

            while (true)
            {
                HttpListenerContext oContext = oListener.GetContext();
                try
                {
                    Answer(oContext, sFolder);
                }
                catch (Exception er)
                {
                    Console.Error.WriteLine(er.ToString());
                }
            }
        }

        private static void Answer(HttpListenerContext oContext, string sFolder)
        {
            XElement xResponse;
            int iStatus = 200;
            try
            {
                // A GET, such as a request for the service description, gets a fault here, whereas
                // the real ReportService2010 endpoint answers it with its WSDL.
                if (oContext.Request.HttpMethod != "POST")
                    throw new SoapFault("Client", "Only SOAP POST requests are answered.");

                XDocument xRequest;
                using (StreamReader oReader = new StreamReader(oContext.Request.InputStream, Encoding.UTF8))
                    xRequest = XDocument.Load(oReader);

                XElement xBody = xRequest.Root.Element(XName.Get("Body", sSoapNs));
                XElement xCall = xBody == null ? null : xBody.Elements().FirstOrDefault();
                if (xCall == null)
                    throw new SoapFault("Client", "The request has no SOAP body.");

                Console.WriteLine(xCall.Name.LocalName);
                switch (xCall.Name.LocalName)
                {
                    case "ListChildren":
                        xResponse = ListChildren(sFolder,
                            (string)xCall.Element(XName.Get("ItemPath", sRsNs)),
                            (bool?)xCall.Element(XName.Get("Recursive", sRsNs)) ?? false);
                        break;
                    default:
                        // Only ListChildren is answered; every other ReportService2010 method,
                        // such as GetItemType, gets a client fault, unlike the real service.
                        throw new SoapFault("Client", "The report server stand-in does not answer " + xCall.Name.LocalName + ".");
                }
            }
            catch (Exception er)
            {
                iStatus = 500;
                SoapFault oFault = er as SoapFault;
                // The detail element stays empty, whereas the real report server puts an error
                // code such as rsItemNotFound in it.
                xResponse = new XElement(XName.Get("Fault", sSoapNs),
                    new XElement("faultcode", "soap:" + (oFault == null ? "Server" : oFault.Code)),
                    new XElement("faultstring", er.Message),
                    new XElement("detail"));
            }

            XDocument xEnvelope = new XDocument(
                new XElement(XName.Get("Envelope", sSoapNs), new XAttribute(XNamespace.Xmlns + "soap", sSoapNs),
                    new XElement(XName.Get("Body", sSoapNs), xResponse)));
            byte[] bBody;
            using (MemoryStream oStream = new MemoryStream())
            {
                using (XmlWriter oWriter = XmlWriter.Create(oStream, new XmlWriterSettings { Encoding = new UTF8Encoding(false) }))
                    xEnvelope.Save(oWriter);
                bBody = oStream.ToArray();
            }
            oContext.Response.StatusCode = iStatus;
            oContext.Response.ContentType = "text/xml; charset=utf-8";
            oContext.Response.ContentLength64 = bBody.Length;
            oContext.Response.OutputStream.Write(bBody, 0, bBody.Length);
            oContext.Response.OutputStream.Close();
        }

        // ListChildren(ItemPath, Recursive): the files and sub-folders of the folder that ItemPath names.
        private static XElement ListChildren(string sFolder, string sItemPath, bool bRecursive)
        {
            string sItemFolder = sFolder;
            string sPath = (sItemPath ?? string.Empty).Trim('/');
            if (sPath.Length > 0)
                sItemFolder = Path.Combine(sFolder, sPath.Replace('/', Path.DirectorySeparatorChar));
            if (!Directory.Exists(sItemFolder))
                throw new SoapFault("Client", "The item '" + sItemPath + "' cannot be found.");

            List<XElement> lstItems = new List<XElement>();
            AddChildren(lstItems, sItemFolder, sPath.Length > 0 ? "/" + sPath : string.Empty, bRecursive);

            return new XElement(XName.Get("ListChildrenResponse", sRsNs),
                new XElement(XName.Get("CatalogItems", sRsNs), lstItems));
        }

        private static void AddChildren(List<XElement> lstItems, string sDir, string sParentPath, bool bRecursive)
        {
            foreach (string sSubDir in Directory.GetDirectories(sDir).OrderBy(s => s, StringComparer.OrdinalIgnoreCase))
            {
                string sName = Path.GetFileName(sSubDir);
                lstItems.Add(CatalogItem(sName, sParentPath + "/" + sName, "Folder"));
                if (bRecursive)
                    AddChildren(lstItems, sSubDir, sParentPath + "/" + sName, true);
            }
            foreach (string sFile in Directory.GetFiles(sDir).OrderBy(s => s, StringComparer.OrdinalIgnoreCase))
            {
                string sName = Path.GetFileNameWithoutExtension(sFile);
                // Every file is listed as a Report and every sub-folder as a Folder, whereas the
                // real catalog also holds types such as DataSource and Resource.
                lstItems.Add(CatalogItem(sName, sParentPath + "/" + sName, "Report"));
            }
        }

        private static XElement CatalogItem(string sName, string sPath, string sTypeName)
        {
            // Only Name, Path and TypeName are sent, whereas the real CatalogItem also carries an
            // ID, dates, creator and more.
            return new XElement(XName.Get("CatalogItem", sRsNs),
                new XElement(XName.Get("Name", sRsNs), sName),
                new XElement(XName.Get("Path", sRsNs), sPath),
                new XElement(XName.Get("TypeName", sRsNs), sTypeName));
        }

        private class SoapFault : Exception
        {
            public SoapFault(string sCode, string sMessage) : base(sMessage)
            {
                Code = sCode;
            }

            public string Code { get; }
        }
    }
}
