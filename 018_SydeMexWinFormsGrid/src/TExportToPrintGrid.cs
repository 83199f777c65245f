/*
 * Prints an already composed export page by page through a print document, drawing each stored
 * page's elements with GDI+ and applying conditional formatting when ShowExport is on. PrintPage
 * relies on state filled elsewhere: Composition supplies the page count, and PDFdoc supplies the
 * page elements, indexed by the document's PrintedPage. Rectangle elements carry their TCell in
 * Tag and receive backgrounds and format overlays. Text elements carry ISettings in Tag, which
 * supply the text, color and font; the element itself gives the rectangle.
 */
using System.Collections.Generic;

using System.Data.OleDb;

using System.Drawing;
using System.Drawing.Printing;
using System.Drawing.Drawing2D;

using System.Windows.Forms;

using System.Runtime.CompilerServices;


namespace SydeMex.WinForms.Grid {
    internal class TExportToPrintGrid : TExportToPrintBase {

         private TOLAPGrid GetGrid {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return (TOLAPGrid)Grid;
            }
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TExportToPrintGrid(TCustomOLAPControl AGrid, TOLAPExportBase AOLAPExport) :
            base(AGrid, AOLAPExport) {


        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override void ExportSuffix() {

            base.ExportSuffix();

            
            // Clears the export-time maxima and minima after the base suffix has run, as
            // TExportToImage does.
            if (OLAPGrid != null && GetGrid.OLAPGridSettings.ConditionalFormat.ShowExport)
                GetGrid.InternalGridInner.OIColorer.MaxMinFroGridReset();
            

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override void PrintPage(TPrintDocumentOnly ADoc, PrintPageEventArgs Appea) {

            // A value of -1 marks the first page of a print run, so the page count, counter, scale
            // and page size are captured once. For example, a page 850 units wide over a
            // PDFPageWidth of 595 gives a magnification of about 1.43.
            if (_Magnification == -1)
            {
                _PageCount = Composition.ItemsCount;
                _PageCurrent = 0;
                _Magnification = (float)Appea.PageBounds.Width / (float)PDFPageWidth;
                printwidth = Appea.PageBounds.Width;
                printheight = Appea.PageBounds.Height;
            }

            Graphics Gr = Appea.Graphics;

            pdfPage A = null;
            // With no composed items there is nothing to print, so the job is cancelled before any
            // drawing.
            if (Composition.ItemsCount > 0)
            {
                A = PDFdoc[ADoc.PrintedPage];
            }
            else
            {
                Appea.Cancel = true;
                return;
            }
            // The whole page is filled with the export background first, so every element draws
            // over it.
            Gr.FillRectangle(SydeMex.Common.DrawCaches.GetBrush(Options.Background), Appea.PageBounds);

            OnExportPrefixHandler();
            foreach (var item in A.elements)
            {
                // One element may be both text and rectangle, since the two casts are independent.
                // Text from the text part is drawn last, after any background.
                TPDFText RE = item as TPDFText;

                TCellView StylesRE = null;
                SydeMex.Common.ISettings Standard = null;

                rectangleElement currElement = item as rectangleElement;
                Rectangle rGDI = Rectangle.Empty;
                Color ForeColor = Color.Transparent;
                string Text = string.Empty;
                Font X = null;
                if (RE != null)
                {
                    // Text, color and font come from the ISettings stored in the element's Tag;
                    // TE2GDI converts the element to a rectangle and the settings to a Font.
                    Standard = ((pdfElement)RE).Tag as SydeMex.Common.ISettings;
                    Text = ((textElement)RE).content;
                    ForeColor = Standard.ForeColor;

                    StringFormat StringFormat = StringFormat.GenericTypographic;
                    StringFormat.Alignment = Standard.AlignText;
                    StringFormat.LineAlignment = Standard.AlignLine;
                    StringFormat.Trimming = StringTrimming.None;

                    StringFormat.FormatFlags |= StringFormatFlags.NoFontFallback;
                    rGDI = TE2GDI(RE);
                    X = TE2GDI(Standard);

                } 
                
                if (currElement != null)
                {
                    TCell cell = ((pdfElement)currElement).Tag as TCell; 
                    // Rectangle elements without a TCell, or whose cell has no view, are skipped
                    // with continue, which also skips their text.
                    if (cell == null)
                        continue;

                    StylesRE = cell.View;

                    
                    Rectangle BoundsCell = RE2GDI(currElement);


                    if (StylesRE == null)
                        continue;

                    if (OLAPGrid != null
                        && GetGrid.OLAPGridSettings.ConditionalFormat.ShowExport
                        && cell.Cell != null)
                    {
                        // Определили, что дополнительно рисовать или менять для элемента (оси).
                        List<TOIActionEmpty> oiacts = null;
                        List<TOIDrawAble> oida = null;
                        TOICell oic = GetGrid.InternalGridInner.OIColorer.OICellPool[new Point(cell.Cell.StartColumn, cell.Cell.StartRow)];
                        bool present = GetGrid.PresentDrawCellFormat;
                        if (oic != null)
                        {
                            oida = new List<TOIDrawAble>();
                            oiacts = oic.OIActions;
                            if (present)
                            {
                                // In handler mode the cell's view is reset to the standard one,
                                // then each action raises DrawCellFormat. The handler receives the
                                // cell bounds, text, color, text rectangle and font plus the
                                // drawing callbacks, and any exception it throws is swallowed.
                                cell.View = TCell.GetStandard(cell.Cell, Options);
                                foreach (TOIActionEmpty item2 in oiacts)
                                {
                                    try
                                    {
                                        TEventDrawCellFormatArgs Acrgs
                                            = new TEventDrawCellFormatArgs(cell, item2, Gr, BoundsCell,
                                                                       Text, ForeColor, rGDI, X,
                                                                       null,
                                                                       DrawBackGround, DrawText
                                            );
                                        GetGrid.DrawCellFormat(Acrgs);

                                        
                                    }
                                    catch
                                    {
                                    }
                                }
                                
                                // This continue skips both the exporter's own background and the
                                // text, leaving all drawing of this element to the handlers.
                                continue;
                            }
                            else
                            {
                                foreach (TOIActionEmpty item2 in oiacts)
                                {
                                    IOIDrawAble oi = item2 as IOIDrawAble;
                                    if (oi != null)
                                        oida.Add(oi.Draw);

                                    IOIChangeAble oic2 = item2 as IOIChangeAble;
                                    if (oic2 != null)
                                        oic2.Change(cell);

                                }
                            }
                        }
                        // If handlers exist but the cell has no pool entry, nothing is drawn for
                        // the element either.
                        if (present)
                            continue;
                        // Change actions have already run, so the background uses the possibly
                        // changed view before the overlays paint on top.
                        DrawBackGround(cell.View, Gr, BoundsCell);
                        if (oida != null && oida.Count > 0)
                            foreach (TOIDrawAble item2 in oida)
                                item2(Gr, BoundsCell);
                    }
                    else
                        DrawBackGround(cell.View, Gr, BoundsCell);
                }
                
                if (RE != null)
                {
                    DrawText(Gr, Text, X, ForeColor, rGDI, null);
                }
                                
            }

            // The page event is raised after drawing, and the counter advances for the next call.
            OnPrintPageEvent(ADoc, Appea);
            _PageCurrent = _PageCurrent + 1;
        }
    }
}
