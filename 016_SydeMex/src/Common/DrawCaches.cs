using System.Collections.Generic;
using System.Drawing;

#if CYRITIA_WEB
namespace SydeMex.CyriTia.Common
#else
namespace SydeMex.Common
#endif
{
    /// <summary>
    /// Solid brushes and one-pixel pens shared by the painting code, one per colour. Callers must
    /// not dispose them; ClearALL releases them all.
    /// </summary>
    internal static class DrawCaches
    {
        static readonly Dictionary<int, SolidBrush> FBrushes = new Dictionary<int, SolidBrush>();
        static readonly Dictionary<int, Pen> FPens = new Dictionary<int, Pen>();

        internal static Brush GetBrush(Color AColor)
        {
            lock (FBrushes)
            {
                SolidBrush b;
                if (!FBrushes.TryGetValue(AColor.ToArgb(), out b))
                {
                    b = new SolidBrush(AColor);
                    FBrushes.Add(AColor.ToArgb(), b);
                }
                return b;
            }
        }

        internal static Pen GetPen(Color AColor)
        {
            lock (FPens)
            {
                Pen p;
                if (!FPens.TryGetValue(AColor.ToArgb(), out p))
                {
                    p = new Pen(AColor);
                    FPens.Add(AColor.ToArgb(), p);
                }
                return p;
            }
        }

        internal static void ClearALL()
        {
            lock (FBrushes)
            {
                foreach (SolidBrush b in FBrushes.Values)
                    b.Dispose();
                FBrushes.Clear();
            }
            lock (FPens)
            {
                foreach (Pen p in FPens.Values)
                    p.Dispose();
                FPens.Clear();
            }
        }
    }
}
