/*
 * Shows a cube's measures and dimensions as a tree, built from a grid's metadata. Expansion is
 * kept across rebuilds, nodes are sorted by image index and then text, and a hover tooltip comes
 * from each node's Tag. Assigning Cube resets the Already guard and calls FillTree. FillTree reads
 * Measures and Dimensions through the grid and builds measure folders, an optional KPI folder, and
 * one node per visible dimension with its hierarchies. Mouse movement updates CurrentNode, whose
 * setter reads a Description property by reflection into the shared ToolTip. Lookup helpers search
 * by node Text or Name and are used by FillTree and by derived trees.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SydeMex.CyriTia.Web;
using SydeMex.CyriTia.Common;
using System.Reflection;
using SydeMex.CyriTia;

namespace SydeMex.CyriTia.Web.Design
{
    /// <summary>
    /// Класс представляющий элемент дерева OLAPGrid
    /// </summary>
    internal class TTreeCubeView : System.Windows.Forms.TreeView
    {
        /// <summary>
        /// Соритировщик элементов дерева ОLAPGrid
        /// </summary>
        internal class NodeSorter : System.Collections.IComparer
        {
            /// <summary>
            /// Text comparison, shifted by ±10 when image indices differ, so image index groups
            /// nodes as long as the text result stays within ±9. Example: "Zeta" with image 1
            /// against "Alpha" with image 3 gives a positive text result, minus 10 makes it
            /// negative, so Zeta sorts first.
            /// </summary>
            public int Compare(object x, object y)
            {
                int result = 0;
                TreeNode tx = x as TreeNode;
                TreeNode ty = y as TreeNode;
                result = String.Compare(tx.Text, ty.Text);
                if (tx.ImageIndex == ty.ImageIndex) return result;
                if (tx.ImageIndex != ty.ImageIndex)
                {
                    if (tx.ImageIndex > ty.ImageIndex) result += 10; else result -= 10;
                }
                return result;
            }
        }
        private ToolTip _ToolTip;
        /// <summary>
        /// Source of Cube, Dimensions and Measures; those properties depend on it being assigned.
        /// </summary>
        private TOLAPGridGeneric _OLAPGrid;
        /// <summary>
        /// Written by the Cube setter, while the Cube getter and FillTree read the grid's cube
        /// instead.
        /// </summary>
        public TCyriTia _Cube;
        /// <summary>
        /// Показывать вычисляемые элементы или нет
        /// </summary>
        private bool _KPIFill;
        /// <summary>
        /// When false, KPI measures are placed like ordinary measures, by display folder, instead
        /// of in a separate KPI folder. FillTree reads it, so a change shows only after a rebuild.
        /// </summary>
        public bool KPIFill
        {
            get { return _KPIFill; }
            set { _KPIFill = value; }
        }
        /// <summary>
        /// Включено ли отображение тул-типов
        /// </summary>
        public bool ToolTipEnabled
        {
            get { return _ToolTip != null; }
            // Turning tooltips on creates a new ToolTip each time; turning them off drops the
            // reference, after which OnMouseMove stops tracking nodes.
            set
            {
                if (value)
                    _ToolTip = new ToolTip();
                else _ToolTip = null;
            }
        }
        /// <summary>
        /// Куб
        /// </summary>
        public TCyriTia Cube
        {
            // Reads the grid's cube rather than _Cube, so it returns null while no grid is
            // attached.
            get { if (_OLAPGrid == null) return null; else return _OLAPGrid.Cube; }
            set
            {
                // A null or inactive cube empties the tree. Already is reset so that FillTree
                // rebuilds instead of returning early.
                if (value == null)
                    Nodes.Clear();
                _Cube = value;
                if (value != null)
                {
                    if (value.Active == false)
                        Nodes.Clear();
                    Already = false;
                    FillTree();
                }
            }
        }
        /// <summary>
        /// Рекомендуется перезаполнять дерево после выполнения действий:
        /// Перезагрузить, перерисовать, обнулить сводную таблицу.
        /// </summary>
        public void ReFillTree()
        {
            // FillTree returns at once while Already is true, so this rebuilds only after Already
            // has been set to false, as the Cube setter does.
            FillTree();
        }

        /// <summary>
        /// Set by FillTree so that repeated calls do not rebuild the tree.
        /// </summary>
        public bool Already
        {
            get { return _Already; }
            set { _Already = value; }
        }

        private bool _Already;
        #region TOLAPGrid стаффинг

        public TOLAPGridGeneric Grid
        {
            get
            {
                return _OLAPGrid;
            }
        }
        /// <summary>
        /// Измерения для работы дерева
        /// </summary>
        internal TDimensions Dimensions
        {
            // Requires an attached grid. FillTree reaches it only after Cube, which comes from the
            // grid, has proved non-null.
            get { return _OLAPGrid.Dimensions; }
        }
        /// <summary>
        /// Меры для работы дерева
        /// </summary>
        internal TMeasures Measures
        {
            get { return _OLAPGrid.Measures; }
        }

        #endregion
        /// <summary>
        /// Наполняет дерево
        /// </summary>
        protected virtual void FillTree()
        {
            if (Cube == null) return;
            if (!Cube.Active) return;
            int i, j;
            TMeasure measure;
            TDimension dimens;
            TTreeCubeViewNode newn;
            TTreeCubeViewNode lastDimNode = null;
            TTreeCubeViewNode InputNode;

            // Checked after the cube checks, so a missing or inactive cube leaves Already
            // unchanged.
            if (Already)
                return;
            Already = true;
            // BeginUpdate comes after every early return, so it is always paired with the
            // EndUpdate at the end.
            BeginUpdate();
            // Expanded state is keyed by node Text: it is saved before the tree is cleared and
            // restored after the rebuild.
            List<string> expandedNodes = new List<string>();
            SaveExpandedNode(Nodes, expandedNodes);
            Nodes.Clear();

            //Меры
            InputNode = new TTreeCubeViewNode(RadarUtils.GetResStr("rsMeasures"), TImages.ValAll);
            Nodes.Add(InputNode);
            TreeNode kpiFolderNode = null;
            for (i = 0; i < Measures.Count; i++)
            {
                measure = Measures[i];
                //Если MeasDisplayFolder пустая строка,
                //то добавляем в корневую папку
                if (measure.IsKPI && KPIFill)
                {
                    // The KPI folder is created at root level on the first KPI measure only; the
                    // Tag "KPI" marks it.
                    if (kpiFolderNode == null)
                    {
                        kpiFolderNode = new TTreeCubeViewNode(RadarUtils.GetResStr("rsKPIs"), TImages.ValCalcP);
                        kpiFolderNode.Tag = "KPI";
                        Nodes.Add(kpiFolderNode);
                    }
                    newn = new TTreeCubeViewNode(measure.DisplayName, TImages.ValCalc);
                    newn.Tag = measure;
                    kpiFolderNode.Nodes.Add(newn);
                }
                else
                {
                    if (measure.DisplayFolder.Length == 0)
                    {
                        newn = new TTreeCubeViewNode(measure.DisplayName, TImages.Measure);
                        newn.Tag = measure;
                        InputNode.Nodes.Add(newn);
                    }
                    else
                    {
                        // DisplayFolder may hold several paths separated by ';', each with levels
                        // separated by '\\', and the measure gets one node under every path.
                        // Example: "Sales\\Q1;Totals" yields Measures/Sales/Q1 and
                        // Measures/Totals, each holding the measure.
                        string[] asDisplayFolfer = measure.DisplayFolder.Split(';');
                        foreach (string s in asDisplayFolfer)
                        {
                            string[] s2 = s.Split('\\');
                            TTreeCubeViewNode tmpFolderNode = InputNode;
                            TTreeCubeViewNode tmp = tmpFolderNode;
                            foreach (string s3 in s2)
                            {
                                // Folders are reused by matching Text among direct children only,
                                // so folders with the same name at other levels stay separate.
                                tmp = (TTreeCubeViewNode)FindItemByName(tmpFolderNode.Nodes, s3, false);
                                if (tmp == null)
                                {
                                    tmp = new TTreeCubeViewNode(s3, TImages.FolderClose, TImages.FolderOpen);
                                    tmpFolderNode.Nodes.Add(tmp);
                                }
                                tmpFolderNode = tmp;
                            }
                            newn = new TTreeCubeViewNode(measure.DisplayName, TImages.Measure);
                            newn.Tag = measure;
                            tmpFolderNode.Nodes.Add(newn);
                        }
                    }
                }
            }

            TTreeCubeViewNode NewNode;

            //Добавляем размерности
            for (i = 0; i < Dimensions.Count; i++)
            {
                dimens = Dimensions[i];
                if (!dimens.Visible)
                    continue;

                lastDimNode = new TTreeCubeViewNode(dimens.DisplayName, TImages.Dimension);
                Nodes.Add(lastDimNode);
                THierarchy lastHier = null;
                for (j = 0; j < dimens.Hierarchies.Count; j++)
                {
                    if (!dimens.Hierarchies[j].Visible)
                        continue;
                    lastHier = dimens.Hierarchies[j];

                    //Для иерархии, у которой = нет DisplayFolder
                    if (string.IsNullOrEmpty(lastHier.CubeHierarchy.DisplayFolder))
                    {
                        NewNode = new TTreeCubeViewNode(lastHier.DisplayName);
                        SetImagesForDimentionNode(lastHier, NewNode);
                        lastDimNode.Nodes.Add(NewNode);
                    }
                    else
                    {
                        // A hierarchy's DisplayFolder is used as one folder level, not split into
                        // a path like measure folders.
                        TTreeCubeViewNode ParentFolder;
                        if (lastDimNode == null)
                            ParentFolder = (TTreeCubeViewNode)FindItemByName(Nodes, lastHier.CubeHierarchy.DisplayFolder, false);
                        else
                            ParentFolder = (TTreeCubeViewNode)FindItemByName(lastDimNode.Nodes, lastHier.CubeHierarchy.DisplayFolder, false);
                        if (ParentFolder == null)
                        {
                            ParentFolder = new TTreeCubeViewNode(lastHier.CubeHierarchy.DisplayFolder, TImages.FolderClose, TImages.FolderOpen);
                            lastDimNode.Nodes.Add(ParentFolder);
                        }
                        NewNode = new TTreeCubeViewNode(lastHier.DisplayName);
                        SetImagesForDimentionNode(lastHier, NewNode);
                        ParentFolder.Nodes.Add(NewNode);
                    }
                }
                // A dimension with exactly one child node holding at most one hierarchy is shown as
                // a hierarchy. The child is removed, and the dimension node takes the icon and Tag of lastHier.
                if (lastDimNode.Nodes.Count == 1 && lastDimNode.Nodes[0].Nodes.Count <= 1)
                {
                    // This also applies when the only child is a folder holding one hierarchy:
                    // that hierarchy is lastHier, and the folder goes too. A dimension with no
                    // visible hierarchies keeps the dimension image.
                    lastDimNode.Nodes.Clear();
                    SetImagesForDimentionNode(lastHier, lastDimNode);
                }
            }

            // Expansion is restored before Sort, which reorders through TreeViewNodeSorter.
            LoadExpandedNode(Nodes, expandedNodes);
            Sort();
            EndUpdate();
        }

        private void LoadExpandedNode(TreeNodeCollection ANodes, List<string> AExpandedList)
        {
            foreach (TreeNode itemNode in ANodes)
            {
                // Every node whose Text was saved is expanded, at any level, so nodes sharing a
                // name expand together.
                if (AExpandedList.Contains(itemNode.Text))
                {
                    itemNode.Expand();
                }
                LoadExpandedNode(itemNode.Nodes, AExpandedList);
            }
        }
        private void SaveExpandedNode(TreeNodeCollection ANodes, List<string> AExpandedList)
        {
            foreach (TreeNode itemNode in ANodes)
            {
                if (itemNode.IsExpanded)
                {
                    // Names serve as keys, so each is stored once even if several expanded nodes
                    // share it.
                    if (!AExpandedList.Contains(itemNode.Text))
                        AExpandedList.Add(itemNode.Text);
                }
                SaveExpandedNode(itemNode.Nodes, AExpandedList);
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            // Without a ToolTip, the node under the cursor is not tracked.
            if (!ToolTipEnabled)
                return;
            // GetNodeAt returns null over empty space; the setter records that without touching
            // the tooltip.
            CurrentNode = GetNodeAt(e.Location);
        }
        /// <summary>
        /// Узел, на который указывает курсор мыши
        /// </summary>
        private TreeNode[] _CurrentNode = new TreeNode[2];
        /// <summary>
        /// Backed by a two-slot array: slot 0 holds the current node and slot 1 the one before it.
        /// </summary>
        private TreeNode CurrentNode
        {
            get { return _CurrentNode[0]; }
            set
            {
                // The tooltip changes only when the pointer reaches a different, non-null node
                // whose description is not empty; otherwise the previous text remains. The text is
                // set for the whole control, not per node.
                if ((_CurrentNode[0] != value) && (value != null))
                {
                    string s = GetDescription(value.Tag);
                    if (!string.IsNullOrEmpty(s))
                    {
                        _ToolTip.RemoveAll();
                        _ToolTip.SetToolTip(this, s);
                    }
                }
                _CurrentNode[1] = _CurrentNode[0];
                _CurrentNode[0] = value;
            }
        }
        public TTreeCubeView()
            : base()
        {
            // With UserMouse the control processes mouse events itself rather than leaving them to
            // the operating system.
            SetStyle(ControlStyles.UserMouse, true);
            TreeViewNodeSorter = new NodeSorter();
            ResizeRedraw = true;
            // Creates the ToolTip that the CurrentNode setter uses.
            ToolTipEnabled = true;
            _KPIFill = true;
        }

        private string GetDescription(object p)
        {
            if (p == null)
                return string.Empty;
            // Reflection lets any Tag type with a public Description property supply tooltip text.
            // A value that is not a string gives null, which callers treat as empty.
            Type t = p.GetType();
            PropertyInfo i = t.GetProperty("Description");
            if (i == null)
                return string.Empty;
            return i.GetValue(p, null) as string;
        }

        internal TreeNode FindItemInternal(TreeNodeCollection Nodes, string AStr, bool SearchAllChild)
        {
            TreeNode res = null;
            // Each node is checked before its subtree. With SearchAllChild false, only the given
            // level is searched. Returns the first match, or null.
            foreach (TreeNode Node in Nodes)
            {
                if (Node.Text == AStr)
                {
                    return Node;
                }
                else
                {
                    if (SearchAllChild)
                        res = FindItemInternal(Node.Nodes, AStr, SearchAllChild);
                    if (res != null)
                        return res;
                }
            }
            return res;
        }

        internal TreeNode FindItemByName(TreeNodeCollection RootNodes, string AStr, bool SearchAllChild)
        {
            return this.FindItemInternal(RootNodes, AStr, SearchAllChild);
        }
        /// <summary>
        /// Поиск по имени в списке детей родительского елемента
        /// </summary>
        /// <param name="AStr">Имя элемента</param>
        /// <param name="AParent">Родительский элемент дерева</param>
        /// <returns></returns>
        internal TreeNode FindItemByNameInParent(string AStr, TreeNode AParent)
        {
            // Nodes.Find matches the Name key, not Text, and searches direct children only; a null
            // parent means the root level.
            TreeNode[] al;
            if (AParent==null)
                al = this.Nodes.Find(AStr, false);
            else
              al = AParent.Nodes.Find(AStr, false);
            if ((al != null) && (al.Length > 0))
                return al[0];
            return null;
        }


        internal static void SetImagesForDimentionNode(THierarchy AHierarchy, TreeNode ANode)
        {
            int i;
            // Maps the hierarchy origin to an image index, with -1 for any other origin. Tag is
            // set to the hierarchy, which GetDescription reads for tooltips.
            switch (AHierarchy.Origin)
            {
                case THierarchyOrigin.hoAttribute:
                    i = (int)SydeMex.CyriTia.Web.Design.TImages.Rows;
                    break;
                case THierarchyOrigin.hoUserDefined:
                    i = (int)SydeMex.CyriTia.Web.Design.TImages.Columns;
                    break;
                case THierarchyOrigin.hoParentChild:
                    i = (int)SydeMex.CyriTia.Web.Design.TImages.Pages;
                    break;
                case THierarchyOrigin.hoNamedSet:
                    i = (int)SydeMex.CyriTia.Web.Design.TImages.Filter;
                    break;
                default:
                    i = -1;
                    break;
            }
            ANode.ImageIndex = i;
            ANode.SelectedImageIndex = i;
            ANode.Tag = AHierarchy;
        }

    }
}
