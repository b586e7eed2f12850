/*
 * Sends a request to the web API and turns its row list into a table. Post serializes the request
 * to JSON, posts it through WebClient to the address in the shared Tools object plus the route,
 * and deserializes the answer into the response type. ConvertDataListToDataSet then takes a
 * DataList of deserialized name/value objects and builds a one-table DataSet from it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Net;
using System.Text;
using System.Web.Script.Serialization;
using Shared;

namespace Nucleus_GateWay
{
    /// <summary>
    /// Calls the program's web API: posts a request as JSON to the API's address (setting WebAPIURL) plus the
    /// route, and reads the JSON answer.
    /// </summary>
    public class cWebAPI
    {
        private Tools oTools;

        public cWebAPI(ref Tools oTools)
        {
            this.oTools = oTools;
        }

        /// <summary>Posts oRequest to the route sRoute ("Security/GetSecuirtyOperationLog") and returns the answer.</summary>
        public TResponse Post<TRequest, TResponse>(string sRoute, TRequest oRequest)
        {
            string sBase = oTools.WebAPIURL;
            if (string.IsNullOrEmpty(sBase))
                throw new Exception("The address of the web API (setting WebAPIURL) is not set.");
            // Raising MaxJsonLength keeps large row lists from failing the serializer's default
            // length limit.
            JavaScriptSerializer oSerializer = new JavaScriptSerializer { MaxJsonLength = int.MaxValue };
            using (WebClient oClient = new WebClient { Encoding = Encoding.UTF8 })
            {
                oClient.Headers[HttpRequestHeader.ContentType] = "application/json";
                string sAnswer = oClient.UploadString(sBase.TrimEnd('/') + "/" + sRoute.TrimStart('/'), "POST", oSerializer.Serialize(oRequest));
                return oSerializer.Deserialize<TResponse>(sAnswer);
            }
        }

        /// <summary>The rows of an answer's DataList (a list of name/value objects) as one table; null when there is no list.</summary>
        public DataSet ConvertDataListToDataSet(object DataList)
        {
            IEnumerable oRows = DataList as IEnumerable;
            // A string is excluded because it is also an IEnumerable, of its characters.
            if (oRows == null || DataList is string)
                return null;
            DataTable oDt = new DataTable("Table");
            List<IDictionary<string, object>> oItems = new List<IDictionary<string, object>>();
            foreach (object oItem in oRows)
            {
                IDictionary<string, object> oValues = oItem as IDictionary<string, object>;
                if (oValues == null) continue;
                oItems.Add(oValues);
                foreach (KeyValuePair<string, object> oPair in oValues)
                {
                    // The first non-null value of a key fixes the column's type; nested
                    // dictionaries or collections get text columns.
                    if (oPair.Value == null) continue;
                    if (!oDt.Columns.Contains(oPair.Key))
                        oDt.Columns.Add(oPair.Key, oPair.Value is IDictionary || oPair.Value is ICollection ? typeof(string) : oPair.Value.GetType());
                }
            }
            // Keys whose values are null in every row still need a column, so they get text
            // columns.
            foreach (IDictionary<string, object> oValues in oItems)
                foreach (string sKey in oValues.Keys)
                    if (!oDt.Columns.Contains(sKey)) oDt.Columns.Add(sKey, typeof(string));
            foreach (IDictionary<string, object> oValues in oItems)
            {
                DataRow oDr = oDt.NewRow();
                foreach (KeyValuePair<string, object> oPair in oValues)
                {
                    DataColumn oColumn = oDt.Columns[oPair.Key];
                    // A value whose type differs from the column is converted through its text;
                    // e.g. "7" in an Int32 column becomes 7, and text that does not convert
                    // throws.
                    oDr[oColumn] = oPair.Value == null ? DBNull.Value
                        : oColumn.DataType == oPair.Value.GetType() ? oPair.Value : Convert.ChangeType(oPair.Value.ToString(), oColumn.DataType);
                }
                oDt.Rows.Add(oDr);
            }
            DataSet oDs = new DataSet();
            oDs.Tables.Add(oDt);
            return oDs;
        }
    }
}
