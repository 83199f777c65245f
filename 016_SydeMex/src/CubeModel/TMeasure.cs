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
    /// A measure as a control shows it: whether it is shown, its aggregate function, show modes,
    /// filter and format.
    /// </summary>
    public class TMeasure : IDescriptionable, IChartable
    {
        internal TCustomOLAPControl FGrid;
        internal TCubeMeasure FCubeMeasure;
        internal string FUniqueName;
        internal string FDisplayName;
        internal string FDescription;
        internal string FDisplayFolder;
        internal string FDefaultFormat = "";
        internal string FExpression;
        internal TFunction FFunction = TFunction.stSum;
        internal bool FVisible;
        internal bool FVisibleInTree = true;
        internal bool FIsKPI;
        internal TMeasureFilter fFilter;
        internal TMeasureShowModes FShowModes;

        public TMeasure(TCustomOLAPControl grid)
        {
            FGrid = grid;
            FShowModes = new TMeasureShowModes(this);
        }

        internal void InitMeasure(TCubeMeasure cubeMeasure)
        {
            FCubeMeasure = cubeMeasure;
            FUniqueName = cubeMeasure.FUniqueName;
            FDisplayName = cubeMeasure.FDisplayName;
            FDescription = cubeMeasure.FDescription;
            FDisplayFolder = cubeMeasure.FDisplayFolder;
            FDefaultFormat = cubeMeasure.FDefaultFormat;
            FExpression = cubeMeasure.FExpression;
            FFunction = cubeMeasure.FFunction;
            FVisibleInTree = cubeMeasure.FVisibleInTree;
        }

        public TCustomOLAPControl Grid { get { return FGrid; } }

        public TCubeMeasure CubeMeasure { get { return FCubeMeasure; } }

        /// <summary>The measure whose data the item shows (the measure itself).</summary>
        public TMeasure MeasureData { get { return this; } }

        /// <summary>True while the measure is shown.</summary>
        public bool IsActive { get { return FVisible; } }

        public string UniqueName { get { return FUniqueName; } }

        public string DisplayName
        {
            get { return FDisplayName; }
            set { FDisplayName = value; }
        }

        public string Description
        {
            get { return FDescription; }
            set { FDescription = value; }
        }

        public string DisplayFolder { get { return FDisplayFolder; } }

        public string DefaultFormat
        {
            get { return FDefaultFormat; }
            set
            {
                FDefaultFormat = value;
                Changed();
            }
        }

        /// <summary>The MDX expression of a calculated measure.</summary>
        public string Expression
        {
            get { return FExpression; }
            set { FExpression = value; }
        }

        public TFunction AggregateFunction
        {
            get { return FFunction; }
            set
            {
                if (FFunction == value) return;
                FFunction = value;
                if (FGrid != null && FGrid.Engine != null) FGrid.Engine.Clear();
                Changed();
            }
        }

        public bool IsKPI { get { return FIsKPI; } }

        public bool VisibleInTree
        {
            get { return FVisibleInTree; }
            set { FVisibleInTree = value; }
        }

        /// <summary>Shows the measure in the control (and rebuilds its cells).</summary>
        public bool Visible
        {
            get { return FVisible; }
            set
            {
                if (FVisible == value) return;
                FVisible = value;
                if (FGrid != null && FGrid.Measures != null && FGrid.Measures.FLevel != null)
                {
                    TMember m = FGrid.Measures.FLevel.FindMember(FUniqueName);
                    if (m != null) m.FVisible = value;
                }
                Changed();
            }
        }

        public TMeasureShowModes ShowModes { get { return FShowModes; } }

        /// <summary>The condition on the measure's values; null when none.</summary>
        public TMeasureFilter Filter
        {
            get { return fFilter; }
            set
            {
                fFilter = value;
                if (FGrid != null && FGrid.Engine != null) FGrid.Engine.Clear();
                Changed();
            }
        }

        /// <summary>The value as text with the measure's format (or the given one).</summary>
        public string FormatValue(object value, string format)
        {
            if (value == null) return FGrid != null ? FGrid.FEmptyDataString : "";
            string currency = FGrid != null ? FGrid.FCurrencyFormatString : "$#,#.00";
            string empty = FGrid != null ? FGrid.FEmptyDataString : "";
            return RadarUtils.InternalFormatValue(value, format, FDefaultFormat, currency, empty);
        }

        public string FormatValue(object value)
        {
            return FormatValue(value, FDefaultFormat);
        }

        /// <summary>The range of the measure's values in the control's cells.</summary>
        internal Tuple<double, double> GetAxis(TCustomOLAPControl grid)
        {
            if (grid == null || grid.CellSet == null) return null;
            double min = double.MaxValue, max = double.MinValue;
            TCellSet cs = grid.CellSet;
            for (int r = cs.FixedRows; r < cs.RowCount; r++)
                for (int c = cs.FixedColumns; c < cs.ColumnCount; c++)
                {
                    IDataCell dc = cs.Cells(c, r) as IDataCell;
                    if (dc == null || dc.Address == null || dc.Address.Measure != this || dc.Data == null) continue;
                    double d;
                    if (!RadarUtils.IsNumeric(dc.Data)) continue;
                    d = Convert.ToDouble(dc.Data);
                    if (d < min) min = d;
                    if (d > max) max = d;
                }
            if (min > max) return null;
            return new Tuple<double, double>(min, max);
        }

        /// <summary>The control drops its hold on the measure.</summary>
        internal void Close()
        {
            fFilter = null;
        }

        /// <summary>Rebuilds the control's cells unless the control is in an update.</summary>
        internal void Changed()
        {
            if (FGrid != null && FGrid.CellSet != null && !FGrid.IsUpdating)
                FGrid.CellSet.Rebuild();
        }

        public override string ToString()
        {
            return FDisplayName;
        }
    }
}
