using System.Collections.Generic;

namespace Nucleus_GateWay.Utilities
{
    /// <summary>A request to the program's web API: the session token and the filter of the rows asked for.</summary>
    public class DataRequest
    {
        public object Token { get; set; }
        public List<FilterCriteria> filterCriteria { get; set; }
    }

    /// <summary>
    /// One condition of a request's filter: PROPERTY (a column, as the API's query names it) compared with
    /// PROPERTY_VALUE by OPERATOR (1 =, 9 &gt;=, 10 &lt;=, 13 contains); DATA_TYPE 0 number, 1 text, 2 date;
    /// CONDITION_START1 joins it to the conditions before ("AND", "OR").
    /// </summary>
    public class FilterCriteria
    {
        public string CONDITION_START1 { get; set; }
        public string PROPERTY { get; set; }
        public string PROPERTY_VALUE { get; set; }
        public int OPERATOR { get; set; }
        public int DATA_TYPE { get; set; }
    }

    /// <summary>The answer of the web API: the (renewed) token, the rows, and how the processing went.</summary>
    public class DataResponse
    {
        public object Token { get; set; }
        public object DataList { get; set; }
        public List<ProcessDetail> ProcessDetails { get; set; }
    }

    /// <summary>How one step of a request went: ProcessStatus 1 success, 0 failure.</summary>
    public class ProcessDetail
    {
        public int ProcessStatus { get; set; }
    }
}
