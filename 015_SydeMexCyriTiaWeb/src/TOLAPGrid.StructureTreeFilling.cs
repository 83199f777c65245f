using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing.Design;
using System.Runtime.CompilerServices;
using System.Security.Permissions;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using SydeMex.CyriTia.Web.Design;
using SydeMex.CyriTia.Common;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Web.Compilation;
#if NET40
using System.Linq;
#endif



namespace SydeMex.CyriTia.Web
{
    /// <summary>
    /// The class for displaying and manipulating the cube structure and the data of the current OLAP slice
    /// </summary>
    public partial class TOLAPGrid : TOLAPGridGeneric, IWebPart, IWebActionable, IPostBackEventHandler, ICallbackEventHandler
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DoApplyStyleRules()
        {
			TableItemStyle lStyle = new TableItemStyle2();
			lStyle.CopyFrom(_dataCellStyle);
			lStyle.CopyFrom(dataTotalCellStyle);
			dataTotalCellStyle.CopyFrom(lStyle);

			lStyle = new TableItemStyle2();
			lStyle.CopyFrom(_dataCellStyle);
			lStyle.CopyFrom(dataVertTotalCellStyle);
			dataVertTotalCellStyle.CopyFrom(lStyle);

			lStyle = new TableItemStyle2();
			lStyle.CopyFrom(dataVertTotalCellStyle);
			lStyle.CopyFrom(dataVertTotalCellStyleAlt);
			dataVertTotalCellStyleAlt.CopyFrom(lStyle);

			lStyle = new TableItemStyle2();
			lStyle.CopyFrom(_dataCellStyle);
			lStyle.CopyFrom(_dataCellStyleAlt);
			_dataCellStyleAlt.CopyFrom(lStyle);

			lStyle = new TableItemStyle2();
			lStyle.CopyFrom(_dataCellStyle);
			lStyle.CopyFrom(dataGrandTotalCellStyle);
			dataGrandTotalCellStyle.CopyFrom(lStyle);

			lStyle = new TableItemStyle2();
			lStyle.CopyFrom(memberCellStyle);
			lStyle.CopyFrom(memberTotalCellStyle);
			lStyle.CopyFrom(memberVertTotalCellStyle);
			memberVertTotalCellStyle.CopyFrom(lStyle);

			lStyle = new TableItemStyle2();
			lStyle.CopyFrom(memberVertTotalCellStyle);
			lStyle.CopyFrom(memberVertTotalCellStyleAlt);
			memberVertTotalCellStyleAlt.CopyFrom(lStyle);

			lStyle = new TableItemStyle2();
			lStyle.CopyFrom(memberCellStyle);
			lStyle.CopyFrom(memberTotalCellStyle);
			memberTotalCellStyle.CopyFrom(lStyle);

			lStyle = new TableItemStyle2();
			lStyle.CopyFrom(memberCellStyle);
			lStyle.CopyFrom(memberCellStyleAlt);
			memberCellStyleAlt.CopyFrom(lStyle);

			lStyle = new TableItemStyle2();
			lStyle.CopyFrom(memberCellStyle);
			lStyle.CopyFrom(memberGroupCellStyle);
			memberGroupCellStyle.CopyFrom(lStyle);
		}

