using Shared;

namespace LevelManager
{
    /// <summary>The genealogy level module's entry; the reports create it before asking for a genealogy.</summary>
    public class LevelTools
    {
        private Tools oTools;

        public LevelTools(ref Tools oTools)
        {
            this.oTools = oTools;
        }
    }
}
