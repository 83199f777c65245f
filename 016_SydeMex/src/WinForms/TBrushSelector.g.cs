#pragma warning disable 1591

namespace SydeMex.WinForms
{
    using SydeMex.Common;
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Web;
	using System.Drawing;
	using System.Windows.Forms;

    using SydeMex.WinForms.Grid;
    using System.ComponentModel;

    internal class TBrushSelector : StackPanel
    {
        private TInternalGrid FInternalGrid;
        private ImageButton btnRemove;
        private ImageButton btnPaint;
        private TMember FColoredMember;
        private Action FUnsubscribe;
        private TSpanMember FSpanMember;
        private TSpanMember FSelectingSpan;

        public TBrushSelector(TInternalGrid AInternalGrid)
        {

            this.SetStyle(ControlStyles.UserPaint |
            ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint, true);
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = Color.Transparent;
            this.Disposed += _Disposed;
            this.SuspendLayout();

            FInternalGrid = AInternalGrid;
            FInternalGrid.PropertyNameChanged += FInternalGrid_PropertyNameChanged;
            var olap = FInternalGrid.Grid;
            olap.OnGridEvent += olap_OnGridEvent;
            FUnsubscribe = () =>
            {
                olap.OnGridEvent -= olap_OnGridEvent;
            };
            btnRemove = new ImageButton();
            btnRemove.BackColor = Color.Transparent;
            btnRemove.Image = TCommonWF.GetResBitmap("DeleteX");
            btnRemove.AutoSize = true;
            btnRemove.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            btnRemove.Dock = DockStyle.Right;
            btnRemove.Click += btnRemove_Click;
            btnRemove.PerformLayout();
            this.Controls.Add(btnRemove);

            btnPaint = new ImageButton();
            btnPaint.BackColor = Color.Transparent;
            btnPaint.Image = TCommonWF.GetResBitmap("PaintBrush");
            btnPaint.AutoSize = true;
            btnPaint.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            btnPaint.Dock = DockStyle.Fill;
            btnPaint.Click += btnPaint_Click;
            this.Controls.Add(btnPaint);
            this.Width = btnRemove.Width + 3 + btnPaint.Width;
            this.Height = Math.Max(btnRemove.Height, btnPaint.Height);
            this.ResumeLayout();

        }

        void olap_OnGridEvent(object sender, TGridEventArgs e)
        {
            switch (e.EventType)
            {
                case TGridEventType.geEndUpdate:
                case TGridEventType.gePivotAction:
                case TGridEventType.geActiveChanged:
                    UpdateState();
                    break;
            }
        }

        private void _Disposed(object sender, EventArgs e)
        {
            this.Parent = null;
            FInternalGrid.PropertyNameChanged -= FInternalGrid_PropertyNameChanged;
            FUnsubscribe();
            FUnsubscribe = null;
            FInternalGrid = null;
            this.Disposed -= _Disposed;
        }


        protected override void OnLayout(LayoutEventArgs levent)
        {
            int w = 0, h = 0;
            if (btnRemove != null && btnRemove.Visible)
            {
                w += btnRemove.Width;
                h = btnRemove.Height;
            }
            if (btnPaint != null && btnPaint.Visible)
            {
                w += 2 + btnPaint.Width;
                h = Math.Max(h, btnPaint.Height);
            }
            this.Width = w;
            this.Height = h;
            base.OnLayout(levent);
        }

        void FInternalGrid_PropertyNameChanged(object AInternalGrid, PropertyChangedEventArgs e)
        {
        }


        void btnRemove_Click(object sender, EventArgs e)
        {
            if (FColoredMember == null)
                return;
            var ba = OLAPToVM_AxisConverter.VmAxisLayout(FInternalGrid.Grid);
            var fa = OLAPToVM_AxisConverter.VmForeAxisLayout(FInternalGrid.Grid);
            ba.BackgroundMembers_Remove(FColoredMember);
            fa.ForegroundMembers_Remove(FColoredMember);
            UpdateState();
        }

        void btnPaint_Click(object sender, EventArgs e)
        {
            if (FColoredMember == null)
                return;
            OLAPToVM_AxisConverter.VmAxisLayout(FInternalGrid.Grid).BackgroundMembers_Add(FColoredMember);
            UpdateState();
        }
        private TMember GetMember()
        {
            if (FSpanMember == null)
                return null;
            var mc = FSpanMember.Cell as IMemberCell;
            if (mc == null)
                return null;
            if (mc.Member == null)
                return null;
            return mc.GetMember(TMemberType.mtCommon);
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
        }
        internal void ShowSelector(Point point, TSpanMember ASpanMember)
        {
            var ba = OLAPToVM_AxisConverter.VmAxisLayout(FInternalGrid.Grid);
            if (ba.ColorBackAxisItem != null && ba.ColorBackAxisItem.IsMeasure)
                return;
            FSelectingSpan = ASpanMember;
            FSpanMember = FSelectingSpan;
            var mc = (FSpanMember.Cell as IMemberCell).GetMemberCell();
            FColoredMember = GetMember();
            if (mc == null || FColoredMember == null || mc.HierarchyMemberCell == null)
                return;
            FSpanMember = FInternalGrid.GetCellFabrica(mc.StartColumn, mc.StartRow) as TSpanMember;
            if (FSpanMember == null)
                return;
            this.Visible = false;
            this.Parent = FSpanMember.Grid;
            this.Show();
            UpdateState();
            this.Focus();
            var r = new Rectangle(this.Left, this.Top, this.Width, this.Height);
            this.FInternalGrid.Current = null;
            this.FInternalGrid.Current = null;
            FInternalGrid.Invalidate(r);
        }

        private void UpdateState()
        {
            if(IsDisposed || FSpanMember == null)
            {
                this.Parent = null;
                return;
            }
            this.SuspendLayout();
            bool b = true;
            var ba = OLAPToVM_AxisConverter.VmAxisLayout(FInternalGrid.Grid);
            var fa = OLAPToVM_AxisConverter.VmForeAxisLayout(FInternalGrid.Grid);
            var mc = (FSpanMember.Cell as IMemberCell).GetMemberCell();

            FColoredMember = GetMember();
            if (mc == null || FColoredMember == null || mc.HierarchyMemberCell == null)
                b = false;
            if (b && !ba.MembersWithColoredBackground.Any(x => x.UniqueName == mc.Member.UniqueName)
            && !fa.MembersWithColoredForeground.Any(x => x.UniqueName == mc.Member.UniqueName))
                b = false;
            btnRemove.Visible = b;
            this.ResumeLayout();
            this.Left = FSelectingSpan.Rect.Right - this.Width;
            this.Top = FSelectingSpan.Rect.Bottom - this.Height - 2;
        }
    }

}
#pragma warning restore 1591
