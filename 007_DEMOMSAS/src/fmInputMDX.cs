/*
 * A resizable dialog with one multi-line text box for an MDX query. The caller sets or reads the
 * query through MDX around ShowDialog.
 */
using System.Windows.Forms;

namespace DEMO.MSAS
{
  /// <summary>The dialog in which the user types the MDX query the grid shows.</summary>
  public class fmInputMDX : Form
  {
    private readonly TextBox tbMDX;

    public fmInputMDX()
    {
      Text = "Execute MDX query";
      ClientSize = new System.Drawing.Size(520, 240);
      StartPosition = FormStartPosition.CenterParent;
      // AcceptsReturn lets Enter add a new line to the query instead of pressing OK.
      tbMDX = new TextBox { Multiline = true, ScrollBars = ScrollBars.Both, Dock = DockStyle.Fill, AcceptsReturn = true };
      Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
      Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
      FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 34 };
      // The panel flows right to left, so Cancel, added first, sits at the right edge.
      buttons.Controls.Add(cancel);
      buttons.Controls.Add(ok);
      Controls.Add(tbMDX);
      Controls.Add(buttons);
      AcceptButton = ok;
      CancelButton = cancel;
    }

    public string MDX
    {
      get { return tbMDX.Text; }
      set { tbMDX.Text = value; }
    }
  }
}
