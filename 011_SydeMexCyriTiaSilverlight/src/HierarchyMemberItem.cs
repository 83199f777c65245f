/*
 * Shows one hierarchy member as a tree node whose header is a checkbox, and loads its children
 * lazily from the server in pages of 20. RetrieveChildren works out which child indices are not
 * cached yet and sends a request for them; ApplyResponse stores the returned members and FillTree
 * builds child nodes from the cache and adds a pager when needed. Unfiltered and filtered results
 * are cached separately, and fEditor.IsFiltered picks which set is used. Check changes go down to
 * loaded children and back up to ancestors, and expanded paths are kept in fEditor.expanded so
 * ApplyExpanded can reopen them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Input;

namespace SydeMex.CyriTia.Silverlight
{
    public class HierarchyMemberItem : TreeViewItem
    {
        /// <summary>
        /// Null for the root item, which stands for the hierarchy itself; RetrieveChildren and
        /// DoRetrieveChildren test this to tell the root apart.
        /// </summary>
        internal ClientMember fMember = null;
        ClientHierarchy fHierarchy;
        HierarchyEditor fEditor;
        internal HierarchyMemberItem fParent;
        /// <summary>
        /// -1 means the child count is not known yet; ffChildrenCount below is the same value for
        /// the filtered view.
        /// </summary>
        int fChildrenCount = -1;
        int ffChildrenCount = -1;
        /// <summary>
        /// Index-keyed caches of child members and their nodes for the unfiltered view; the
        /// ff-prefixed pair below holds the filtered view, and the properties further down pick one
        /// through fEditor.IsFiltered.
        /// </summary>
        Dictionary<int, ClientMember> fChildrenMembers = new Dictionary<int, ClientMember>();
        Dictionary<int, HierarchyMemberItem> fChildren = new Dictionary<int, HierarchyMemberItem>();

        /// <summary>
        /// Every child node ever created, keyed by unique name and shared by both views, so a
        /// member reached from either view reuses one node and keeps its check state.
        /// </summary>
        internal Dictionary<string, HierarchyMemberItem> fItems = new Dictionary<string, HierarchyMemberItem>();

        Dictionary<int, ClientMember> ffChildrenMembers = new Dictionary<int, ClientMember>();
        Dictionary<int, HierarchyMemberItem> ffChildren = new Dictionary<int, HierarchyMemberItem>();

        /// <summary>
        /// One-based page number used when paging is enabled.
        /// </summary>
        int CurrentPage = 1;

        /// <summary>
        /// Drops the filtered caches in this node and, recursively, in every child node, so the
        /// next retrieval asks the server again. The unfiltered caches and fItems are kept.
        /// </summary>
        internal void ClearFilteredData()
        {
            ffChildren.Clear();
            ffChildrenCount = -1;
            ffChildrenMembers.Clear();

            foreach (var item in Items)
            {
                // Items can also hold the loading text or the pager row, which are not
                // HierarchyMemberItem and are skipped here.
                var mmi = item as HierarchyMemberItem;
                if (mmi != null)
                    mmi.ClearFilteredData();
            }
        }

        internal void ApplyExpanded()
        {
            // The root always expands; any other node expands if any stored path lists its unique
            // name.
            if (this == fEditor.root || fEditor.expanded.Any(item => item.Contains(fMember.UniqueName)))
            {
                RetrieveChildren();
                IsExpanded = true;
                foreach (var item in Items)
                {
                    var mmi = item as HierarchyMemberItem;
                    if (mmi != null)
                        mmi.ApplyExpanded();
                }
            }
        }

        public HierarchyMemberItem()
        {
            this.Expanded += HierarchyMemberItem_Expanded;
        }

        void HierarchyMemberItem_Expanded(object sender, RoutedEventArgs e)
        {
            if (this != fEditor.root)
            {
                RetrieveChildren();

                // Builds the path from this member up to, but not including, the root. For C under
                // B under A under the root, it gives ["C","B","A"], which becomes "C|B|A|".
                List<string> l = new List<string>();
                l.Add(fMember.UniqueName);
                for (HierarchyMemberItem mi = fParent; mi != fEditor.root; mi = mi.fParent)
                    l.Add(mi.fMember.UniqueName);

                var s = ListToString(l);

                if (IsExpanded)
                {
                    // Paths are compared as joined strings because List<string> has no value
                    // equality; this stops the same path being stored twice.
                    if (fEditor.expanded.All(item => ListToString(item) != s))
                        fEditor.expanded.Add(l);
                }
                else
                {
                    var v = fEditor.expanded.FirstOrDefault(item => ListToString(item) == s);
                    if (v != null)
                        fEditor.expanded.Remove(v);
                }
            }
        }

        /// <summary>
        /// Joins the items with a "|" after each one, so ["a","b"] gives "a|b|" and an empty list
        /// gives "".
        /// </summary>
        private string ListToString(List<string> l)
        {
            string s = "";
            foreach (var item in l)
            {
                s = s + item + "|";
            }
            return s;
        }

        int ChildrenCount
        {
            get
            {
                // For the root, an unknown count of -1 falls back to the count of the first level.
                var s = fEditor.IsFiltered ? ffChildrenCount : fChildrenCount;
                if (s < 0 && this == fEditor.root)
                {
                    return fHierarchy.Levels[0].ChildrenCount;
                }
                return s;
            }
            set
            {
                if (fEditor.IsFiltered)
                    ffChildrenCount = value;
                else
                    fChildrenCount = value;
            }
        }

        Dictionary<int, ClientMember> ChildrenMembers
        {
            get { return fEditor.IsFiltered ? ffChildrenMembers : fChildrenMembers; }
        }

        Dictionary<int, HierarchyMemberItem> Children
        {
            get { return fEditor.IsFiltered ? ffChildren : fChildren; }
        }

        public void Init(ClientMember cm, HierarchyMemberItem parent, ClientHierarchy h, HierarchyEditor editor)
        {
            fHierarchy = h;
            fMember = cm;
            fParent = parent;
            fEditor = editor;
            // A child of the root starts undecided; any other child takes its parent's check
            // state, which can itself be undecided.
            bool? b = parent == fEditor.root ? (bool?)null : parent.IsChecked;
            if (b == null)
            {
                // When still undecided: a hidden member is unchecked, and a visible member that is
                // not filtered is checked. A visible filtered member stays indeterminate unless a
                // root click, recorded in rootCheckChanged, makes it follow the root.
                if (!cm.Visible)
                    b = false;
                if (cm.Visible && !cm.Filtered)
                    b = true;

                if (fEditor.rootCheckChanged)
                    b = fEditor.root.IsChecked;
            }
            MakeCheckbox(b, cm.DisplayName);
            parent.Items.Add(this);
            // The placeholder text gives the node an expander before its children are loaded;
            // FillTree clears it.
            if (!(cm.IsLeaf))
                Items.Add(fEditor._page.GetResStr("rsLoading", ""));
        }

        public bool? IsChecked
        {
            // Throws unless MakeCheckbox has already set Header to a CheckBox.
            get { return ((CheckBox)Header).IsChecked; }
            set { ((CheckBox)Header).IsChecked = value; }
        }

        public void InitAsRoot(ClientHierarchy h, HierarchyEditor editor)
        {
            fHierarchy = h;
            MakeCheckbox(h.UnfetchedMembersVisible, h.DisplayName);

            // fEditor has to be set before RetrieveChildren, which reads it.
            fEditor = editor;
            fEditor.tree.Items.Add(this);
            RetrieveChildren();
            IsExpanded = true;
        }

        private void MakeCheckbox(bool? Checked, string displayName)
        {
            CheckBox cb = new CheckBox();
            cb.Content = displayName;
            cb.IsChecked = Checked;
            Header = cb;
            cb.Click += new RoutedEventHandler(cb_Click);
        }

        void cb_Click(object sender, RoutedEventArgs e)
        {
            // A root click made while no filter is active is recorded, so nodes created later take
            // the root's state in Init.
            if (this == fEditor.root && string.IsNullOrEmpty(fEditor.FilterString))
                fEditor.rootCheckChanged = true;
            UpdateChildren();
            UpdateParent();
        }

        private void UpdateChildren()
        {
            bool? b = IsChecked;

            // With a filter active only the filtered children get the new state; otherwise every
            // node in fItems does, each one recursing into its own children.
            if (!string.IsNullOrEmpty(fEditor.FilterString))
            {
                foreach (var item in ffChildren.Values)
                {
                    item.IsChecked = b;
                    item.UpdateChildren();
                }
            }
            else
            {
                foreach (var item in fItems.Values)
                {
                    item.IsChecked = b;
                    item.UpdateChildren();
                }
            }
        }

        private void UpdateParent()
        {
            // The root's checkbox is never recalculated from its children.
            if (fParent == null) return;
            if (fParent == fEditor.root) return;
            // Starts from the first child's state. If any other child node differs, or the first
            // is already indeterminate, the parent becomes indeterminate (null). The result then
            // moves on up the tree.
            bool? b = ((HierarchyMemberItem)fParent.Items[0]).IsChecked;
            if (b.HasValue)
            {
                foreach (var item in fParent.Items)
                {
                    HierarchyMemberItem mi = item as HierarchyMemberItem;
                    if (mi != null && b != mi.IsChecked)
                    {
                        b = null;
                        break;
                    }
                }
            }
            fParent.IsChecked = b;
            fParent.UpdateParent();
        }

        private void RetrieveChildren()
        {
            // With no level data, the first 21 members (0 to 20) are requested directly.
            if (fHierarchy.Levels == null)
            {
                DoRetrieveChildren(0, 20);
                return;
            }
            int c = fMember == null ? fHierarchy.Levels[0].ChildrenCount : ChildrenCount;
            // An unknown count is taken as 1000 so that a range can still be formed.
            if (c < 0) c = 1000; 

            int from;
            int to;
            if (fEditor.cbEnablePaging.IsChecked ?? false)
            {
                from = (CurrentPage - 1) * 20;
                // For example, page 3 with 45 children gives from 40 and to 44.
                to = Math.Min(from + 20, c) - 1;
            }
            else
            {
                from = 0;
                to = c - 1;
            }

            int stepdown;
            // Moves both ends of the range inward past indices already cached. If 40, 41 and 44
            // are cached, only 42..43 is requested. Cached indices in the middle of the range are
            // fetched again.
            for (stepdown = from; stepdown <= to; stepdown++)
            {
                if (!ChildrenMembers.Keys.Contains(stepdown))
                    break;
                from = stepdown + 1;
            }

            int stepup;
            for (stepup = to; stepup >= from; stepup--)
            {
                if (!ChildrenMembers.Keys.Contains(stepup))
                    break;
                to = stepup - 1;
            }

            // Everything needed is cached, so the tree is built without a request.
            if (from > to)
            {
                FillTree();
                return;
            }
            DoRetrieveChildren(from, to);
        }

        private void FillTree()
        {
            // Removes the loading placeholder and any old pager before adding child nodes again.
            Items.Clear();

            int from;
            int to;
            if (fEditor.cbEnablePaging.IsChecked ?? false)
            {
                from = (CurrentPage - 1) * 20;
                // Exclusive upper bound; indices with no cached member are skipped, which also
                // handles the last partial page.
                to = from + 20;
            }
            else
            {
                from = 0;
                to = ChildrenCount;
            }

            for (int i = from; i < to; i++)
            {
                HierarchyMemberItem mi;
                if (!Children.TryGetValue(i, out mi))
                {
                    ClientMember cm;
                    // Not loaded yet, so no node is made for this index.
                    if (!ChildrenMembers.TryGetValue(i, out cm))
                        continue;
                    if (!fItems.TryGetValue(cm.UniqueName, out mi))
                    {
                        mi = new HierarchyMemberItem();
                        mi.Init(cm, this, fHierarchy, fEditor);
                        fItems.Add(cm.UniqueName, mi);
                    }
                    // The new node is recorded in the index cache of the current view.
                    Children.Add(i, mi);
                }
                if (!Items.Contains(mi))
                    Items.Add(mi);
            }
            // The pager is added only in paging mode, and only when there are more children than
            // nodes now shown.
            if (ChildrenCount > Items.Count)
                if (fEditor.cbEnablePaging.IsChecked ?? false)
                    MakePager();
        }

        void MakePager()
        {
            // Integer division plus one: 45 children give 3 pages.
            int PagesCount = ChildrenCount / 20 + 1;

            WrapPanel panel = new WrapPanel();
            panel.Orientation = Orientation.Horizontal;

            TextBlock tb = new TextBlock();
            tb.Text = fEditor._page.GetResStr("rsPages", "");
            tb.Margin = new Thickness(0, 0, 3, 0);
            panel.Children.Add(tb);

            // Below 10 pages every page number is listed; otherwise a compact set of first, "<<",
            // an editable box, ">>" and last is shown.
            if (PagesCount < 10)
            {
                for (int p = 1; p <= PagesCount; p++)
                {
                    tb = new TextBlock();
                    if (p == CurrentPage)
                        tb.FontWeight = FontWeights.Bold;
                    else
                    {
                        tb.FontStyle = FontStyles.Italic;
                        tb.Cursor = Cursors.Hand;
                        // A copy is taken because lambdas capture the loop variable itself, which
                        // would hold its final value by the time of a click.
                        int _page = p;
                        tb.MouseLeftButtonUp += (object a, MouseButtonEventArgs b) =>
                            {
                                CurrentPage = _page;
                                RetrieveChildren();
                            };
                    }
                    tb.Text = p.ToString();
                    if (p < PagesCount)
                        tb.Margin = new Thickness(0, 0, 3, 0);
                    panel.Children.Add(tb);
                }
            }
            else
            {
                if (CurrentPage != 1)
                {
                    tb = new TextBlock();
                    tb.FontStyle = FontStyles.Italic;
                    tb.Cursor = Cursors.Hand;
                    tb.MouseLeftButtonUp += new MouseButtonEventHandler((object a, MouseButtonEventArgs b) =>
                        {
                            CurrentPage = 1;
                            RetrieveChildren();
                        });
                    tb.Text = "1";
                    tb.Margin = new Thickness(0, 0, 3, 0);
                    panel.Children.Add(tb);

                    tb = new TextBlock();
                    tb.FontStyle = FontStyles.Italic;
                    tb.Cursor = Cursors.Hand;
                    tb.MouseLeftButtonUp += new MouseButtonEventHandler((object a, MouseButtonEventArgs b) =>
                    {
                        CurrentPage--;
                        RetrieveChildren();
                    });
                    tb.Text = "<<";
                    tb.Margin = new Thickness(0, 0, 3, 0);
                    panel.Children.Add(tb);
                }
                TextBox tb2 = new TextBox();
                tb2.Text = CurrentPage.ToString();
                tb2.KeyDown += new KeyEventHandler((object sender, KeyEventArgs e) =>
                {
                    if (e.Key == Key.Enter)
                    {
                        int p;
                        // Text that is not a number, or a number below 1, goes to page 1.
                        if (!int.TryParse(tb2.Text, out p) || p < 1)
                            p = 1;
                        CurrentPage = p;
                        RetrieveChildren();
                        e.Handled = true;
                    }
                });
                tb2.Margin = new Thickness(0, 0, 3, 0);
                panel.Children.Add(tb2);

                if (CurrentPage != PagesCount)
                {
                    tb = new TextBlock();
                    tb.FontStyle = FontStyles.Italic;
                    tb.Cursor = Cursors.Hand;
                    tb.MouseLeftButtonUp += new MouseButtonEventHandler((object a, MouseButtonEventArgs b) =>
                        {
                            CurrentPage++;
                            RetrieveChildren();
                        });
                    tb.Text = ">>";
                    tb.Margin = new Thickness(0, 0, 3, 0);
                    panel.Children.Add(tb);

                    tb = new TextBlock();
                    tb.FontStyle = FontStyles.Italic;
                    tb.Cursor = Cursors.Hand;
                    tb.MouseLeftButtonUp += new MouseButtonEventHandler((object a, MouseButtonEventArgs b) =>
                        {
                            CurrentPage = PagesCount;
                            RetrieveChildren();
                        });
                    tb.Text = PagesCount.ToString();
                    panel.Children.Add(tb);
                }
            }
            // The pager sits in a plain TreeViewItem, so the HierarchyMemberItem casts used
            // elsewhere pass over it.
            TreeViewItem t = new TreeViewItem();
            t.Header = panel;
            Items.Add(t);
        }

        /// <summary>
        /// Stores the returned members at consecutive indices starting at from, replacing any
        /// cached ones, and then rebuilds the child nodes. With from 42 and two members, they go to
        /// keys 42 and 43. The count and member cache used are those of the current filter mode.
        /// </summary>
        internal void ApplyResponse(int from, ClientMember[] members, int childrencount)
        {
            int j = from;
            ChildrenCount = childrencount;

            foreach (var item in members)
            {
                if (ChildrenMembers.Keys.Contains(j))
                    ChildrenMembers.Remove(j);
                ChildrenMembers.Add(j++, item);
            }

            FillTree();
        }

        private void DoRetrieveChildren(int from, int to)
        {
            var rm = new OLAPRequest(fEditor._page);
            rm.Action = OLAPAction.RequestMembers;
            // The request is pipe-separated: hierarchy name, member name (empty for the root),
            // first and last index (both included), the ShowFiltered flag, then the filter text.
            rm.StringAction = fHierarchy.UniqueName + "|" + (fMember == null ? "" : fMember.UniqueName) + "|" + from.ToString() + "|" + to.ToString() + "|" + fEditor.ShowFiltered.ToString() + "|" + fEditor.FilterString;
            // The editor holds one active item, so a later request from another node replaces this
            // one.
            fEditor.activeItem = this;
            fEditor._page.SendRequest(rm);
        }

    }
}
