using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SydeMex.Common;
using SydeMex.WinForms.Docking;

namespace SydeMex.WinForms
{
    /// <summary>
    /// The pivoting side of an OLAP control: starts drags of pivot items, routes the drag events
    /// of the pivot panels to the control's TDragDroper, highlights the item under the mouse and
    /// the drop target, and fills the context menus of cells, hierarchies and measures.
    /// </summary>
    internal abstract class TPivotManager : TPivotManagerBase, IDisposable
    {
        /// <summary>
        /// The format the dragged pivot item travels under in the drag data.
        /// </summary>
        internal const string DragItemFormat = "SydeMex.WinForms.IAPDragItem";

        private readonly List<Control> FDragCandidates = new List<Control>();
        private object FDragTarget;

        /// <summary>
        /// The control the manager works for.
        /// </summary>
        internal abstract TOLAPControlGeneral GridInner { get; }

        internal abstract TDragDroper DragDroperInner { get; }

        internal TCellSet CellSet
        {
            get { return GridInner == null ? null : GridInner.CellSet; }
        }

        /// <summary>
        /// The cell the last popup menu was filled for.
        /// </summary>
        internal ICell MenuCell { get; set; }

        #region Menus

        /// <summary>
        /// Adds a separator, unless the menu is empty or already ends with one.
        /// </summary>
        internal static void AddSeparator(ToolStripItemCollection AItems)
        {
            if (AItems.Count == 0 || AItems[AItems.Count - 1] is ToolStripSeparator) return;
            AItems.Add(new ToolStripSeparator());
        }

        internal static void AddSeparator(ContextMenuStrip AMenu)
        {
            AddSeparator(AMenu.Items);
        }

        internal virtual void FillPopupMenu(ICell ACell, ContextMenuStrip APopupMenu)
        {
            MenuCell = ACell;
        }

        /// <summary>
        /// The commands that move a hierarchy between the axes or take it off the layout.
        /// </summary>
        internal virtual void FillContextMenuForHierarchy(ContextMenuStrip AMenu, IAPDragItem AItem)
        {
            if (AItem == null) return;
            THierarchy h = AItem.Data as THierarchy;
            TDragDroper.GetFromData(AItem.Data, ref h);
            if (h == null) return;
            TLayoutArea from = TDragDroper.GerAreaItem(AItem);
            AddSeparator(AMenu);
            if (AItem.PanelType != TPivotPanelType.pptRow)
                AMenu.Items.Add(NewItem(RadarUtils.GetResStr("repMoveToRow"), (s, e) => DragDroperInner.InsertHierarchyTo(h, TLayoutArea.laRow, from)));
            if (AItem.PanelType != TPivotPanelType.pptCol)
                AMenu.Items.Add(NewItem(RadarUtils.GetResStr("repMoveToCol"), (s, e) => DragDroperInner.InsertHierarchyTo(h, TLayoutArea.laColumn, from)));
            if (AItem.PanelType == TPivotPanelType.pptRow || AItem.PanelType == TPivotPanelType.pptCol || AItem.PanelType == TPivotPanelType.pptPage)
                AMenu.Items.Add(NewItem(RadarUtils.GetResStr("repRemoveToTree"), (s, e) => DragDroperInner.RemoveHierarhy(h, AItem.PanelType)));
        }

        internal virtual void FillContextMenuForMeasure(ContextMenuStrip AMenu, IAPDragItem AItem)
        {
        }

        internal virtual void FillCaptionPopup(THierarchy H, ContextMenuStrip APopupMenu, ICell ACell)
        {
            MenuCell = ACell;
        }

        internal virtual void FillFilterMenu(TLevel level, string MDXLevelName, TMeasure measure, ContextMenuStrip popupMenu,
            ref ToolStripItem tsmReset, ref ToolStripItem tsmFilter1, ref ToolStripItem tsmFilter2, ref ToolStripItem tsmFilter3)
        {
        }

        internal void FillFilterMenu(TLevel level, string MDXLevelName, TMeasure measure, ContextMenuStrip popupMenu)
        {
            ToolStripItem a = null, b = null, c = null, d = null;
            FillFilterMenu(level, MDXLevelName, measure, popupMenu, ref a, ref b, ref c, ref d);
        }

