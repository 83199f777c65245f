using System.Collections.Generic;
using SydeMex.Common;

namespace SydeMex.WinForms.GridChart
{
    /// <summary>
    /// The layout of a chart: besides the rows and columns, the measure on the X axis, the measure
    /// groups on the Y axis and the items on the colour, size and shape axes.
    /// </summary>
    public class TChartAxesLayout : TAxesLayout
    {
        public TChartAxesLayout(TCustomOLAPControl AGrid)
            : base(AGrid)
        {
        }

        /// <summary>
        /// The measure on the X axis; null when the X axis shows the members of the last column
        /// level.
        /// </summary>
        public TMeasure XAxis { get { return fXAxisMeasure; } }

        /// <summary>
        /// The measure groups on the Y axis, one chart area each.
        /// </summary>
        public IList<TMeasureGroup> YAxis { get { return fYAxisMeasures.AsReadOnly(); } }

        public IDescriptionable ColorAxis { get { return fColorAxisItem; } }

        public IDescriptionable SizeAxis { get { return fSizeAxisItem; } }

        public IDescriptionable ShapeAxis { get { return fShapeAxisItem; } }
    }
}
