/*
 * Menu items for conditional-formatting commands, each drawing a small icon of its rule.
 * TOIColorerInfo registers itself with the pool's colorer and, when the command has no image,
 * draws one from the command's action maker. TOIColorerManager previews its rule on the last cells
 * while the mouse hovers and applies it on a click; a right click instead makes it the selected
 * command. TOIColorerRemover adds a resource overlay to the icon and can clone itself.
 */
using SydeMex.Common;
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing;

namespace SydeMex.WinForms.Grid
{
  internal class TOIColorerInfo : TOIColorerItem<Color>
  {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public TOIColorerInfo(TOICellsPool APool, TConditionalCommand ACommand)
      : base(APool, ACommand)
    {
      // Every item, subclasses included, adds itself to the colorer's list during construction,
      // clones too.
      APool.OIColorer.ListOIColorerItems.Add(this);
      if (ACommand.Image == null)
      {
        // When the command carries its own Image this constructor draws nothing.
        Image = DrawBitmap(ACommand.ActionMaker, ACommand.Part);
      }
      ImageScaling = ToolStripItemImageScaling.None;
      ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public Bitmap DrawBitmap(TActionMakerEmpty AAction, double APart)
    {
      Bitmap Result = new Bitmap(24, 24);
      Graphics g = Graphics.FromImage(Result);
      g.InterpolationMode = InterpolationMode.HighQualityBicubic;
      bool HasValue = false;
      Pen P = new Pen(Color.Black);
      SolidBrush SB = new SolidBrush(Color.Black);

      TActionMakerStats ABackColor = AAction as TActionMakerStats;
      if (ABackColor == null)
        return null;

      TOIOptionValueSmoolth ooo = (TOIOptionValueSmoolth)(ABackColor.Options as TOIOptionValueSmoolth);
      // An exact type match: subclasses of TActionMakerMoreSmooth skip this branch.
      if (AAction.GetType() == typeof(TActionMakerMoreSmooth))
      {
        if (ABackColor.ActionType == typeof(TOIActionBackColor))
        {
          HasValue = true;
          // Brush runs from bottom (y 23) to top, so the color for 0 is at the bottom and the
          // color for 1 at the top.
          LinearGradientBrush brsh = new LinearGradientBrush(new Point(0, 23), new Point(0, 0), ooo.ConvertTo(null, 0), ooo.ConvertTo(null, 1));
          brsh.InterpolationColors = TGradientColor.ColorBlend(ooo.Data);
          g.FillRectangle(brsh, new Rectangle(0, 0, 23, 23));
        }
        if (ABackColor.ActionType == typeof(TOIActionForeColor))
        {
          HasValue = true;
          LinearGradientBrush brsh = new LinearGradientBrush(new Point(0, 0), new Point(0, 23), ooo.ConvertTo(null, 0), ooo.ConvertTo(null, 1));
          brsh.InterpolationColors = TGradientColor.ColorBlend(ooo.Data);
          // Fore-color rules show a "T" painted with the gradient, top to bottom.
          g.DrawString("T", SystemFonts.DefaultFont, brsh, 4, 4, StringFormat.GenericTypographic);
        }
        if (ABackColor.ActionType == typeof(TOIActionBar))
        {
          HasValue = true;
          Color[] Colors = ooo.Data;
          LinearGradientBrush brsh = null;
          // Three stacked rectangles, each filled with the full gradient and outlined in black.
          TRectUsial r = new TRectUsial(0, 0, 18, 6);
          brsh = new LinearGradientBrush(r.Location, r.RBCorner, Colors[0], Colors[Colors.Length - 1]);
          brsh.InterpolationColors = TGradientColor.ColorBlend(ooo.Data);
          g.FillRectangle(brsh, r.RectSharp);
          g.DrawRectangle(Pens.Black, r.RectSharp);
          r = new TRectUsial(0, 8, 10, 15);
          brsh = new LinearGradientBrush(r.Location, r.RBCorner, Colors[0], Colors[Colors.Length - 1]);
          brsh.InterpolationColors = TGradientColor.ColorBlend(ooo.Data);
          g.FillRectangle(brsh, r.RectSharp);
          g.DrawRectangle(Pens.Black, r.RectSharp);
          r = new TRectUsial(0, 16, 23, 23);
          brsh = new LinearGradientBrush(r.Location, r.RBCorner, Colors[0], Colors[Colors.Length - 1]);
          brsh.InterpolationColors = TGradientColor.ColorBlend(ooo.Data);
          g.FillRectangle(brsh, r.RectSharp);
          g.DrawRectangle(Pens.Black, r.RectSharp);
        }
      }
      // Matches actions whose direct base class is TActionMakerOrder; deeper subclasses skip this
      // branch.
      if (AAction.GetType().BaseType == typeof(TActionMakerOrder))
      {
        HasValue = true;
        g.DrawLine(Pens.Black, new Point(2, 0), new Point(2, 22));
        g.DrawLine(Pens.Black, new Point(0, 24), new Point(22, 24));
        GraphicsPath gr = new GraphicsPath();
        // Nine points traced as a closed curve form a hump from x 3 to x 23 over a baseline at y
        // 20.
        Point[] pts = new Point[] { new Point(3, 20), new Point(7, 15), new Point(9, 9), new Point(10, 4), new Point(13, 1), new Point(16, 4), new Point(17, 9), new Point(19, 15), new Point(23, 20) };
        gr.AddCurve(pts);
        gr.CloseFigure();
        Region rg = new Region(gr);
        Region rgMore, rgLess;
        rgMore = rgLess = null;
        int[] xs = null;
        if (AAction.GetType() == typeof(TActionMakerBelowThan))
        {
          // Split x grows with the command's Part: with Part 0.5, 3 + 3 + 14 * 0.5 = 13; the
          // region left of it, from the curve's start, is highlighted.
          xs = new int[] { Convert.ToInt32(3 + pts[0].X + 14 * Command.Part) };
          rgMore = new Region(TCommon.RectangleLTRB(pts[0].X, 0, xs[0], pts[0].Y));
        }
        if (AAction.GetType() == typeof(TActionMakerMoreThan))
        {
          xs = new int[] { Convert.ToInt32(3 + pts[0].X + 14 * Command.Part) };
          // Same split as above, but the highlighted region runs from the split to the curve's
          // right end at x 23.
          rgMore = new Region(TCommon.RectangleLTRB(xs[0], 0, pts[pts.Length - 1].X, pts[0].Y));
        }
        if (AAction.GetType() == typeof(TActionMakerBelowAver))
        {
          // The average rules ignore Part and split at the fixed x 13, 3 + 3 + 7.
          xs = new int[] { Convert.ToInt32(3 + pts[0].X + 7) };
          rgMore = new Region(TCommon.RectangleLTRB(xs[0], 0, pts[pts.Length - 1].X, pts[0].Y));
        }
        if (AAction.GetType() == typeof(TActionMakerMoreAver))
        {
          xs = new int[] { Convert.ToInt32(3 + pts[0].X + 7) };
          rgMore = new Region(TCommon.RectangleLTRB(xs[0], 0, pts[pts.Length - 1].X, pts[0].Y));
        }
        if (AAction.GetType() == typeof(TActionMakerNearAver))
        {
          // A band centred on x 13 whose half-width is 7 * Part: with Part 0.5 the edges are 9.5
          // and 16.5, which Convert.ToInt32 rounds to even, giving 10 and 16.
          xs = new int[] { Convert.ToInt32(13 - 7 * Command.Part), Convert.ToInt32(13 + 7 * Command.Part) };
          rgMore = new Region(TCommon.RectangleLTRB(xs[0], 0, xs[1], pts[0].Y));
        }
        if (AAction.GetType() == typeof(TActionMakerFarAver))
        {
          xs = new int[] { Convert.ToInt32(13 - 7 * Command.Part), Convert.ToInt32(13 + 7 * Command.Part) };
          rgMore = new Region(TCommon.RectangleLTRB(xs[0], 0, xs[1], pts[0].Y));
          // Complement turns the band into the part of the curve outside it, so the
          // far-from-average rule highlights both tails.
          rgMore.Complement(gr);
        }
        if (rgMore != null)
        {
          // Clipping to the curve keeps the highlight inside the hump; the remainder of the hump
          // becomes rgLess.
          rgMore.Intersect(gr);
          rgLess = new Region(gr);
          rgLess.Exclude(rgMore);

          // The highlighted part takes the color for 0 and the rest the color for 1.
          g.FillRegion(new SolidBrush(ooo.ConvertTo(null, 0)), rgMore);
        }
        if (rgLess != null)
          g.FillRegion(new SolidBrush(ooo.ConvertTo(null, 1)), rgLess);
        if (xs != null)
        {
          // Each split line is drawn from y 1 to y 21 to mark the threshold.
          foreach (int i in xs)
            g.DrawLine(Pens.Black, i, 1, i, 21);
        }
        // The outline is drawn last so fills do not cover it.
        g.DrawPath(Pens.Black, gr);
      }
      if (!HasValue)
        return null;
      return Result;
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal virtual void Assign(object ASource)
    {
      TOIColorerInfo s = ASource as TOIColorerInfo;
      if (s == null)
        return;
      this.Text = s.Text;
      this.ItemIndex = s.ItemIndex;
      this.Command = s.Command;
    }
    
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected override void Close()
    {
      base.Close();
    }
  
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Dispose()
    {
      // Close runs before the base Dispose, in that order.
      Close();
      base.Dispose();
    }

  }

  /// <summary>
  /// Command item that previews its rule while hovered and applies it when clicked.
  /// </summary>
  internal class TOIColorerManager : TOIColorerInfo
  {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public TOIColorerManager(TOICellsPool APool, TConditionalCommand ACommand)
      : base(APool, ACommand)
    {
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected override void OnMouseEnter(EventArgs e)
    {
      // Hover switches the grid into cell-choosing mode and adds this command's rules to the last
      // cells as a live preview.
      this.Pool.OIColorer.Grid.GridState = TrsGridState.ChooseCell;
      this.Pool.AddRulesToLast(Command);
      base.OnMouseEnter(e);
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected override void OnMouseLeave(EventArgs e)
    {
      // Undoes the hover preview; it relies on each leave following an enter, since it removes
      // from the last cells whatever rules were added most recently.
      this.Pool.OIColorer.Grid.GridState = TrsGridState.None;
      this.Pool.RemoveRulesFromLast();
      base.OnMouseLeave(e);
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected override void OnMouseDown(MouseEventArgs e)
    {
      if (e.Button == MouseButtons.Right)
      {
        // A right click selects this command in the colorer options instead of applying it; the
        // parent strip is repainted to show the new selection.
        this.Pool.OIColorer.ColorerOptions.SelectedCommand = Command;
        if (this.Parent != null)
          this.Parent.Invalidate();
      }
      else
      {
        // Any other button applies the rule to the last cells, passing the item's text.
        this.Pool.ApplyActionToLast(this, this.Text);
      }
      base.OnMouseDown(e);
    }
  }

  /// <summary>
  /// Command item whose icon carries an extra overlay drawn on top of the generated image.
  /// </summary>
  internal class TOIColorerRemover : TOIColorerInfo
  {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public TOIColorerRemover(TOICellsPool APool, TConditionalCommand ACommand)
      : base(APool, ACommand)
    {
      // The overlay is drawn only when the base constructor produced an icon.
      if (Image != null)
      {
        Graphics g = Graphics.FromImage(Image);
        // The resource bitmap is drawn into the icon's top-right area, 10x10 at (15, 1).
        g.DrawImage(TCommon.GetResBitmap("delgroup"), new Rectangle(15, 1, 10, 10));
      }
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal object Clone()
    {
      // The new remover is built on the same pool and command, so it also registers itself in the
      // pool's colorer list; Assign then copies text, index and command.
      TOIColorerRemover Result = new TOIColorerRemover(Pool, Command);
      Result.Assign(this);
      return Result;
    }

  }
}
