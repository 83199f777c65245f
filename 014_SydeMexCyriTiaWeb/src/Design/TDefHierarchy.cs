using SydeMex.CyriTia.Common;

namespace SydeMex.CyriTia.Web.Design
{
    /// <summary>The time (BI) kinds of the cube editor's hierarchies: None marks a hierarchy that is no time level.</summary>
    internal static class TDefHierarchy
    {
        internal const TBIMembersType None = TBIMembersType.ltNone;
    }
}
