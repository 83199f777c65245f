using System.Collections.Generic;

namespace MDX
{
    /// <summary>A node holding a list of nodes of one kind.</summary>
    internal class MDXListNode<T> : MDXNode where T : MDXNode
    {
        internal List<T> Items = new List<T>();
    }
}
