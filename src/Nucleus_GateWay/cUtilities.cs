using Shared;

namespace Nucleus_GateWay
{
    /// <summary>The gateway's helper calls; the reports create it beside cWebAPI.</summary>
    public class cUtilities
    {
        private Tools oTools;

        public cUtilities(ref Tools oTools)
        {
            this.oTools = oTools;
        }
    }
}
