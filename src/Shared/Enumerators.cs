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
}
