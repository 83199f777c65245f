using System.Collections.Generic;
using System.Drawing;
using SydeMex.Common;

namespace SydeMex.WinForms.GridChart
{
    /// <summary>
    /// The one-cell placeholder of a legend picture in an export. For a chart the picture is the
    /// chart's legend; for other controls the exporter sets the picture on the export cell.
    /// </summary>
    internal class T_Legend : IImagable, ICell
    {
        private TExportLegend _Legend;

        public T_Legend(TCustomOLAPControl AGrid, TExportOptions AExportOptions)
        {
            TOLAPChartbase chart = AGrid as TOLAPChartbase;
            if (chart != null)
                _Legend = new TExportLegend(chart.ChartsInternalGrid, AExportOptions);
        }

        Image IImagable.Image
        {
            get { return _Legend == null ? null : _Legend.Image; }
        }

        /// <summary>
        /// Fixed placement as one cell at the origin, spanning one row and one column, with no
        /// text. Exporters treat it as a data cell that carries only an image.
        /// </summary>
        public int StartRow { get { return 0; } }
        public int StartColumn { get { return 0; } }
        public int PagedStartColumn { get { return 0; } }
        public int PagedStartRow { get { return 0; } }
        public int RowSpan { get { return 1; } }
        public int ColSpan { get { return 1; } }
        public string Value { get { return string.Empty; } }
        public string Description { get { return string.Empty; } }
        public ContentAlignment Alignment { get { return ContentAlignment.TopLeft; } }
        public TCellType CellType { get { return TCellType.ctData; } }
        public TCellSet CellSet { get { return null; } }
        public List<TCubeAction> CubeActions { get { return null; } }
    }
}
