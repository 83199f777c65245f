using System.Drawing;
using SydeMex.Common;

namespace SydeMex.WinForms.Grid
{
    /// <summary>
    /// The place of the selection and of the scrolled view, remembered by cube address before the
    /// cell set is rebuilt (a drill, a pivot), so both can be put back on the same cells afterwards.
    /// </summary>
    internal class TgMemPosition
    {
        public ICubeAddress Anchor;
        public ICubeAddress Current;
        public ICubeAddress AnchorFix;
        public ICubeAddress CurrentFix;
        public ICubeAddress TopLeftPos;
        public Point AnchorPoint;
        public Point CurrentPoint;
        public Rectangle Selection;
        public TPoint TopLeftCell;
        public TrsTypeRegion FixRegion;
        public TrsTypeRegion DrillArea;
        public Rectangle DrillRect;
        public TPossibleDrillActions Possible;
        public TGridEventType GridEventType;
    }
}
