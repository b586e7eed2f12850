using System;
using System.ComponentModel;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace Reports.WrenchReportingService2010
{
    /// <summary>
    /// Web-service client of the report server's ReportService2010 endpoint (SOAP, document/literal).
    /// Url is set by the caller from SERVER_MST.REPORT_SERVICE_URL; Credentials come from the base class.
    /// </summary>
    [DesignerCategory("code")]
    [WebServiceBinding(Name = "ReportingService2010Soap", Namespace = ReportingService2010.sNamespace)]
    public class ReportingService2010 : SoapHttpClientProtocol
    {
        internal const string sNamespace = "http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer";

        public ReportingService2010()
        {
        }

        [SoapDocumentMethod(sNamespace + "/ListChildren", RequestNamespace = sNamespace, ResponseNamespace = sNamespace,
            Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlArray("CatalogItems")]
        public CatalogItem[] ListChildren(string ItemPath, bool Recursive)
        {
            object[] oResults = this.Invoke("ListChildren", new object[] { ItemPath, Recursive });
            return (CatalogItem[])oResults[0];
        }
    }

    /// <summary>
    /// An item of the report server's catalog (report, folder, data source ...).
    /// </summary>
    [Serializable]
    [DesignerCategory("code")]
    [XmlType(Namespace = ReportingService2010.sNamespace)]
    public class CatalogItem
    {
        public string Name { get; set; }

        public string Path { get; set; }

        public string TypeName { get; set; }
    }
}
