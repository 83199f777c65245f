/*
 * Shows a control's measures, KPIs and visible dimensions as a sorted tree, and rebuilds it
 * whenever the bound control becomes active or changes its cube structure. Setting Grid subscribes
 * to the control's events and refills at once. FillTree saves which nodes were open, rebuilds,
 * reopens them, applies the text filter, sorts, and then sets the check boxes. Check states are
 * written by RefreshChecks behind the fRefreshingChecks flag, so that only a check the user makes
 * pivots a hierarchy or shows a measure. Mouse moves track the node under the pointer and show its
 * object's Description as the tooltip.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using SydeMex.Common;

namespace SydeMex.WinForms
{
    /// <summary>
    /// The tree of a control's cube structure: the measures (in their display folders, KPIs in a
    /// folder of their own) and the visible dimensions with their hierarchies (and, when
    /// IsLevelsShow is set, their levels). Ported from the web library's design-time tree (014).
    /// With CheckBoxes on, a hierarchy is checked while it stands on an axis and a measure while it
    /// is shown; checking or unchecking one pivots it in or out.
    /// </summary>
    internal class TTreeCubeView : TreeView
    {
        /// <summary>Orders the nodes by text, nodes with a larger image index after the others.</summary>
        internal class NodeSorter : System.Collections.IComparer
        {
            /// <summary>
            /// The tree whose CompareTree decides the order, so a subclass that overrides
            /// CompareTree changes how Sort arranges the nodes.
            /// </summary>
            private readonly TTreeCubeView fTree;

            internal NodeSorter(TTreeCubeView tree)
            {
                fTree = tree;
            }

            public int Compare(object x, object y)
            {
                return fTree.CompareTree(x, y);
            }
        }

        /// <summary>
        /// Assigned only through the Grid setter, so the event subscription always follows the
        /// bound control.
        /// </summary>
        private TOLAPControlGeneral fGrid;
        private ToolTip fToolTip;
        private bool fKPIFill = true;
        private bool fIsLevelsShow;
        private bool fWithoutContextMenu;
        /// <summary>
        /// True while RefreshChecks writes Checked itself, so OnAfterCheck does not take those
        /// writes for user clicks.
        /// </summary>
        private bool fRefreshingChecks;
        /// <summary>
        /// Never null, because ReFillTree turns null into empty; every refill without an argument
        /// reuses it.
        /// </summary>
        private string fFilter = string.Empty;
        /// <summary>
        /// Index 0 holds the node now under the pointer and index 1 the node that held that place
        /// before it.
        /// </summary>
        private readonly TreeNode[] fCurrentNode = new TreeNode[2];

        /// <summary>How many nodes the last filter left, and the last of them (FillTree selects it when it is the only one).</summary>
        internal int _CountFilteredNode;
        internal TreeNode _FilteredNode;

        public TTreeCubeView()
            : base()
        {
            SetStyle(ControlStyles.UserMouse, true);
            // Sort in FillTree orders every level through this sorter.
            TreeViewNodeSorter = new NodeSorter(this);
            ResizeRedraw = true;
            // Creates the ToolTip that the CurrentNode setter fills.
            ToolTipEnabled = true;
            // Removing the grid subscription on dispose stops the grid's event list from holding
            // on to a disposed tree.
            Disposed += TTreeCubeView_Disposed;
        }

        internal TTreeCubeView(TOLAPControlGeneral AGrid)
            : this()
        {
            Init(AGrid);
        }

        /// <summary>The control whose cube structure the tree shows.</summary>
        internal TOLAPControlGeneral Grid
        {
            get { return fGrid; }
            set
            {
                // Assigning the same control again neither subscribes twice nor refills.
                if (fGrid == value) return;
                // Detaches from the old control first, so its events no longer refill this tree.
                if (fGrid != null)
                    fGrid.OnGridEvent -= Grid_OnGridEvent;
                fGrid = value;
                if (fGrid != null)
                    fGrid.OnGridEvent += Grid_OnGridEvent;
                // Also runs when the new value is null, and FillTree then empties the tree.
                FillTree(fFilter);
            }
        }

        internal TDimensions Dimensions
        {
            get { return fGrid == null ? null : fGrid.Dimensions; }
        }

        internal TMeasures Measures
        {
            get { return fGrid == null ? null : fGrid.Measures; }
        }

        /// <summary>KPI measures go into a folder of their own.</summary>
        public bool KPIFill
        {
            get { return fKPIFill; }
            // Only stored; the KPI folder appears or goes at the next FillTree.
            set { fKPIFill = value; }
        }

        /// <summary>Hierarchies of more than one level show their levels as child nodes.</summary>
        internal bool IsLevelsShow
        {
            get { return fIsLevelsShow; }
            set
            {
                // Levels are built into hierarchy nodes at fill time, so a change needs a full
                // refill.
                if (fIsLevelsShow == value) return;
                fIsLevelsShow = value;
                FillTree(fFilter);
            }
        }

        /// <summary>The tree shows no context menu on a right click.</summary>
        internal bool WithoutContextMenu
        {
            get { return fWithoutContextMenu; }
            set { fWithoutContextMenu = value; }
        }

        public bool ToolTipEnabled
        {
            get { return fToolTip != null; }
            set
            {
                if (value)
                {
                    // The ToolTip is made at most once; disabling it disposes it, and CurrentNode
                    // skips tooltips while it is null.
                    if (fToolTip == null) fToolTip = new ToolTip();
                }
                else
                {
                    if (fToolTip != null) fToolTip.Dispose();
                    fToolTip = null;
                }
            }
        }

        /// <summary>Binds the tree to the control, with the control's images.</summary>
        internal void Init(TOLAPControlGeneral AGrid)
        {
            // An image list assigned earlier is kept; the control's images are loaded only into a
            // new one.
            if (ImageList == null)
            {
                ImageList = new ImageList();
                TOLAPControlGeneral.LoadImages(ImageList);
            }
            // Set before Grid so that the fill run by the Grid setter finds CheckBoxes on and
            // RefreshChecks sets the initial checks.
            if (AGrid != null)
                CheckBoxes = AGrid.ShowCubeStructureTreeCheckBoxes;
            Grid = AGrid;
        }

        private void Grid_OnGridEvent(object sender, TGridEventArgs e)
        {
            switch (e.EventType)
            {
                // Other event types leave the tree as it is; checks are resynced only by a refill
                // or by RefreshCheckBoxes.
                case TGridEventType.geActiveChanged:
                case TGridEventType.geChangeCubeStructure:
                    FillTree(fFilter);
                    break;
            }
        }

        protected virtual void TTreeCubeView_Disposed(object sender, EventArgs e)
        {
            Disposed -= TTreeCubeView_Disposed;
            if (fGrid != null)
                fGrid.OnGridEvent -= Grid_OnGridEvent;
            fGrid = null;
            // Disposes the ToolTip and sets it to null.
            ToolTipEnabled = false;
        }

        /// <summary>Refills the tree with the nodes whose text holds the filter (all nodes when it is empty).</summary>
        internal void ReFillTree(string AFilter)
        {
            // A null filter counts as empty, which keeps every node.
            fFilter = AFilter ?? string.Empty;
            FillTree(fFilter);
        }

        internal void ReFillTree()
        {
            FillTree(fFilter);
        }

        internal virtual int CompareTree(object x, object y)
        {
            TreeNode tx = x as TreeNode;
            TreeNode ty = y as TreeNode;
            // Ties on image index keep the plain text order; otherwise the result is pushed 10
            // toward the node with the larger image. For example, "Zeta" with image 3 against
            // "Alpha" with image 5, where Compare gives 1, yields 1 - 10 = -9, so Zeta sorts
            // first.
            int result = String.Compare(tx.Text, ty.Text);
            if (tx.ImageIndex == ty.ImageIndex) return result;
            return tx.ImageIndex > ty.ImageIndex ? result + 10 : result - 10;
        }

        /// <summary>The image of a tree object: levels by their depth, hierarchies by their origin.</summary>
        internal int GetImageIndex(object AData)
        {
            TLevel l = AData as TLevel;
            if (l != null)
            {
                // The level's position in its hierarchy is clamped to 0..4: index 2 gives
                // Level1+2, index 7 gives Level1+4, and a level not found (-1) or one without a
                // hierarchy gives Level1.
                int depth = l.Hierarchy == null ? 0 : l.Hierarchy.Levels.IndexOf(l);
                return (int)TOLAPControlGeneral.TImages.Level1 + Math.Min(Math.Max(depth, 0), 4);
            }
            TMeasure m = AData as TMeasure;
            if (m != null)
                return (int)(m.IsKPI ? TOLAPControlGeneral.TImages.picKPI : TOLAPControlGeneral.TImages.MeasureFile);
            THierarchy h = AData as THierarchy;
            if (h != null)
            {
                // SetImagesForDimentionNode writes images onto a node, so a throwaway node carries
                // them and its ImageIndex is read back.
                TreeNode n = new TreeNode();
                TOLAPControlGeneral.SetImagesForDimentionNode(h, n);
                return n.ImageIndex;
            }
            return (int)TOLAPControlGeneral.TImages.None;
        }

        /// <summary>The node of a hierarchy, with its levels beneath when IsLevelsShow is set.</summary>
        internal virtual TTreeCubeViewNode GetHierarchyNode(THierarchy AHierarchy)
        {
            TTreeCubeViewNode node = new TTreeCubeViewNode(AHierarchy.DisplayName);
            TOLAPControlGeneral.SetImagesForDimentionNode(AHierarchy, node);
            // Levels show only for hierarchies of two or more levels; a single-level hierarchy
            // stays a leaf.
            if (IsLevelsShow && AHierarchy.Levels != null && AHierarchy.Levels.Count > 1)
                foreach (TLevel l in AHierarchy.Levels)
                {
                    TTreeCubeViewNode ln = new TTreeCubeViewNode(l.DisplayName);
                    // The level as Tag lets GetDescription find its Description for the tooltip.
                    ln.Tag = l;
                    ln.ImageIndex = GetImageIndex(l);
                    ln.SelectedImageIndex = ln.ImageIndex;
                    node.Nodes.Add(ln);
                }
            return node;
        }

        /// <summary>Fills the tree from the control's measures and dimensions.</summary>
        protected virtual void FillTree(string AFilter)
        {
            // Without an active cube, measures and dimensions the tree is simply emptied.
            if (Grid == null || Grid.Cube == null || !Grid.Cube.Active || Measures == null || Dimensions == null)
            {
                Nodes.Clear();
                return;
            }

            // EndUpdate sits in finally, so drawing resumes even if building throws.
            BeginUpdate();
            try
            {
                // Open nodes are remembered by text only, so after the rebuild every node with
                // that text opens, wherever it sits.
                List<string> expanded = new List<string>();
                SaveExpandedNode(Nodes, expanded);
                Nodes.Clear();

                TTreeCubeViewNode measuresNode = new TTreeCubeViewNode(RadarUtils.GetResStr("rsMeasures"),
                    TOLAPControlGeneral.TImages.MeasuresRoot);
                Nodes.Add(measuresNode);
                // Made on the first KPI only, so no empty KPI folder appears; with KPIFill off,
                // KPIs go through the folder handling like any measure.
                TTreeCubeViewNode kpiNode = null;
                foreach (TMeasure measure in Measures)
                {
                    if (measure.IsKPI && KPIFill)
                    {
                        if (kpiNode == null)
                        {
                            kpiNode = new TTreeCubeViewNode(RadarUtils.GetResStr("rsKPIs"), TOLAPControlGeneral.TImages.picKPI);
                            // A string Tag is neither a hierarchy nor a measure, so RefreshChecks
                            // leaves this node's check alone and its tooltip stays empty.
                            kpiNode.Tag = "KPI";
                            Nodes.Add(kpiNode);
                        }
                        TTreeCubeViewNode n = new TTreeCubeViewNode(measure.DisplayName, TOLAPControlGeneral.TImages.picKPI);
                        n.Tag = measure;
                        kpiNode.Nodes.Add(n);
                        continue;
                    }
                    if (string.IsNullOrEmpty(measure.DisplayFolder))
                    {
                        TTreeCubeViewNode n = new TTreeCubeViewNode(measure.DisplayName, TOLAPControlGeneral.TImages.MeasureFile);
                        n.Tag = measure;
                        measuresNode.Nodes.Add(n);
                        continue;
                    }
                    // "A\B;C" puts the measure under A > B and under C.
                    foreach (string folder in measure.DisplayFolder.Split(';'))
                    {
                        // Each path starts again at the measures root, and the lookup searches
                        // only the direct children. For "A\B;A\C" the folder A is made once with B
                        // and C under it, and the measure gets one node in each.
                        TTreeCubeViewNode parent = measuresNode;
                        foreach (string part in folder.Split('\\'))
                        {
                            TTreeCubeViewNode child = FindItemByName(parent.Nodes, part, false) as TTreeCubeViewNode;
                            if (child == null)
                            {
                                child = new TTreeCubeViewNode(part, TOLAPControlGeneral.TImages.Folder, TOLAPControlGeneral.TImages.FolderOpened);
                                parent.Nodes.Add(child);
                            }
                            parent = child;
                        }
                        TTreeCubeViewNode n = new TTreeCubeViewNode(measure.DisplayName, TOLAPControlGeneral.TImages.MeasureFile);
                        n.Tag = measure;
                        parent.Nodes.Add(n);
                    }
                }

                foreach (TDimension dimension in Dimensions)
                {
                    // Hidden dimensions and hidden hierarchies get no nodes at all.
                    if (!dimension.Visible) continue;
                    TTreeCubeViewNode dimensionNode = new TTreeCubeViewNode(dimension.DisplayName, TOLAPControlGeneral.TImages.FolderDimen);
                    dimensionNode.Tag = dimension;
                    Nodes.Add(dimensionNode);
                    foreach (THierarchy h in dimension.Hierarchies)
                    {
                        if (!h.Visible) continue;
                        TTreeCubeViewNode parent = dimensionNode;
                        // A hierarchy's display folder is one level, not split on backslashes, and
                        // hierarchies of the same dimension with the same folder share its node.
                        string folder = h.CubeHierarchy == null ? null : h.CubeHierarchy.DisplayFolder;
                        if (!string.IsNullOrEmpty(folder))
                        {
                            parent = FindItemByName(dimensionNode.Nodes, folder, false) as TTreeCubeViewNode;
                            if (parent == null)
                            {
                                parent = new TTreeCubeViewNode(folder, TOLAPControlGeneral.TImages.Folder, TOLAPControlGeneral.TImages.FolderOpened);
                                dimensionNode.Nodes.Add(parent);
                            }
                        }
                        parent.Nodes.Add(GetHierarchyNode(h));
                    }
                }

                // Expansion is restored before the filter runs, so nodes the filter removes are
                // already gone when the tree is drawn.
                LoadExpandedNode(Nodes, expanded);
                // RemoveByFilter only adds to these, so they start from zero on every fill.
                _CountFilteredNode = 0;
                _FilteredNode = null;
                RemoveByFilter(Nodes, AFilter);
                Sort();
                // A single match is selected and opened up to the root; the loop starts at the
                // match itself, so a matching folder opens too.
                if (_CountFilteredNode == 1 && _FilteredNode != null)
                {
                    SelectedNode = _FilteredNode;
                    for (TreeNode p = _FilteredNode; p != null; p = p.Parent)
                        if (!p.IsExpanded) p.Expand();
                }
                // Runs after filtering, so only the surviving nodes are checked.
                RefreshChecks(Nodes);
            }
            finally
            {
                EndUpdate();
            }
        }

        /// <summary>
        /// Leaves only the nodes whose text holds the filter (case aside) and the folders above them;
        /// counts the nodes that match and keeps the last of them.
        /// </summary>
        internal void RemoveByFilter(TreeNodeCollection ANodes, string AFilter)
        {
            // An empty filter removes nothing and leaves the count at 0, so nothing is selected
            // automatically.
            if (string.IsNullOrEmpty(AFilter)) return;
            // Walking backwards keeps the indices still to visit valid after RemoveAt.
            for (int i = ANodes.Count - 1; i >= 0; i--)
            {
                TreeNode n = ANodes[i];
                // A match keeps its whole subtree unfiltered and is not searched further. With
                // filter "sal", a folder "Sales" and a measure "Salary" elsewhere give a count of
                // 2, and nothing is selected.
                if (n.Text.IndexOf(AFilter, StringComparison.CurrentCultureIgnoreCase) >= 0)
                {
                    _CountFilteredNode++;
                    _FilteredNode = n;
                    continue;
                }
                RemoveByFilter(n.Nodes, AFilter);
                // A node that does not match survives only if some descendant did, so a leaf
                // without a match is removed.
                if (n.Nodes.Count == 0)
                    ANodes.RemoveAt(i);
            }
        }

        /// <summary>Checks the nodes of the hierarchies on an axis and of the shown measures.</summary>
        internal void RefreshCheckBoxes(bool ARefill)
        {
            // A refill also picks up structure changes; otherwise only the checks of the existing
            // nodes are reset.
            if (ARefill)
                FillTree(fFilter);
            else
                RefreshChecks(Nodes);
        }

        private void RefreshChecks(TreeNodeCollection ANodes)
        {
            if (!CheckBoxes || Grid == null) return;
            fRefreshingChecks = true;
            try
            {
                foreach (TreeNode n in ANodes)
                {
                    THierarchy h = n.Tag as THierarchy;
                    TMeasure m = n.Tag as TMeasure;
                    // Checked when the hierarchy is on the row, column or page axis; with no
                    // layout it is unchecked.
                    if (h != null)
                        n.Checked = Grid.AxesLayout != null && (Grid.AxesLayout.fRowAxis.Contains(h)
                            || Grid.AxesLayout.fColumnAxis.Contains(h) || Grid.AxesLayout.fPageAxis.Contains(h));
                    else if (m != null)
                        n.Checked = m.Visible;
                    // The recursion reaches hierarchies inside display folders and measures in
                    // nested folders.
                    RefreshChecks(n.Nodes);
                }
            }
            finally
            {
                fRefreshingChecks = false;
            }
        }

        protected override void OnAfterCheck(TreeViewEventArgs e)
        {
            base.OnAfterCheck(e);
            // Checks written in code arrive with TreeViewAction.Unknown and are ignored, as are
            // checks made while refreshing or while the control is inactive.
            if (fRefreshingChecks || e.Action == TreeViewAction.Unknown || Grid == null || !Grid.Active) return;
            THierarchy h = e.Node.Tag as THierarchy;
            TMeasure m = e.Node.Tag as TMeasure;
            if (h != null)
            {
                // Checking puts the hierarchy last in the row area; unchecking takes it out
                // through PivotingOut.
                if (e.Node.Checked)
                    Grid.PivotingLast(h, TLayoutArea.laRow);
                else
                    Grid.PivotingOut(h, null);
            }
            else if (m != null)
                m.Visible = e.Node.Checked;
        }

        /// <summary>Hands a drag over the panel that holds the tree on to the tree.</summary>
        internal void DoDragOver(DragEventArgs drgevent)
        {
            // Passes a drag over the surrounding panel through to the tree's protected drag
            // handlers.
            OnDragOver(drgevent);
        }

        internal void DoDragDrop(DragEventArgs drgevent)
        {
            OnDragDrop(drgevent);
        }

        internal void SaveExpandedNode(TreeNodeCollection ANodes, List<string> AExpandedList)
        {
            foreach (TreeNode n in ANodes)
            {
                // Each text is saved once, however many open nodes share it.
                if (n.IsExpanded && !AExpandedList.Contains(n.Text))
                    AExpandedList.Add(n.Text);
                SaveExpandedNode(n.Nodes, AExpandedList);
            }
        }

        internal void LoadExpandedNode(TreeNodeCollection ANodes, List<string> AExpandedList)
        {
            foreach (TreeNode n in ANodes)
            {
                if (AExpandedList.Contains(n.Text))
                    n.Expand();
                LoadExpandedNode(n.Nodes, AExpandedList);
            }
        }

        /// <summary>
        /// Depth-first, exact match on Text; with SearchAllChild false, only the given level is
        /// searched.
        /// </summary>
        internal TreeNode FindItemInternal(TreeNodeCollection ANodes, string AStr, bool SearchAllChild)
        {
            foreach (TreeNode n in ANodes)
            {
                // The comparison is exact and case-sensitive, unlike the filter.
                if (n.Text == AStr)
                    return n;
                if (SearchAllChild)
                {
                    TreeNode res = FindItemInternal(n.Nodes, AStr, SearchAllChild);
                    if (res != null)
                        return res;
                }
            }
            return null;
        }

        internal TreeNode FindItemByName(TreeNodeCollection RootNodes, string AStr, bool SearchAllChild)
        {
            return FindItemInternal(RootNodes, AStr, SearchAllChild);
        }

        /// <summary>The node under the mouse pointer.</summary>
        internal TreeNode CurrentNode
        {
            get { return fCurrentNode[0]; }
            private set
            {
                // The tooltip text changes only when the pointer reaches a different node that has
                // a non-empty Description; empty space or such a node without one keeps the old
                // text.
                if (fCurrentNode[0] != value && value != null && fToolTip != null)
                {
                    string s = GetDescription(value.Tag);
                    if (!string.IsNullOrEmpty(s))
                    {
                        fToolTip.RemoveAll();
                        fToolTip.SetToolTip(this, s);
                    }
                }
                // The former current node moves to index 1 before index 0 is overwritten.
                fCurrentNode[1] = fCurrentNode[0];
                fCurrentNode[0] = value;
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            CurrentNode = GetNodeAt(e.Location);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Set before the base call, so MouseDown handlers already see the node under the
            // pointer.
            CurrentNode = GetNodeAt(e.Location);
            base.OnMouseDown(e);
        }

        /// <summary>The public Description of the node's object (read by reflection), for the tooltip.</summary>
        private static string GetDescription(object p)
        {
            if (p == null)
                return string.Empty;
            // Found by name on the object's runtime type; a Description that is not a string
            // yields null, which the tooltip code skips.
            PropertyInfo i = p.GetType().GetProperty("Description");
            if (i == null)
                return string.Empty;
            return i.GetValue(p, null) as string;
        }
    }
}
