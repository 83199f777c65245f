namespace MDX
{
    /// <summary>The set of one axis of a query.</summary>
    internal class MDXAxisNode : MDXNode
    {
        internal MDXNode Set;
        internal int Axis;
    }
}
