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
        private readonly List<Control> FTargetElements = new List<Control>();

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

        internal static void AddSeparator(ToolStripDropDownMenu AMenu)
        {
            AddSeparator(AMenu.Items);
        }

        /// <summary>
        /// The items that choose which levels of a level's hierarchy are shown; a kind of control
        /// that offers them adds its own.
        /// </summary>
        internal virtual void DoFillExpandAll(ToolStripDropDownMenu APopupMenu, ILevelCell LC, TLevel l)
        {
        }

        /// <summary>
        /// The items that choose how the measures are shown (their show modes); a kind of control
        /// that offers them adds its own.
        /// </summary>
        protected virtual void FillMeasureModesMenu(ToolStripDropDownMenu menu, IList<TMeasure> ml, List<THierarchy> lh)
        {
        }

        /// <summary>
        /// The menu of a cell: a level cell gets the sort, totals, levels and filter commands and
        /// the caption commands of its hierarchy; a member cell gets the calculated member, hide,
        /// filter and group commands. A kind of control adds its own after these.
        /// </summary>
        internal virtual void FillPopupMenu(ICell ACell, ContextMenuStrip APopupMenu)
        {
            MenuCell = ACell;
            ILevelCell lc = ACell as ILevelCell;
            if (lc != null && lc.Level != null && lc.Level.Hierarchy != null)
            {
                TLevel l = lc.Level;
                if (l.Hierarchy.AllowResort)
                    DoFillSortDirection(APopupMenu, l);
                DoFillAggregationRule(APopupMenu, l);
                DoFillExpandAll(APopupMenu, lc, l);
                if (l.Hierarchy.AllowFilter)
                    FillFilterMenu(l, null, null, APopupMenu);
                FillCaptionPopup(l.Hierarchy, APopupMenu, ACell);
            }
            IMemberCell mc = ACell as IMemberCell;
            TMember m = mc == null ? null : mc.Member;
            if (m != null && m.Level != null && m.Level.Hierarchy != null)
            {
                TCalculatedMember cm = m as TCalculatedMember;
                if (cm != null)
                    FillEditCalculatedMember(APopupMenu, cm);
                if (m.Level.Hierarchy.AllowFilter)
                {
                    FillMemberFilter(APopupMenu, m);
                    FillFilterMenu(m.Level, null, null, APopupMenu);
                }
                DoFillGroupMenu(APopupMenu, m.Level, m, mc);
            }
        }

        /// <summary>
        /// The commands that move a hierarchy between the axes or take it off the layout; for a
        /// measure (the cube tree's menu comes here for every node), the measure's commands.
        /// </summary>
        internal virtual void FillContextMenuForHierarchy(ContextMenuStrip AMenu, IAPDragItem AItem)
        {
            if (AItem == null) return;
            THierarchy h = AItem.Data as THierarchy;
            TDragDroper.GetFromData(AItem.Data, ref h);
            if (h == null && TDragDroper.ItsMeasure(AItem.Data)) FillContextMenuForMeasure(AMenu, AItem);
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

        private ToolStripMenuItem NewItem(string AText, string AImage, EventHandler AClick)
        {
            ToolStripMenuItem mi = GridInner.InstanceFabrica.GetToolStripMenuItem(AText,
                AImage == null ? null : TCommonWF.GetResBitmap(AImage), false);
            if (AClick != null)
                mi.Click += AClick;
            return mi;
        }

        private void RebuildCells()
        {
            TCellSet cs = CellSet;
            if (cs != null)
                cs.Rebuild();
        }

        #endregion

        #region Member, level and measure commands

        /// <summary>Edit and delete commands of a calculated member that has an MDX expression.</summary>
        internal void FillEditCalculatedMember(ToolStripDropDownMenu AMenu, TCalculatedMember AMember)
        {
            if (AMember == null || string.IsNullOrEmpty(AMember.Expression)) return;
            AMenu.Items.Add(NewItem(RadarUtils.GetResStr("rsEditCalcMember"), "CalcMeasure", (s, e) =>
            {
                string expression = AMember.Expression, name = AMember.DisplayName, format = "";
                if (!TFormulaEditor.EditExpression(GridInner, ref expression, ref name, ref format))
                    return;
                AMember.Expression = expression;
                AMember.DisplayName = name;
                if (GridInner.Engine != null)
                    GridInner.Engine.Clear();
                RebuildCells();
            }));
            AMenu.Items.Add(NewItem(RadarUtils.GetResStr("rsDeleteCalcMember"), null,
                (s, e) => AMember.Level.Hierarchy.DeleteCalculatedMember(AMember)));
            AddSeparator(AMenu);
        }

        /// <summary>
        /// The members of AMember's parent in the order the cell shows them, or in the order of
        /// the hierarchy when there is no cell.
        /// </summary>
        private static List<TMember> SiblingsOf(TMember AMember, IMemberCell ACell)
        {
            List<TMember> result = new List<TMember>();
            if (ACell != null)
            {
                for (int i = 0; i < ACell.SiblingsCount; i++)
                    if (ACell.Siblings(i).Member != null)
                        result.Add(ACell.Siblings(i).Member);
            }
            else if (AMember.SiblingsList != null)
                result.AddRange(AMember.SiblingsList);
            return result;
        }

        /// <summary>Hides the given members in one update of their hierarchy.</summary>
        private static void HideMembers(THierarchy AHierarchy, IEnumerable<TMember> AMembers)
        {
            AHierarchy.BeginUpdate();
            try
            {
                foreach (TMember m in AMembers)
                    m.Visible = false;
            }
            finally
            {
                AHierarchy.EndUpdate();
            }
        }

        /// <summary>Commands that hide the member, all but the member, or the members above or below it.</summary>
        internal void FillMemberFilter(ToolStripDropDownMenu AMenu, TMember AMember)
        {
            if (AMember == null || AMember.Level == null || AMember.Level.Hierarchy == null) return;
            THierarchy h = AMember.Level.Hierarchy;
            IMemberCell cell = MenuCell as IMemberCell;
            if (cell != null && cell.Member != AMember)
                cell = null;
            AddSeparator(AMenu);
            AMenu.Items.Add(NewItem(RadarUtils.GetResStr("repHideMember"), "hidethis",
                (s, e) => HideMembers(h, new TMember[] { AMember })));
            AMenu.Items.Add(NewItem(RadarUtils.GetResStr("repHideExcept"), "hideexcept",
                (s, e) => HideMembers(h, SiblingsOf(AMember, cell).FindAll(m => m != AMember))));
            AMenu.Items.Add(NewItem(RadarUtils.GetResStr("repHideMembersAbove"), "hideabove", (s, e) =>
            {
                List<TMember> sib = SiblingsOf(AMember, cell);
                int i = sib.IndexOf(AMember);
                if (i > 0)
                    HideMembers(h, sib.GetRange(0, i));
            }));
            AMenu.Items.Add(NewItem(RadarUtils.GetResStr("repHideMembersBelow"), "hidebelow", (s, e) =>
            {
                List<TMember> sib = SiblingsOf(AMember, cell);
                int i = sib.IndexOf(AMember);
                if (i >= 0 && i < sib.Count - 1)
                    HideMembers(h, sib.GetRange(i + 1, sib.Count - i - 1));
            }));
        }

        private static bool AskGroupName(ref string AName)
        {
            return InputBox.Query(RadarUtils.GetResStr("repEnterGroupName"), RadarUtils.GetResStr("repEnterGroupName"), ref AName)
                && !string.IsNullOrEmpty(AName);
        }

        /// <summary>A submenu with an item a group, each moving the members AMembers gives into it.</summary>
        private ToolStripMenuItem GroupSubmenu(string AText, string AImage, List<TGroupMember> AGroups, Func<List<TMember>> AMembers)
        {
            ToolStripMenuItem sub = NewItem(AText, AImage, null);
            foreach (TGroupMember g in AGroups)
            {
                TGroupMember group = g;
                sub.DropDownItems.Add(NewItem(group.DisplayName, null, (s, e) =>
                {
                    List<TMember> members = AMembers();
                    if (members.Count > 0)
                        group.Level.Hierarchy.MoveToGroup(group, members);
                }));
            }
            return sub;
        }

        /// <summary>
        /// The group commands of a member: a new group of it, moving it (all but it, the members
        /// below it, all of its level) into a group, and deleting, renaming or leaving a group.
        /// ACell, when given, orders the member's siblings as shown.
        /// </summary>
        internal void DoFillGroupMenu(ToolStripDropDownMenu AMenu, TLevel ALevel, TMember AMember, IMemberCell ACell)
        {
            if (ALevel == null || ALevel.Hierarchy == null || AMember == null) return;
            THierarchy h = ALevel.Hierarchy;
            AddSeparator(AMenu);
            AMenu.Items.Add(NewItem(RadarUtils.GetResStr("repCreateNewGroup"), "newgroup", (s, e) =>
            {
                string name = RadarUtils.GetResStr("repNewGroupName");
                if (AskGroupName(ref name))
                    h.CreateGroup(name, TCustomMemberPosition.cmpGeneralOrder, new TMember[] { AMember });
            }));

            List<TGroupMember> groups = new List<TGroupMember>();
            foreach (TMember m in ALevel.Members)
                if (m is TGroupMember && m != AMember)
                    groups.Add((TGroupMember)m);
            if (groups.Count > 0 && AMember.MemberType != TMemberType.mtGroup)
            {
                Func<List<TMember>> others = () => SiblingsOf(AMember, ACell).FindAll(m => m.MemberType != TMemberType.mtGroup);
                if (AMember.MemberType == TMemberType.mtCommon)
                    AMenu.Items.Add(GroupSubmenu(RadarUtils.GetResStr("repMoveMemberToGroup"), "groupthis", groups,
                        () => new List<TMember> { AMember }));
                AMenu.Items.Add(GroupSubmenu(RadarUtils.GetResStr("repMoveExceptToGroup"), "groupexcept", groups,
                    () => others().FindAll(m => m != AMember)));
                AMenu.Items.Add(GroupSubmenu(RadarUtils.GetResStr("repMoveBelowToGroup"), "groupbelow", groups, () =>
                {
                    List<TMember> sib = SiblingsOf(AMember, ACell);
                    int i = sib.IndexOf(AMember);
                    return sib.GetRange(i + 1, sib.Count - i - 1).FindAll(m => m.MemberType != TMemberType.mtGroup);
                }));
                if (AMember.MemberType == TMemberType.mtCommon)
                    AMenu.Items.Add(GroupSubmenu(RadarUtils.GetResStr("repMoveAllToGroup"), "groupall", groups, others));
            }

            TGroupMember own = AMember as TGroupMember;
            if (own != null)
            {
                if (own.Deleteable)
                    AMenu.Items.Add(NewItem(RadarUtils.GetResStr("repDeleteGroup"), "delgroup", (s, e) => h.DeleteGroup(own)));
                AMenu.Items.Add(NewItem(RadarUtils.GetResStr("repRenameGroup"), null, (s, e) =>
                {
                    string name = own.DisplayName;
                    if (!AskGroupName(ref name)) return;
                    own.DisplayName = name;
                    RebuildCells();
                }));
            }
            if (AMember.Parent is TGroupMember)
                AMenu.Items.Add(NewItem(RadarUtils.GetResStr("repMoveFromGroup"), null,
                    (s, e) => h.MoveFromGroup(new TMember[] { AMember })));
        }

        /// <summary>The member order of the level's hierarchy: the default, by name ascending or descending.</summary>
        internal void DoFillSortDirection(ToolStripDropDownMenu AMenu, TLevel ALevel)
        {
            if (ALevel == null || ALevel.Hierarchy == null) return;
            THierarchy h = ALevel.Hierarchy;
            AddSeparator(AMenu);
            AddSortItem(AMenu, h, "rspSortByDefault", TMembersSortType.msTypeRelated);
            AddSortItem(AMenu, h, "rspSortAscending", TMembersSortType.msNameAsc);
            AddSortItem(AMenu, h, "rspSortDescending", TMembersSortType.msNameDesc);
        }

        private void AddSortItem(ToolStripDropDownMenu AMenu, THierarchy AHierarchy, string AText, TMembersSortType ASortType)
        {
            ToolStripMenuItem mi = NewItem(RadarUtils.GetResStr(AText), null, (s, e) => AHierarchy.SortType = ASortType);
            mi.Checked = AHierarchy.SortType == ASortType;
            AMenu.Items.Add(mi);
        }

        /// <summary>Whether the totals of the level's hierarchy take all its members or the visible ones only.</summary>
        internal void DoFillAggregationRule(ToolStripDropDownMenu AMenu, TLevel ALevel)
        {
            if (ALevel == null || ALevel.Hierarchy == null) return;
            THierarchy h = ALevel.Hierarchy;
            AddSeparator(AMenu);
            ToolStripMenuItem mi = NewItem(RadarUtils.GetResStr("rspAggAllMembers"), null, (s, e) => h.TakeFiltersIntoCalculations = false);
            mi.Checked = !h.TakeFiltersIntoCalculations;
            AMenu.Items.Add(mi);
            mi = NewItem(RadarUtils.GetResStr("rspAggVisibleMembers"), null, (s, e) => h.TakeFiltersIntoCalculations = true);
            mi.Checked = h.TakeFiltersIntoCalculations;
            AMenu.Items.Add(mi);
        }

        /// <summary>The time intelligences of the hierarchies for the measure, into the item's submenu.</summary>
        internal void FillIntelligenceMenu(ToolStripMenuItem AItem, TMeasure AMeasure, List<THierarchy> AHierarchies)
        {
            DoFillIntelligenceMenu(AItem.DropDownItems, AMeasure, AHierarchies);
        }

        /// <summary>The time intelligences of the hierarchies of a data cell's address for its measure.</summary>
        internal void FillIntelligenceMenu(ToolStripDropDownMenu AMenu, ICubeAddress AAddress)
        {
            if (AAddress == null) return;
            List<THierarchy> hs = new List<THierarchy>();
            for (int i = 0; i < AAddress.LevelsCount; i++)
                if (AAddress.Levels(i).Hierarchy != null && AAddress.Levels(i).Hierarchy.Intelligence.Count > 0)
                    hs.Add(AAddress.Levels(i).Hierarchy);
            if (hs.Count == 0) return;
            AddSeparator(AMenu);
            DoFillIntelligenceMenu(AMenu.Items, AAddress.Measure, hs);
        }

        /// <summary>
        /// A submenu a group of intelligences, an item an intelligence: checked when the measure has
        /// its show mode; clicking adds or removes the mode.
        /// </summary>
        private void DoFillIntelligenceMenu(ToolStripItemCollection AItems, TMeasure AMeasure, List<THierarchy> AHierarchies)
        {
            if (AMeasure == null || AHierarchies == null) return;
            Dictionary<string, ToolStripMenuItem> groups = new Dictionary<string, ToolStripMenuItem>();
            foreach (THierarchy h in AHierarchies)
                foreach (TIntelligence ti in h.Intelligence)
                {
                    ToolStripMenuItem grp;
                    string key = ti.fIntelligenceGroup ?? "";
                    if (!groups.TryGetValue(key, out grp))
                    {
                        grp = NewItem(key, null, null);
                        groups.Add(key, grp);
                        AItems.Add(grp);
                    }
                    TIntelligence intelligence = ti;
                    bool exists = ti.FindShowMode(AMeasure) != null;
                    ToolStripMenuItem mi = NewItem(ti.fDisplayName, null, (s, e) =>
                    {
                        if (exists)
                            intelligence.RemoveMeasure(AMeasure);
                        else
                            intelligence.AddMeasure(AMeasure);
                        RebuildCells();
                    });
                    mi.Checked = exists;
                    grp.DropDownItems.Add(mi);
                }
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

        /// <summary>The image of the "filter selection" menu item.</summary>
        protected readonly Image fbmpFltrSel = TCommonWF.GetResBitmap("filtr_sel");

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
                ClearTargetElements();
            }
        }

        /// <summary>
        /// Marks the drop targets for the item a drag starts with.
        /// </summary>
        internal virtual void SetTargetElements(IAPDragItem AItem)
        {
            ClearTargetElements();
        }

        /// <summary>Unmarks the drop targets (when a drag ends).</summary>
        private void ClearTargetElements()
        {
            FDragTarget = null;
            FTargetElements.Clear();
            foreach (Control c in FDragCandidates)
                if (!c.IsDisposed)
                    c.Invalidate();
        }

        /// <summary>
        /// Marks the drag candidates of the given panel types as drop targets of the drag under
        /// way (they paint as targets), and runs AAction, when given, on each of them.
        /// </summary>
        internal void DoWithAll(TPivotPanelType APanelTypes, Action<Control> AAction)
        {
            foreach (Control c in FDragCandidates)
            {
                if (c.IsDisposed || (PanelOf(c).PivotPanelType & APanelTypes) == 0) continue;
                if (!FTargetElements.Contains(c))
                    FTargetElements.Add(c);
                if (AAction != null)
                    AAction(c);
                c.Invalidate();
            }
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
            return sender != null && (sender == FDragTarget || FTargetElements.Contains(sender as Control));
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
            FTargetElements.Clear();
            FDragTarget = null;
            OnFilteredChanged = null;
        }
    }
}
