/*
 * Stores TPossibleDrillActions keyed by string in sorted key order. Its Add keeps the first value
 * for a key and ignores later duplicates instead of throwing as SortedList does.
 */
namespace SydeMex.CyriTia.Web
{
    using SydeMex.CyriTia.Common;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    
    internal class OpenNodesCollection : SortedList<string, TPossibleDrillActions>
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Add(string key, TPossibleDrillActions value)
        {
            if (!base.ContainsKey(key))
            {
                base.Add(key, value);
            }
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public OpenNodesCollection()
        {
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public OpenNodesCollection(int capacity) : 
                base(capacity)
        {
        }
    }
}
