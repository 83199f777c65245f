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
#if CYRITIA_WEB
            return RadarUtils.InternalFormatValue(value, format, FDefaultFormat, currency, empty);
#else
            return RadarUtils.InternalFormatValue(value, format, FDefaultFormat, currency, empty, FGrid != null ? FGrid.FDecimalSeparator : null);
#endif
        }

        public string FormatValue(object value)
        {
            return FormatValue(value, FDefaultFormat);
        }

#if !CYRITIA_WEB
        /// <summary>
        /// The chart axis that holds the measure (X, colour or size, or the Y area of its group),
        /// with the range of its values; null when the control is no chart or the measure is on
        /// no axis.
        /// </summary>
        internal SydeMex.WinForms.GridChart.TChartAxis GetAxis(TCustomOLAPControl grid)
        {
            SydeMex.WinForms.GridChart.TChartCellSet cs = grid == null ? null : grid.FCellSet as SydeMex.WinForms.GridChart.TChartCellSet;
            if (cs == null) return null;
            List<SydeMex.WinForms.GridChart.TChartAxisDescriptor> axes = new List<SydeMex.WinForms.GridChart.TChartAxisDescriptor>
                { cs.XAxisDescriptor, cs.ColorAxisDescriptor, cs.SizeAxisDescriptor };
            if (cs.YAxesDescriptor != null) axes.AddRange(cs.YAxesDescriptor.ChartAreas);
            foreach (SydeMex.WinForms.GridChart.TChartAxisDescriptor d in axes)
                if (d != null && (d.fDescriptor == this || (d.fDescriptor is TMeasureGroup && ((TMeasureGroup)d.fDescriptor).Contains(this))))
                    return d.fAxisData;
            return null;
        }
#endif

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
