using System;
using System.Collections.Generic;

namespace Agent.Common.Helpers
{
    /// <summary>
    /// Drive and volume names, whose letter case does not matter on Windows.
    /// </summary>
    public class CaselessList : List<String>
    {
        public new bool Remove(String item)
        {
            int index = FindIndex(s => String.Equals(s, item, StringComparison.OrdinalIgnoreCase));
            if (index < 0)
                return false;
            RemoveAt(index);
            return true;
        }
    }
}
