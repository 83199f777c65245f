/*
 * Lays out an export's whole two-dimensional cell grid as one page. Compose builds that page from
 * ExportMain.Cells2Dim and adds it to the composition. CreatePage walks the grid row by row,
 * places each cell, groups the cells into TRow lists and sizes each row and the page as it goes.
 */
using System;
using System.ComponentModel.Design;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Xml.Xsl;
using System.Xml.Serialization;
using System.Xml.XPath;
using System.Security;
using System.Security.Cryptography.X509Certificates;
using System.Security.Permissions;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Versioning;
using System.Runtime.CompilerServices;
using System.Linq;
namespace SydeMex.WinForms
{
    internal class TEventGlyphChangedArgs
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TEventGlyphChangedArgs() : base()
        {
        }
    }
    internal class TRow : TGlyphList<TCell>
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TRow(TExportBase AExport) : base(AExport)
        {
        }
    }
    internal class TCompOncePage : TCompositor
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TCompOncePage(TComposition cp) : base(cp)
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TPage CreatePage(TCells2Dim ACells2Dim)
        {
            TPage result = new TPage(ExportMain, ACells2Dim);
            result.ResetBounds();
            for (int row = 0; row < ACells2Dim.RowCount; row++)
            {
                TRow pageRow = new TRow(ExportMain);
                pageRow.ResetBounds();
                for (int col = 0; col < ACells2Dim.ColCount; col++)
                {
                    TCell c = ACells2Dim.Cell(col, row);
                    // Position comes from the cumulative offset arrays, indexed by the cell's own
                    // Row and Col, not the loop counters; with RowCumul [0, 20, 45] a cell in row
                    // 2 gets Top 45.
                    c.Top = ACells2Dim.RowCumul[c.Row];
                    c.Left = ACells2Dim.ColCumul[c.Col];
                    c.Width = c.Width;
                    c.Height = c.Height;
                    // Row width is the sum of its cell widths, and its height is its tallest cell,
                    // so cells 10 and 14 high give 14.
                    pageRow.Width += c.Width;
                    pageRow.Height = Math.Max(pageRow.Height, c.Height);
                    pageRow.Add(c);
                }
                // Rows of zero height are dropped, so they add nothing to the page's height or
                // width.
                if (pageRow.Height != 0)
                {
                    result.Width = Math.Max(result.Width, pageRow.Width);
                    result.Height += pageRow.Height;
                    result.Add(pageRow);
                }
            }
            return result;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Compose()
        {
            // Base composition runs first, then the single page is appended.
            base.Compose();
            TPage p = CreatePage(ExportMain.Cells2Dim);
            Composition.Add(p);
        }
    }
}
