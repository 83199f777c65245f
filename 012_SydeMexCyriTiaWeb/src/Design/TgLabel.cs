using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

// Moved out of 012 TrsTreeNote.cs: the label of the cube editors, compiled into the web library
// (012's folder) and the WinForms library (017's cube editor) with the namespace the build chooses.
#if CYRITIA_WEB
namespace SydeMex.CyriTia.Web.Design {
#else
namespace SydeMex.WinForms.Desktop {
#endif
  [ToolboxItem(false)]
  public class TgLabel : Label {
    bool FWrapText;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public TgLabel() {
      SetStyle(ControlStyles.ResizeRedraw, true);
    }

    [Category("Appearance")]
    public bool WrapText {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get {
        return FWrapText;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set {
        FWrapText = value;
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override Size GetPreferredSize(Size proposedSize) {
      Size LSize = base.GetPreferredSize(proposedSize);
      if (!FWrapText) return LSize;
      Graphics LGraph = this.CreateGraphics();
      // Requires a parent. For example, a parent 300 wide with a margin of 3 on each side and no
      // padding gives 294.
      int LWidth = Parent.Width - Margin.Size.Width - Padding.Size.Width;
      StringFormat Format = StringFormat.GenericTypographic;
      // Trailing spaces count toward the measured size.
      Format.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;
      Size LTextSize = LGraph.MeasureString(this.Text, this.Font, LWidth, Format).ToSize();
      LSize = new Size(LWidth, LTextSize.Height);
      // One extra line height, measured on a space, is added below the wrapped text as slack.
      Size LOneLetterSize = LGraph.MeasureString(" ", this.Font, 100, Format).ToSize();
      LSize.Height += Margin.Size.Height + Padding.Size.Height + LOneLetterSize.Height;
      return LSize;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnPaint(PaintEventArgs e) {
      Graphics g = e.Graphics;
      Rectangle LRect = ClientRectangle;
      g.FillRectangle(new SolidBrush(BackColor), LRect);
      StringFormat Format = StringFormat.GenericTypographic;
      Format.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;
      Format.Alignment = StringAlignment.Near;
      // Text is drawn into the client rectangle, so it wraps at the control's width.
      g.DrawString(Text, Font, new SolidBrush(ForeColor), LRect, Format);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnTextChanged(EventArgs e) {
      base.OnTextChanged(e);
      GetPreferredSize(new Size(this.Width, this.Height));
    }
  }
}
