using System.Collections.Generic;
using SydeMex.Common;

namespace SydeMex.WinForms.GridChart
{
    /// <summary>
    /// One plot of a chart cell: the series drawn for a Y measure group (or for the X measure when
    /// there is no Y measure) against the cell's X axis.
    /// </summary>
    public class TChartArea
    {
        internal IChartCell fCell;
        internal int fIndex;
        internal IChartable fChartable;
        internal TChartAxis fAxisY;
        internal List<TOLAPChartSeries> fSeriesList = new List<TOLAPChartSeries>();

        internal TChartArea(IChartCell ACell, int AIndex, IChartable AChartable, TChartAxis AAxisY)
        {
            fCell = ACell;
            fIndex = AIndex;
            fChartable = AChartable;
            fAxisY = AAxisY;
        }

        public IChartCell Cell { get { return fCell; } }

        /// <summary>
        /// The place of the area among the cell's charts.
        /// </summary>
        public int Index { get { return fIndex; } }

        /// <summary>
        /// The measure group (or the X measure) the area is drawn for.
        /// </summary>
        public IChartable Chartable { get { return fChartable; } }

        public TChartAxis AxisY { get { return fAxisY; } }

        public List<TOLAPChartSeries> SeriesList { get { return fSeriesList; } }

        public override string ToString()
        {
            return fChartable != null ? fChartable.DisplayName : base.ToString();
        }
    }
}
