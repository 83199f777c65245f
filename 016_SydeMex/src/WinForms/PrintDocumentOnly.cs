/*
 * Prints the OLAP grid through the export engine. The constructor and OnBeginPrint turn the export
 * options into page settings, and OnBeginPrint then runs the export to learn the page count.
 * OnPrintPage hands each page to the export's PrintPage while tracking which page comes next.
 * Printing is cancelled when the grid is inactive or has no cell set. TPrintPreviewControl is a
 * preview control that can take focus.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Windows.Forms;
using System;
using System.Runtime.CompilerServices;

namespace SydeMex.WinForms
{
  internal class TPrintPreviewControl : PrintPreviewControl
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public TPrintPreviewControl()
    {
      // Marks the control selectable so it can receive focus.
      SetStyle(ControlStyles.Selectable, true);
    }
  }

  internal class TPrintDocumentOnly : PrintDocument
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public TPrintDocumentOnly(TOLAPExportBase AOLAPExport)
    {
      FExport = AOLAPExport;
      AOLAPExport.Options.Selection = Rectangle.Empty;
      FGrid = FExport.GridG;
      if (FGrid == null)
      {
        new System.ArgumentNullException("Grid not assigned!");
      }
      AssignSettingDocument(AOLAPExport);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void AssignSettingDocument(TOLAPExportBase a)
    {
      TExportOptions options = a.Options;
      this.DocumentName = options.Title;
      FPageSettings = new PageSettings(this.PrinterSettings);
      // Pixel sizes are scaled by 100/75 into PaperSize units, which are hundredths of an inch, so
      // 600 pixels become 600*100/75 = 800. Multiplying first leaves integer truncation to the
      // final division only.
      int Width = options.SizePageInPixels.Width * 100 / 75;
      int Height = options.SizePageInPixels.Height * 100 / 75;
      TPageOrientation PageOrientation = options.PageOrientation;
      // The paper is given upright and Landscape turns it, so a landscape page swaps the two
      // sides back. Landscape below is set from the same option, so keep both in
      // step.
      if (PageOrientation == TPageOrientation.poLandscape)
      {
        int tmp = Width;
        Width = Height;
        Height = tmp;
      }

      PaperSize papersize = new PaperSize("internal", Width, Height);
      this.FPageSettings.PaperSize = papersize;

      TPageOrientation Orientation = options.PageOrientation;

      this.FPageSettings.Landscape = (Orientation == TPageOrientation.poLandscape);
      this.FPageSettings.Margins = TExportCommon.MarginTo100Inches(options.PagePadding, options.Unit);

      this.DefaultPageSettings = FPageSettings;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnBeginPrint(PrintEventArgs e)
    {
      // Both checks only set Cancel, so base.OnBeginPrint still runs and sees the cancel, and the
      // export is not run.
      if (!FGrid.Active)
      {
        e.Cancel = true;
      }

      TCellSet source = FGrid.CellSet;
      if (source == null)
      {
        e.Cancel = true;
      }

      if (e.Cancel)
      {
        base.OnBeginPrint(e);
        return;
      }

      // Settings are rebuilt from the current options and the export is run before the page count
      // is read, since CountPage comes from that run.
      AssignSettingDocument(this.FExport);
      this.FExport.InitExportToPrint();
      this.FExport.ExportPrint.Export();
      this.FCountPage = FExport.ExportPrint.CountPage;
      // Page counting starts at FromPage for a range, and at the first page (0) for all pages (the
      // print dialog leaves FromPage as the last range set it).
      this.fActiveToPrint = FPageSettings.PrinterSettings.PrintRange == PrintRange.AllPages ? 0 : FPageSettings.PrinterSettings.FromPage;

      base.OnBeginPrint(e);
    }

    internal int PageNumber
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return fActiveToPrint; }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected void CalcedPageCountOnPrint()
    {
      // Advances the next page index and uses up one page of the remaining count. OnPrintPage
      // calls it once per page, after recording PrintedPage.
      this.fActiveToPrint++;
      this.FCountPage--;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnPrintPage(PrintPageEventArgs ppea)
    {
      PrinterSettings ps = ppea.PageSettings.PrinterSettings;
      PrintRange prt = ps.PrintRange;
      bool doPrint = true;
      // CurrentPage is handled the same way as SomePages. With FromPage 2, ToPage 3 and five
      // pages, the counter starts at 2. The first call prints 2, advances to 3 and asks for more.
      // The second prints 3 and advances to 4, which is past ToPage, so it prints and stops.
      if (prt == PrintRange.SomePages || prt == System.Drawing.Printing.PrintRange.CurrentPage)
      {
        // After the increment, fActiveToPrint - 1 is this page. Pages below FromPage are skipped,
        // and the run stops once ToPage or the document's last page has been printed; a page
        // past the last is not drawn.
        this.PrintedPage = this.fActiveToPrint;
        CalcedPageCountOnPrint();

        if (this.fActiveToPrint - 1 < ps.FromPage)
        {
          ppea.HasMorePages = true;
          doPrint = false;
        }

        if (this.fActiveToPrint > ps.ToPage || this.fActiveToPrint >= this.CountPages)
        {
          ppea.HasMorePages = false;
          if (this.fActiveToPrint - 1 > ps.ToPage || this.fActiveToPrint > this.CountPages)
          {
            doPrint = false;
          }
        }
        else
        {
          ppea.HasMorePages = true;
        }
      }
      else
      {
        // For all pages, HasMorePages follows the remaining count. With 3 pages the count goes 2,
        // 1, 0, so the third page ends the run.
        this.PrintedPage = this.fActiveToPrint;
        CalcedPageCountOnPrint();
        ppea.HasMorePages = (this.FCountPage > 0);
      }

      if (doPrint)
      {
        FExport.ExportPrint.PrintPage(this, ppea);
        base.OnPrintPage(ppea);
      }
    }

    public int PrintedPage { get;set; }
    /// <summary>
    /// Read from the export each time, unlike FCountPage, which OnPrintPage counts down.
    /// </summary>
    public int CountPages
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return this.FExport.ExportPrint.CountPage;}
    }


    TCustomOLAPControl FGrid;
    TOLAPExportBase FExport;
    System.Drawing.Printing.PageSettings FPageSettings;
    int FCountPage;
    int fActiveToPrint;

    public TOLAPExportBase OLAPExport
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return FExport; }
    }
  }

}
