/*
 * Represents one node of the cube structure tree as a templated control shown as the header of its
 * own TreeViewItem. Init links that item under the parent's item or at the tree root. For end
 * nodes, a check box moves the object between the tree and the pivot layout through
 * Tools.DoPivotAction. Mouse down on a leaf starts a drag through the page, and right-click opens
 * a menu or filter editor. Copies made by CloneForView act differently: clicking them appends a
 * bracketed name to the enclosing CalculatedMemberDialog. The IDraggableObject members resolve the
 * measure or hierarchy by UniqueName in the page's dictionaries.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System;
using System.Linq;
using System.Windows.Input;
using System.Collections.Generic;
using SydeMex.CyriTia.Silverlight;

namespace SydeMex.CyriTia.Silverlight
{
    public class StructureTreeItem : Control, IDraggableObject, IStatusable, IRightClickHandler
    {
        public enum TNodeType
        {
            Folder = 0,
            FolderOpened = 1,
            Measure = 2,
            CalculatedMeasure = 3,
            KPI = 4,
            Dimension = 5,
            FlatHierarchy = 6,
            ParentChildHierarchy = 7,
            MultilevelHierarchy = 8,
            NamedSet = 9,
        }

        /// <summary>
        /// The setter always stores the value, but changes the icon only after the template has
        /// supplied imIcon. The image path is "Images/nt" plus the enum name plus ".png", prefixed
        /// with "../" for clones; for example, Measure loads "Images/ntMeasure.png".
        /// OnApplyTemplate reassigns NodeType so an earlier value still gets its icon.
        /// </summary>
        public TNodeType NodeType
        {
            get { return fNodeType; }
            set
            {
                fNodeType = value;
                if (imIcon == null)
                    return;
                string prefix = IsCloned ? "../" : "";
                Uri uri = new Uri(prefix+"Images/nt" + value.ToString() + ".png", UriKind.Relative);
                BitmapImage i = new BitmapImage(uri);
                imIcon.Source = i;
            }
        }

        private TNodeType fNodeType;
        private StructureTreeItem parent;
        internal TreeViewItem node;
        private CubeStructureTree tree;

        /// <summary>
        /// Must run before anything uses node. A parent passed here must already have been
        /// initialised, because its node receives the new item; without a parent, the item goes to
        /// the tree's root items.
        /// </summary>
        public TreeViewItem Init(string uniqueName, string dislpayName, string description, TNodeType nodeType, StructureTreeItem parent_,
            CubeStructureTree tree_)
        {
            this.tree = tree_;
            this.UniqueName = uniqueName;
            this.DisplayName = dislpayName;
            this.NodeType = nodeType;
            this.Tooltip = description;
            this.parent = parent_;
            node = new TreeViewItem();
            node.Header = this;
            if (parent != null)
                parent.node.Items.Add(node);
            else
                tree.tree.Items.Add(node);
            return node;
        }

        /// <summary>
        /// Joins unique names from the root down with ";", e.g. a root "A" with child "B" gives
        /// "A;B".
        /// </summary>
        public string CombinedName { 
            get
            {
                if (parent != null)
                    return parent.CombinedName + ";" + UniqueName;
                else
                    return UniqueName; 
            }
        }

        public static readonly DependencyProperty DisplayNameProperty =
            DependencyProperty.Register(
                "DisplayName",
                typeof(string),
                typeof(StructureTreeItem),
                null);

        public static readonly DependencyProperty TooltipProperty =
            DependencyProperty.Register(
                "Tooltip",
                typeof(string),
                typeof(StructureTreeItem),
                null);

        public StructureTreeItem(OLAPControl page)
        {
            _page = page;
            this.DefaultStyleKey = typeof(StructureTreeItem);
        }

        /// <summary>
        /// Node types that are draggable pivot objects; only these can show the selection check
        /// box.
        /// </summary>
        private TNodeType[] _endNodeTypes = new TNodeType[]{ 
            TNodeType.Measure, TNodeType.CalculatedMeasure, TNodeType.KPI,
            TNodeType.FlatHierarchy, TNodeType.ParentChildHierarchy, TNodeType.MultilevelHierarchy, TNodeType.NamedSet};

        public override string ToString()
        {
            return UniqueName;
        }

        public string DisplayName
        {
            get { return (string)GetValue(DisplayNameProperty); }
            set { SetValue(DisplayNameProperty, value); }
        }

        public string Tooltip
        {
            get { return (string)GetValue(TooltipProperty); }
            set { SetValue(TooltipProperty, value); }
        }

        private string fUniqueName;
        /// <summary>
        /// Falls back to "un." plus DisplayName when no unique name was set. Other checks test
        /// fUniqueName directly, so such fallback nodes never show a check box.
        /// </summary>
        public string UniqueName
        {
            get
            {
                if (string.IsNullOrEmpty(fUniqueName) == false)
                    return fUniqueName;
                else
                    return "un." + DisplayName;
            }
            set
            {
                fUniqueName = value;
            }
        }

        Image imIcon;
        CheckBox cbSelected;
        bool IsCloned = false;

        private OLAPControl _page;

        /// <summary>
        /// The check box is visible only for end nodes that have an explicit unique name and are
        /// not clones; it starts checked when the page places the name in any layout area other
        /// than laNone. The Click handler is attached even when the box is collapsed.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            cbSelected = (CheckBox)this.GetTemplateChild("cbSelected");
            if (_endNodeTypes.Contains(fNodeType) && !string.IsNullOrEmpty(fUniqueName) && !IsCloned)
                cbSelected.IsChecked = _page.GetArea(fUniqueName) != TLayoutArea.laNone;
            else
                cbSelected.Visibility = Visibility.Collapsed;
            cbSelected.Click += new RoutedEventHandler(cbSelected_Click);
            imIcon = (Image)this.GetTemplateChild("imIcon");
            if (imIcon != null)
                NodeType = fNodeType;
            if (!string.IsNullOrEmpty(this.Tooltip))
                ToolTipService.SetToolTip(this, this.Tooltip);
        }

        void cbSelected_Click(object sender, RoutedEventArgs e)
        {
            ClientHierarchy h;
            // Checking moves the item from the tree to the column area for a date hierarchy and to
            // the row area otherwise; unchecking moves it from its current area back to the tree.
            if (cbSelected.IsChecked.Value == true)
                if (_page.hierarchies.TryGetValue(fUniqueName, out h))
                    Tools.DoPivotAction(fUniqueName, TLayoutArea.laTree, h.IsDate ? TLayoutArea.laColumn : TLayoutArea.laRow, 999, _page);
                else
                    Tools.DoPivotAction(fUniqueName, TLayoutArea.laTree, TLayoutArea.laRow, 999, _page);
            else
                Tools.DoPivotAction(fUniqueName, _page.GetArea(fUniqueName), TLayoutArea.laTree, 999, _page);
        }

        /// <summary>
        /// Builds a name only when UniqueName has the 36-character GUID layout with dashes at
        /// positions 8, 13, 18 and 23. A measure becomes "[Measures].[DisplayName]", e.g.
        /// "[Measures].[Sales]". Other nodes become "[dimension].[hierarchy]" from their
        /// hierarchy's display names. Anything else yields an empty string.
        /// </summary>
        string MakeProperName()
        {
            string s = UniqueName;
            if ((s.Length == 36) && (s[8] == '-') && (s[18] == '-') && (s[13] == '-') && (s[23] == '-'))
            {
                if (fNodeType == TNodeType.Measure)
                    return "[Measures].[" + DisplayName + "]";
                ClientHierarchy h = ((IDraggableObject)this).Hierarchy;
                if (h != null)
                    return "[" + h.Dimension.DisplayName + "].[" + h.DisplayName + "]";
            }
            return "";
        }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);
            // Clones never start drags; they only feed the enclosing dialog found by walking up
            // from their tree item.
            if (IsCloned)
            {
                var dlg = node.WalkToParent().FirstOrDefault(item => item is CalculatedMemberDialog) as CalculatedMemberDialog;
                if (dlg != null)
                {
                    dlg.AddToExpression(MakeProperName());
                }
                return;
            }
            // Nodes with children are left alone here, so the click only expands or collapses
            // them.
            if (node.Items.Count > 0)
                return;


            if (_page.StartDrag(this, e))
            {
                // The event is marked handled only when the page actually began a drag.
                e.Handled = true;
                return;
            }
        }

        /// <summary>
        /// Shows the drag hint for leaf nodes and the expand/collapse hint for nodes with children.
        /// </summary>
        string IStatusable.ApplyStatus(IEnumerable<UIElement> list)
        {
            if (node.Items.Count == 0)
                return _page.GetResStr("hint_DragToPivot");
            return _page.GetResStr("hint_ClickExpandCollapse");
        }

        /// <summary>
        /// Sends a menu request to the server and then records the point where the popup should
        /// appear.
        /// </summary>
        internal virtual bool DoHandleRightClick(IEnumerable<UIElement> list, Point e)
        {
            OLAPRequest r = new OLAPRequest(_page);
            r.Action = OLAPAction.RequestMenu;
            _page.SendRequest(r);
            _page.popupPoint = e;
            return true;
        }

        /// <summary>
        /// The drag image carries only display name and node type and ignores hit testing; its
        /// UniqueName therefore falls back to "un." plus DisplayName.
        /// </summary>
        UIElement IDraggableObject.CloneForDrag()
        {
            return new StructureTreeItem(_page)
            {
                DisplayName = DisplayName,
                NodeType = NodeType,
                IsHitTestVisible = false
            };
        }

        ClientMeasure IDraggableObject.Measure
        {
            get 
            {
                ClientMeasure m;
                if (_page.measures.TryGetValue(UniqueName, out m))
                    return m;
                else
                    return null;
            }
        }

        ClientHierarchy IDraggableObject.Hierarchy
        {
            get
            {
                ClientHierarchy h;
                if (_page.hierarchies.TryGetValue(UniqueName, out h))
                    return h;
                else
                    return null;
            }
        }

        TLayoutArea IDraggableObject.Area
        {
            get { return TLayoutArea.laTree; }
        }

        string IDraggableObject.UniqueName
        {
            get { return UniqueName; }
        }

        /// <summary>
        /// A top-level measure node asks the server for its menu. Any node resolving to a hierarchy
        /// shows the shared context menu with one Filter item that opens a HierarchyEditor.
        /// Anything else reports the click as unhandled.
        /// </summary>
        bool IRightClickHandler.HandleRightClick(IEnumerable<UIElement> list, Point e)
        {
            if ((fNodeType == TNodeType.Measure) && (parent == null))
                return DoHandleRightClick(list, e);

            IDraggableObject o = this;
            if (o.Hierarchy != null)
            {
                ContextMenu m = _page.contextMenu;
                m.Items.Clear();
                MenuItem mi = new MenuItem(_page);
                mi.Text = _page.GetResStr("rsFilter") + "...";
                mi.Image = "Items/FilterGrid.png";
                mi.Click += (a, b) =>
                    {
                        HierarchyEditor d = new HierarchyEditor(_page);
                        d.Show(o.Hierarchy);
                    };
                m.Items.Add(mi);
                m.Popup(e);
                return true;
            }
            return false;
        }

        /// <summary>
        /// The copy shares the page and is attached to the given tree item but gets no parent, so
        /// its CombinedName is just its UniqueName. IsCloned makes it load icons with the "../"
        /// prefix once templated and hides its check box.
        /// </summary>
        internal StructureTreeItem CloneForView(TreeViewItem item)
        {
            return new StructureTreeItem(_page)
            {
                UniqueName = this.UniqueName,
                DisplayName = this.DisplayName,
                IsCloned = true,
                NodeType = this.NodeType,
                Tooltip = this.Tooltip,
                node = item,
            };
        }
    }
}
