/*
 * Renders an OLAP grid export to an image cell by cell, indenting sum and member cells and drawing
 * conditional formatting when the grid's ShowExport setting is on. ExportPrefix computes
 * conditional-format maxima and minima from the exported Cells2Dim before the base prefix runs,
 * and ExportSuffix resets them after the base suffix, so the two must stay paired. ExportCell
 * places each cell from cumulative row and column offsets, then either raises DrawCellFormat for
 * each action or applies the actions itself before drawing. MeasureString widens the measured size
 * by the indent.
 */
using System.Collections.Generic;
using System.Drawing;

using System.Drawing.Imaging;
using System.Runtime.CompilerServices;

#region Интернациональная поддержка #BDN
using SydeMex.Common;
#endregion
namespace SydeMex.WinForms.Grid {
    internal class TExportToImage : TExportToImageBase {

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TExportToImage(TCustomOLAPControl AGrid, TOLAPExportBase OE) : base(AGrid, OE) { 
        }

        /// <summary>
        /// The cast throws if OLAPGrid holds a control of another type.
        /// </summary>
        TOLAPGrid GetGrid {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                 return (TOLAPGrid)OLAPGrid;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override void ExportPrefix() {
            if (Grid != null && GetGrid.OLAPGridSettings.ConditionalFormat.ShowExport)
                GetGrid.InternalGridInner.OIColorer.MaxMinFromExport(Cells2Dim);

            base.ExportPrefix();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override void ExportSuffix() {
            base.ExportSuffix();
            // Если комментировать строки, то после вызова Export, который не комментируется
            // На гриде визуально пропадает форматирование, при последующем визуальном изменении грида;
            // Такое действие выполняется из-за того, что визуально на гриде используются максимумы и минимумы
            // для вычисления нового форматирования, а после экспорта, максимумы и минимумы соответствуют
            // размерам экспортируемого грида.
            if (Grid != null && GetGrid.OLAPGridSettings.ConditionalFormat.ShowExport)
                GetGrid.InternalGridInner.OIColorer.MaxMinFroGridReset();

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override void ExportCell(TCell ACell) {
            TCellView Styles = ACell.View;
            // Nothing is drawn for empty cells or for cells without a view.
            if (!ACell.Empty) {
                if (Styles == null)
                    return;
                // Position comes from cumulative offsets: RowCumul[Row] is the top of the row and
                // ColCumul[Col] the left of the column, so Bounds is current before it is copied.
                ACell.Top = Cells2Dim.RowCumul[ACell.Row];
                ACell.Left = Cells2Dim.ColCumul[ACell.Col];
                Rectangle R = ACell.Bounds;
                // Shrinking by one pixel per side gives the text rectangle, e.g. bounds of 100x20
                // at (0,0) become 98x18 at (1,1).
                R.Inflate(-1, -1);

                ICell CL = ACell.Cell;
                if (CL != null && (CL.CellType == TCellType.btSum ||
                    CL.CellType == TCellType.btMember)) {
                    int ind = 0;
                    int indent = OLAPExport.OptionsImage.Indent;
                    // The indent grows by OptionsImage.Indent per level: with Indent 12 and
                    // IndentOfCell 2, the text rectangle moves 24 pixels right and loses 24 pixels
                    // of width.
                    for (int i = 0; i < TExportBase.IndentOfCell(CL); i++)
                        ind = ind + indent;
                    R.X = R.X + ind;
                    R.Width = R.Width - ind;
                }

                if (OLAPGrid != null && GetGrid.OLAPGridSettings.ConditionalFormat.ShowExport && CL != null) {
                    TOICell oic =
                        GetGrid.InternalGridInner.OIColorer.OICellPool[new Point(CL.StartColumn, CL.StartRow)];
                    List<TOIActionEmpty> oiacts = null;
                    List<TOIDrawAble> oida = null;
                    if (oic != null) {
                        oida = new List<TOIDrawAble>();
                        oiacts = oic.OIActions;
                        if (GetGrid.PresentDrawCellFormat) {
                            // When a DrawCellFormat handler is present, the exporter draws nothing
                            // itself. Each action raises the event with DrawBackGround and
                            // DrawText passed in, and an exception from one handler is swallowed
                            // so the remaining actions still run.
                            foreach (TOIActionEmpty item in oiacts) {
                                try {
                                    TEventDrawCellFormatArgs Acrgs
                                        = new TEventDrawCellFormatArgs(ACell, item, graphics, R,
                                                                       ACell.Text, Styles.ForeColor, R, Styles.Font,
                                                                       Styles.StringFormat,
                                                                       DrawBackGround, DrawText
                                            );
                                    GetGrid.DrawCellFormat(Acrgs);
                                } catch {
                                }
                            }
                        } else {
                            foreach (TOIActionEmpty item in oiacts) {
                                IOIDrawAble oi = item as IOIDrawAble;
                                if (oi != null)
                                    oida.Add(oi.Draw);

                                IOIChangeAble ois = item as IOIChangeAble;
                                if (ois != null)
                                    ois.Change(ACell);
                            }
                            // Change actions have already run, so the view reflects them; the
                            // background goes down first, then the collected overlays, then the
                            // text on top.
                            DrawBackGround(ACell.View, graphics, R);
                            if (oida != null && oida.Count > 0)
                                foreach (TOIDrawAble item in oida)
                                    item(graphics, R);
                            DrawText(graphics, ACell.Text, Styles.Font, Styles.ForeColor, R, Styles.StringFormat);
                        }
                    } else {
                        // Without conditional formatting, the background fills the full Bounds
                        // while the text still uses the inset, indented rectangle.
                        DrawBackGround(Styles, graphics, ACell.Bounds);
                        DrawText(graphics, ACell.Text, Styles.Font, Styles.ForeColor, R, Styles.StringFormat);
                    }
                } else {
                    DrawBackGround(Styles, graphics, ACell.Bounds);
                    DrawText(graphics, ACell.Text, Styles.Font, Styles.ForeColor, R, Styles.StringFormat);
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override Size MeasureString(TCell ACell, int AWidth) {

            Size S = base.MeasureString(ACell, AWidth);
            // Adds the base GetIndentFor width for the same OptionsImage.Indent step that
            // ExportCell uses to shift text.
            S.Width += base.GetIndentFor(ACell, OLAPExport.OptionsImage.Indent);

            return S;
        }

    }

}
