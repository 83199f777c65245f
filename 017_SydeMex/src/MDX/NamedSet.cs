namespace MDX
{
    /// <summary>A named set defined in a query.</summary>
    internal class NamedSet : NamedObject
    {
    }
}
