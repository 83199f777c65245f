/*
 * Builds and drives a searchable tree of an OLAP cube's structure for the OLAPControl that
 * contains it. Init rebuilds the whole tree from the owner's response layout: a Measures root with
 * nested folders taken from measure groups, a KPIs root when any KPI is visible, dimension nodes
 * with their hierarchies, and, when the layout asks to hide dimension names, lone hierarchies at
 * top level. Clear first records which nodes are open, keyed by the string form of each header, so
 * Init can reopen them afterwards. Typing in the find box filters nodes by display name, and mouse
 * and focus handlers fade the find panel in and out.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Effects;

namespace SydeMex.CyriTia.Silverlight {
    public partial class CubeStructureTree : UserControl
    {

        private OLAPControl _page;

        /// <summary>
        /// Found lazily by walking up the parent chain and cached once found; it stays null while
        /// no OLAPControl ancestor exists, so the control must already sit inside one when Init
        /// runs.
        /// </summary>
        public OLAPControl Owner {
            get {
                if (_page == null) {
                    _page = (OLAPControl)RadarExtensions.WalkToParent(this).FirstOrDefault(item => item is OLAPControl);
                }
                return _page;
            }
        }

        /// <summary>
        /// Tracks whether the pointer is over the control, so losing focus in the find box only
        /// fades the panel out once the pointer has left.
        /// </summary>
        private bool IsMouseOver;
        
        /// <summary>
        /// Emptied by Clear together with the tree's items.
        /// </summary>
        internal Dictionary<string, StructureTreeItem> items = new Dictionary<string, StructureTreeItem>();

        /// <summary>
        /// String forms of the headers of expanded nodes, captured before a rebuild and matched
        /// against the new headers afterwards.
        /// </summary>
        internal List<string> expanded = new List<string>();

        public CubeStructureTree()
        {
            InitializeComponent();
            tree.KeyDown+=new KeyEventHandler(tree_KeyDown);

            
        }

        private void tree_KeyDown(object sender, KeyEventArgs e) {
            
        }

        /// <summary>
        /// Descends only into expanded nodes, so a node that is open inside a collapsed parent is
        /// not recorded; RestoreExpandedItems walks the tree the same way.
        /// </summary>
        private void SaveExpandedNodes(ItemCollection itemCollection) {
            foreach (TreeViewItem tvi in itemCollection) {
                StructureTreeItem sti = tvi.Header as StructureTreeItem;
                if (sti != null && sti.node.IsExpanded) {
                    expanded.Add(sti.ToString());
                    SaveExpandedNodes(sti.node.Items);
                }
            }
        }

        /// <summary>
        /// The expanded list is always emptied first; when clearExpanded is false it is then
        /// refilled from the current tree so that the next Init can restore it.
        /// </summary>
        public void Clear(bool clearExpanded) {
            expanded.Clear();
            if (!clearExpanded) {
                SaveExpandedNodes(tree.Items);
            }
            items.Clear();
            tree.Items.Clear();
        }

        public void Init()
        {
            Clear(false);
            
            // The Owner lookup here also fills _page, which later lines read directly.
            var lm = Owner.response.Layout.Measures;
            var msti = new StructureTreeItem(Owner);
            msti.Init("", Owner.GetResStr("rsMeasures"), null, StructureTreeItem.TNodeType.Measure, null, this);
            lbFind.Text = Owner.GetResStr("rsFind");
            var ms = from item in lm where item.IsKPI == false && item.VisibleInTree == true select item;
            // A measure whose Group holds several names separated by ';' yields one pair per name,
            // so it appears under each of those groups; an empty group sends the measure straight
            // under the Measures root.
            var gr = from item in ms from g in item.Group.Split(';') select new bo<string, Sydemex.CyriTia.ClientMeasure>(g, item);
            var gr2 = gr.ToLookup(item => item.Grp, item2 => item2.Measure).OrderBy(item => item.Key, new SmartStringComparer());
            var folders = new Dictionary<string, TreeViewItem>();
            foreach (var gi in gr2) {
                string acc = "";
                TreeViewItem parent = msti.node;
                if (!string.IsNullOrEmpty(gi.Key)) {
                    // Each group key is a backslash path, and acc builds the full path prefix that
                    // keys the folders dictionary. For "Sales\Retail" the loop makes "Sales", then
                    // "Sales\Retail" inside it, and a later "Sales\Online" reuses the same "Sales"
                    // folder.
                    string[] sa = gi.Key.Split('\\');
                    foreach (string s in sa) {
                        if (acc != "") {
                            acc += "\\";
                        }
                        acc += s;
                        TreeViewItem tvi;
                        if (!folders.TryGetValue(acc, out tvi)) {
                            StructureTreeItem sti = new StructureTreeItem(Owner);
                            tvi = sti.Init(s, s, null, StructureTreeItem.TNodeType.Folder, GetSTI(parent), this);
                            folders.Add(acc, tvi);
                        }
                        parent = tvi;
                    }
                }
                foreach (var m in gi.OrderBy(item => item.DisplayName)) {
                    StructureTreeItem sti = new StructureTreeItem(Owner);
                    sti.Init(m.UniqueName, m.DisplayName, m.Description, m.IsCalculated ? StructureTreeItem.TNodeType.CalcMeasure : StructureTreeItem.TNodeType.Measure, GetSTI(parent), this);
                }
            }

            // The KPIs root is only created when at least one visible KPI exists.
            var kpis = lm.Where(item => item.IsKPI == true && item.VisibleInTree == true);
            if (kpis.ToList().Count > 0) {
                msti = new StructureTreeItem(Owner);
                msti.Init("", Owner.GetResStr("rsKPIs"), null, StructureTreeItem.TNodeType.KPI, null, this);
                foreach (var kpi in kpis.OrderBy(item => item.DisplayName)) {
                    StructureTreeItem sti = new StructureTreeItem(Owner);
                    sti.Init(kpi.UniqueName, kpi.DisplayName, kpi.Description, StructureTreeItem.TNodeType.KPI, msti, this);
                }
            }

            var ld = Owner.response.Layout.Dimensions;
            // A dimension gets its own node when it has more than one hierarchy or when dimension
            // names are not hidden. With hiding on, a dimension with no hierarchies appears in
            // neither this loop nor the one below.
            foreach (var d in ld.Where(item => item.Hierarchies.Length > 1 || !_page.response.Layout.HideDimensionNameIfPossible).OrderBy(item => item.DisplayName)) {
                msti = new StructureTreeItem(Owner);
                msti.Init(d.DisplayName, d.DisplayName, d.Description, StructureTreeItem.TNodeType.Dimension, null, this);
                // Hierarchy groups form a single folder level, unlike measure groups; hierarchies
                // with an empty group go directly under the dimension node.
                var hgr = d.Hierarchies.ToLookup(item => item.Group).OrderBy(item => item.Key, new SmartStringComparer());
                foreach (var gi in hgr) {
                    StructureTreeItem gsti = null;
                    if (!string.IsNullOrEmpty(gi.Key)) {
                        gsti = new StructureTreeItem(Owner);
                        gsti.Init(gi.Key, gi.Key, null, StructureTreeItem.TNodeType.Folder, msti, this);
                    }
                    foreach (var h in gi.OrderBy(item => item.DisplayName)) {
                        StructureTreeItem sti = new StructureTreeItem(Owner);
                        sti.Init(h.UniqueName, h.DisplayName, h.Description, NodeTypeByOrigin(h), gsti == null ? msti : gsti, this);
                    }
                }
            }
            if (_page.response.Layout.HideDimensionNameIfPossible) {
                // With hiding on, each single-hierarchy dimension is replaced by its only
                // hierarchy, added with no parent and ordered by the hierarchy's display name.
                var hgr = from item in ld.Where(item => item.Hierarchies.Length == 1).Select(item => item.Hierarchies[0]) orderby item.DisplayName select item;
                foreach (var h in hgr) {
                    StructureTreeItem sti = new StructureTreeItem(Owner);
                    sti.Init(h.UniqueName, h.DisplayName, h.Description, NodeTypeByOrigin(h), null, this);
                }

            }
            if (expanded.Count > 0) {
                RestoreExpandedItems(tree.Items);
            }
        }

        /// <summary>
        /// Opens a node only when its key was saved, and then checks its children, matching the
        /// path SaveExpandedNodes took.
        /// </summary>
        private void RestoreExpandedItems(ItemCollection itemCollection) {
            foreach (TreeViewItem tvi in itemCollection) {
                StructureTreeItem sti = tvi.Header as StructureTreeItem;
                if (sti != null && expanded.Contains(sti.ToString())) {
                    sti.node.IsExpanded = true;
                    RestoreExpandedItems(sti.node.Items);
                }
            }
        }

        /// <summary>
        /// Maps a TreeViewItem to the StructureTreeItem stored as its header, or null when there is
        /// no item.
        /// </summary>
        private StructureTreeItem GetSTI(object tvi) {
            if (tvi == null) {
                return null;
            } else {
                return (StructureTreeItem)((TreeViewItem)tvi).Header;
            }
        }

        /// <summary>
        /// Origins other than attribute, named set and parent-child all map to a multilevel
        /// hierarchy.
        /// </summary>
        private StructureTreeItem.TNodeType NodeTypeByOrigin(ClientHierarchy ch) {
            switch (ch.Origin) {
                case THierarchyOrigin.hoAttribute:
                    return StructureTreeItem.TNodeType.FlatHierarchy;
                case THierarchyOrigin.hoNamedSet:
                    return StructureTreeItem.TNodeType.NamedSet;
                case THierarchyOrigin.hoParentChild:
                    return StructureTreeItem.TNodeType.ParentChildHierarchy;
                default:
                    return StructureTreeItem.TNodeType.MultilevelHierarchy;
            }
        }

        public static readonly DependencyProperty FindPanelBackgroundProperty =
            DependencyProperty.Register("FindPanelBackground", typeof(Brush), typeof(CubeStructureTree),
                new PropertyMetadata(FindPanelBackgroundChanged)
            );

        /// <summary>
        /// The new value is applied to the find panel's border, with a check that the border field
        /// is already set; a value that is not a Brush clears the background.
        /// </summary>
        private static void FindPanelBackgroundChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
            var table = (CubeStructureTree)d;
            if (table.pnFindBorder != null) {
                table.pnFindBorder.Background = e.NewValue as Brush;
            }
        }

        public Brush FindPanelBackground {
            get { return (Brush)GetValue(FindPanelBackgroundProperty); }
            set { SetValue(FindPanelBackgroundProperty, value); }
        }

        /// <summary>
        /// The fade animations run only while the find box is empty and unfocused, so a panel
        /// holding text or focus stays fully shown.
        /// </summary>
        private void UserControl_MouseEnter(object sender, MouseEventArgs e) {
            if (tbFind.Text.Length == 0 && FocusManager.GetFocusedElement() != tbFind) {
                aVisible.Begin();
            }
            IsMouseOver = true;
        }

        private void UserControl_MouseLeave(object sender, MouseEventArgs e) {
            if (tbFind.Text.Length == 0 && FocusManager.GetFocusedElement() != tbFind) {
                aHide.Begin();
            }
            IsMouseOver = false;
        }

        private void tbFind_TextChanged(object sender, TextChangedEventArgs e) {
            ApplyFilter(tbFind.Text, null);
        }

        /// <summary>
        /// Recursive filter that returns whether the given node ended up visible; a null parent
        /// means the tree root. An empty filter makes every node visible again. Otherwise a node
        /// whose display name contains the filter, ignoring case, shows its whole subtree, and any
        /// other node stays visible only if some descendant matches. For filter "sal", a folder
        /// "Finance" holding "Sales Amount" and "Cost" keeps "Sales Amount", collapses "Cost" and
        /// stays visible itself.
        /// </summary>
        private bool ApplyFilter(string filter, TreeViewItem parent) {
            if (string.IsNullOrEmpty(filter)) {
                if (parent != null) {
                    parent.Visibility = System.Windows.Visibility.Visible;
                }
                var items = parent == null ? tree.Items : parent.Items;
                foreach (TreeViewItem item in items) {
                    ApplyFilter(filter, item);
                }
                return true;
            } else if (parent == null) {
                foreach (TreeViewItem child in tree.Items) {
                    ApplyFilter(filter, child);
                }
                return true;
            } else {
                var dname = ((StructureTreeItem)parent.Header).DisplayName;
                if (dname.IndexOf(filter, StringComparison.CurrentCultureIgnoreCase) >= 0) {
                    return ApplyFilter("", parent);
                } else {
                    bool childEnabled = false;
                    foreach (TreeViewItem child in parent.Items) {
                        // The non-short-circuit | makes sure every child is visited, so
                        // non-matching siblings after a match are still collapsed.
                        childEnabled = childEnabled | ApplyFilter(filter, child);
                    }
                    parent.Visibility = childEnabled ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed; 
                    return childEnabled;
                }
            }
        }

        /// <summary>
        /// Stopping both storyboards before setting Opacity keeps a running fade from overriding
        /// the full opacity while the box has focus.
        /// </summary>
        private void tbFind_GotFocus(object sender, RoutedEventArgs e) {
            aHide.Stop();
            aVisible.Stop();
            pnFindBorder.Opacity = 1;            
        }

        private void tbFind_LostFocus(object sender, RoutedEventArgs e) {
            aHide.Stop();
            aVisible.Stop();
            pnFindBorder.Opacity = 0.7;            
            // The panel fades out only when the box is empty and the pointer is no longer over the
            // control.
            if (tbFind.Text.Length == 0 && !IsMouseOver) {
                aHide.Begin();
            }
        }

        private void pnFindBorder_MouseEnter(object sender, MouseEventArgs e) {
            // Hovering over the find panel reuses the focus handler to show it at full opacity;
            // the handler ignores its arguments, so nulls are passed.
            tbFind_GotFocus(null, null);
        }
    }
}