        private ToolStripMenuItem NewItem(string AText, EventHandler AClick)
        {
            ToolStripMenuItem mi = GridInner.InstanceFabrica.GetToolStripMenuItem();
            mi.Text = AText;
            mi.Click += AClick;
            return mi;
        }

        #endregion

        #region Measures

        /// <summary>
        /// The measure AData stands for: itself, or the measure of a measure member.
        /// </summary>
        internal TMeasure TryConvertToMeasure(object AData)
        {
            TMeasure m = AData as TMeasure;
            if (m != null) return m;
            TMember mem = AData as TMember;
            if (mem != null && GridInner != null && GridInner.Measures != null)
                return GridInner.Measures.Find(mem.UniqueName);
            return null;
        }

        /// <summary>
        /// True when AMeasure is shown (in the values).
        /// </summary>
        internal bool PresentMeasure(TMeasure AMeasure)
        {
            return AMeasure != null && AMeasure.Visible;
        }

        #endregion

        #region Value sorting and show modes

        /// <summary>The image of the "show as" menu item.</summary>
        protected readonly Image fbmpShowModes = TCommonWF.GetResBitmap("showmode");

        /// <summary>Sorts the rows by the values in the column of the cell the menu was opened on.</summary>
        private void SortByMenuCell(TValueSortingDirection ADirection)
        {
            TCellSet cs = CellSet;
            if (cs == null || MenuCell == null) return;
            cs.ValueSortingDirection = ADirection;
            cs.ValueSortedColumn = MenuCell.StartColumn;
        }

        protected void PMSortAsc(object sender, EventArgs e)
        {
            SortByMenuCell(TValueSortingDirection.sdAscending);
        }

        protected void PMSortDesc(object sender, EventArgs e)
        {
            SortByMenuCell(TValueSortingDirection.sdDescending);
        }

        /// <summary>Takes the value sorting off.</summary>
        protected void PMSortAbsence(object sender, EventArgs e)
        {
            if (CellSet != null)
                CellSet.ValueSortedColumn = -1;
        }

        /// <summary>Shows or hides the show mode the clicked item carries in its Tag.</summary>
        protected void PMShowAs(object sender, EventArgs e)
        {
            ToolStripItem item = sender as ToolStripItem;
            TMeasureShowMode mode = item == null ? null : item.Tag as TMeasureShowMode;
            if (mode == null) return;
            mode.Visible = !mode.Visible;
        }

        #endregion

        #region Filter

        internal event EventHandler OnFilteredChanged;

        /// <summary>
        /// Tells the listeners that a filter of the control changed.
        /// </summary>
        internal void FilteredChanged(EventArgs e)
        {
            EventHandler h = OnFilteredChanged;
            if (h != null)
                h(this, e);
        }

        #endregion

        #region Drag and drop

        /// <summary>
        /// The control the drag data of e belongs to, null for data from elsewhere.
        /// </summary>
        internal static TOLAPControlGeneral GetGridProperty(DragEventArgs e)
        {
            if (e == null || e.Data == null) return null;
            IAPDragItem item = e.Data.GetData(DragItemFormat) as IAPDragItem;
            if (item != null && item.Sender != null)
                return item.Sender.Grid;
            TCustomSpan span = null;
            foreach (string f in e.Data.GetFormats())
            {
                span = e.Data.GetData(f) as TCustomSpan;
                if (span != null) break;
            }
            if (span != null && span.InternalGridGeneral != null)
                return span.InternalGridGeneral.Grid;
            return null;
        }

        /// <summary>
        /// Starts dragging AItem when it allows it.
        /// </summary>
        internal void DoDrag(IAPDragItem AItem)
        {
            if (AItem == null || !AItem.DragAvaliable) return;
            DataObject data = new DataObject();
            data.SetData(DragItemFormat, AItem);
            if (AItem.Data != null)
                data.SetData(AItem.Data.GetType(), AItem.Data);
            SetTargetElements(AItem);
            try
            {
                AItem.DoDragDrop(data, DragDropEffects.Move | DragDropEffects.Copy);
            }
            finally
            {
                SetTargetElements(null);
            }
        }

