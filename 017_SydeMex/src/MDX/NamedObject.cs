namespace MDX
{
    /// <summary>A named definition of a query (a calculated member or a named set).</summary>
    internal class NamedObject
    {
        internal string Name;
        internal MDXNode Expression;
    }
}
