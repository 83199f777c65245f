/*
 * Abstract plot axis for the grid chart that keeps its owning internal grid, an attached
 * TChartAxis data object and a stub flag. Title size comes from a prebuilt title stack image when
 * one is set, otherwise from a lazily built advanced draw-data object for the title text.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

using SydeMex.Common;
using SydeMex.CommonChart;

namespace SydeMex.WinForms.GridChart
{
    internal abstract class TPlotAxis : TPlotAxisBase, IPTGlyph
    {
        internal TLabelGridTitleStack TitleDraw = null;

        private TChartsInternalGrid _ChartGrid;

        private TChartAxis _Data = null;

        /// <summary>
        /// When set, TChartAdaptor treats this axis as a stub regardless of its labels.
        /// </summary>
        internal bool IsStub = false;

        private TDrawDataAdvanced _DrawDataTitle = null;
        /// <summary>
        /// Built on first access from Title and seeded with Title.Text; later TitleText assignments
        /// change TextSTART on this same instance.
        /// </summary>
        internal TDrawDataAdvanced DrawDataTitle
        {
            get
            {
                if (_DrawDataTitle == null)
                {
                    _DrawDataTitle = new TDrawDataAdvanced(Title);
                    _DrawDataTitle.TextSTART = Title.Text;
                }
                return _DrawDataTitle;
            }
        }

        public string TitleText
        {
            get { return DrawDataTitle.DrawingText; }
            set { DrawDataTitle.TextSTART = value; }
        }

        /// <summary>
        /// A title stack image takes precedence; empty text falls back to the base size; otherwise
        /// the text is re-limited before its full minimum size is read.
        /// </summary>
        protected override Size GetTitleSize()
        {
            if (TitleDraw != null)
                return TitleDraw.Image.Size;

            if (string.IsNullOrEmpty(TitleText))
                return base.GetTitleSize();

            DrawDataTitle.RefreshStringLimited();
            return DrawDataTitle.MinSizeFULL;     
        }



        public TChartAxis ChartAxis
        {
            get { return _Data; }
            set { _Data = value; }
        }
     
       
        internal TChartsInternalGrid ChartGrid
        {
            get { return _ChartGrid; }
        }

        protected TPlotAxis(TChartsInternalGrid AChartGrid, TChartSettingAxis ASettings, TListAxisBase AListAxis)
            : base(ASettings, AListAxis)
        {
            _ChartGrid = AChartGrid;
        }

        protected TPlotAxis(TChartsInternalGrid AChartGrid, TChartSettingAxis ASettings, TListAxisBase AListAxis, double AMin, double AMax)
            : base(ASettings, AListAxis, AMin, AMax)
        {
            _ChartGrid = AChartGrid;
        }

        /// <summary>
        /// Recomputed on every read through BoundsAbsolete.
        /// </summary>
        public Rectangle Bounds
        {
            get { return BoundsAbsolete(); }
        }
    }
}
