/*
 * Menu item that stands for one color scheme and shows a 24x24 preview of it. The preview is a
 * left-to-right gradient taken from the first gradient the colorer options list for that scheme.
 */
using SydeMex.Common;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace SydeMex.WinForms.Grid
{
  [TypeConverter(typeof(TOIColorerChemsTypeConverter))]
  internal class TOIColorerChems : ToolStripMenuItem
  {
    private TColorSchemes _Chem;
    private TOIColorer _Colorer;
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public TOIColorerChems(TOIColorer AColorer, string AText, TColorSchemes AChem)
    {
      _Colorer = AColorer;
      base.Text = AText;
      _Chem = AChem;
      // DrawImage reads _Colorer, so _Colorer must be set before this call.
      Image = DrawImage(AChem);
      // No scaling keeps the 24x24 preview at its drawn size.
      base.ImageScaling = ToolStripItemImageScaling.None;
      base.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private Image DrawImage(TColorSchemes AChem)
    {
      List<TGradientColor> l = _Colorer.ColorerOptions.GetList(AChem);
      // A scheme with no gradients gets no image rather than an empty bitmap.
      if (l.Count == 0)
        return null;
      Bitmap Result = new Bitmap(24, 24);
      Graphics g = Graphics.FromImage(Result);
      LinearGradientBrush brsh = new LinearGradientBrush(new Point(0, 0), new Point(24, 0), l[0].From, l[0].To);
      // InterpolationColors replaces the two-color From/To blend, so every stop of the gradient
      // shows, not only its ends.
      brsh.InterpolationColors = TGradientColor.ColorBlend(l[0].Data);
      g.FillRectangle(brsh, new Rectangle(0, 0, 24, 24));
      return Result;
    }

    
  }
}
