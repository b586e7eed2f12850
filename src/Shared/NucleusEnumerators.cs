namespace Shared.NucleusEnumerators
{
    /// <summary>The data sources a Tools data member can be pointed at.</summary>
    public enum IWDataSource
    {
        Native = 0,
    }
}
