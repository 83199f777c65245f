using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
#if CYRITIA_WEB
using SydeMex.CyriTia.Common;
using TCustomOLAPControl = SydeMex.CyriTia.Web.TCustomOLAPGrid;
namespace SydeMex.CyriTia.Web
#else
using SydeMex.Common;
namespace SydeMex.WinForms
#endif
{
    /// <summary>
    /// A cell of the data area: the value at the address of its row and column node, read through
    /// the control's engine when the cell is made.
    /// </summary>
    internal partial class TCellSetDataCell : IDataCell
    {
        private readonly TCellSet FCellSet;
        private readonly int FColumn;
        private readonly int FRow;
        private readonly TCellsetMember FRowNode;
        private readonly TCellsetMember FColumnNode;
        private readonly ICubeAddress FAddress;
        private readonly object FData;
        private readonly string FValue;
        private readonly TCellFormattingProperties FProps;

        internal TCellSetDataCell(TCellSet cellSet, int column, int row)
        {
            FCellSet = cellSet;
            FColumn = column;
            FRow = row;
            FRowNode = cellSet.RowNode(cellSet.FFixedColumns - 1, row);
            FColumnNode = cellSet.ColumnNode(column, cellSet.FFixedRows - 1);
            if (FRowNode == null || FColumnNode == null) return;
            FAddress = TCellSet.MergeAddress(FRowNode.GetAddress(), FColumnNode.GetAddress());
            TCustomOLAPControl grid = cellSet.FGrid;
            if (FAddress.Measure == null || grid.Engine == null) return;
            object v;
            if (grid.Engine.GetCellValue(FAddress, out v, out FProps))
                FData = v;
            if (FProps != null && FProps.FormattedValue != null)
                FValue = FProps.FormattedValue;
            else if (FData != null)
                FValue = FAddress.Measure.FormatValue(FData, FAddress.Measure.DefaultFormat);
            else
                FValue = grid.FEmptyDataString;
        }

        public int StartColumn { get { return FColumn; } }
        public int StartRow { get { return FRow; } }
        public int PagedStartColumn { get { return FColumn; } }
        public int PagedStartRow { get { return FRow; } }
        public int ColSpan { get { return 1; } }
        public int RowSpan { get { return 1; } }
        public string Value { get { return FValue; } }
        public string Description { get { return ""; } }
        public System.Drawing.ContentAlignment Alignment { get { return System.Drawing.ContentAlignment.MiddleRight; } }
        public TCellType CellType { get { return TCellType.ctData; } }
        public TCellSet CellSet { get { return FCellSet; } }
        public List<TCubeAction> CubeActions { get { return new List<TCubeAction>(); } }

        public ICubeAddress Address { get { return FAddress == null ? null : FAddress.Clone(); } }

        public object Data { get { return FData; } }

        public IMemberCell RowMember
        {
            get { return FRowNode == null ? null : (IMemberCell)FCellSet.Cells(FRowNode.FStartColumn, FRowNode.FStartRow); }
        }

        public IMemberCell ColumnMember
        {
            get { return FColumnNode == null ? null : (IMemberCell)FCellSet.Cells(FColumnNode.FStartColumn, FColumnNode.FStartRow); }
        }

        private static bool HasTotal(TCellsetMember n)
        {
            for (; n != null; n = n.FParent)
                if (n.FIsTotal) return true;
            return false;
        }

        /// <summary>The cell is in a total row or column.</summary>
        public bool IsTotal { get { return IsTotalVertical || IsTotalHorizontal; } }

        public bool IsTotalVertical { get { return HasTotal(FRowNode); } }

        public bool IsTotalHorizontal { get { return HasTotal(FColumnNode); } }

        public System.Drawing.Color BackColor { get { return FProps != null && !FProps.BackColor.IsEmpty ? FProps.BackColor : ColorByMeasure(false); } }
        public System.Drawing.Color ForeColor { get { return FProps != null && !FProps.ForeColor.IsEmpty ? FProps.ForeColor : ColorByMeasure(true); } }

        /// <summary>
        /// With a measure on the (fore) colour area, the selected gradient's colour for its value at
        /// the cell's address between the measure's least and greatest; else Empty.
        /// </summary>
        private System.Drawing.Color ColorByMeasure(bool fore)
        {
#if !CYRITIA_WEB
            IVM_ForeAxisLayout vm = OLAPToVM_AxisConverter.VmForeAxisLayout(FCellSet.FGrid);
            VM_Descriptionable item = vm == null ? null : fore ? vm.ColorForeAxisItem : vm.ColorBackAxisItem;
            VM_ColorGradient gradient = vm == null ? null : fore ? vm.SelectedForeColor : vm.SelectedBackColor;
            object v;
            if (item != null && item.IsMeasure && gradient != null && FAddress != null)
            {
                ICubeAddress a = FAddress.Clone();
                a.Measure = item.AsMeasure;
                if (FCellSet.FGrid.Engine.GetCellValue(a, out v) && v != null)
                    return FCellSet.FGrid.GetColor(a, v, gradient);
            }
#endif
            return System.Drawing.Color.Empty;
        }
        public System.Drawing.FontStyle? FontStyle { get { return FProps != null ? FProps.FontStyle : null; } }
        public string FontFamily { get { return FProps != null ? FProps.FontFamily : null; } }
        public double? FontSize { get { return FProps != null ? FProps.FontSize : null; } }

        /// <summary>Fills the table with the fact rows of the cell; columns is a list of column names separated by ';' or empty for all.</summary>
        public void Drillthrough(System.Data.DataTable table, string columns)
        {
            if (FAddress == null) return;
            List<string> cols = new List<string>();
            if (!string.IsNullOrEmpty(columns))
                foreach (string c in columns.Split(';'))
                    if (c.Trim().Length > 0) cols.Add(c.Trim());
            FCellSet.FGrid.Engine.Drillthrough(FAddress, table, 0, cols);
        }

        public void Drillthrough(System.Data.DataTable table, int rowsToFetch, TDrillThroughMethod method)
        {
            if (FAddress == null) return;
            FCellSet.FGrid.Engine.Drillthrough(FAddress, table, rowsToFetch, null, method);
        }

        public void Writeback(object newValue, TWritebackMethod method)
        {
            if (FAddress == null) return;
            FCellSet.FGrid.Engine.Writeback(FAddress, newValue, method);
        }

        public override string ToString()
        {
            return FValue;
        }
    }
}
