/*
 * Hosts a chart zoom panel inside a ToolStrip, either built for a grid or passed in, with
 * auto-sizing off and the zoom shown at construction. It also stores a Hidden flag.
 */
using System.Windows.Forms;
using System.Runtime.CompilerServices;

namespace SydeMex.WinForms.GridChart
{
  internal class TZoomPanel : ToolStripControlHost, IHiddenableItem
  {
    /// <summary>
    /// Only read and written through Hidden.
    /// </summary>
    private bool hiden;

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal TZoomPanel(TChartsInternalGrid AGrid)
      : base(new TChartZoomPanel(AGrid))
    {
      // With AutoSize off, the host keeps the size it is given and does not size itself to the
      // panel.
      this.AutoSize = false;
      ((TChartZoomPanel)Control).ShowZoom();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal TZoomPanel(TChartZoomPanel Panel)
      : base(Panel)
    {
      this.AutoSize = false;
      ((TChartZoomPanel)Control).ShowZoom();
    }        

    public bool Hidden
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return hiden; }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { hiden = value; }
    }

  }
}
