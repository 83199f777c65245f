/*
 * Renders the export into in-memory streams instead of sending it to a printer. For image
 * conversion types, Print drives the print events itself, calling OnBeginPrint and then
 * OnPrintPage for each page. The override draws each page onto a bitmap and saves it in the chosen
 * image format. Other conversion types build an exporter by reflection and keep the memory streams
 * it returns. Results accumulate in FStreams, which nothing here clears.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace SydeMex.WinForms
{
  internal class TPrintDocumentToStream : TPrintDocumentOnly
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public TPrintDocumentToStream(TOLAPExportBase AOLAPExport)
      : base(AOLAPExport)
    {
      FConvertType = TConvertType.ctBMP;
      FStreams = new List<MemoryStream>();
      FResolution = TPrintResolution.pr72;
    }

    internal TPrintResolution Resolution
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return FResolution; }

      [MethodImpl(MethodImplOptions.NoInlining)]
      set { FResolution = value; }
    }

    public TConvertType ConvertType
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return FConvertType; }

      [MethodImpl(MethodImplOptions.NoInlining)]
      set { FConvertType = value; }
    }

    public MemoryStream[] Streams
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        // Returns a new array on each call, but the streams in it are the same objects.
        return FStreams.ToArray();
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Print()
    {
      if (FConvertType.ItsImage == false)
      {
        DoPrintSelfConverting();
        return;
      }

      OnBeginPrint(new PrintEventArgs());
      for (int i = 0; i < CountPages; i++)
      {
        if (PrinterSettings.PrintRange == PrintRange.SomePages)
        {
          if (i < PrinterSettings.FromPage ||
                    i > PrinterSettings.ToPage)
          {
            // The counters start at FromPage, so skipped pages leave them alone.
            continue;
          }
        }

        Rectangle MarginBounds = new Rectangle();
        // AssignSettingDocument stored a landscape paper with its sides swapped, so the bounds
        // swap them back. A landscape 900x600 pixel page gives paper 800x1200 and bounds 1200x800.
        Rectangle PageBounds = OLAPExport.Options.PageOrientation == TPageOrientation.poLandscape
           ? new Rectangle(0, 0, DefaultPageSettings.PaperSize.Height, DefaultPageSettings.PaperSize.Width)
           : new Rectangle(0, 0, DefaultPageSettings.PaperSize.Width, DefaultPageSettings.PaperSize.Height);

        // No Graphics is given here; the OnPrintPage override supplies a bitmap's Graphics before
        // the base draws.
        PrintPageEventArgs e =
           new PrintPageEventArgs(null, MarginBounds, PageBounds, DefaultPageSettings);

        OnPrintPage(e);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void DoPrintSelfConverting()
    {
      BindingFlags bindFlag = BindingFlags.DeclaredOnly |
        BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic |
        BindingFlags.CreateInstance;

      object[] ctor_params = new object[] { OLAPExport.GridG, OLAPExport };
      // CreateInstance with a null member name invokes the TypeCreator constructor that matches
      // the arguments (grid, export).
      TExportBase exp = (TExportBase)FConvertType.TypeCreator.InvokeMember(null, bindFlag, null, null, ctor_params);
      OLAPExport.InitExportToPrint();

      OLAPExport.ExportPrint.ExportBegin();

      Stream[] streams = exp.ExportTo(OLAPExport.ExportPrint.Cells2Dim, OLAPExport.ExportPrint.Composition).ToArray();
      // Only results that are MemoryStreams are kept; other streams are dropped.
      foreach (Stream str in streams)
      {
        MemoryStream memstream = str as MemoryStream;
        if (memstream != null)
        {
          FStreams.Add(memstream);
        }
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnBeginPrint(PrintEventArgs e)
    {
      // The base rebuilds the paper size from the options on each uncancelled run, so the scaling
      // below starts from the unscaled sides.
      base.OnBeginPrint(e);
      if (OLAPExport.Options.Unit == TMeasureUnits.muDot && this.FResolution != TPrintResolution.pr72)
      {
        // Convert.ToInt32 gives the enum's underlying value. If that value were 144, a width of
        // 800 would become 800*144/72 = 1600.
        int koef = Convert.ToInt32(FResolution);
        int width = this.DefaultPageSettings.PaperSize.Width;
        int height = this.DefaultPageSettings.PaperSize.Height;
        this.DefaultPageSettings.PaperSize.Width =
           Convert.ToInt32(width * koef / 72.0f);
        this.DefaultPageSettings.PaperSize.Height =
           Convert.ToInt32(height * koef / 72.0f);
      }
    }


    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnPrintPage(PrintPageEventArgs ppea)
    {
      MemoryStream strm = null;
      try
      {
        strm = new MemoryStream();
        using (Bitmap bmp = new Bitmap(ppea.PageBounds.Width, ppea.PageBounds.Height))
        using (Graphics g = Graphics.FromImage(bmp))
        {
          PrintPageEventArgs ppea1 =
             new PrintPageEventArgs(g,
            ppea.MarginBounds,
            ppea.PageBounds,
            ppea.PageSettings);
          // The base does the page counting and may decide not to draw. The bitmap is still saved
          // and added as a page stream.
          base.OnPrintPage(ppea1);
          bmp.Save(strm, FConvertType.ImageFormat);
        }
        // Rewound so readers start at the beginning of the image.
        strm.Position = 0;
        FStreams.Add(strm);
      }
      catch (Exception ex)
      {
        throw ex;
      }
    }

    TConvertType FConvertType;
    List<MemoryStream> FStreams;
    TPrintResolution FResolution;
  }
}