        /// <summary>
        /// Marks the drop targets for the item being dragged (null when the drag ends).
        /// </summary>
        internal virtual void SetTargetElements(IAPDragItem AItem)
        {
            FDragTarget = null;
            foreach (Control c in FDragCandidates)
                if (!c.IsDisposed)
                    c.Invalidate();
        }

        /// <summary>
        /// Lets AItem take drops of pivot items; what it accepts follows its panel type.
        /// </summary>
        internal virtual void AssignedDragDropMethods(Control AItem)
        {
            if (AItem == null) return;
            AddToDragCandidateList(AItem);
            DoAssingHandlers(AItem, DragOver, DragDrop);
        }

        internal virtual void AssignedDragDropMethods(TAPSIMPLEList AItem)
        {
            AssignedDragDropMethods((Control)AItem);
        }

        internal void AddToDragCandidateList(Control AItem)
        {
            if (AItem != null && !FDragCandidates.Contains(AItem))
                FDragCandidates.Add(AItem);
        }

        /// <summary>
        /// Routes the drag events of AItem to AOver and ADrop as pivoting arguments.
        /// </summary>
        internal void DoAssingHandlers(Control AItem, TEventSimplePivoting AOver, TEventSimplePivoting ADrop)
        {
            AItem.AllowDrop = true;
            AItem.DragEnter += (s, e) => CallPivoting(AItem, e, AOver);
            AItem.DragOver += (s, e) => CallPivoting(AItem, e, AOver);
            AItem.DragDrop += (s, e) =>
            {
                CallPivoting(AItem, e, ADrop);
                FDragTarget = null;
                AItem.Invalidate();
            };
            AItem.DragLeave += (s, e) =>
            {
                FDragTarget = null;
                AItem.Invalidate();
            };
        }

        private void CallPivoting(Control ATarget, DragEventArgs e, TEventSimplePivoting AHandler)
        {
            e.Effect = DragDropEffects.None;
            if (AHandler == null) return;
            IAPDragItem item = e.Data.GetData(DragItemFormat) as IAPDragItem;
            if (item == null || GetGridProperty(e) != GridInner) return;
            object dest = null;
            IAPDragContainer container = ATarget as IAPDragContainer;
            if (container != null)
            {
                IAPDragItem under = container.GetData(ATarget.PointToClient(new Point(e.X, e.Y)));
                if (under != null)
                    dest = under.Data;
            }
            TEventPivotingArgs a = new TEventPivotingArgs(new TPivotPanelInfo(item.PanelType, item.Sender),
                PanelOf(ATarget), item.Data, dest, dest == null ? -1 : 0, e);
            AHandler(a);
            object target = e.Effect != DragDropEffects.None ? ATarget : null;
            if (target != FDragTarget)
            {
                FDragTarget = target;
                ATarget.Invalidate();
            }
        }

        private static IPivotPanel PanelOf(Control ATarget)
        {
            IPivotPanel p = ATarget as IPivotPanel;
            if (p != null) return p;
            IAPDrag d = ATarget as IAPDrag;
            return new TPivotPanelInfo(d != null ? d.PanelType : TPivotPanelType.pptNone, ATarget);
        }

        /// <summary>
        /// Hands the drag over a panel to the drag droper method of the panel's type.
        /// </summary>
        internal void DragOver(TEventPivotingArgs e)
        {
            TDragDroper d = DragDroperInner;
            if (d == null || e.Destination == null) return;
            switch (e.Destination.PivotPanelType)
            {
                case TPivotPanelType.pptCol: d.DragOverCol(e); break;
                case TPivotPanelType.pptRow: d.DragOverRow(e); break;
                case TPivotPanelType.pptPage: d.DragOverPage(e); break;
                case TPivotPanelType.pptMeasure: d.DragOverMeasure(e); break;
                case TPivotPanelType.pptTree: d.DragOverTree(e); break;
                case TPivotPanelType.pptGrid: d.DragOverGrid(e); break;
            }
        }