        /// <summary>
        /// Gets or sets the cellpadding value for the table, such TOLAPGrid elements
        /// as "Cube Structure tree", "Pivot Areas" and "Internal Grid" serve as its cells.
        /// </summary>
        [
        DefaultValue(-1),
        Description("Gets or sets the cellpadding value for the table, " +
                    "such TOLAPGrid elements as \"Cube Structure tree\", \"Pivot Areas\" and \"Internal Grid\" serve as its cells."),
        Category("Layout")
        ]
        public int CellPadding
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return ViewState["CellPadding"] == null ? -1 : (int)ViewState["CellPadding"]; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (value < 0)
                    ViewState.Remove("CellPadding");
                else
                    ViewState["CellPadding"] = value;
            }
        }

        /// <summary>
        /// If <c>True</c>, then when it exceeds the sizes assigned by the <see cref="TCustomOLAPGrid.Width"/>
        /// and the <see cref="TCustomOLAPGrid.Height"/> properties, the component is switched to the scrolling mode
        /// </summary>
        [
        DefaultValue(false),
        Description("If True, then when it exceeds the sizes assigned by the width and the height properties, "+
                     "the component is switched to the scrolling mode"),
        Category("Layout")
        ]
        public bool AllowScrolling
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return ViewState["AllowScrolling"] != null; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (value)
                    ViewState["AllowScrolling"] = true;
                else
                    ViewState.Remove("AllowScrolling");
            }
        }

        /// <summary>
        /// Gets or sets the cellspacing value for the table, such TOLAPGrid elements
        /// as "Cube Structure tree", "Pivot Areas" and "Internal Grid" serve as its cells
        /// </summary>
        [
        DefaultValue(0),
        Description("Gets or sets the cellspacing value for the table, " +
                    "such TOLAPGrid elements as \"Cube Structure tree\", \"Pivot Areas\" and \"Internal Grid\" serve as its cells"),
        Category("Layout")
        ]
        public int CellSpacing
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return ViewState["CellSpacing"] == null ? 0 : (int)ViewState["CellSpacing"]; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (value <= 0)
                    ViewState.Remove("CellSpacing");
                else
                    ViewState["CellSpacing"] = value;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void FillDesignTree()
        {
            _FTree.Nodes.Clear();

            if (this.Cube != null)
            {
                TCyriTia lCube = this.Cube;
                try
                {
                    lCube.RetrieveMetadata();
                    FillTree();
                    return;
                }
                catch
				{
				}
			}

            TreeNode lMeasures = new TreeNode(RadarUtils.GetResStr("OLAPStructureMeasures", fPreferredLang));
            if (fExpandMeasuresNode)
                lMeasures.Expanded = true;
            string lFolder = ImageUrl("folder.gif");
            string lImageUrl = ImageUrl("Measure.gif");
            string lCalcMeasure = ImageUrl("CalcMeasure.gif");
            string lFunctionFolder = TOLAPGridGeneric.images.ImageUrl("ExpandPlus.gif", Page, typeof(TreeNode));
            string lMenuIcon = ImageUrl("RadarMenu.gif");
            string lSimpleTimeIcon = ImageUrl("DimName.gif");
            string lTimeSeriesIcon = ImageUrl("TimeSeriesDimension.gif");

            lMeasures.ImageUrl = lFolder;
            lMeasures.SelectAction = TreeNodeSelectAction.Expand;
            _FTree.Nodes.Add(lMeasures);

            TreeNode lFolder1 = new TreeNode("Measure Folder", "", lFunctionFolder);
            lFolder1.SelectAction = TreeNodeSelectAction.Expand;
            lMeasures.ChildNodes.Add(lFolder1);

            TreeNode lNode = new TreeNode("Measure 1", "", lFolder);
            lNode.SelectAction = TreeNodeSelectAction.None;
            lFolder1.ChildNodes.Add(lNode);

            lNode = new TreeNode("Measure 2", "", lCalcMeasure);
            lNode.SelectAction = TreeNodeSelectAction.None;
            lFolder1.ChildNodes.Add(lNode);

            lNode = new TreeNode("Measure 3", "", lFolder);
            lNode.SelectAction = TreeNodeSelectAction.None;
            lMeasures.ChildNodes.Add(lNode);

            lMeasures.Expanded = true;
            lFolder1.Expanded = true;

            lFolder1 = new TreeNode("Dimension 1", "", lImageUrl);
            lFolder1.SelectAction = TreeNodeSelectAction.Expand;
            if (fExpandDimensionsNode)
                lFolder1.Expanded = true;
            _FTree.Nodes.Add(lFolder1);
            
            lNode = new TreeNode("Hierarchy 1", "", lMenuIcon);
            lNode.SelectAction = TreeNodeSelectAction.None;
            lFolder1.ChildNodes.Add(lNode);

            lNode = new TreeNode("Hierarchy 2", "", lSimpleTimeIcon);
            lNode.SelectAction = TreeNodeSelectAction.None;
            lFolder1.ChildNodes.Add(lNode);

            lNode = new TreeNode("Hierarchy 3", "", lTimeSeriesIcon);
            lNode.SelectAction = TreeNodeSelectAction.None;
            lFolder1.ChildNodes.Add(lNode);

            lFolder1.Expanded = true;

            lNode = new TreeNode("SydeMex Menu", "", lMenuIcon);
            lNode.SelectAction = TreeNodeSelectAction.None;
            _FTree.Nodes.Add(lNode);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void FillTree()
        {
            #region проверка дубликатов имен иерархий
            if (fHideDimensionNameIfPossible)
            {
                // проверим наличие дублекшенов имен иерархий из разных измерений
                List<string> lHierNames = new List<string>();
                foreach (TDimension lDimension in Dimensions)
                    if (lDimension.Hierarchies.Count == 1)
                    {
                        string lHierName = lDimension.Hierarchies[0].DisplayName;
                        if (lHierNames.Contains(lHierName))
                        {
                            fHideDimensionNameIfPossible = false;
                            break;
                        }
                        else
                            lHierNames.Add(lHierName);
                    }
            }
            #endregion

            _FTree.Nodes.Clear();

            TreeNode lMeasures = new TreeNode(RadarUtils.GetResStr("OLAPStructureMeasures", fPreferredLang));
            if (fExpandMeasuresNode)
                lMeasures.Expanded = true;

            string[] lNames;
            TreeHelper lTH;
            TreeNode lNewNode;
            TreeNode lParent;

            #region подготовка к выводу мер в папках
            string lFolder = ImageUrl("folder.gif");
            var lImages = TOLAPGridGeneric.images;
            string lFunctionFolder = lImages.ImageUrl("ExpandPlus.gif", Page, typeof(TreeNode));
            string lFunctionNoExpand = lImages.ImageUrl("ExpandBlank.gif", Page, typeof(TreeNode));
            string lFunctionExpand = lImages.ImageUrl("ExpandMinus.gif", Page, typeof(TreeNode));
            string lCalcMeasure = ImageUrl("CalcMeasure.gif");
            string lFolderImage = lImages.ImageUrl("Folder.gif", Page, typeof(TreeNode));
            lMeasures.ImageUrl = lFolder;
            lMeasures.SelectAction = TreeNodeSelectAction.Expand;
            _FTree.Nodes.Add(lMeasures);

            _FTree.ExpandImageUrl = lFunctionExpand;
            _FTree.NoExpandImageUrl = lFunctionNoExpand;
            _FTree.CollapseImageUrl = lFunctionFolder;

            SortedList<string, TreeHelper> lFolders = new SortedList<string, TreeHelper>();
            #endregion

            #region заполнение папок и создание нодов для KPI
            SortedList<string, TMeasure> lKpis = new SortedList<string, TMeasure>();
            foreach (TMeasure lMeasure in Measures)
            {
                if (lMeasure.IsKPI)
                {
                    if (!lKpis.ContainsKey(lMeasure.DisplayName))
                        lKpis.Add(lMeasure.DisplayName, lMeasure);
                }
                else if (!string.IsNullOrEmpty(lMeasure.DisplayFolder))
                {
                    lNames = lMeasure.DisplayFolder.Split(';');
                    foreach (string lFullName in lNames)
                        if (!lFolders.ContainsKey(lFullName))
                        {
                            lTH = new TreeHelper(lFullName);
                            lTH.Node.SelectAction = TreeNodeSelectAction.Expand;
                            lTH.Node.ImageUrl = lFolderImage;
                            lFolders.Add(lFullName, lTH);
                        }
                }
            }
            if (lKpis.Count > 0)
            {
                string lKpiImageUrl = ImageUrl("Kpi.gif");
                TreeNode lKpiNode = new TreeNode(RadarUtils.GetResStr("OLAPStructureKPIs", fPreferredLang));
                lKpiNode.ImageUrl = lKpiImageUrl;
                lKpiNode.SelectAction = TreeNodeSelectAction.Expand;
                _FTree.Nodes.Add(lKpiNode);
                foreach (TMeasure lMeasure in lKpis.Values)
                {
                    TreeNode lChild = new TreeNode(MarkMeasuresForTree(lMeasure.DisplayName, false), lMeasure.UniqueName, lKpiImageUrl);
                    lChild.ToolTip = lMeasure.Description;
                    lChild.SelectAction = TreeNodeSelectAction.None;
                    lKpiNode.ChildNodes.Add(lChild);
                    if (UseCheckboxesInTree)
                        AddCheckbox(lChild, lMeasure);
                }
            }

            foreach (TreeHelper lFolderNode in lFolders.Values)
            {
                string[] lLevels = lFolderNode.Node.Text.Split('\\');
                if (lLevels.Length > 1)
                {
                    lParent = lMeasures;
                    for (int i = 0; i < lLevels.Length; i++)
                    {
                        string lCurrName = lLevels[i];
                        var lNode = FindChildNodes(lCurrName, lParent);
                        if (lNode == null)
                        {
                            if (i == lLevels.Length - 1)
                            {
                                lNode = lFolderNode.Node;
                                lNode.Text = lCurrName;
                            }
                            else
                            {
                                lNode = new TreeNode(lCurrName);
                                lNode.SelectAction = TreeNodeSelectAction.Expand;
                                lNode.ImageUrl = lFolderImage;
                            }
                            lParent.ChildNodes.Add(lNode);
                        }
                        lParent = lNode;
                    }
                }
                else
                    lMeasures.ChildNodes.Add(lFolderNode.Node);
            }
            #endregion

            #region добавление мер в папки
            SortedList<string, TreeNode> lLeftMeasures = new SortedList<string, TreeNode>();
            foreach (TMeasure lMeasure in Measures)
            {
                if (!lMeasure.IsKPI)
                {
                    if (string.IsNullOrEmpty(lMeasure.DisplayFolder))
                    {
                        lNewNode = new TreeNode(MarkMeasuresForTree(lMeasure.DisplayName, false));
                        lNewNode.SelectAction = TreeNodeSelectAction.None;
                        lNewNode.ImageUrl = lMeasure.AggregateFunction == TFunction.stCalculated ? lCalcMeasure : lFolder;
                        lNewNode.Value = lMeasure.UniqueName;
                        lNewNode.ToolTip = lMeasure.Description;
                        lLeftMeasures.Add(lMeasure.DisplayName, lNewNode);
                        if (UseCheckboxesInTree)
                            AddCheckbox(lNewNode, lMeasure);
                    }
                    else
                    {
                        lNames = lMeasure.DisplayFolder.Split(';');
                        foreach (string lFoldName in lNames)
                        {
                            lFolders.TryGetValue(lFoldName, out lTH);
                            lNewNode = new TreeNode(MarkMeasuresForTree(lMeasure.DisplayName, false));
                            lNewNode.SelectAction = TreeNodeSelectAction.None;
                            lNewNode.ImageUrl = lMeasure.AggregateFunction == TFunction.stCalculated ? lCalcMeasure : lFolder;
                            lNewNode.Value = lMeasure.UniqueName;
                            lNewNode.ToolTip = lMeasure.Description;
                            lTH.SL.Add(lMeasure.DisplayName, lNewNode);
                            if (UseCheckboxesInTree)
                                AddCheckbox(lNewNode, lMeasure);
                        }
                    }
                }
            }

            foreach (TreeHelper lTreeHelper in lFolders.Values)
            {
                foreach (TreeNode lNode in lTreeHelper.SL.Values)
                    lTreeHelper.Node.ChildNodes.Add(lNode);
            }

            foreach (var lNode in lLeftMeasures.Values)
                lMeasures.ChildNodes.Add(lNode);

            #endregion

            #region вывод измерений и иерархий
            SortedList<string, TDimension> lDims = new SortedList<string, TDimension>();
            foreach (TDimension lDimension in Dimensions)
            {
                if (lDimension.Visible)
                    lDims.Add(lDimension.DisplayName, lDimension);
            }
            foreach (TDimension lDimension in lDims.Values)
            {
                if (!HideDimensionNameIfPossible || lDimension.Hierarchies.Count >= 2)
                {
                    TreeNode lCaption = new TreeNode(lDimension.DisplayName, "", ImageUrl("DimDown.gif"));
                    lCaption.ToolTip = lDimension.Description;
                    lCaption.SelectAction = TreeNodeSelectAction.Expand;
                    if (fExpandDimensionsNode)
                        lCaption.Expanded = true;
                    _FTree.Nodes.Add(lCaption);

                    SortedList<string, TreeHelper> lHierFolders = new SortedList<string, TreeHelper>();
                    foreach (THierarchy lHierarchy in lDimension.Hierarchies)
                    {
                        if (lHierarchy.Visible && !string.IsNullOrEmpty(lHierarchy.CubeHierarchy.DisplayFolder) && !lHierFolders.ContainsKey(lHierarchy.CubeHierarchy.DisplayFolder))
                        {
                            TreeHelper lHierFolder = new TreeHelper(lHierarchy.CubeHierarchy.DisplayFolder);
                            lHierFolder.Node.ImageUrl = lFolderImage;
                            lHierFolder.Node.SelectAction = TreeNodeSelectAction.Expand;
                            lHierFolders.Add(lHierarchy.CubeHierarchy.DisplayFolder, lHierFolder);
                        }
                    }

                    SortedList<string, TreeNode> lLeftHiers = new SortedList<string, TreeNode>();
                    foreach (THierarchy lHierarchy in lDimension.Hierarchies)
                        if (lHierarchy.Visible)
                        {
                            TreeNode lCH = new TreeNode(MarkHierarchiesForTree(lHierarchy.DisplayName, false));
                            if (UseCheckboxesInTree)
                                AddCheckbox(lCH, lHierarchy);
                            lCH.ToolTip = lHierarchy.Description;
                            if (lHierarchy.Origin == THierarchyOrigin.hoAttribute)
                                lCH.ImageUrl = ImageUrl("ServerTimeDimension.gif");
                            if (lHierarchy.Origin == THierarchyOrigin.hoUserDefined)
                                lCH.ImageUrl = ImageUrl("DimName.gif");
                            if (lHierarchy.Origin == THierarchyOrigin.hoParentChild)
                                lCH.ImageUrl = ImageUrl("TimeSeriesDimension.gif");
                            if (lHierarchy.Origin == THierarchyOrigin.hoNamedSet)
                                lCH.ImageUrl = ImageUrl("RandomSampleDimension.gif");
                            lCH.Value = lHierarchy.UniqueName;
                            lCH.SelectAction = TreeNodeSelectAction.None;
                            if (string.IsNullOrEmpty(lHierarchy.CubeHierarchy.DisplayFolder))
                                lLeftHiers.Add(lHierarchy.DisplayName, lCH);
                            else
                            {
                                TreeHelper lHierFolder;
                                lHierFolders.TryGetValue(lHierarchy.CubeHierarchy.DisplayFolder, out lHierFolder);
                                lHierFolder.SL.Add(lHierarchy.DisplayName, lCH);
                            }
                        }

                    foreach (TreeHelper lFolderTreeNode in lHierFolders.Values)
                    {
                        lCaption.ChildNodes.Add(lFolderTreeNode.Node);
                        foreach (TreeNode lNode in lFolderTreeNode.SL.Values)
                            lFolderTreeNode.Node.ChildNodes.Add(lNode);
                    }
                    foreach (TreeNode hierarchyNode in lLeftHiers.Values)
                        lCaption.ChildNodes.Add(hierarchyNode);
                }
            }

            if (fHideDimensionNameIfPossible)
            {
                #region в этом блоке выводятся сразу Hierarchies одного измерения, а не Hierarchies, с отданием внимания their Dimensions
                SortedDictionary<string, TreeNode> lHs0 = new SortedDictionary<string, TreeNode>();
                foreach (TDimension lDimension in lDims.Values)
                {
                    if (lDimension.Hierarchies.Count == 1 && lDimension.Hierarchies[0].Visible)
                    {
                        THierarchy lHierarchy = lDimension.Hierarchies[0];
                        TreeNode lCH = new TreeNode(MarkHierarchiesForTree(lHierarchy.DisplayName, false), lHierarchy.UniqueName);
                        if (UseCheckboxesInTree)
                            AddCheckbox(lCH, lHierarchy);
                        lCH.ToolTip = lHierarchy.Description;
                        if (lHierarchy.Origin == THierarchyOrigin.hoAttribute)
                            lCH.ImageUrl = ImageUrl("ServerTimeDimension.gif");
                        if (lHierarchy.Origin == THierarchyOrigin.hoUserDefined)
                            lCH.ImageUrl = ImageUrl("DimName.gif");
                        if (lHierarchy.Origin == THierarchyOrigin.hoParentChild)
                            lCH.ImageUrl = ImageUrl("TimeSeriesDimension.gif");
                        lCH.SelectAction = TreeNodeSelectAction.None;
                        lHs0.Add(lHierarchy.DisplayName, lCH);
                    }
                }
                foreach (TreeNode lNode in lHs0.Values)
                    _FTree.Nodes.Add(lNode);

                #endregion
            }
            #endregion
        }
    }
}
