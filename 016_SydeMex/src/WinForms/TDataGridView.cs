using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SydeMex.Common;

namespace SydeMex.WinForms
{
    /// <summary>
    /// The data grid view of the filter panel, painted double buffered. It is the container that
    /// the panel's drags come from: its grid is the panel's, and it lays out and paints itself
    /// as a control (it holds no items, settings or draw data of the pivot panels).
    /// </summary>
    internal class TDataGridView : DataGridView, IAPContainer
    {
        private TOLAPControlGeneral fGrid;

        public TDataGridView()
        {
            DoubleBuffered = true;
        }

        public TOLAPControlGeneral Grid
        {
            get
            {
                if (fGrid != null) return fGrid;
                TFiltersPanel panel = Parent as TFiltersPanel;
                return panel != null ? panel.Grid as TOLAPControlGeneral : null;
            }
        }

        public void Init(TOLAPControlGeneral AGrid)
        {
            fGrid = AGrid;
        }

        IEnumerable<IAPContainer> IAPContainer.Items { get { return null; } }

        public Size RecomendedSize { get; set; }

        public Size DesiredSize { get; set; }

        ISettings IAPContainer.Settings { get { return null; } }

        TDrawDataAdvanced IAPContainer.DrawData { get { return null; } }

        public Image Image { get; set; }

        public Size MinSize
        {
            get { return MinimumSize; }
            set { MinimumSize = value; }
        }

        public Size MaxSize
        {
            get { return MaximumSize; }
            set { MaximumSize = value; }
        }

        string IDescriptionable.DisplayName { get { return Name; } }

        string IDescriptionable.Description { get { return Name; } }

        string IDescriptionable.UniqueName { get { return Name; } }

        void IAPContainer.Draw(PaintEventArgs e) { OnPaint(e); }

        void IAPContainer.BeginLayout() { SuspendLayout(); }

        void IAPContainer.EndLayout() { ResumeLayout(); }

        void IAPContainer.ClearEvents() { }

        void IAPContainer.APMouseMove(MouseEventArgs e) { OnMouseMove(e); }

        void IAPContainer.APMouseDown(MouseEventArgs e) { OnMouseDown(e); }

        void IAPContainer.APMouseUp(MouseEventArgs e) { OnMouseUp(e); }

        void IAPContainer.APMouseLeave(EventArgs e) { OnMouseLeave(e); }

        void IAPContainer.APMouseWheel(MouseEventArgs e) { OnMouseWheel(e); }
    }
}
