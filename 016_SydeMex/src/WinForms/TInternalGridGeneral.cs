using System;
using System.Drawing;
using System.Windows.Forms;
using SydeMex.Common;
using SydeMex.WinForms.Grid;

namespace SydeMex.WinForms
{
    /// <summary>
    /// Base of the inner views an OLAP control shows its cell set in (the grid and the chart):
    /// the owning control, the draw data pool its spans share, a measuring surface and the
    /// sizes the scrolling frame needs.
    /// </summary>
    internal abstract class TInternalGridGeneral : SliceBase
    {
        private TOLAPControlGeneral FGrid;
        private TDrawDataPool FDrawDataPool;
        private Graphics FGraphics;
        private bool FOwnsGraphics;

        /// <summary>
        /// The OLAP control the view belongs to.
        /// </summary>
        internal TOLAPControlGeneral Grid
        {
            get { return FGrid; }
        }

        internal virtual void Init(TOLAPControlGeneral AGrid)
        {
            FGrid = AGrid;
            OwnerOLAP = AGrid;
        }

        /// <summary>
        /// The changeable draw data the view's spans share.
        /// </summary>
        internal virtual TDrawDataPool DrawDataPool
        {
            get
            {
                if (FDrawDataPool == null && FGrid != null)
                    FDrawDataPool = new TDrawDataPool(FGrid);
                return FDrawDataPool;
            }
        }

        /// <summary>
        /// A graphics surface of the view, kept for measuring and for painting outside OnPaint.
        /// While painting, the view sets it to the paint event's surface and back to null after.
        /// </summary>
        internal Graphics Graphics
        {
            get
            {
                if (FGraphics == null)
                {
                    FGraphics = CreateGraphics();
                    FOwnsGraphics = true;
                }
                return FGraphics;
            }
            set
            {
                if (FGraphics != null && FOwnsGraphics)
                    FGraphics.Dispose();
                FGraphics = value;
                FOwnsGraphics = false;
            }
        }

        /// <summary>
        /// The width of all the view's cells together.
        /// </summary>
        internal virtual int WidthSlice
        {
            get { return Width; }
        }

        /// <summary>
        /// The height of all the view's cells together.
        /// </summary>
        internal virtual int HeightSlice
        {
            get { return Height; }
        }

        public override int FixedWidth
        {
            get { return 0; }
        }

        public override int FixedHeight
        {
            get { return 0; }
        }

        /// <summary>
        /// The size the view would like within its panel.
        /// </summary>
        public Size DesiredSize { get; set; }

        public override void Rebuild(bool DoReFill)
        {
            Invalidate();
        }

        /// <summary>
        /// Lets the control's draw-cell handlers change the look of the span ASource; true when
        /// they changed it.
        /// </summary>
        internal virtual bool CheckChangeDrawPropertyEVENT(object ASource)
        {
            return false;
        }

        /// <summary>
        /// The context menu for ACell, or null when the view has none.
        /// </summary>
        internal virtual ContextMenuStrip GetContextMenu(ICell ACell)
        {
            return null;
        }

        /// <summary>
        /// Repaints the cells; null stands for all of them (the grid repaints as one surface).
        /// </summary>
        internal void InvalidateCells(System.Collections.Generic.IEnumerable<ICell> ACells)
        {
            Invalidate();
        }

        /// <summary>
        /// Fills AItem with the commands that show the control's areas: all panels, the pivot
        /// panels with the data, the data only, or the default layout.
        /// </summary>
        internal static void FillDockMenu(ToolStripMenuItem AItem, TOLAPControlGeneral AGrid)
        {
            AItem.Text = RadarUtils.GetResStr("rsPanels");
            AItem.DropDownItems.Add(new ToolStripMenuItem(RadarUtils.GetResStr("rsShowAllPanels"),
                global::SydeMex.WinForms.Properties.ResourcesImages.AllAreas, (s, e) => AGrid.CallToolBoxAllAreasVisible()));
            AItem.DropDownItems.Add(new ToolStripMenuItem(RadarUtils.GetResStr("rsShowExceptTree"),
                global::SydeMex.WinForms.Properties.ResourcesImages.PivotArea, (s, e) => AGrid.CallToolBoxPivotAreaVisible()));
            AItem.DropDownItems.Add(new ToolStripMenuItem(RadarUtils.GetResStr("rsShowDataOnly"),
                global::SydeMex.WinForms.Properties.ResourcesImages.DataArea, (s, e) => AGrid.CallToolBoxDataAreaVisible()));
            AItem.DropDownItems.Add(new ToolStripMenuItem(RadarUtils.GetResStr("rsShowDefault"),
                null, (s, e) => AGrid.CallToolBoxAreaResetDefault()));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && FGraphics != null)
            {
                if (FOwnsGraphics)
                    FGraphics.Dispose();
                FGraphics = null;
            }
            base.Dispose(disposing);
        }
    }
}
