using System;

namespace SydeMex.Common
{
    /// <summary>
    /// Corner radiuses of a rounded rectangle, in pixels; a corner with radius 0 is square.
    /// </summary>
    public class TRadiuses
    {
        public TRadiuses()
        {
        }

        public TRadiuses(int ARadius)
            : this(ARadius, ARadius, ARadius, ARadius)
        {
        }

        public TRadiuses(int ALeftTop, int ARightTop, int ALeftBottom, int ARightBottom)
        {
            LeftTop = ALeftTop;
            RightTop = ARightTop;
            LeftBottom = ALeftBottom;
            RightBottom = ARightBottom;
        }

        /// <summary>
        /// A copy of ASource; a null source gives square corners.
        /// </summary>
        public TRadiuses(TRadiuses ASource)
        {
            if (ASource == null) return;
            LeftTop = ASource.LeftTop;
            RightTop = ASource.RightTop;
            LeftBottom = ASource.LeftBottom;
            RightBottom = ASource.RightBottom;
        }

        public int LeftTop { get; set; }
        public int RightTop { get; set; }
        public int LeftBottom { get; set; }
        public int RightBottom { get; set; }

        /// <summary>
        /// The larger radius of the two left corners.
        /// </summary>
        public int MaxLeft
        {
            get { return Math.Max(LeftTop, LeftBottom); }
        }

        /// <summary>
        /// The larger radius of the two right corners.
        /// </summary>
        public int MaxRight
        {
            get { return Math.Max(RightTop, RightBottom); }
        }

        /// <summary>
        /// The corners whose radius is above 0.
        /// </summary>
        public TCornersRound CornersRound
        {
            get
            {
                TCornersRound r = TCornersRound.crNone;
                if (LeftTop > 0) r |= TCornersRound.crLeftTop;
                if (RightTop > 0) r |= TCornersRound.crRightTop;
                if (LeftBottom > 0) r |= TCornersRound.crLeftBottom;
                if (RightBottom > 0) r |= TCornersRound.crRightBottom;
                return r;
            }
        }

        public override bool Equals(object obj)
        {
            TRadiuses r = obj as TRadiuses;
            if (r == null) return false;
            return r.LeftTop == LeftTop && r.RightTop == RightTop && r.LeftBottom == LeftBottom && r.RightBottom == RightBottom;
        }

        public override int GetHashCode()
        {
            return LeftTop ^ (RightTop << 8) ^ (LeftBottom << 16) ^ (RightBottom << 24);
        }

        public override string ToString()
        {
            return string.Format("{0}; {1}; {2}; {3}", LeftTop, RightTop, LeftBottom, RightBottom);
        }
    }
}
