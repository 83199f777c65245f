#if CYRITIA_WEB
namespace SydeMex.CyriTia.Web
#else
namespace SydeMex.WinForms
#endif
{
    /// <summary>
    /// A copy of this struct shares the same MemberIDs array, so changing elements through one copy
    /// is visible in the other.
    /// </summary>
    internal struct TCubeDataNumeric
    {
        internal int[] MemberIDs;
        internal double Value;
        internal string FormattedValue;
        internal long LineIdx;
    }

    internal struct TSelection
    {
        public int StartPos;
        public int EndPos;
    }
}
