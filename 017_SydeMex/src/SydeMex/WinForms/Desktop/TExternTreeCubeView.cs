/*
 * Rebuilds a tree of a cube's measures and dimensions. FillTree clears the tree and refills it
 * from Measures and Dimensions. KPI measures go under one shared KPI folder, and other measures go
 * under folder paths taken from their DisplayFolder. Visible dimensions get a node holding their
 * visible hierarchies, optionally grouped by display folder. GetHierarchyNode extends the base
 * node with members through the recursive FillByMember. Expanded nodes are saved before the
 * rebuild and restored after it, then the filter is applied and the tree is sorted.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SydeMex.Common;

namespace SydeMex.WinForms.Desktop
{
    internal class TExternTreeCubeView : TTreeCubeView
	{
		internal TExternTreeCubeView(TOLAPControlGeneral AGrid)
			: base(AGrid)
		{
		}

		internal override int CompareTree(object x, object y)
		{
			return base.CompareTree(x, y);
		}

		internal override TTreeCubeViewNode GetHierarchyNode(THierarchy AHierarchy)
		{
			TTreeCubeViewNode MNode = base.GetHierarchyNode(AHierarchy);

			// Levels is created on demand so that Levels[0] can be read next.
			if (AHierarchy.Levels == null)
				AHierarchy.InitHierarchy(-1);

			foreach (TMember member in AHierarchy.Levels[0].Members)
			{
				FillByMember(member, MNode);
			}

			// With more than one level, each level, the first included, also gets a node listing
			// its members flat. First-level members therefore appear twice: once in the recursive
			// tree above and once under their level node. For levels Year and Month, the node
			// holds the Year members with their descendants, then a "Year" node and a "Month"
			// node.
			if (AHierarchy.Levels.Count > 1)
			{
				for (int i = 0; i < AHierarchy.Levels.Count; i++)
				{
					TLevel cLevel = AHierarchy.Levels[i];
					var LevelNode = MNode.Nodes.Add(cLevel.DisplayName);
					LevelNode.Tag = cLevel;
					LevelNode.ImageIndex = GetImageIndex(cLevel);
					LevelNode.SelectedImageIndex = LevelNode.ImageIndex;
					foreach (TMember member in cLevel.Members)
						LevelNode.Nodes.Add(member.DisplayName).Tag = member;
				}
			}

			return MNode;
		}

		private void FillByMember(TMember member, TreeNode node)
		{
			// The node just added is the last one in node.Nodes, so the recursive calls reach it
			// through Nodes.Count - 1. Both Children and NextLevelChildren nest under it.
			node.Nodes.Add(member.DisplayName).Tag = member;
			if (member.Children.Count != 0)
			{
				foreach (TMember mem in member.Children)
					FillByMember(mem, node.Nodes[node.Nodes.Count - 1]);
			}

			if (member.NextLevelChildren.Count != 0)
			{
				foreach (TMember mem in member.NextLevelChildren)
					FillByMember(mem, node.Nodes[node.Nodes.Count - 1]);
			}
		}

		protected override void FillTree(string AFilter)
		{
	        // Without an active cube the tree is emptied, and no BeginUpdate is opened.
	        if (Grid == null || Grid.Cube == null || !Grid.Cube.Active)
	        {
                Nodes.Clear();
	            return;
            }

			BeginUpdate();

			var vCurNodesIndexes = new List<string>();
			// Paths of expanded nodes are recorded before Nodes.Clear and reapplied by
			// LoadExpandedNode after the rebuild.
			SaveExpandedNode(Nodes, vCurNodesIndexes);

			Nodes.Clear();

			TTreeCubeViewNode
			    measSupprNode = new TTreeCubeViewNode(RadarUtils.GetResStr("rsMeasures"), TOLAPControlGeneral.TImages.MeasuresRoot),
			    dimensNode = null;

			Nodes.Add(measSupprNode);

            TTreeCubeViewNode KPISuppFolder = null;

		    for (int i = 0; i < Measures.Count; i++)
			{
			    TMeasure measure = Measures[i];

			    // The KPI folder is made only on the first KPI measure, and only when KPIFill is
			    // set. Without KPIFill, KPI measures are placed like ordinary ones.
			    if (measure.IsKPI && KPIFill)
				{
					if (KPISuppFolder == null)
					{
						KPISuppFolder = new TTreeCubeViewNode(RadarUtils.GetResStr("rsKPIs"), TOLAPControlGeneral.TImages.picKPI);
                        KPISuppFolder.Tag = "KPI";
						Nodes.Add(KPISuppFolder);
					}
					var nodeKPI = new TTreeCubeViewNode(measure.DisplayName, TOLAPControlGeneral.TImages.picKPI);
					nodeKPI.Tag = measure;
					KPISuppFolder.Nodes.Add(nodeKPI);
				}
                else
				{
					if (measure.DisplayFolder.Length == 0)
				    {
				        TTreeCubeViewNode measNode = new TTreeCubeViewNode(measure.DisplayName, TOLAPControlGeneral.TImages.MeasureFile);
				        measNode.Tag = measure;
				        measSupprNode.Nodes.Add(measNode);
				    }
				    else
				    {
				        // DisplayFolder may hold several paths separated by ';', each made of
				        // segments separated by '\', and the measure is added once per path.
				        // "Sales\Net;Totals" puts it under Measures > Sales > Net and under
				        // Measures > Totals. Existing folder nodes are reused through
				        // FindItemByName.
				        foreach (string fldStr in measure.DisplayFolder.Split(';'))
				        {
				            string[] suppFldArr = fldStr.Split('\\');
				            TTreeCubeViewNode
				                suppr = measSupprNode,
				                parentNode = suppr;

				            foreach (string supprStr in suppFldArr)
				            {
				                parentNode = (TTreeCubeViewNode) FindItemByName(suppr.Nodes, supprStr, false);
				                if (parentNode == null)
				                {
				                    parentNode = new TTreeCubeViewNode(supprStr, TOLAPControlGeneral.TImages.Folder,
				                        TOLAPControlGeneral.TImages.FolderOpened);
				                    suppr.Nodes.Add(parentNode);
				                }
				                suppr = parentNode;
				            }
				            TTreeCubeViewNode measNode = new TTreeCubeViewNode(measure.DisplayName, TOLAPControlGeneral.TImages.MeasureFile);
				            measNode.Tag = measure;
				            parentNode.Nodes.Add(measNode);
				        }
				    }
				}
			}

			TTreeCubeViewNode
			    dimSupprNode = null;
			THierarchy
			    hlNode;
			int PIndex;
			TTreeCubeViewNode HierarchyNode;

	        for (int i = 0; i < Dimensions.Count; i++)
	        {
	            TDimension dimension = Dimensions[i];
                if (!dimension.Visible)
					continue;

				dimensNode = new TTreeCubeViewNode(dimension.DisplayName, TOLAPControlGeneral.TImages.FolderDimen);
				dimensNode.Tag = dimension;
				Nodes.Add(dimensNode);
				hlNode = null;

				for (PIndex = 0; PIndex < dimension.Hierarchies.Count; PIndex++)
				{
					hlNode = dimension.Hierarchies[PIndex];
					if (!hlNode.Visible)
						continue;

				    if (string.IsNullOrEmpty(hlNode.CubeHierarchy.DisplayFolder))
				    {
				        HierarchyNode = GetHierarchyNode(hlNode);
				        dimensNode.Nodes.Add(HierarchyNode);
				    }
				    else
				    {
				        dimSupprNode = dimensNode == null
				            ? (TTreeCubeViewNode) FindItemByName(Nodes, hlNode.CubeHierarchy.DisplayFolder, false)
				            : (TTreeCubeViewNode) FindItemByName(dimensNode.Nodes, hlNode.CubeHierarchy.DisplayFolder, false);
				        // Hierarchies sharing a DisplayFolder end up in one folder node under
				        // their dimension.
				        if (dimSupprNode == null)
				        {
				            dimSupprNode = new TTreeCubeViewNode(hlNode.CubeHierarchy.DisplayFolder,
				                TOLAPControlGeneral.TImages.Folder, TOLAPControlGeneral.TImages.FolderOpened);
				            dimensNode.Nodes.Add(dimSupprNode);
				        }

				        HierarchyNode = GetHierarchyNode(hlNode);
				        dimSupprNode.Nodes.Add(HierarchyNode);
				    }
				}
			}

			LoadExpandedNode(Nodes, vCurNodesIndexes);
			// These are reset so that a match count from an earlier fill does not carry into this
			// one.
			_CountFilteredNode = 0;
			_FilteredNode = null;
			RemoveByFilter(Nodes, AFilter);
			Sort();
			// When exactly one node survives the filter, it is selected and every collapsed
			// ancestor is expanded so it is visible.
			if (_CountFilteredNode == 1 && _FilteredNode != null)
			{
				SelectedNode = _FilteredNode;
				// Развернем до текущего узла все  
				for (TreeNode parent = _FilteredNode; parent != null; parent = parent.Parent)
				{
					if (!parent.IsExpanded)
						parent.Expand();
				}
			}

			// Reached only on the path that called BeginUpdate.
			EndUpdate();
		}

	}
}