        /// <summary>
        /// Hands a drop on a panel to the drag droper method of the panel's type.
        /// </summary>
        internal void DragDrop(TEventPivotingArgs e)
        {
            TDragDroper d = DragDroperInner;
            if (d == null || e.Destination == null) return;
            DragOver(e);
            if (e.Effect == DragDropEffects.None) return;
            switch (e.Destination.PivotPanelType)
            {
                case TPivotPanelType.pptCol: d.DragDropCol(e); break;
                case TPivotPanelType.pptRow: d.DragDropRow(e); break;
                case TPivotPanelType.pptPage: d.DragDropPage(e); break;
                case TPivotPanelType.pptMeasure: d.DragDropMeasure(e); break;
                case TPivotPanelType.pptTree: d.DragDropTree(e); break;
                case TPivotPanelType.pptGrid: d.DragDropGrid(e); break;
            }
        }

        /// <summary>
        /// A panel of a known type, for items that are not IPivotPanel themselves.
        /// </summary>
        private class TPivotPanelInfo : IPivotPanel
        {
            public TPivotPanelInfo(TPivotPanelType AType, object AData)
            {
                PivotPanelType = AType;
                Data = AData;
            }

            public TPivotPanelType PivotPanelType { get; private set; }
            public object Data { get; private set; }
        }

        #endregion

        #region Over-drawing

        internal override bool OverDrawTargetDrag(object sender)
        {
            return sender != null && sender == FDragTarget;
        }

        /// <summary>
        /// True for the item under the mouse.
        /// </summary>
        internal override bool OverDrawUnderMouse(object sender)
        {
            return sender != null && sender == FocusedContainer;
        }

        internal override void OverDrawData(Graphics g, object sender, IDrawData ADrawData)
        {
            OverDrawData(g, sender, ADrawData, null);
        }

        /// <summary>
        /// Paints the item under the mouse (or the drop target) in the look p over its own.
        /// </summary>
        internal override void OverDrawData(Graphics g, object sender, IDrawData ADrawData, TSettingsSelect p)
        {
            if (p == null || ADrawData == null) return;
            if (!OverDrawUnderMouse(sender) && !OverDrawTargetDrag(sender)) return;
            using (TDrawData dd = new TDrawData(p))
            {
                dd.Rect = ADrawData.Rect;
                dd.Image = ADrawData.Image;
                dd.TextSTART = ADrawData.DrawingText;
                TDrawRouting.DrawBackground(g, dd);
                TDrawRouting.DrawTextImage(g, dd);
            }
        }

        internal override void OverDrawDataBack(Graphics g, object sender, IDrawData ADrawData)
        {
            OverDrawDataBack(g, sender, ADrawData, null);
        }

        /// <summary>
        /// Paints the background of the item under the mouse in the look p.
        /// </summary>
        internal override void OverDrawDataBack(Graphics g, object sender, IDrawData ADrawData, TSettingsSelect p)
        {
            if (p == null || ADrawData == null) return;
            if (!OverDrawUnderMouse(sender) && !OverDrawTargetDrag(sender)) return;
            using (TDrawData dd = new TDrawData(p))
            {
                dd.Rect = ADrawData.Rect;
                TDrawRouting.DrawBackground(g, dd);
            }
        }

        internal override void OverDrawDataLast(Graphics g, object sender, IDrawData ADrawData)
        {
            OverDrawDataLast(g, sender, ADrawData, null);
        }

        /// <summary>
        /// Paints the text of the item under the mouse in the look p, over everything else.
        /// </summary>
        internal override void OverDrawDataLast(Graphics g, object sender, IDrawData ADrawData, TSettingsSelect p)
        {
            if (p == null || ADrawData == null) return;
            if (!OverDrawUnderMouse(sender) && !OverDrawTargetDrag(sender)) return;
            using (TDrawData dd = new TDrawData(p))
            {
                dd.Rect = ADrawData.Rect;
                dd.TextSTART = ADrawData.DrawingText;
                TDrawRouting.DrawTextImage(g, dd);
            }
        }

        #endregion

        public virtual void Dispose()
        {
            FDragCandidates.Clear();
            FDragTarget = null;
            OnFilteredChanged = null;
        }
    }
}
