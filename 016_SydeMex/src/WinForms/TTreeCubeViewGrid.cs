/*
 * A tree of cube items that colors each node by where its item sits in the grid layout and lets
 * hierarchies and measures be dragged out of it. A mouse press selects the node under the pointer
 * and stores that node's Tag in data. The control then passes itself to DoDragDrop as the payload,
 * so a drop target reads the dragged item back through IPivotPanel.Data, as OnDragOver does here.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using SydeMex.Common;
namespace SydeMex.WinForms
{
    internal class TTreeCubeViewGrid : TTreeCubeView, IPivotPanel
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void TTreeCubeView_Disposed(object sender, EventArgs e)
        {
            base.TTreeCubeView_Disposed(sender, e);
            // Drops the reference to the last clicked item once the base cleanup has run.
            data = null;
        }
        private TPivotPanelType fPivotPanelType;
        public TPivotPanelType PivotPanelType
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return fPivotPanelType; }
        }
        private object data = null;
        public object Data
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return data; }
        }

        /// <summary>
        /// Override to paint
        /// </summary>
        /// <param name="e"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void OnDrawNode(DrawTreeNodeEventArgs e)
        {
            base.OnDrawNode(e);

            Graphics g = e.Graphics;
            Rectangle rect = e.Bounds;
            rect.Width += 10;

            TTreeColored ss = Grid.OLAPPanelSettings.TreeColored;
            Font Fnt = this.Font, boldFnt = this.Font;

            // The checks run in a fixed order and each later match overwrites the color. A
            // hierarchy found in both the column and row axes ends up HierInRow.
            Color ColorT = ss.UnMarked;
            if (e.Node.Tag == null) ColorT = ss.Folder;

            THierarchy Hierarhy = e.Node.Tag as THierarchy;

            if (Hierarhy != null && Grid.FLayout.fPageAxis.Contains(Hierarhy))
            {
                ColorT = ss.HierInPage;
                Fnt = boldFnt;
            }
            if (Hierarhy != null && Grid.FLayout.fColumnAxis.Contains(Hierarhy))
            {
                ColorT = ss.HierInColumn;
                Fnt = boldFnt;
            }
            if (Hierarhy != null && Grid.FLayout.fRowAxis.Contains(Hierarhy))
            {
                ColorT = ss.HierInRow;
                Fnt = boldFnt;
            }

            TMeasure Measure = e.Node.Tag as TMeasure;
            if (Measure != null && Measure.Visible)
            {
                ColorT = ss.Measure;
                Fnt = boldFnt;
            }
            // The selection check comes last, so a selected node is always LightGray. A folder
            // node, which has a null Tag, keeps the normal font.
            if (SelectedNode != null && SelectedNode == e.Node)
            {
                ColorT = Color.LightGray;
                if (e.Node.Tag != null) Fnt = boldFnt;
            }
            g.DrawString(e.Node.Text, Fnt, DrawCaches.GetBrush(ColorT), rect.Location);

        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            TreeNode n = GetNodeAt(e.Location);

            // Clicking empty space sets data to null, so neither type check passes and no drag
            // starts.
            if (n != null)
            {
                this.SelectedNode = n;
                data = n.Tag;
            }
            else
                data = null;

            bool bIsHerarhy = TDragDroper.ItsHierarhy(data);
            bool bIsMeasure = TDragDroper.ItsMeasure(data);

            if ((bIsHerarhy || bIsMeasure) && e.Button == MouseButtons.Left)
            {
                // DoDragDrop blocks until the drag ends, so the Grid exception calls bracket the
                // whole drag and drop.
                Grid.BeginGetException();
                DoDragDrop(this, DragDropEffects.All);
                Grid.EndGetException();
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void OnDragOver(DragEventArgs drgevent)
        {
            base.OnDragOver(drgevent);

            // Only the first reported format is read. The effect becomes Move only when that
            // object is an IPivotPanel carrying a non-null Data; otherwise it stays as the base
            // call left it.
            String[] formats = drgevent.Data.GetFormats();
            IPivotPanel IGrid = null;
            if (formats.Length != 0)
                IGrid = drgevent.Data.GetData(formats[0]) as IPivotPanel;
            if (IGrid != null && IGrid.Data != null)
                drgevent.Effect = DragDropEffects.Move;
        }

        private ContextMenuStrip contextMenuTreeView;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TTreeCubeViewGrid()
            : base()
        {
        }
    }
}
