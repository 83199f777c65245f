/*
 * Builds small tables of export cells that describe a chart's or grid's legends (filters,
 * background colour, foreground colour, size, shape, details), and also turns a DataTable into
 * such a table. GetLegendCellSets walks every LegendType value and passes each to
 * GetLegendCellSet. That method hands it to a builder for that type and keeps every result that is
 * not null. Each builder reads a layout view model, fills _ICells with cells keyed by
 * Point(column, row), and then sets the row, column and fixed counts by hand. A header that spans
 * two columns is stored under both (0,0) and (1,0). The swatch and marker icons are drawn through
 * the shared static CSS series settings, whose point width MakeColorImage changes and then
 * restores around each drawing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

using U = SydeMex.Common.RadarUtils;

using SydeMex.Common;
using SydeMex.WinForms.Analysis;
using SydeMex.CommonChart;
using SydeMex.WinForms.GridChart;
using SydeMex.WinForms.Grid;

namespace SydeMex.WinForms
{
    internal class LegendCellSet: TCellSetBase, ICellSet
    {
        #region Static Methods - Factory

        /// <summary>
        /// Copies every item of the table into a ctData cell keyed by (column, row). When column
        /// captions are printed, each data row moves down by one and row 0 gets the captions as
        /// ctMember cells. Example: a table with 3 rows and 2 columns, with captions on, gives
        /// RowCount 4 and FixedRows 1, with data in rows 1..3 and captions in row 0.
        /// </summary>
        internal static LegendCellSet CreateDataTable_CellSet(TExportBase AOLAPExportBase, DataTable aTable)
        {
            // The analysis is passed to NConvertOle, which uses its EmptyCellString for items that
            // convert to null.
            var vOLAPAnalysis = AOLAPExportBase.Grid as TOLAPAnalysis;

            LegendCellSet vResult = new LegendCellSet(vOLAPAnalysis, null, LegendType.Color);
            for (int Index = 0; Index < aTable.Rows.Count; Index++)
            {
                object[] vItemArray = aTable.Rows[Index].ItemArray;
                for (int ColIndex = 0; ColIndex < vItemArray.Length; ColIndex++)
                {
                    var vCell = new T_ExportCell()
                    {
                        _CellType = TCellType.ctData,
                        _Value = NConvertOle(vOLAPAnalysis, AOLAPExportBase.Grid.ConvertOLEToCell(vItemArray[ColIndex])),
                        _ColSpan = 1,
                        _StartRow = AOLAPExportBase.Options.PrintColCaptions ? Index + 1 : Index,
                        _StartColumn = ColIndex
                    };
                    // The key uses the shifted StartRow, so each key always matches the cell's own
                    // StartRow.
                    vResult._ICells.Add(new Point(ColIndex, vCell.StartRow), vCell);
                }
            }

            // These counts cover only the data rows; the caption block below raises RowCount and
            // FixedRows by one.
            vResult._ColumnCount = aTable.Columns.Count;
            vResult._RowCount = aTable.Rows.Count;
            vResult._FixedColumns = 0;

            vResult._FixedRows = 0;

            // The caption row is the only fixed row; no column is ever fixed here.
            if (AOLAPExportBase.Options.PrintColCaptions)
            {
                vResult._RowCount++;
                vResult._FixedRows++;
                for (int Index = 0; Index < aTable.Columns.Count; Index++)
                {
                    T_ExportCell vCell = new T_ExportCell()
                    {
                        _CellType = TCellType.ctMember,
                        _Value = aTable.Columns[Index].Caption,
                        _ColSpan = 1,
                        _StartRow = 0,
                        _StartColumn = Index
                    };
                    vResult._ICells.Add(new Point(Index, 0), vCell);
                }
            }

            return vResult;
        }
        /// <summary>
        /// Gives the analysis's empty-cell text for a null value and the value's ToString result
        /// for anything else.
        /// </summary>
        static string NConvertOle(TOLAPAnalysis analisis,object value)
        {
            if (value == null)
            {
                return analisis.EmptyCellString;
            }
            return value.ToString();
        }

        /// <summary>
        /// Filters, Color and ColorFore return their builder's result at once. Size, Shape and
        /// Details set result. Any other LegendType value falls through and returns null, so
        /// GetLegendCellSets skips it.
        /// </summary>
        private static ICellSet GetLegendCellSet(TOLAPExportBase a,LegendType b)
        {
            ICellSet result = null;
            if (b == LegendType.Filters)
            {
                return FiltersCellSet(a, b);
            }
            if (b == LegendType.Color)
            {
                return ColoredMemberLegendCellSet(a, b);
            }

            if (b == LegendType.ColorFore)
            {
                return ForeColoratedMemberLegendCellSet(a, b);
            }

            if (b == LegendType.Size)
            {
                result = SizeMemberLegendCellSet(a, b);
            }
            else if (b == LegendType.Shape)
            {
                result = ShapeMemberLegendCellSet(a, b);
            }
            else if (b == LegendType.Details)
            {
                result = DetailsLegendCellSet(a, b);
            }

            return result;
        }
 
       
        /// <summary>
        /// Gives null when the grid is not a TOLAPChartbase or when the details layout has no
        /// items. Otherwise it builds a one-column list of the details items.
        /// </summary>
        static LegendCellSet DetailsLegendCellSet(TOLAPExportBase a,LegendType aLegendType)
        {
            var chart = a.Grid as TOLAPChartbase;
            var oLAPChartbase = chart;
            var vmDetailsAxisLayout = OLAPToVM_AxisConverter.VmDetailsAxisLayout(oLAPChartbase);
            if (oLAPChartbase == null)
            {
                return null;
            }

            if (vmDetailsAxisLayout.DetailsAxisItems == null ||!vmDetailsAxisLayout.DetailsAxisItems.Any())
            {
                return null;
            }

            return DetailsMemberLegendCellSet(chart, vmDetailsAxisLayout.DetailsAxisItems);
        }

        /// <summary>
        /// Row 0 holds the Details caption and each member's DisplayName follows in column 0, one
        /// per row. Example: three members give RowCount 4, with rows 1, 2 and 3 holding the names
        /// in enumeration order.
        /// </summary>
        static LegendCellSet DetailsMemberLegendCellSet(TOLAPChartbase a,IEnumerable<IDescriptionable> AMembers)
        {
            var ret = new LegendCellSet(a, null, LegendType.Details);

            ret._FixedRows = 0;
            ret._FixedColumns = 0;
            ret._ColumnCount = 1;

            var aCell = new T_ExportCell();
            aCell._CellType = TCellType.ctMember;
            // The caption is used as it is, not through String.Format as in the colour, size and
            // shape legends, so no axis name is inserted.
            aCell._Value = GetCaption(LegendType.Details);

            aCell._ColSpan = 1;
            aCell._StartRow = 0;
            aCell._StartColumn = 0;
            ret._ICells.Add(new Point(aCell.StartColumn, aCell.StartRow), aCell);
            // The header cell is also stored at column 1, as the two-column legends do, though
            // ColumnCount here is 1.
            ret._ICells.Add(new Point(1, aCell.StartRow), aCell);
            ret._RowCount = 1;

            foreach (var it in AMembers)
            {
                var cell = new T_ExportCell();
                cell._CellType = TCellType.ctData;
                cell._Value = it.DisplayName;
                // Each member's row is the current RowCount, which then grows by one, so rows stay
                // contiguous after the header.
                cell._StartRow = ret._RowCount;
                cell._StartColumn = 0;
                ret._ICells.Add(new Point(cell.StartColumn, cell.StartRow), cell);
                ret._RowCount++;
            }

            return ret;
        }

        /// <summary>
        /// Needs a chart grid and a shape axis item. The item and the axis's member list go to the
        /// full builder, which handles only a hierarchy item.
        /// </summary>
        static LegendCellSet ShapeMemberLegendCellSet(TOLAPExportBase a,LegendType aLegendType)
        {
            var chart = a.Grid as TOLAPChartbase;
            var oLAPChartbase = chart;
            var vmShapeAxisLayout = OLAPToVM_AxisConverter.VmShapeAxisLayout(oLAPChartbase);
            if (oLAPChartbase == null)
            {
                return null;
            }

            if (vmShapeAxisLayout.ShapeAxisItem == null)
            {
                return null;
            }
            return ShapeMemberLegendCellSet(a, chart, vmShapeAxisLayout.ShapeAxisItem, vmShapeAxisLayout.ShapeAxisItems, null, LegendType.Shape);
        }

        /// <summary>
        /// Needs a chart grid and a size axis item. The item and its size members go to the full
        /// size builder, which handles hierarchy and measure items.
        /// </summary>
        static LegendCellSet SizeMemberLegendCellSet(TOLAPExportBase a,LegendType aLegendType)
        {
            var chart = a.Grid as TOLAPChartbase;
            var oLAPChartbase = chart;
            var vmSizeAxisLayout = OLAPToVM_AxisConverter.VmSizeAxisLayout(oLAPChartbase);
            if (oLAPChartbase == null)
            {
                return null;
            }

            if (vmSizeAxisLayout.SizeAxisItem == null)
            {
                return null;
            }

            return SizeMemberLegendCellSet(chart, vmSizeAxisLayout.SizeAxisItem, vmSizeAxisLayout.SizeAxisItems, LegendType.Size);
        }

        /// <summary>
        /// Draws one marker of the given type into a 14x14 bitmap, with a blue fill and a border in
        /// the system ControlText colour, using the shared CSS settings.
        /// </summary>
        static Image MarkerShapeImage(SydeMex.Common.TMarkerType aType)
        {
            
            // The current point width is stored and written back after drawing, so CSS ends with
            // the width it started with.
            var lastScaleWidthPixel = CSS.Points.Scale.WidthPixel;

            TDrawDataAdvanced vDrawData = TDrawDataAdvanced.Create(CSS, true);

            vDrawData.Background = Color.Blue;
            vDrawData.BorderColor = SystemColors.ControlText;
            vDrawData.Padding = new Padding(2);

            Bitmap ret = new Bitmap(14, 14);
            Graphics g = Graphics.FromImage(ret);
            g.SmoothingMode = SmoothingMode.HighQuality;

            // The drawing rectangle starts at (2,2) and is 14-4 = 10 pixels square. The padding of
            // 2 is set on the draw data as well.
            vDrawData.Rect = new Rectangle(new Point(2, 2), ret.Size - new Size(4, 4));

            // TDrawRouting chooses how to draw from aType, inside the 10x10 rectangle set above.
            TDrawRouting.DrawBackground(g, vDrawData, aType);

            CSS.Points.Scale.WidthPixel = lastScaleWidthPixel;
            return ret;
        }

        /// <summary>
        /// A foreground legend is built when some member has a coloured foreground, or when the
        /// foreground axis item is a measure (a gradient legend). Otherwise it returns null. It
        /// reuses the background builder with the ColorFore caption and the selected fore-colour
        /// gradient.
        /// </summary>
        static LegendCellSet ForeColoratedMemberLegendCellSet(TOLAPExportBase a,LegendType aLegendType)
        {
            var vmAxisLayout = OLAPToVM_AxisConverter.VmForeAxisLayout(a.Grid);
            if (vmAxisLayout != null)
            {
                if ((vmAxisLayout.MembersWithColoredForeground.Any()) || (vmAxisLayout.ColorForeAxisItem != null && vmAxisLayout.ColorForeAxisItem.AsMeasure != null))
                {
                    return ColoredMemberLegendCellSet(a, a.Grid, vmAxisLayout.ColorForeAxisItem, vmAxisLayout.MembersWithColoredForeground, vmAxisLayout.SelectedForeColor, LegendType.ColorFore);
                }
            }
            return null;
        }

        /// <summary>
        /// Shared series settings, created on the first read and reused by every image helper after
        /// that. The point width is 1.25 times the default UI font size, rounded by
        /// Convert.ToInt32. For example, size 8.25 gives 10.3125, which becomes 10 pixels.
        /// </summary>
        public static TChartSettingSeries CSS
        {
            get
            {
                if (fs_CSS == null)
                {
                    fs_CSS = new TChartSettingSeries();
                    int vPixel = Convert.ToInt32(1.25 * System.Drawing.SystemFonts.DefaultFont.Size);
                    fs_CSS.Points.Pseudo3d = TChartPseudo3dBubbles.cspGlare;
                    fs_CSS.Points.Scale.WidthUnit = TWidthUnit.Pixel;
                    fs_CSS.Points.Scale.ScaleByZoom = false;
                    fs_CSS.Points.Scale.WidthPixel = vPixel;
                    fs_CSS.Points.View = TMarkerType.Bubble;
                }
                return fs_CSS;
            }
        }
        static TChartSettingSeries fs_CSS;

        /// <summary>
        /// Maps a legend type to its resource caption. The colour, size and shape builders use the
        /// caption as a String.Format pattern, with the axis or level display name as argument 0.
        /// An unlisted type throws NotImplementedException.
        /// </summary>
        static string GetCaption(LegendType a)
        {
            switch (a)
            {
                case LegendType.Filters:
                    return U.GetResStr("exprt_Filters_of");

                case LegendType.Color:
                    return U.GetResStr("exprt_Background_of");

                case LegendType.ColorFore:
                    return U.GetResStr("exprt_Foreground_of");

                case LegendType.Size:
                    return U.GetResStr("exprt_Sizes_of");

                case LegendType.Shape:
                    return U.GetResStr("exprt_Shapes_of");

                case LegendType.Details:
                    return U.GetResStr("exprt_Details_of");

                default:
                    throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Looks up the first row member of the cell set whose measure id equals the measure's
        /// UniqueName, then tries the column members. It returns that member's address, or null
        /// when neither axis holds the measure.
        /// </summary>
        static ICubeAddress getAddressMeasure(TMeasure AMeasure)
        {
            TCustomOLAPControl AGrid = AMeasure.Grid;

            AGrid.Measures.IndexOf(AMeasure);

            TCellsetMember mem = AGrid.CellSet.FRowMembers.FirstOrDefault(x => x.FMeasureID == AMeasure.UniqueName);
            if (mem != null)
            {
                return mem.GetAddress();
            }
            else
            {
                mem = AGrid.CellSet.FColumnMembers.FirstOrDefault(x => x.FMeasureID == AMeasure.UniqueName);
                if (mem != null)
                {
                    return mem.GetAddress();
                }
            }
            return null;
        }

        /// <summary>
        /// The order of the result follows the order in which TCommon.GetStructFields yields the
        /// LegendType values. Types whose builder gives null are left out, so the list can be
        /// empty.
        /// </summary>
        public static IEnumerable<ICellSet> GetLegendCellSets(TOLAPExportBase AOLAPExportBase)
        {
            List<ICellSet> ret = new List<ICellSet>();

            foreach (LegendType item in TCommon.GetStructFields<LegendType>())
            {
                ICellSet result = GetLegendCellSet(AOLAPExportBase, item);

                if (result != null)
                {
                    ret.Add(result);
                }
            }

            return ret;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// The model is what Cells_Creator shows in row 0. Builders that list members pass null for
        /// it.
        /// </summary>
        LegendCellSet(TCustomOLAPControl ACustomOLAPControl, IDescriptionable AModel, LegendType ALegendType)
        {
            FOLAPControl = ACustomOLAPControl;
            FModel = AModel;
            FLegendType = ALegendType;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// The builders write the public backing fields below directly, and these read-only
        /// properties expose them to callers of ICellSet.
        /// </summary>
        public int ColumnCount
        {
            get
            {
                return _ColumnCount;
            }
        }
        public int _ColumnCount;

        public int FixedColumns
        {
            get
            {
                return _FixedColumns;
            }
        }
        public int _FixedColumns;
        public int FixedRows
        {
            get
            {
                return _FixedRows;
            }
        }
        public int _FixedRows;

        public int RowCount
        {
            get
            {
                return _RowCount;
            }
        }
        public int _RowCount;

        internal LegendType LegendType
        {
            get
            {
                return FLegendType;
            }
        }
        private LegendType FLegendType;

        public TCustomOLAPControl OLAPControl
        {
            get
            {
                return FOLAPControl;
            }
        }
        private TCustomOLAPControl FOLAPControl;

        #endregion

        /// <summary>
        /// Makes a cell on demand. Row 0 gets the display name of the model given to the
        /// constructor, so this needs a non-null model. Any other row throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        internal override ICell Cells_Creator(int AColumn, int ARow)
        {
            T_ExportCell vCell = new T_ExportCell();
            vCell._StartColumn = AColumn;
            vCell._StartRow = ARow;

            if (ARow == 0)
            {
                vCell._Value = FModel.DisplayName;

                return vCell;
            }
            throw new ArgumentOutOfRangeException();
        }

        private IDescriptionable FModel;

        #region Filters

        /// <summary>
        /// Returns null when the filters cell set has no rows beyond its fixed header rows, so an
        /// empty filter list adds no legend.
        /// </summary>
        private static FiltersCellSet FiltersCellSet(TOLAPExportBase a, LegendType aLegendType)
        {
            FiltersCellSet ret = new FiltersCellSet(a.Grid);

            if (ret.RowCount <= ret.FixedRows)
            {
                return null;
            }

            return ret;
        }

        #endregion

        #region Color legend

        /// <summary>
        /// For an obsolete grid, its own axis layout goes straight to the builder, without the
        /// check for members. For a chart, the converter's layout is used only when some member has
        /// a coloured background or the background axis item is a measure.
        /// </summary>
        static LegendCellSet ColoredMemberLegendCellSet(TOLAPExportBase a,LegendType aLegendType)
        {
            var vgrid = a.Grid as SydeMex.WinForms.Grid.TOLAPGridObsolete;
            if (vgrid != null)
            {
                var grid = vgrid;
                return ColoredMemberLegendCellSet(a, grid, grid.VM_AxisLayout.ColorBackAxisItem, grid.VM_AxisLayout.MembersWithColoredBackground, grid.VM_AxisLayout.SelectedBackColor, LegendType.Color);
            }
            var chart = a.Grid as TOLAPChartbase;
            var VM_AxisLayout = OLAPToVM_AxisConverter.VmAxisLayout(chart);
            if (chart != null)
            {
                if ((VM_AxisLayout.MembersWithColoredBackground.Any()) || (VM_AxisLayout.ColorBackAxisItem != null && VM_AxisLayout.ColorBackAxisItem.AsMeasure != null))
                {
                    return ColoredMemberLegendCellSet(a, chart, VM_AxisLayout.ColorBackAxisItem, VM_AxisLayout.MembersWithColoredBackground, VM_AxisLayout.SelectedBackColor, LegendType.Color);
                }
            }
            return null;
        }
        /// <summary>
        /// Three layouts are possible. When coloured members exist, they are grouped under one
        /// header per level. With no members and a hierarchy item, there is one header over the
        /// member list. With no members and a measure item, the rows are built from the gradient
        /// stops. It gives null when there are no members and the item is null or neither a
        /// hierarchy nor a measure.
        /// </summary>
        private static LegendCellSet ColoredMemberLegendCellSet(TOLAPExportBase a,TCustomOLAPControl AOLAPControl, VM_Descriptionable AItem,IEnumerable<VM_ColoredMember> AMembers,VM_ColorGradient AGradient, LegendType aLegendType)
        {
            LegendCellSet ret = null;
            if (AMembers != null && AMembers.Any())
            {
                ret = new LegendCellSet(AOLAPControl, null, aLegendType);

                ret._FixedRows = 0;
                ret._FixedColumns = 0;
                ret._ColumnCount = 2;
                ret._RowCount = 0;

                // Distinct keeps levels in the order they first appear. Example: members A(L1),
                // B(L2), C(L1) give the rows L1 header, A, C, L2 header, B, so RowCount is 5.
                foreach (TLevel mbl in AMembers.Select(x => x.Model.Level).Distinct())
                {
                    var v = new VM_Descriptionable(mbl, TLayoutArea.laNone);

                    T_ExportCell aCell1 = new T_ExportCell();
                    aCell1._CellType = TCellType.ctMember;
                    // The level's display name fills the caption pattern from GetCaption.
                    aCell1._Value = String.Format(GetCaption(aLegendType), v.DisplayName);

                    aCell1._ColSpan = 2;
                    aCell1._StartRow = ret._RowCount;
                    aCell1._StartColumn = 0;
                    ret._ICells.Add(new Point(aCell1.StartColumn, aCell1.StartRow), aCell1);
                    // The header is stored under both columns, so a lookup at (1, row) finds the
                    // same spanning cell.
                    ret._ICells.Add(new Point(1, aCell1.StartRow), aCell1);
                    ret._RowCount++;



                    // Keeps the members whose level equals v.Model, the model of the descriptor
                    // built for this level, so each member appears under its own level's header.
                    foreach (VM_ColoredMember it in AMembers.Where(x => x.Model.Level == v.Model))
                    {
                        T_ExportCell aCell2 = new T_ExportCell();
                        aCell2._CellType = TCellType.ctData;
                        // Column 0 gets a drawn swatch, and the same colour as cell background.
                        // The two-space value keeps the cell from being empty.
                        aCell2._Image = MakeColorImage(it.Color);
                        aCell2._Background = ColorFromImage(it.Color);
                        aCell2._Value = "  ";
                        aCell2._StartRow = ret._RowCount;
                        aCell2._StartColumn = 0;
                        ret._ICells.Add(new Point(aCell2.StartColumn, aCell2.StartRow), aCell2);

                        aCell2 = new T_ExportCell();
                        aCell2._CellType = TCellType.ctData;
                        aCell2._Value = it.DisplayName;
                        // The member's data travels with the name cell in column 1.
                        aCell2._Data = it.Model.Data;
                        aCell2._StartRow = ret._RowCount;
                        aCell2._StartColumn = 1;
                        ret._ICells.Add(new Point(aCell2.StartColumn, aCell2.StartRow), aCell2);

                        ret._RowCount++;
                    }
                }

               
            }
            else if (AItem != null)
            {
                 // The item's model becomes FModel, so Cells_Creator can show the item's name.
                 ret = new LegendCellSet(AOLAPControl, AItem.Model, aLegendType);

            
                    // With no coloured members, this branch writes only the header row, and
                    // RowCount stays 1.
                    if (AItem.IsHierarchy)
                    {
                        ret._FixedRows = 0;
                        ret._FixedColumns = 0;
                        ret._ColumnCount = 2;

                        T_ExportCell aCell = new T_ExportCell();
                        aCell._CellType = TCellType.ctMember;
                        aCell._Value = String.Format(GetCaption(aLegendType), AItem.DisplayName);

                        aCell._ColSpan = 2;
                        aCell._StartRow = 0;
                        aCell._StartColumn = 0;
                        ret._ICells.Add(new Point(aCell.StartColumn, aCell.StartRow),aCell);
                        ret._ICells.Add(new Point(1, aCell.StartRow), aCell);
                        ret._RowCount = 1;

                        foreach (VM_ColoredMember it in AMembers)
                        {
                            T_ExportCell aCell2 = new T_ExportCell();
                            aCell2._CellType = TCellType.ctData;
                            aCell2._Image = MakeColorImage(it.Color);
                            aCell2._Background = ColorFromImage(it.Color);
                            aCell2._Value = "  ";
                            aCell2._StartRow = ret._RowCount;
                            aCell2._StartColumn = 0;
                            ret._ICells.Add(new Point(aCell2.StartColumn, aCell2.StartRow), aCell2);

                            aCell2 = new T_ExportCell();
                            aCell2._CellType = TCellType.ctData;
                            aCell2._Value = it.DisplayName;
                            aCell2._Data = it.Model.Data;
                            aCell2._StartRow = ret._RowCount;
                            aCell2._StartColumn = 1;
                            ret._ICells.Add(new Point(aCell2.StartColumn, aCell2.StartRow), aCell2);

                            ret._RowCount++;
                        }
                    }
                    else
                    {
                        // A measure item is shown as a colour gradient mapped onto the measure's
                        // value range.
                        if (AItem.IsMeasure)
                        {
                            ret._FixedRows = 0;
                            ret._FixedColumns = 0;

                            T_ExportCell aCell = new T_ExportCell();
                            aCell._CellType = TCellType.ctMember;
                            aCell._Value = String.Format(GetCaption(aLegendType), AItem.DisplayName);
                            // In discrete mode each row covers the span between two stops and
                            // shows "low - high". In continuous mode (the else branch) each stop
                            // gets its own row with one value.
                            if (AGradient.IsDiscrete)
                            {
                                ret._ColumnCount = 2;
                                aCell._ColSpan = 2;
                                aCell._StartRow = 0;
                                aCell._StartColumn = 0;
                                ret._ICells.Add(new Point(aCell.StartColumn, aCell.StartRow), aCell);
                                ret._ICells.Add(new Point(1, aCell.StartRow), aCell);
                                ret._RowCount = 1;
                                Tuple<double, double> range = null;
                                // In grid mode the range comes from the measure's cell set
                                // address. Otherwise it comes from the axis range.
                                if (AOLAPControl.CellsetMode == TCellsetMode.cmGrid)
                                {
                                    // Grid mode takes the range from the cell-set address of the
                                    // measure. Other modes take it from the chart's axis range.
                                    var adr = getAddressMeasure(AItem.AsMeasure);
                                    range = AOLAPControl.GetMeasureRange(adr);
                                }
                                else
                                {
                                    range = RadarUtils.GetRangeAxis(AItem.AsMeasure, AOLAPControl);
                                }
                                // Takes the last stop in list order. If its offset is not 1, a
                                // copy of its colour at offset 1 is appended, so the top band
                                // reaches the range maximum. If its offset is already 1, the same
                                // stop is appended again.
                                var offsetMax = AGradient.Model.GradientStops.LastOrDefault();
                                IEnumerable<GradientStop> gst = AGradient.Model.GradientStops;
                                if (offsetMax != null)
                                {
                                    if (offsetMax.Offset == 1)
                                    {
                                        gst = gst.Concat(new GradientStop[] { offsetMax });
                                    }
                                    else
                                    {
                                        GradientStop GradientStop = new GradientStop()
                                        {
                                            Color = offsetMax.Color,
                                            Offset = 1
                                        };
                                        gst = gst.Concat(new GradientStop[] { GradientStop });
                                    }
                                }
                                // In this loop Item1 is the lower stop and Item2 the upper stop of
                                // a band. The swatch shows the lower stop's colour.
                                foreach (var it in gst.OrderBy(x => x.Offset).GetCurrentAndNext())
                                {
                                    T_ExportCell aCell2 = new T_ExportCell();
                                    aCell2._CellType = TCellType.ctData;
                                    aCell2._Image = MakeColorImage(it.Item1.Color);
                                    aCell2._Background = ColorFromImage(it.Item1.Color);
                                    aCell2._StartRow = ret._RowCount;
                                    aCell2._StartColumn = 0;
                                    ret._ICells.Add(new Point(aCell2.StartColumn, aCell2.StartRow), aCell2);

                                    aCell2 = new T_ExportCell();
                                    aCell2._CellType = TCellType.ctData;

                                    // Offsets map linearly onto the range: value = offset × (max −
                                    // min) + min. Example: range (100, 300) and offsets 0.25 and
                                    // 0.5 give "150 - 200".
                                    var fst = it.Item1.Offset * (range.Item2 - range.Item1) + range.Item1;
                                    var scd = it.Item2.Offset * (range.Item2 - range.Item1) + range.Item1;
                                    aCell2._Value = String.Format("{0} - {1}", ret.FormatValue(fst), ret.FormatValue(scd));
                                    aCell2._StartRow = ret._RowCount;
                                    aCell2._StartColumn = 1;
                                    ret._ICells.Add(new Point(aCell2.StartColumn, aCell2.StartRow), aCell2);

                                    ret._RowCount++;
                                }

                            }
                            else
                            {
                                // Continuous mode: one row per stop, sorted by offset. Example:
                                // stops 0, 0.5 and 1 over range (0, 80) give the rows 0, 40 and
                                // 80.
                                ret._ColumnCount = 2;
                                aCell._ColSpan = 2;
                                aCell._StartRow = 0;
                                aCell._StartColumn = 0;
                                ret._ICells.Add(new Point(aCell.StartColumn, aCell.StartRow), aCell);
                                ret._ICells.Add(new Point(1, aCell.StartRow), aCell);
                                ret._RowCount = 1;
                                var adr = getAddressMeasure(AItem.AsMeasure);
                                Tuple<double, double> range = null;
                                if (AOLAPControl.CellsetMode == TCellsetMode.cmGrid)
                                {

                                    range = AOLAPControl.GetMeasureRange(adr);
                                }
                                else
                                {
                                    range = RadarUtils.GetRangeAxis(AItem.AsMeasure, AOLAPControl);
                                }
                                foreach (var it in AGradient.Model.GradientStops.OrderBy(x => x.Offset))
                                {
                                    T_ExportCell aCell2 = new T_ExportCell();
                                    aCell2._CellType = TCellType.ctData;
                                    aCell2._Image = MakeColorImage(it.Color);
                                    aCell2._Background = ColorFromImage(it.Color);
                                    aCell2._StartRow = ret._RowCount;
                                    aCell2._StartColumn = 0;
                                    ret._ICells.Add(new Point(aCell2.StartColumn, aCell2.StartRow), aCell2);

                                    aCell2 = new T_ExportCell();
                                    aCell2._CellType = TCellType.ctData;
                                    // The value uses the same linear offset mapping as the
                                    // discrete bands, formatted by FormatValue.
                                    aCell2._Value = ret.FormatValue(it.Offset * (range.Item2 - range.Item1) + range.Item1);
                                    aCell2._StartRow = ret._RowCount;
                                    aCell2._StartColumn = 1;
                                    ret._ICells.Add(new Point(aCell2.StartColumn, aCell2.StartRow), aCell2);

                                    ret._RowCount++;
                                }
                            }

                            return ret;
                        }

                        // An item that is neither a hierarchy nor a measure gives no legend.
                        return null;
                    }
             
              
            }

          
           // Null here means there were no members and no item.
           return ret;
        }
        /// <summary>
        /// Returns the colour unchanged; it becomes the swatch cell's background.
        /// </summary>
        static Color ColorFromImage(Color a)
        {
            return  a;
        }
        /// <summary>
        /// The default swatch is 10 pixels, drawn on a 14x14 bitmap.
        /// </summary>
        static Image MakeColorImage(Color a)
        {
            return MakeColorImage(a, 10);
        }
       
        /// <summary>
        /// Draws one point of the given colour on a bitmap with a 2-pixel margin on each side.
        /// Example: a width of 10 gives a 14x14 bitmap with the point at (2,2), 10 pixels across.
        /// The CSS point width is set to the requested width for the drawing and then restored.
        /// </summary>
        static Image MakeColorImage(Color a, int widthPixel)
        {
            Bitmap ret = new Bitmap(widthPixel + 4,widthPixel+ 4);

            
            var lastScaleWidthPixel = CSS.Points.Scale.WidthPixel;

            CSS.Points.Scale.WidthPixel = widthPixel;
            IDrawData vDrawData = TDrawDataAdvanced.Create(CSS, true);

            // DrawPoint takes the colour by ref, so it gets a local copy and any change stays out
            // of the caller's value.
            Color vColor = a;
            Graphics g = Graphics.FromImage(ret);
            g.SmoothingMode = SmoothingMode.HighQuality;

            vDrawData.Rect = new Rectangle(new Point(2, 2), new Size(widthPixel, widthPixel));

            TPlotSeriesesScatters.DrawPoint(g, CSS, ref vColor, vDrawData);

          
            CSS.Points.Scale.WidthPixel = lastScaleWidthPixel;
            return ret;
        }

        /// <summary>
        /// Uses the control's currency format string when it has one, with the control's empty-data
        /// text. Otherwise it falls back to Formatter.Format. The method is on the instance because
        /// it reads OLAPControl.
        /// </summary>
        private string FormatValue(double a)
        {
            if (OLAPControl.CurrencyFormatString.IsNullOrEmpty())
            {
                return Formatter.Format(a);
            }
            return RadarUtils.InternalFormatValue(a, null, OLAPControl.CurrencyFormatString, OLAPControl.CurrencyFormatString, OLAPControl.FEmptyDataString);
        }

        #endregion

        #region Sizes + Shapes

        /// <summary>
        /// A hierarchy item gives one row per size member, with a blue point of that member's size
        /// and its name. A measure item gives one row per size addon control, with its icon and
        /// start text. Any other item gives null.
        /// </summary>
        static  LegendCellSet SizeMemberLegendCellSet(TOLAPChartbase chart, VM_Descriptionable AItem, IEnumerable<VM_SizeMember> AMembers,  LegendType aLegendType)
        {
            var ret = new LegendCellSet(chart, AItem.Model, aLegendType);
            if (AItem.IsHierarchy)
            {
                ret._FixedRows = 0;
                ret._FixedColumns = 0;
                ret._ColumnCount = 2;

                T_ExportCell aCell = new T_ExportCell();
                aCell._CellType = TCellType.ctMember;
                aCell._Value = String.Format(GetCaption(aLegendType), AItem.DisplayName);

                aCell._ColSpan = 2;
                aCell._StartRow = 0;
                aCell._StartColumn = 0;
                ret._ICells.Add(new Point(aCell.StartColumn, aCell.StartRow), aCell);
                ret._ICells.Add(new Point(1, aCell.StartRow), aCell);
                ret._RowCount = 1;

                foreach (VM_SizeMember it in AMembers)
                {
                    T_ExportCell aCell2 = new T_ExportCell();
                    aCell2._CellType = TCellType.ctData;
                    // The size is truncated to int before drawing. Example: 7.8 gives a 7-pixel
                    // point on an 11x11 bitmap.
                    aCell2._Image = MakeColorImage(Color.Blue, (int)it.Size);
                    aCell2._Value = "  ";
                    aCell2._StartRow = ret._RowCount;
                    aCell2._StartColumn = 0;
                    ret._ICells.Add(new Point(aCell2.StartColumn, aCell2.StartRow), aCell2);

                    aCell2 = new T_ExportCell();
                    aCell2._CellType = TCellType.ctData;
                    aCell2._Value = it.DisplayName;
                    aCell2._Data = it.Model.Data;
                    aCell2._StartRow = ret._RowCount;
                    aCell2._StartColumn = 1;
                    ret._ICells.Add(new Point(aCell2.StartColumn, aCell2.StartRow), aCell2);
                 
                    ret._RowCount++;
                }

                return ret;
            }
            if(AItem.IsMeasure)
            {
                ret._FixedRows = 0;
                ret._FixedColumns = 0;

                T_ExportCell aCell = new T_ExportCell();
                aCell._CellType = TCellType.ctMember;
                aCell._Value = String.Format(GetCaption(aLegendType), AItem.DisplayName);
                // The dock settings come from the measure's own grid, cast to a chart, and not
                // from the chart argument.
                var oLAPGrid = AItem.AsMeasure.Grid;
                var chart1 = oLAPGrid as TOLAPChartbase;
                ret._ColumnCount = 2;
                aCell._ColSpan = 2;
                aCell._StartRow = 0;
                aCell._StartColumn = 0;
                ret._ICells.Add(new Point(aCell.StartColumn, aCell.StartRow), aCell);
                ret._ICells.Add(new Point(1, aCell.StartRow), aCell);
                ret._RowCount = 1;
                var vmDockModificatorsSettings = OLAPToVM_AxisConverter.GetDockModificatorsSettings(chart1);
                // Only controls of type TAPSIMPLEAddonSettingsSize registered under the Size addon
                // are listed, in list order, one legend row each.
                var vector1 = vmDockModificatorsSettings.List.Dict[TAddonType.Size].APControls.OfType<TAPSIMPLEAddonSettingsSize>().ToList();
                foreach (var item in vector1)
                {
                    var fsizeDrawData = ((IAPContainer)item).DrawData;
                    T_ExportCell aCell2 = new T_ExportCell();
                    aCell2._CellType = TCellType.ctData;
                    aCell2._StartRow = ret._RowCount;
                    aCell2._StartColumn = 1;
                    // The text cell is added before the icon cell, but the columns are fixed: the
                    // icon goes in 0 and the text in 1.
                    aCell2._Value = fsizeDrawData.TextSTART;
                    ret._ICells.Add(new Point(aCell2.StartColumn, aCell2.StartRow), aCell2);
                    aCell2 = new T_ExportCell();
                    aCell2._CellType = TCellType.ctData;
                    aCell2._Image = item.IconDrawData.Image;
                    aCell2._StartRow = ret._RowCount;
                    aCell2._StartColumn = 0;
                    ret._ICells.Add(new Point(aCell2.StartColumn, aCell2.StartRow), aCell2);

                    ret._RowCount++;
                }

                return ret;
            }

           return null;
        }

        /// <summary>
        /// Fills a 50x20 bitmap with the polygon from makeSizeArrows, painted with a vertical blue
        /// gradient whose brush rectangle is 30x20.
        /// </summary>
        static Image MakeSizeImage(SizeMode a)
        {
            Image banner = new Bitmap(50, 20);
            Graphics g = Graphics.FromImage(banner);

            var darkBlue = Color.FromArgb(255, 30, 104, 229);
            var lightBlue = Color.FromArgb(255, 71, 153, 245);

         
            LinearGradientBrush grad = new LinearGradientBrush(new Rectangle(0, 0, 30, 20),
                darkBlue, lightBlue, LinearGradientMode.Vertical);
            // Points below the bitmap's bottom edge are clipped, so the shape's lower border never
            // shows.
            g.FillPolygon(grad, makeSizeArrows(a, banner.Width, banner.Height));
            return banner;
        }

        /// <summary>
        /// Builds a polygon outline for the size mode. The gap of 2 puts the bottom edge at height
        /// + 2, just below the image. Example, 50x20 in Increase mode: (0,20), (0,22), (50,22),
        /// (50,0), a shape whose top runs from the lower left to the upper right.
        /// </summary>
        private static Point[] makeSizeArrows(SizeMode aSizeMode, int width, int height)
        {
            var ret = new List<Point>();
            const double gap = 2;
            switch (aSizeMode)
            {
                case SizeMode.Increase:
                    ret.Add(new Point(0, height));
                    ret.Add(new Point(0, (int)(height + gap)));
                    ret.Add(new Point(width, (int)(height + gap)));
                    ret.Add(new Point(width, 0));
                    break;
                case SizeMode.Reduction:
                    ret.Add(new Point(0, 0));
                    ret.Add(new Point(0, (int)(height + gap)));
                    ret.Add(new Point(width, (int)(height + gap)));
                    ret.Add(new Point(width, height));
                    break;
                // Hill: the top runs from (0,0) down to the middle point (width/2, height) and
                // back up to (width,0).
                case SizeMode.Hill:
                    ret.Add(new Point(0, (int)(height + gap)));
                    ret.Add(new Point(0, 0));
                    ret.Add(new Point(width / 2, height));
                    ret.Add(new Point(width, 0));
                    ret.Add(new Point(width, (int)(height + gap)));
                    break;
                // Pit: the top rises from both bottom corners to the single point (width/2, 0).
                // The bottom corners are listed twice.
                case SizeMode.Pit:
                    ret.Add(new Point(0, (int)(height + gap)));
                    ret.Add(new Point(0, (int)(height + gap)));
                    ret.Add(new Point(width / 2, 0));
                    ret.Add(new Point(width, (int)(height + gap)));
                    ret.Add(new Point(width, (int)(height + gap)));
                    break;
                default:
                    // Any other SizeMode value throws.
                    throw new ArgumentOutOfRangeException("sizeMode");
            }
            return ret.ToArray();
        }


        /// <summary>
        /// Only a hierarchy item gives rows, one per shape member, with that member's marker image
        /// and name. Any other item gives null.
        /// </summary>
        static LegendCellSet ShapeMemberLegendCellSet(TOLAPExportBase a,TOLAPChartbase chart, VM_Descriptionable AItem, IEnumerable<VM_ShapeMember> AMembers, object AModel, LegendType aLegendType)
        {
            var ret = new LegendCellSet(chart, AItem.Model, aLegendType);

            if (AItem.IsHierarchy)
            {
                ret._FixedRows = 0;
                ret._FixedColumns = 0;
                ret._ColumnCount = 2;

                T_ExportCell aCell = new T_ExportCell();
                aCell._CellType = TCellType.ctMember;
                aCell._Value = String.Format(GetCaption(aLegendType), AItem.DisplayName);

                aCell._ColSpan = 2;
                aCell._StartRow = 0;
                aCell._StartColumn = 0;
                ret._ICells.Add(new Point(aCell.StartColumn, aCell.StartRow), aCell);
                ret._ICells.Add(new Point(1, aCell.StartRow), aCell);
                ret._RowCount = 1;

                foreach (VM_ShapeMember it in AMembers)
                {
                    T_ExportCell aCell2 = new T_ExportCell();
                    aCell2._CellType = TCellType.ctData;
                    // Each marker is drawn at the shared CSS point width on a 14x14 bitmap.
                    aCell2._Image = MarkerShapeImage(it.MarkerType);
                    aCell2._Value = "  ";
                    aCell2._StartRow = ret._RowCount;
                    aCell2._StartColumn = 0;
                    ret._ICells.Add(new Point(aCell2.StartColumn, aCell2.StartRow), aCell2);

                    aCell2 = new T_ExportCell();
                    aCell2._CellType = TCellType.ctData;
                    aCell2._Value = it.DisplayName;
                    aCell2._Data = it.Model.Data;
                    aCell2._StartRow = ret._RowCount;
                    aCell2._StartColumn = 1;
                    ret._ICells.Add(new Point(aCell2.StartColumn, aCell2.StartRow), aCell2);

                    ret._RowCount++;
                }

                return ret;
            }

            return null;
        }


        #endregion
    }
}
