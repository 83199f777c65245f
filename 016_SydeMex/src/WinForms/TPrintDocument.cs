/*
 * Adds preview feedback to printing. It shows a wait cursor while the export runs, refreshes the
 * preview's menu state after both begin and end, and passes the final page count to the preview
 * once printing ends.
 */
using System.Drawing.Printing;
using System.Runtime.CompilerServices;

namespace SydeMex.WinForms
{
  using System.Windows.Forms;
  internal class TPrintDocument : TPrintDocumentOnly
  {

    [MethodImpl(MethodImplOptions.NoInlining)]
    public TPrintDocument(
       TOLAPExportBase AOLAPExport, TOLAPPreview AGridReport)
       : base (AOLAPExport)
    {
      FreportView = AGridReport;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnBeginPrint(PrintEventArgs e)
    {
      Cursor.Current = Cursors.WaitCursor;
      base.OnBeginPrint(e);
      this.FreportView.InitMenuState();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnEndPrint(PrintEventArgs e)
    {
      base.OnEndPrint(e);
      // CountPages reads the export's count, which the begin step recomputed.
      this.FreportView.SetPageCount(CountPages);
      this.FreportView.InitMenuState();
      Cursor.Current = Cursors.Default;
    }

    TOLAPPreview FreportView;
  }
}
