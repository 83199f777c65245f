using System.Drawing;

namespace SydeMex.Common
{
    /// <summary>
    /// The lines of a 3-D border. Each side holds its colours from the outermost line inwards;
    /// All, when set, gives the same lines to every side and wins over the per-side arrays.
    /// </summary>
    public class TLines3D
    {
        private Color[] FLeft;
        private Color[] FTop;
        private Color[] FRight;
        private Color[] FBottom;
        private readonly Color[] FAll;

        /// <summary>
        /// No lines: the border is drawn without 3-D lines.
        /// </summary>
        public TLines3D()
        {
        }

        public TLines3D(Color[] ALeft, Color[] ATop, Color[] ARight, Color[] ABottom)
        {
            FLeft = ALeft;
            FTop = ATop;
            FRight = ARight;
            FBottom = ABottom;
        }

        public TLines3D(Color[] AAll)
        {
            FAll = AAll;
        }

        public Color[] All
        {
            get { return FAll; }
        }

        public Color[] Left
        {
            get { return FAll ?? FLeft; }
        }

        public Color[] Top
        {
            get { return FAll ?? FTop; }
        }

        public Color[] Right
        {
            get { return FAll ?? FRight; }
        }

        public Color[] Bottom
        {
            get { return FAll ?? FBottom; }
        }

        /// <summary>
        /// Swaps left with right and top with bottom, so a raised border looks sunken (a pressed button).
        /// </summary>
        public void SwapLines()
        {
            Color[] c = FLeft;
            FLeft = FRight;
            FRight = c;
            c = FTop;
            FTop = FBottom;
            FBottom = c;
        }

        private static bool SameColors(Color[] A, Color[] B)
        {
            if (A == B) return true;
            if (A == null || B == null || A.Length != B.Length) return false;
            for (int i = 0; i < A.Length; i++)
                if (A[i].ToArgb() != B[i].ToArgb()) return false;
            return true;
        }

        private static int HashColors(Color[] A)
        {
            int h = 0;
            if (A != null)
                foreach (Color c in A) h = h * 31 + c.ToArgb();
            return h;
        }

        public override bool Equals(object obj)
        {
            TLines3D l = obj as TLines3D;
            if (l == null) return false;
            return SameColors(FAll, l.FAll) && SameColors(FLeft, l.FLeft) && SameColors(FTop, l.FTop)
                && SameColors(FRight, l.FRight) && SameColors(FBottom, l.FBottom);
        }

        public override int GetHashCode()
        {
            return HashColors(FAll) ^ HashColors(FLeft) ^ (HashColors(FTop) << 1) ^ (HashColors(FRight) << 2) ^ (HashColors(FBottom) << 3);
        }
    }
}
