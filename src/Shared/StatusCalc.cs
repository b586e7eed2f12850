using System.Collections.Generic;

namespace Shared
{
    /// <summary>Works with status values that are sums of bit flags (such as ASSOCIATION_STATUS).</summary>
    public static class StatusCalc
    {
        /// <summary>Every value from 0 to iLimit - 1 that has all the bits of iStatus set.</summary>
        public static int[] GetPossibilities(int iStatus, int iLimit)
        {
            List<int> oValues = new List<int>();
            for (int i = 0; i < iLimit; i++)
                if ((i & iStatus) == iStatus) oValues.Add(i);
            return oValues.ToArray();
        }
    }
}
