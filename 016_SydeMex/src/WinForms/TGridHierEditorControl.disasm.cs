/*
 * Lets a user choose which members of an OLAP hierarchy stay visible in the grid, using a lazily
 * filled check-box tree, a level and filter menu, and a text search. The constructor builds the
 * toolbar and tree, fills the level menu with FillLevels and calls InitTree, which loads the
 * root's children through FillNodes. FillNodes pulls member names from the grid's cube one page at
 * a time and caches them in fHashPages. Check clicks go through AfterCheckNode into a multi-select
 * or a single-select path, and both record pending choices in fCheckedStates and in the members'
 * FVisible flags. ApplyChanges copies fCheckedStates onto the hierarchy and notifies the grid,
 * while a text search fills fFilteredNames, which switches FillNodes to an unpaged fetch limited
 * to matching names.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Xml.Linq;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Runtime.CompilerServices;
using SydeMex.Common;

namespace SydeMex.WinForms
{
	internal class TGridHierEditorControl : Control
	{
		/// <summary>
		/// Cache of fetched member unique names, keyed by tree node name and page number (-1 when
		/// the node is not paged). ShowInternal, SetFilter and clearing the search each empty it,
		/// so those pages are fetched again.
		/// </summary>
		private THashPages fHashPages;
		/// <summary>
		/// Shared by every editor instance: Editor_Resize writes it and the constructor reapplies
		/// it when it is not empty.
		/// </summary>
		private static Size fLastSize = Size.Empty;
		private static int fDefaultLimitNodes = 100;
		private static int fDefaultPagesNodes = 25;
		/// <summary>
		/// Static and overwritten by each constructor: fDefaultLimitNodes when the grid's
		/// appearance asks for pages in the hierarchy editor, otherwise int.MaxValue.
		/// </summary>
		public static int LimitNodes = fDefaultLimitNodes;
		public static int PagesNodes = fDefaultPagesNodes;
		[NonSerialized]
		private THierarchy fHierarchy;
		/// <summary>
		/// Static, so the Preview toggle carries over to the next editor; while it is on, each
		/// mouse down in the tree applies changes at once and the Apply button is hidden.
		/// </summary>
		private static bool fPreview = false;
		private Panel pnTree;
		private Panel pnMenu;
		internal ToolStrip tsMenu;
		private ToolStripButton tsbPreview;
		private ToolStripButton tsbClose;
		private ToolStripButton tsbApply;
		private Label lblCaption;
		/// <summary>
		/// Set on the first time the control becomes visible, so the multi-select setup in
		/// Editor_VisibleChanged runs once.
		/// </summary>
		private bool fInitialized;
		[NonSerialized]
		private TOLAPControlGeneral fGrid;
		[NonSerialized]
		internal THierNode root;
		/// <summary>
		/// Pending value for fHierarchy.UnfetchedMembersVisible, written back in ApplyChanges and
		/// when the search is cleared.
		/// </summary>
		internal bool unfetchedmembersvisibility;
		/// <summary>
		/// Null while no text search is active; otherwise holds the names that matched. A non-null
		/// list makes FillNodes fetch all children and keep only matches, and limits ApplyChanges
		/// to these names.
		/// </summary>
		private List<string> fFilteredNames;
		/// <summary>
		/// Scratch list used by StoreExpanded and RestoreExpanded; always read through
		/// ExpandedNames, which creates it on demand.
		/// </summary>
		private List<string> fExpandedNames;
		private IContainer components;
		private Panel pnBackTree;
		private THierTree hierTree;
		private Panel pnButtons;
		private Button btnCancel;
		private Button btnOK;
		private GroupBox gbLevel;
		private ToolStrip tsLevels;
		private ToolStripSeparator tssLevels;
		private ToolStripDropDownButton tsbFilterMain;
		private ToolStripMenuItem tsbByCaption;
		private ToolStripMenuItem tsbByDate;
		private ToolStripMenuItem tsbByValue;
		private ToolStripSeparator tssFilterMain;
		private ToolStripMenuItem tsbReset;
		private ToolStripDropDownButton tsbComboLevels;
		private ToolStripMenuItem tsmiLevelSample1;
		private ToolStripMenuItem tsmiLevelSample2;
		private Panel pnTop;
		private ToolStrip tsFilter;
		private ToolStripTextBox tstFilter;
		private ToolStripButton tsbFilterTree;
		private ToolStripButton tsbFilterClearTree;
		private Panel pnMainOldFilter;
		private Panel pnNewFilter;
		private ToolStripSeparator tssFilter;
		private Panel pnLevel;
		private Label lblContextFilter;
		private Panel pnLevelStrip;
		private TableLayoutPanel tlpLevel;
		private TableLayoutPanel tlpMemberFilter;
		private Panel pnFilterStrip;
		private Label lblMemberFilter;
		private CheckBox cbExactMatching;
		private CheckBox cbMultiSelect;

		internal THashPages HashPages
		{
			get
			{
				return fHashPages;
			}
		}

		/// <summary>
		/// Installs a fresh TGridHierState as THierarchyEditor.State before any instance exists;
		/// the constructor reads the remembered search text from it.
		/// </summary>
		static TGridHierEditorControl()
		{
			THierarchyEditor.State = new TGridHierState();
		}

		/// <summary>
		/// Index of the level menu item the user picked; -1 until then, and FillLevels reselects it
		/// after each rebuild.
		/// </summary>
		private int fLevelIndex = -1;
		internal string FFilterString = "";
		/// <summary>
		/// Pending visibility per member unique name, plus an entry under the root's name.
		/// ApplyChanges treats it as the source of truth, and FillNodes uses a parent's entry to
		/// set the check state of newly created children.
		/// </summary>
		private Dictionary<string, bool> fCheckedStates = new Dictionary<string, bool>();
		/// <summary>
		/// Raised when a member's FVisible is changed directly during editing, so ApplyChanges
		/// notifies the grid even if fCheckedStates already matches FVisible.
		/// </summary>
		private bool fVisibilityChanged;
		/// <summary>
		/// Child counts by member unique name, filled by GetChildrenCount so each count is fetched
		/// from the cube once.
		/// </summary>
		private Dictionary<string, int> fChildrenCounts = new Dictionary<string, int>();
		/// <summary>
		/// Slot 0 holds the current node and slot 1 the previous one; see the Current setter.
		/// </summary>
		private THierNode[] fCurrent = new THierNode[2];

		public TGridHierEditorControl()
		{
			InitializeComponent();
		}

		/// <summary>
		/// fHierarchy and fGrid must be assigned before FillLevels and InitTree, which read both.
		/// </summary>
		public TGridHierEditorControl(THierarchy AHierarchy, TOLAPControlGeneral AGrid) : this()
		{
			if (AGrid.OLAPPivotAppearanceGeneral.PagesInHierarchyEditor)
			{
				LimitNodes = fDefaultLimitNodes;
			}
			else
			{
				LimitNodes = int.MaxValue;
			}
			Text = RadarUtils.GetResStr("repHierarhyEditor");
			tsbFilterMain.Text = RadarUtils.GetResStr("rsFilter");
			gbLevel.Text = RadarUtils.GetResStr("repHierarhyEditorLevel");
			tsbReset.Text = RadarUtils.GetResStr("repResetFilter");
			tsbFilterTree.ToolTipText = RadarUtils.GetResStr("repHierarhyEditorFilterTreeHint");
			tsbFilterTree.Text = RadarUtils.GetResStr("rsFind");
			tsbFilterClearTree.ToolTipText = RadarUtils.GetResStr("repResetFilter");
			cbExactMatching.Text = RadarUtils.GetResStr("rshExactMatching");
			tstFilter.ToolTipText = RadarUtils.GetResStr("repHierarhyEditorFilterText");
			tstFilter.Text = THierarchyEditor.State.GetFilterText(AHierarchy);
			tstFilter.KeyDown += new KeyEventHandler(tstFilter_KeyDown);
			tstFilter.KeyPress += new KeyPressEventHandler(tstFilter_KeyPress);
			lblContextFilter.Text = RadarUtils.GetResStr("rsContextFilterSettings");
			lblMemberFilter.Text = RadarUtils.GetResStr("rsMemberFilterSettings");
			btnOK.Text = RadarUtils.GetResStr("rsOk");
			btnCancel.Text = RadarUtils.GetResStr("rsCancel");
			tsbFilterMain.ToolTipText = RadarUtils.GetResStr("repHierarhyEditorFilterHint");
			cbMultiSelect.Text = RadarUtils.GetResStr("repMultiselect");
			fHierarchy = AHierarchy;
			// When the hierarchy allows multi-select the check box starts checked; otherwise it is
			// unchecked and disabled, so only single selection is possible.
			if (fHierarchy.AllowMultiselect)
			{
				fHierarchy.RetrieveFilteredMember();
				cbMultiSelect.Checked = true;
			}
			else
			{
				cbMultiSelect.Checked = false;
				cbMultiSelect.Enabled = false;
			}
			fGrid = AGrid;
			hierTree.AfterCheck += new TreeViewEventHandler(AfterCheckNode);
			tsbFilterClearTree.Enabled = false;
			fHashPages = new THashPages();
			// Removing before adding keeps exactly one subscription even if the handler was
			// attached earlier.
			fGrid.OnFilteredChanged -= new EventHandler(Grid_FilteredChanged);
			fGrid.OnFilteredChanged += new EventHandler(Grid_FilteredChanged);
			tsbReset.Tag = fHierarchy;
			FillLevels();
			// Removes the designer-built panels from this control; the tree is then rehosted in
			// pnTree, under the new pnMenu toolbar.
			Controls.Clear();
			pnTree = new TPanelTransparent();
			pnTree.Padding = Padding.Empty;
			pnTree.Parent = this;
			pnTree.Dock = DockStyle.Fill;
			pnTree.BorderStyle = BorderStyle.Fixed3D;
			pnTree.Size = Size.Empty;
			pnTree.Resize += new EventHandler(pnTree_Resize);
			pnMenu = new TPanelTransparent();
			pnMenu.Parent = this;
			pnMenu.Dock = DockStyle.Top;
			tsMenu = new ToolStrip();
			tsMenu.GripStyle = ToolStripGripStyle.Hidden;
			tsMenu.Parent = pnMenu;
			tsMenu.Dock = DockStyle.Fill;
			pnMenu.Height = 24;
			tsbPreview = new ToolStripButton();
			tsbPreview.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
			tsbPreview.CheckOnClick = true;
			tsbPreview.Checked = fPreview;
			tsbPreview.Click += new EventHandler(tsbPreview_Click);
			tsbPreview.Text = RadarUtils.GetResStr("rsPreview");
			tsbClose = new ToolStripButton();
			tsbClose.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
			tsbClose.Click += new EventHandler(tsbClose_Click);
			tsbClose.Text = RadarUtils.GetResStr("rsClose");
			tsbApply = new ToolStripButton();
			tsbApply.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
			tsbApply.Click += new EventHandler(tsbApply_Click);
			tsbApply.Text = RadarUtils.GetResStr("rsApply");
			tsbApply.Visible = true;
			tsbApply.Enabled = false;
			tsMenu.Items.Add(tsbApply);
			tsMenu.Items.Add(tsbPreview);
			tsMenu.Items.Add(new ToolStripSeparator());
			tsMenu.Items.Add(tsbClose);
			lblCaption = new Label();
			lblCaption.Text = fHierarchy.DisplayName;
			lblCaption.Dock = DockStyle.Top;
			lblCaption.Padding = new Padding(2, 2, 0, 0);
			lblCaption.AutoSize = true;
			hierTree.Size = Size.Empty;
			hierTree.MinimumSize = Size.Empty;
			hierTree.Parent = pnTree;
			hierTree.Dock = DockStyle.Fill;
			// Detaching and reattaching both panels re-adds them in this order, which resets their
			// z-order and so the order in which Fill and Top docking are laid out.
			pnTree.Parent = null;
			pnMenu.Parent = null;
			pnTree.Parent = this;
			pnMenu.Parent = this;
			fGrid.OLAPDockPanel.DockQuickFilter.Text = RadarUtils.GetResStr("rsQuickFilter") + ": " + fHierarchy.DisplayName;
			MinimumSize = Size.Empty;
			if (!fLastSize.IsEmpty)
			{
				Size = fLastSize;
			}
			// Builds the tree only after the hierarchy, grid and page cache are in place.
			InitTree();
			// Multi-select setup waits until the control is first shown; see
			// Editor_VisibleChanged.
			VisibleChanged += new EventHandler(Editor_VisibleChanged);
		}

		private void tstFilter_KeyPress(object sender, KeyPressEventArgs e)
		{
		}

		private void tstFilter_KeyDown(object sender, KeyEventArgs e)
		{
		}

		private void pnTree_Resize(object sender, EventArgs e)
		{
		}

		public event EventHandler OnCloseFilter;

		/// <summary>
		/// Apply stays disabled until the next check change, because AfterCheckNode enables it
		/// again.
		/// </summary>
		private void tsbApply_Click(object sender, EventArgs e)
		{
			ApplyChanges();
			tsbApply.Enabled = false;
		}

		/// <summary>
		/// With preview on, hierTree_MouseDown applies changes itself, so the Apply button is
		/// hidden.
		/// </summary>
		private void tsbPreview_Click(object sender, EventArgs e)
		{
			tsbApply.Visible = !tsbPreview.Checked;
			fPreview = tsbPreview.Checked;
		}

		private void tsbClose_Click(object sender, EventArgs e)
		{
			if (OnCloseFilter != null)
			{
				OnCloseFilter(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Calls cbMultiSelect_CheckedChanged once so the tree's check boxes and selection match
		/// the hierarchy's current filter.
		/// </summary>
		private void Editor_VisibleChanged(object sender, EventArgs e)
		{
			if (fInitialized)
			{
				return;
			}
			if (Visible)
			{
				fInitialized = true;
				cbMultiSelect_CheckedChanged(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Rebuilding the level menu refreshes the filter icons on the level items and the enabled
		/// state of Reset after the grid's filter changes.
		/// </summary>
		private void Grid_FilteredChanged(object sender, EventArgs e)
		{
			if (fGrid == null)
			{
				return;
			}
			FillLevels();
			tsbReset.Enabled = fHierarchy.Filtered || fHierarchy.FilteredByLevelFilters;
		}

		/// <summary>
		/// The level stored in the button's Tag by SelectLevel; null until a level has been
		/// selected.
		/// </summary>
		private TLevel CurrentLevel
		{
			get
			{
				return tsbComboLevels.Tag as TLevel;
			}
		}

		/// <summary>
		/// Items get a filter icon when their level already has a filter.
		/// </summary>
		private ToolStripMenuItem CreateLevelMenuItem(TLevel level, string caption)
		{
			ToolStripMenuItem item = new ToolStripMenuItem(caption);
			item.Tag = level;
			item.Click += new EventHandler(LevelItem_Click);
			item.BackColor = SystemColors.Window;
			if (level.Filter != null)
			{
				item.Image = TCommonWF.GetResBitmap("FilterMain");
			}
			return item;
		}

		/// <summary>
		/// Builds one menu item per level, depending on the hierarchy's origin. For a parent-child
		/// hierarchy with a cube hierarchy, there is one item per MDX level name, but every item is
		/// tagged with Levels[0], so only the caption differs.
		/// </summary>
		private void FillLevels()
		{
			tsbComboLevels.DropDownItems.Clear();
			ToolStripMenuItem item;
			switch (fHierarchy.Origin)
			{
				case THierarchyOrigin.hoAttribute:
				case THierarchyOrigin.hoNamedSet:
					TLevel level = fHierarchy.Levels[0];
					item = CreateLevelMenuItem(level, level.DisplayName);
					tsbComboLevels.DropDownItems.Add(item);
					break;
				case THierarchyOrigin.hoParentChild:
					TCubeHierarchy cubeHierarchy = fHierarchy.CubeHierarchy;
					if (cubeHierarchy == null)
					{
						foreach (TLevel l in fHierarchy.Levels)
						{
							item = CreateLevelMenuItem(l, l.DisplayName);
							tsbComboLevels.DropDownItems.Add(item);
						}
					}
					else
					{
						foreach (string levelName in cubeHierarchy.FMDXLevelNames)
						{
							item = CreateLevelMenuItem(fHierarchy.Levels[0], levelName);
							tsbComboLevels.DropDownItems.Add(item);
						}
					}
					break;
				case THierarchyOrigin.hoUserDefined:
					foreach (TLevel l in fHierarchy.Levels)
					{
						item = CreateLevelMenuItem(l, l.DisplayName);
						tsbComboLevels.DropDownItems.Add(item);
					}
					break;
			}
			// The first rebuild selects item 0 while fLevelIndex stays -1, so later rebuilds also
			// pick item 0 until the user chooses a level.
			if (tsbComboLevels.DropDownItems.Count > 0 && fLevelIndex == -1)
			{
				SelectLevel(0);
			}
			if (fLevelIndex != -1)
			{
				SelectLevel(fLevelIndex);
			}
			// With a single level, the drop-down list is emptied but the Tag, Text and Image
			// copied from it stay, so the button shows that level and offers no choice.
			if (tsbComboLevels.DropDownItems.Count == 1)
			{
				tsbComboLevels.DropDownItems.Clear();
			}
			UpdateFilterMenu();
		}

		/// <summary>
		/// Mirrors the chosen item onto the drop-down button, which makes it the CurrentLevel;
		/// index must lie inside DropDownItems.
		/// </summary>
		private void SelectLevel(int index)
		{
			tsbComboLevels.Tag = tsbComboLevels.DropDownItems[index].Tag;
			tsbComboLevels.Text = tsbComboLevels.DropDownItems[index].Text;
			tsbComboLevels.Image = tsbComboLevels.DropDownItems[index].Image;
		}

		/// <summary>
		/// Clears the three filter submenus and has the grid refill them for the current level; the
		/// four items are passed by reference through an array. Returning early when no level is
		/// selected leaves Reset disabled.
		/// </summary>
		private void UpdateFilterMenu()
		{
			ContextMenuStrip menu = new ContextMenuStrip();
			tsbByCaption.DropDownItems.Clear();
			tsbByDate.DropDownItems.Clear();
			tsbByValue.DropDownItems.Clear();
			tsbReset.Enabled = false;
			ToolStripItem[] items = new ToolStripItem[] { tsbReset, tsbByCaption, tsbByDate, tsbByValue };
			string levelName = null;
			if (CurrentLevel == null)
			{
				return;
			}
			// Only parent-child hierarchies pass a level name to the grid; for the others it stays
			// null.
			if (fHierarchy.Origin == THierarchyOrigin.hoParentChild)
			{
				levelName = CurrentLevel.DisplayName;
			}
			tsbComboLevels.ToolTipText = tsbComboLevels.Text;
			fGrid.FillFilterMenu(CurrentLevel, levelName, menu, ref items[0], ref items[1], ref items[2], ref items[3]);
			tsbReset.Enabled = fHierarchy.Filtered || fHierarchy.FilteredByLevelFilters;
			// When the grid offered no caption, date or value filters, the group box is detached
			// and a label with the simple-editor text takes its place in the same parent.
			if (tsbByCaption.DropDownItems.Count == 0 && tsbByValue.DropDownItems.Count == 0 && tsbByDate.DropDownItems.Count == 0)
			{
				Label label = new Label();
				label.Text = gbLevel.Text = RadarUtils.GetResStr("repHierarhyEditorSimple");
				label.Parent = gbLevel.Parent;
				label.Margin = new Padding(0, 5, 0, 0);
				gbLevel.Parent = null;
				label.Dock = DockStyle.Fill;
			}
			// Empty submenus are removed from their owner strip; this method does not add them
			// back once they are removed.
			if (tsbByCaption.DropDownItems.Count == 0 && tsbByCaption.Owner != null)
			{
				tsbByCaption.Owner.Items.Remove(tsbByCaption);
			}
			if (tsbByValue.DropDownItems.Count == 0 && tsbByValue.Owner != null)
			{
				tsbByValue.Owner.Items.Remove(tsbByValue);
			}
			if (tsbByDate.DropDownItems.Count == 0 && tsbByDate.Owner != null)
			{
				tsbByDate.Owner.Items.Remove(tsbByDate);
			}
		}

		private void LevelItem_Click(object sender, EventArgs e)
		{
			ToolStripMenuItem item = sender as ToolStripMenuItem;
			// The index is read before FillLevels rebuilds the items; IndexOf gives -1 if the item
			// is no longer in the list.
			fLevelIndex = tsbComboLevels.DropDownItems.IndexOf(item);
			FillLevels();
			if (fLevelIndex > -1)
			{
				SelectLevel(fLevelIndex);
			}
		}

		/// <summary>
		/// Refuses when there is no hierarchy, the editor is not allowed, or the grid's Mode is
		/// non-zero. Otherwise it clears the page cache, rebuilds the tree and places the control
		/// at the mouse. Example: Left 1800, Width 300, screen width 1920 moves Left by
		/// 1800+300-1920+5 = 185 to 1615 and lowers it by 32.
		/// </summary>
		public bool ShowInternal()
		{
			if (fHierarchy == null)
			{
				return false;
			}
			if (!fHierarchy.AllowHierarchyEditor)
			{
				return false;
			}
			if (fGrid.Mode != 0)
			{
				return false;
			}
			fHashPages.Clear();
			InitTree();
			Left = MousePosition.X;
			Top = MousePosition.Y;
			Size screenSize = Screen.PrimaryScreen.Bounds.Size;
			if (Left + Width > screenSize.Width)
			{
				Left -= Left + Width - screenSize.Width + 5;
				Top += 32;
			}
			if (Top + Height > screenSize.Height)
			{
				Top -= Top + Height - screenSize.Height + 64;
			}
			return false;
		}

		/// <summary>
		/// The root starts checked when unfetched members are visible. It gets a collapsed fill, so
		/// only one child is loaded until it is expanded.
		/// </summary>
		private void InitTree()
		{
			root = new THierNode();
			root.Checked = false;
			root.ImageIndex = -1;
			root.SelectedImageIndex = -1;
			hierTree.ImageIndex = -1;
			hierTree.SelectedImageIndex = -1;
			unfetchedmembersvisibility = fHierarchy.UnfetchedMembersVisible;
			if (unfetchedmembersvisibility)
			{
				root.Checked = true;
			}
			root.Text = RadarUtils.GetResStr("rsAllMembersCaption");
			root.Nodes.Clear();
			root.Member = null;
			root.Name = fHierarchy.Levels[0].UniqueName;
			root.Tag = null;
			FillNodes(root, -1, false);
			hierTree.Nodes.Clear();
			hierTree.Nodes.Add(root);
		}

		/// <summary>
		/// A NowPage of -1 means the user asked to type a page. The input box is 1-based, from 1 to
		/// MaxPage+1, and starts at Current+1. Example: current page 2 shows 3, and entering 5
		/// loads zero-based page 4.
		/// </summary>
		private void NodeLink_PageChanged(object sender, TEventPageChangeArgs e)
		{
			hierTree.BeginUpdate();
			THierNode parent = (sender as THierNodeLink).Parent as THierNode;
			int page = e.NowPage;
			if (page == -1)
			{
				page = e.Current + 1;
				InputBox.InputValue(RadarUtils.GetResStr("exprt_InputCaption"), string.Format(RadarUtils.GetResStr("repHierarhyEditorInputValue"), e.MaxPage.ToString()), "", "", ref page, 1, e.MaxPage + 1);
				page--;
			}
			FillNodes(parent, page, true);
			// In single-select mode the selection follows Current's member onto the new page when
			// that member is listed there; otherwise nothing stays selected.
			if (parent != null && Current != null && !cbMultiSelect.Checked)
			{
				THierNode node = FindChildNode(parent, Current.Member);
				if (node != null)
				{
					Current = node;
					hierTree.SelectedNode = node;
					Current.Checked = true;
				}
				else
				{
					hierTree.SelectedNode = null;
				}
			}
			hierTree.EndUpdate();
		}

		/// <summary>
		/// Rounds the page count up. Example: 230 members with 25 per page gives 9 full pages plus
		/// 5 left over, so 10 pages. A page of -1 is shown as page 0.
		/// </summary>
		private THierNode CreatePageLink(int count, int page)
		{
			int pages = count / THierarchyEditor.PagesNodes;
			if (count % THierarchyEditor.PagesNodes != 0)
			{
				pages++;
			}
			THierNodeLink link = new THierNodeLink(Math.Max(page, 0), pages, hierTree);
			link.OnPageChanged += new TEventPageChanged(NodeLink_PageChanged);
			return link;
		}

		/// <summary>
		/// With no page list every member is added; otherwise only members whose unique name is in
		/// that list.
		/// </summary>
		private static void AddMemberToList(TMember member, List<TMember> List, List<string> AListPage)
		{
			if (AListPage == null)
			{
				List.Add(member);
				return;
			}
			if (AListPage.Contains(member.UniqueName))
			{
				List.Add(member);
			}
		}

		/// <summary>
		/// Rebuilds the children of node from the cube. The count comes from the first level for
		/// the root and from GetChildrenCount for other nodes. Page -1 means the whole range unless
		/// the count exceeds LimitNodes, which forces page 0 or higher.
		/// </summary>
		private void FillNodes(THierNode node, int page, bool expanded)
		{
			TreeNodeCollection nodes = node.Nodes;
			hierTree.BeginUpdate();
			if (!expanded)
			{
				node.Collapse();
			}
			nodes.Clear();
			object parentObject = null;
			int count = 0;
			if (node == root)
			{
				count = fHierarchy.FLevels[0].CompleteMembersCount;
			}
			else
			{
				parentObject = fHierarchy.FindMemberByUniqueName(node.fMemberName);
				count = GetChildrenCount(parentObject as TMember);
			}
			int from = 0;
			int to = count;
			if (count > THierarchyEditor.LimitNodes)
			{
				page = Math.Max(page, 0);
			}
			// Example: 230 children, 25 per page, page 9 gives from 225 and to min(250, 230) =
			// 230, so 5 names are fetched.
			if (page > -1)
			{
				from = PagesNodes * page;
				to = Math.Min(from + PagesNodes, count);
			}
			List<string> names = null;
			// Without a search, names come from the page cache or are fetched once and then cached
			// under this node's name and page.
			if (fFilteredNames == null)
			{
				if (page > -1)
				{
					if (!HashPages.PageWasGetting(node.Name, page))
					{
						names = new List<string>();
						bool hasMore;
						fGrid.Cube.RetrieveMembersPartial(fGrid, parentObject, from, to - from, names, out hasMore);
						HashPages.Add(node.Name, page, names);
					}
					else
					{
						names = HashPages.GetListPage(node.Name, page);
					}
				}
				else if (!HashPages.PageWasGetting(node.Name, -1))
				{
					if (node == root)
					{
						parentObject = fHierarchy.FLevels[0];
					}
					else
					{
						parentObject = fHierarchy.FindMemberByUniqueName(node.fMemberName);
					}
					names = new List<string>();
					bool hasMore;
					fGrid.Cube.RetrieveMembersPartial(fGrid, parentObject, from, to - from, names, out hasMore);
					HashPages.Add(node.Name, -1, names);
				}
				else
				{
					names = HashPages.GetListPage(node.Name, -1);
				}
			}
			// Records the page being shown on the node.
			node.Tag = page;
			bool paged = count > THierarchyEditor.LimitNodes || page > -1;
			List<TMember> members = new List<TMember>();
			if (fFilteredNames == null)
			{
				foreach (string name in names)
				{
					AddMemberToList(fHierarchy.FindMemberByUniqueName(name), members, names);
				}
			}
			else
			{
				paged = false;
				names = new List<string>();
				bool hasMore;
				fGrid.Cube.RetrieveMembersPartial(fGrid, parentObject, 0, count, names, out hasMore);
				foreach (string name in names)
				{
					TMember member = fHierarchy.FindMemberByUniqueName(name);
					if (fFilteredNames.Contains(member.UniqueName))
					{
						members.Add(member);
					}
				}
			}
			int added = 0;
			foreach (TMember member in members)
			{
				THierNode child = new THierNode();
				child.Member = member;
				child.ImageIndex = THierarchyEditor.GetImageIndex(hierTree, member);
				child.SelectedImageIndex = child.ImageIndex;
				child.Text = member.DisplayName;
				child.Name = member.UniqueName;
				child.fMemberName = member.UniqueName;
				child.ToolTipText = member.Description;
				nodes.Add(child);
				// The AfterCheck handler is detached while the check box is set, so these
				// programmatic checks do not run the selection logic.
				hierTree.AfterCheck -= new TreeViewEventHandler(AfterCheckNode);
				// A child takes its parent's pending state when the parent has one, and records
				// that state if it has none of its own. Otherwise the child's own pending state,
				// if any, is written to member.Visible, which the check box then shows.
				if (member.Parent != null && fCheckedStates.ContainsKey(member.Parent.UniqueName))
				{
					child.Checked = fCheckedStates[member.Parent.UniqueName];
					if (!fCheckedStates.ContainsKey(member.UniqueName))
					{
						fCheckedStates.Add(member.UniqueName, child.Checked);
					}
				}
				else
				{
					if (fCheckedStates.ContainsKey(member.UniqueName))
					{
						member.Visible = fCheckedStates[member.UniqueName];
					}
					child.Checked = member.Visible;
				}
				hierTree.AfterCheck += new TreeViewEventHandler(AfterCheckNode);
				// With expanded false, the loop stops after the first child and clears Tag, so a
				// collapsed node holds one child, enough to show an expand glyph;
				// hierTree_BeforeExpand later fills it in full.
				if (!expanded && ++added > 0)
				{
					node.Tag = null;
					break;
				}
				// When expanding, each child that has children gets a one-child collapsed fill of
				// its own.
				if (GetChildrenCount(member) > 0 & expanded)
				{
					FillNodes(child, -1, false);
				}
			}
			// The page link is added as the last child, and only for a paged node showing a page.
			if (paged && page > -1)
			{
				nodes.Add(CreatePageLink(count, page));
			}
			hierTree.EndUpdate();
		}

		/// <summary>
		/// Writes pending states onto the hierarchy inside a BeginUpdate/EndUpdate pair. Names with
		/// no member, such as the root's entry, are skipped, and while a search is active only
		/// names that matched are applied. Afterwards the grid's FilteredChanged handler is
		/// detached, so later grid filter changes no longer rebuild the level menu.
		/// </summary>
		private void ApplyChanges()
		{
			fHierarchy.BeginUpdate();
			bool changed = fVisibilityChanged;
			fVisibilityChanged = false;
			foreach (string name in fCheckedStates.Keys)
			{
				TMember member = fHierarchy.FindMemberByUniqueName(name);
				if (member != null)
				{
					if (fFilteredNames == null || fFilteredNames.Contains(name))
					{
						// The grid is notified only when a visibility was changed.
						changed |= member.FVisible != fCheckedStates[name];
						member.FVisible = fCheckedStates[name];
					}
				}
			}
			fHierarchy.UnfetchedMembersVisible = unfetchedmembersvisibility;
			fHierarchy.UpdateFilterState(true);
			fHierarchy.EndUpdate();
			if (changed && fGrid != null)
			{
				fGrid.PivotManager.FilteredChanged(EventArgs.Empty);
			}
			if (fGrid != null)
			{
				fGrid.OnFilteredChanged -= new EventHandler(Grid_FilteredChanged);
			}
		}

		/// <summary>
		/// Needs a non-null member. On a cache miss for a member with a parent, the counts of all
		/// its siblings (the parent's NextLevelChildren and Children) are fetched in one cube call
		/// and cached; a name that appears twice keeps its first count. The lookup afterwards
		/// expects the member to be among those siblings.
		/// </summary>
		private int GetChildrenCount(TMember member)
		{
			int count = 0;
			if (fChildrenCounts.ContainsKey(member.UniqueName))
			{
				count = fChildrenCounts[member.UniqueName];
			}
			else if (member.Parent != null)
			{
				List<TMember> siblings = new List<TMember>();
				siblings.AddRange(member.Parent.NextLevelChildren);
				siblings.AddRange(member.Parent.Children);
				TMember[] siblingArray = siblings.ToArray();
				int[] counts = fGrid.Cube.RetrieveMembersCount(fGrid, siblingArray);
				for (int i = 0; i < siblingArray.Length; i++)
				{
					if (!fChildrenCounts.ContainsKey(siblingArray[i].UniqueName))
					{
						fChildrenCounts.Add(siblingArray[i].UniqueName, counts[i]);
					}
				}
				count = fChildrenCounts[member.UniqueName];
			}
			else
			{
				count = fGrid.Cube.RetrieveMembersCount(fGrid, member);
				fChildrenCounts.Add(member.UniqueName, count);
			}
			return count;
		}

		/// <summary>
		/// Top-level members count the whole first level as their siblings.
		/// </summary>
		private int GetSiblingsCount(TMember member)
		{
			if (member.Parent != null)
			{
				return GetChildrenCount(member.Parent);
			}
			return fHierarchy.FLevels[0].CompleteMembersCount;
		}

		/// <summary>
		/// The root (null Member) and members with children are refilled unpaged before they open;
		/// other nodes are left as they are.
		/// </summary>
		private void hierTree_BeforeExpand(object sender, TreeViewCancelEventArgs e)
		{
			THierNode node = (THierNode)e.Node;
			if (node == null)
			{
				return;
			}
			if (node.Member != null)
			{
				if (GetChildrenCount(node.Member) > 0)
				{
					FillNodes(node, -1, true);
					return;
				}
			}
			else
			{
				FillNodes(node, -1, true);
			}
		}

		/// <summary>
		/// Unchecking walks up and unchecks a parent only when none of its children is still
		/// checked, stopping below the root; this touches the tree only. Checking marks every
		/// ancestor below the root checked and records each one in fCheckedStates. Example:
		/// checking a city checks its region and country but not the root.
		/// </summary>
		private void CheckParents(THierNode node, bool check)
		{
			if (!check)
			{
				THierNode parentNode = node.Parent as THierNode;
				if (parentNode == root || parentNode == null)
				{
					return;
				}
				foreach (TreeNode sibling in parentNode.Nodes)
				{
					if (sibling.Checked)
					{
						return;
					}
				}
				parentNode.Checked = false;
				CheckParents(parentNode, false);
				return;
			}
			if (node.Parent == null)
			{
				return;
			}
			if (node.Parent == root)
			{
				return;
			}
			THierNode parent = node.Parent as THierNode;
			parent.Checked = check;
			if (fCheckedStates.ContainsKey(parent.Member.UniqueName))
			{
				fCheckedStates[parent.Member.UniqueName] = check;
			}
			else
			{
				fCheckedStates.Add(parent.Member.UniqueName, check);
			}
			CheckParents(parent, check);
		}

		/// <summary>
		/// Any check change, in either mode, enables Apply.
		/// </summary>
		public void AfterCheckNode(object sender, TreeViewEventArgs e)
		{
			if (cbMultiSelect.Checked)
			{
				AfterCheckMulti(e);
			}
			else
			{
				AfterCheckSingle(e);
			}
			tsbApply.Enabled = true;
		}

		/// <summary>
		/// The handler is detached so the cascaded checks below do not re-enter. Checking the root
		/// also sets UnfetchedMembersVisible and every first-level member's subtree, including
		/// members not loaded in the tree, and records this under the root's name.
		/// </summary>
		private void AfterCheckMulti(TreeViewEventArgs e)
		{
			THierNode node = e.Node as THierNode;
			hierTree.AfterCheck -= new TreeViewEventHandler(AfterCheckNode);
			CheckChildren(node, node.Checked);
			CheckParents(node, node.Checked);
			UpdateMemberVisibility(node);
			if (node == root)
			{
				fHierarchy.UnfetchedMembersVisible = node.Checked;
				unfetchedmembersvisibility = node.Checked;
				foreach (TMember member in fHierarchy.FLevels[0].Members)
				{
					SetMemberVisibleRecursive(member, node.Checked);
				}
				string rootName = root.Name;
				if (fCheckedStates.ContainsKey(rootName))
				{
					fCheckedStates[rootName] = node.Checked;
				}
				else
				{
					fCheckedStates.Add(rootName, node.Checked);
				}
			}
			hierTree.SelectedNode = e.Node;
			hierTree.AfterCheck += new TreeViewEventHandler(AfterCheckNode);
		}

		/// <summary>
		/// Uses the member hierarchy rather than the tree, so descendants that are not loaded still
		/// get the node's state. The root's null Member is skipped inside
		/// SetMemberVisibleRecursive.
		/// </summary>
		private void UpdateMemberVisibility(THierNode node)
		{
			SetMemberVisibleRecursive(node.Member, node.Checked);
			foreach (THierNode child in node.Nodes)
			{
				SetMemberVisibleRecursive(child.Member, node.Checked);
			}
		}

		private void AfterCheckSingle(TreeViewEventArgs e)
		{
			SelectSingleNode(e.Node);
		}

		/// <summary>
		/// Single selection: every pending state is reset to false, the chosen member is made
		/// visible (flagging a change if it was hidden), the root's check shows whether the root
		/// itself was chosen, and the chosen subtree is checked before its siblings are cleared.
		/// </summary>
		private void SelectSingleNode(TreeNode treeNode)
		{
			THierNode node = treeNode as THierNode;
			hierTree.AfterCheck -= new TreeViewEventHandler(AfterCheckNode);
			// Keys are copied first because assigning through the indexer while enumerating Keys
			// invalidates the enumerator.
			List<string> keys = new List<string>();
			foreach (string key in fCheckedStates.Keys)
			{
				keys.Add(key);
			}
			foreach (string key in keys)
			{
				fCheckedStates[key] = false;
			}
			if (node.Member != null)
			{
				fVisibilityChanged |= !node.Member.FVisible;
				node.Member.FVisible = true;
			}
			if (node != root)
			{
				fHierarchy.UnfetchedMembersVisible = false;
				unfetchedmembersvisibility = false;
				root.Checked = false;
			}
			else
			{
				fHierarchy.UnfetchedMembersVisible = true;
				unfetchedmembersvisibility = true;
				root.Checked = true;
			}
			CheckChildren(node, true);
			UpdateMemberVisibility(node);
			UncheckSiblings(node);
			hierTree.AfterCheck += new TreeViewEventHandler(AfterCheckNode);
		}

		/// <summary>
		/// Walks up from the chosen node: at each level it unchecks every other sibling and its
		/// subtree, checks the parent and repeats for the parent. Under the root, it hides every
		/// other first-level member in the model, including those not loaded, and skips the page
		/// link node.
		/// </summary>
		private void UncheckSiblings(TreeNode treeNode)
		{
			if (treeNode == root)
			{
				return;
			}
			THierNode parent = treeNode.Parent as THierNode;
			THierNode node = treeNode as THierNode;
			if (treeNode.Parent == root)
			{
				foreach (TMember member in fHierarchy.FLevels[0].Members)
				{
					if (node.Member != member)
					{
						SetMemberVisibleRecursive(member, false);
						THierNode memberNode = FindChildNode(parent, member);
						if (memberNode != null)
						{
							memberNode.Checked = false;
							UpdateMemberVisibility(memberNode);
							CheckChildren(memberNode, false);
						}
					}
					else
					{
						treeNode.Checked = true;
						SetMemberVisible(member, true);
					}
				}
				foreach (TreeNode sibling in root.Nodes)
				{
					if (!IsSameNode(sibling, treeNode) && !(sibling is THierNodeLink))
					{
						sibling.Checked = false;
						UpdateMemberVisibility((THierNode)sibling);
						CheckChildren((THierNode)sibling, false);
					}
				}
				return;
			}
			parent.Checked = true;
			foreach (TreeNode sibling in parent.Nodes)
			{
				if (!IsSameNode(sibling, treeNode))
				{
					sibling.Checked = false;
					UpdateMemberVisibility((THierNode)sibling);
					CheckChildren((THierNode)sibling, false);
				}
			}
			if (parent != null)
			{
				UncheckSiblings(parent);
			}
		}

		/// <summary>
		/// Sets the check on the node and every loaded descendant; the member model is not touched.
		/// </summary>
		private void CheckChildren(THierNode node, bool check)
		{
			node.Checked = check;
			foreach (THierNode child in node.Nodes)
			{
				CheckChildren(child, check);
			}
		}

		/// <summary>
		/// Null members are ignored. Otherwise it flags a real change and inserts or updates the
		/// pending state.
		/// </summary>
		private void SetMemberVisible(TMember member, bool visible)
		{
			if (member == null)
			{
				return;
			}
			fVisibilityChanged |= member.FVisible != visible;
			member.FVisible = visible;
			if (fCheckedStates.ContainsKey(member.UniqueName))
			{
				fCheckedStates[member.UniqueName] = visible;
				return;
			}
			fCheckedStates.Add(member.UniqueName, visible);
		}

		/// <summary>
		/// Walks both Children and NextLevelChildren, so members on deeper levels are covered too.
		/// </summary>
		private void SetMemberVisibleRecursive(TMember member, bool visible)
		{
			if (member == null)
			{
				return;
			}
			SetMemberVisible(member, visible);
			foreach (TMember child in member.Children)
			{
				SetMemberVisibleRecursive(child, visible);
			}
			foreach (TMember child in member.NextLevelChildren)
			{
				SetMemberVisibleRecursive(child, visible);
			}
		}

		private void CollapseChildren(THierNode node, bool value)
		{
			foreach (THierNode child in node.Nodes)
			{
				CollapseChildren(child, value);
			}
		}

		private void hierTree_BeforeCollapse(object sender, TreeViewCancelEventArgs e)
		{
			CollapseChildren((THierNode)e.Node, false);
		}

		/// <summary>
		/// Page link nodes are drawn by the link itself: the row is cleared across the full tree
		/// width, starting one item height left of the bounds, and the link draws one item height
		/// further right. Other nodes use default drawing.
		/// </summary>
		private void hierTree_DrawNode(object sender, DrawTreeNodeEventArgs e)
		{
			Graphics graphics = e.Graphics;
			Rectangle bounds = e.Bounds;
			e.DrawDefault = true;
			THierNodeLink link = e.Node as THierNodeLink;
			if (link != null)
			{
				e.DrawDefault = false;
				Rectangle rect = new Rectangle(bounds.Left - hierTree.ItemHeight, bounds.Top, hierTree.ItemHeight, hierTree.ItemHeight);
				rect.Width = hierTree.Width;
				graphics.FillRectangle(DrawCaches.GetBrush(SystemColors.Window), rect);
				rect.X += hierTree.ItemHeight;
				link.DrawNode(graphics, rect, e);
			}
		}

		private void hierTree_MouseDown(object sender, MouseEventArgs e)
		{
			LinkLabel link = (LinkLabel)hierTree.GetChildAtPoint(e.Location);
			if (link != null)
			{
				link.ForeColor = Color.Red;
			}
			// A click outside any node yields null, which the Current setter ignores.
			THierNode node = (THierNode)hierTree.GetNodeAt(e.Location);
			Current = node;
			if (tsbPreview.Checked)
			{
				ApplyChanges();
			}
		}

		/// <summary>
		/// Page link nodes never become current. A node for a different member shifts the old one
		/// into CurrentLast and raises OnCurrentChanged. A new node object for the same member,
		/// such as after a refill, silently replaces the stored reference so later lookups use the
		/// live node. Null changes nothing.
		/// </summary>
		public THierNode Current
		{
			get
			{
				return fCurrent[0];
			}
			set
			{
				if (value is THierNodeLink)
				{
					return;
				}
				if (!IsSameNode(fCurrent[0], value) && value != null)
				{
					fCurrent[1] = fCurrent[0];
					fCurrent[0] = value;
					OnCurrentChanged(this, EventArgs.Empty);
				}
				if (IsSameNode(fCurrent[0], value))
				{
					fCurrent[0] = value;
				}
			}
		}

		/// <summary>
		/// Nodes match by member, not by object; the root matches only the root, nodes with null
		/// members match nothing else, and null or non-THierNode arguments give false.
		/// </summary>
		private bool IsSameNode(TreeNode first, TreeNode second)
		{
			THierNode node1 = first as THierNode;
			THierNode node2 = second as THierNode;
			if (node1 == null || node2 == null)
			{
				return false;
			}
			if (node1 == root && node2 == root)
			{
				return true;
			}
			if (node1.Member == node2.Member && node1.Member != null)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// In single-select mode, checking the new current node raises AfterCheck, which leads to
		/// AfterCheckSingle while the handler is attached.
		/// </summary>
		private void OnCurrentChanged(object sender, EventArgs e)
		{
			if (Current != null && !cbMultiSelect.Checked)
			{
				if (Current.Member != null || Current == root)
				{
					Current.Checked = true;
				}
			}
		}

		public THierNode CurrentLast
		{
			get
			{
				return fCurrent[1];
			}
		}

		/// <summary>
		/// Only detaches the grid handler; pending states are not applied.
		/// </summary>
		private void btnCancel_Click(object sender, EventArgs e)
		{
			if (fGrid != null)
			{
				fGrid.OnFilteredChanged -= new EventHandler(Grid_FilteredChanged);
			}
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			ApplyChanges();
		}

		/// <summary>
		/// Records the names of expanded nodes, descending only through nodes that are expanded.
		/// </summary>
		private void StoreExpanded(THierNode node)
		{
			if (!node.IsExpanded)
			{
				return;
			}
			ExpandedNames.Add(node.Name);
			foreach (TreeNode child in node.Nodes)
			{
				StoreExpanded((THierNode)child);
			}
		}

		/// <summary>
		/// A null list counts as containing nothing.
		/// </summary>
		private bool ListContains(List<string> AList, string name)
		{
			if (AList == null)
			{
				return false;
			}
			return AList.Contains(name);
		}

		/// <summary>
		/// Re-expands a node only when its name is in both fFilteredNames and ExpandedNames.
		/// Expanding raises BeforeExpand, which refills the node before the recursion reads its
		/// children.
		/// </summary>
		private void RestoreExpanded(TreeNodeCollection nodes)
		{
			foreach (THierNode node in nodes)
			{
				if (ListContains(fFilteredNames, node.Name) && ListContains(ExpandedNames, node.Name))
				{
					if (!node.IsExpanded)
					{
						node.Expand();
					}
					RestoreExpanded(node.Nodes);
				}
			}
		}

		private List<string> ExpandedNames
		{
			get
			{
				if (fExpandedNames == null)
				{
					fExpandedNames = new List<string>();
				}
				return fExpandedNames;
			}
		}

		/// <summary>
		/// Hides rather than overrides Control.Dispose, so it runs only when called through this
		/// type; Dispose(bool) below serves other callers.
		/// </summary>
		public new void Dispose()
		{
			GC.SuppressFinalize(this);
			DisposeInternal(true);
		}

		/// <summary>
		/// Detaches the tree and grid handlers and drops both references before the base disposal.
		/// </summary>
		private void DisposeInternal(bool disposing)
		{
			lock (this)
			{
				if (disposing)
				{
					hierTree.AfterCheck -= new TreeViewEventHandler(AfterCheckNode);
					if (fGrid != null)
					{
						fGrid.OnFilteredChanged -= new EventHandler(Grid_FilteredChanged);
					}
					fHierarchy = null;
					fGrid = null;
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Expanding raises BeforeExpand, which loads the node's children.
		/// </summary>
		private void ExpandNode_Click(object sender, EventArgs e)
		{
			if (hierTree.SelectedNode != null)
			{
				hierTree.BeginUpdate();
				hierTree.SelectedNode.Expand();
				hierTree.EndUpdate();
			}
		}

		private void CollapseNode_Click(object sender, EventArgs e)
		{
			if (hierTree.SelectedNode != null)
			{
				hierTree.BeginUpdate();
				hierTree.SelectedNode.Collapse();
				hierTree.EndUpdate();
			}
		}

		/// <summary>
		/// Each filter submenu is rebuilt just before it opens.
		/// </summary>
		private void tsbByCaption_DropDownOpening(object sender, EventArgs e)
		{
			UpdateFilterMenu();
		}

		private void tsbByDate_DropDownOpening(object sender, EventArgs e)
		{
			UpdateFilterMenu();
		}

		private void tsbByValue_DropDownOpening(object sender, EventArgs e)
		{
			UpdateFilterMenu();
		}

		/// <summary>
		/// The text is also stored in the shared state, so the next editor for this hierarchy
		/// starts with it.
		/// </summary>
		private void tsbFilterTree_Click(object sender, EventArgs e)
		{
			SetFilter(tstFilter.Text);
			THierarchyEditor.State.SetFilterText(fHierarchy, tstFilter.Text);
		}

		/// <summary>
		/// Does nothing while the search button is enabled, which means no search is active.
		/// Otherwise it saves expansion, drops fFilteredNames, refills the root unpaged, resets the
		/// hierarchy's filter state and unlocks the search controls.
		/// </summary>
		private void tsbFilterClearTree_Click(object sender, EventArgs e)
		{
			if (tsbFilterTree.Enabled)
			{
				return;
			}
			HashPages.Clear();
			hierTree.BeginUpdate();
			ExpandedNames.Clear();
			StoreExpanded(root);
			hierTree.CollapseAll();
			fFilteredNames = null;
			FillNodes(root, -1, true);
			RestoreExpanded(root.Nodes);
			fHierarchy.UpdateFilterState(false);
			fHierarchy.UnfetchedMembersVisible = unfetchedmembersvisibility;
			RestoreExpanded(root.Nodes);
			hierTree.EndUpdate();
			ExpandedNames.Clear();
			tsbFilterTree.Enabled = true;
			cbExactMatching.Enabled = true;
			tsbFilterClearTree.Enabled = false;
			THierarchyEditor.State.SetFilterText(fHierarchy, tstFilter.Text);
		}

		private void ExactMatching_Click(object sender, EventArgs e)
		{
			cbExactMatching.Checked = !cbExactMatching.Checked;
		}

		/// <summary>
		/// An empty string is ignored. The search controls stay locked until the search is cleared.
		/// The cube fills fFilteredNames, and if it reports a visibility change, the changes are
		/// applied at once before the root is refilled with matching members only.
		/// </summary>
		internal void SetFilter(string filter)
		{
			if (filter.Length == 0)
			{
				return;
			}
			tsbFilterClearTree.Enabled = true;
			cbExactMatching.Enabled = false;
			tsbFilterTree.Enabled = false;
			hierTree.BeginUpdate();
			ExpandedNames.Clear();
			StoreExpanded(root);
			HashPages.Clear();
			fFilteredNames = new List<string>();
			bool visibilityChanged;
			fGrid.Cube.RetrieveMembersFiltered(fGrid, fHierarchy, filter, fFilteredNames, out visibilityChanged, cbExactMatching.Checked, true);
			if (visibilityChanged)
			{
				ApplyChanges();
			}
			hierTree.CollapseAll();
			root.Tag = null;
			FillNodes(root, -1, true);
			RestoreExpanded(root.Nodes);
			hierTree.EndUpdate();
		}

		private void Editor_Resize(object sender, EventArgs e)
		{
			fLastSize = Size;
		}

		/// <summary>
		/// Hands off to a new THierarchyEditor and returns its result.
		/// </summary>
		public static bool ShowInternal(THierarchy AH, TOLAPControlGeneral AGrid)
		{
			THierarchyEditor editor = new THierarchyEditor(AH, AGrid);
			return editor.ShowEditor();
		}

		/// <summary>
		/// Switches check boxes on or off and keeps the expansion state across the switch. In
		/// multi-select mode, a current member found anywhere in the loaded tree becomes the only
		/// checked starting point; with no current node, the hierarchy's filtered member is
		/// selected, or the root when there is none. In single-select mode, the current node's
		/// member wins over the filtered member, and the root is checked when neither exists.
		/// </summary>
		private void cbMultiSelect_CheckedChanged(object sender, EventArgs e)
		{
			hierTree.CheckBoxes = cbMultiSelect.Checked;
			ExpandedNames.Clear();
			bool hasRoot = root != null;
			if (hasRoot)
			{
				StoreExpanded(root);
			}
			if (cbMultiSelect.Checked)
			{
				if (hasRoot && Current != null && Current.Member != null)
				{
					fHierarchy.RetrieveFilteredMember();
					THierNode node = FindNode(root, Current.Member, true);
					if (node != null)
					{
						Current = node;
						SelectSingleNode(Current);
					}
				}
				else if (Current != null)
				{
					Current.Checked = true;
				}
				if (hasRoot && Current == null)
				{
					TMember filteredMember = fHierarchy.RetrieveFilteredMember();
					if (filteredMember == null)
					{
						if (Current == null)
						{
							Current = root;
						}
					}
					else
					{
						SelectMember(filteredMember);
					}
				}
			}
			else
			{
				TMember member = fHierarchy.RetrieveFilteredMember();
				if (hasRoot && Current != null)
				{
					member = Current.Member;
				}
				if (member == null)
				{
					if (Current == null)
					{
						Current = root;
						if (root != null)
						{
							Current.Checked = true;
						}
					}
					else
					{
						Current.Checked = true;
					}
				}
				else
				{
					SelectMember(member);
				}
			}
			if (hasRoot)
			{
				RestoreExpanded(root.Nodes);
			}
		}

		/// <summary>
		/// Loads the path from the root down to member, one level at a time. A level with more than
		/// LimitNodes siblings loads the page holding the member: index 137 with 25 per page gives
		/// page 5, items 125 to 149. It stops when the member cannot be located.
		/// </summary>
		private void SelectMember(TMember member)
		{
			if (root != null)
			{
				Stack<TMember> ancestors = new Stack<TMember>();
				TMember current = member;
				List<THierNode> path = new List<THierNode>();
				for (; current != null; current = current.Parent)
				{
					ancestors.Push(current);
				}
				THierNode node = root;
				path.Add(node);
				while (ancestors.Count > 0)
				{
					current = ancestors.Pop();
					int count = GetSiblingsCount(current);
					int page = -1;
					if (count > THierarchyEditor.LimitNodes)
					{
						int index = GetMemberIndex(current);
						if (index == -1)
						{
							return;
						}
						page = index / THierarchyEditor.PagesNodes;
					}
					FillNodes(node, page, true);
					node = FindChildNode(node, current);
					if (node == null)
					{
						return;
					}
					path.Add(node);
				}
				// BeforeExpand is detached so Expand does not refill the nodes unpaged and lose
				// the pages just loaded.
				hierTree.BeforeExpand -= new TreeViewCancelEventHandler(hierTree_BeforeExpand);
				hierTree.BeginUpdate();
				while (path.Count > 1)
				{
					path[0].Expand();
					path.Remove(path[0]);
				}
				hierTree.EndUpdate();
				hierTree.BeforeExpand += new TreeViewCancelEventHandler(hierTree_BeforeExpand);
				hierTree.SelectedNode = path[0];
				SelectSingleNode(path[0]);
			}
		}

		/// <summary>
		/// Fetches all sibling names in full and returns the member's position, or -1 when it is
		/// not among them.
		/// </summary>
		private int GetMemberIndex(TMember member)
		{
			List<string> names = new List<string>();
			bool hasMore;
			int count = GetSiblingsCount(member);
			object parent;
			if (member.Parent == null)
			{
				parent = fHierarchy.FLevels[0];
			}
			else
			{
				parent = member.Parent;
			}
			fGrid.Cube.RetrieveMembersPartial(fGrid, parent, 0, count, names, out hasMore);
			if (names.Contains(member.UniqueName))
			{
				return names.IndexOf(member.UniqueName);
			}
			return -1;
		}

		/// <summary>
		/// Checks the node itself, then its children, and searches depth-first into descendants
		/// only when deep is true; every node is expected to be a THierNode.
		/// </summary>
		private THierNode FindNode(TreeNode node, TMember member, bool deep)
		{
			if (((THierNode)node).Member == member)
			{
				return (THierNode)node;
			}
			foreach (TreeNode child in node.Nodes)
			{
				THierNode hierNode = (THierNode)child;
				if (hierNode.Member == member)
				{
					return hierNode;
				}
				if (deep)
				{
					THierNode found = FindNode(child, member, deep);
					if (found != null)
					{
						return found;
					}
				}
			}
			return null;
		}

		private THierNode FindChildNode(TreeNode node, TMember member)
		{
			return FindNode(node, member, false);
		}

		/// <summary>
		/// Disposes the designer components and detaches the grid handler.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			if (disposing && fGrid != null)
			{
				fGrid.OnFilteredChanged -= new EventHandler(Grid_FilteredChanged);
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout; the main constructor later clears these controls and rehosts the tree
		/// in its own panels.
		/// </summary>
		private void InitializeComponent()
		{
			pnBackTree = new Panel();
			hierTree = new THierTree();
			pnButtons = new Panel();
			btnCancel = new Button();
			btnOK = new Button();
			cbMultiSelect = new CheckBox();
			gbLevel = new GroupBox();
			pnLevel = new Panel();
			tlpLevel = new TableLayoutPanel();
			lblContextFilter = new Label();
			pnLevelStrip = new Panel();
			tsLevels = new ToolStrip();
			tsbComboLevels = new ToolStripDropDownButton();
			tsmiLevelSample1 = new ToolStripMenuItem();
			tsmiLevelSample2 = new ToolStripMenuItem();
			tssLevels = new ToolStripSeparator();
			tsbFilterMain = new ToolStripDropDownButton();
			tsbByCaption = new ToolStripMenuItem();
			tsbByDate = new ToolStripMenuItem();
			tsbByValue = new ToolStripMenuItem();
			tssFilterMain = new ToolStripSeparator();
			tsbReset = new ToolStripMenuItem();
			pnTop = new Panel();
			pnNewFilter = new Panel();
			pnMainOldFilter = new Panel();
			tlpMemberFilter = new TableLayoutPanel();
			pnFilterStrip = new Panel();
			tsFilter = new ToolStrip();
			tstFilter = new ToolStripTextBox();
			tssFilter = new ToolStripSeparator();
			tsbFilterTree = new ToolStripButton();
			tsbFilterClearTree = new ToolStripButton();
			lblMemberFilter = new Label();
			cbExactMatching = new CheckBox();
			pnBackTree.SuspendLayout();
			pnButtons.SuspendLayout();
			gbLevel.SuspendLayout();
			pnLevel.SuspendLayout();
			tlpLevel.SuspendLayout();
			pnLevelStrip.SuspendLayout();
			tsLevels.SuspendLayout();
			pnTop.SuspendLayout();
			pnNewFilter.SuspendLayout();
			pnMainOldFilter.SuspendLayout();
			tlpMemberFilter.SuspendLayout();
			pnFilterStrip.SuspendLayout();
			tsFilter.SuspendLayout();
			SuspendLayout();
			// 
			// pnBackTree
			// 
			pnBackTree.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			pnBackTree.Controls.Add(hierTree);
			pnBackTree.Dock = DockStyle.Fill;
			pnBackTree.Location = new Point(0, 142);
			pnBackTree.Margin = new Padding(0);
			pnBackTree.Name = "pnBackTree";
			pnBackTree.Size = new Size(311, 187);
			pnBackTree.TabIndex = 3;
			// 
			// hierTree
			// 
			hierTree.CheckBoxes = true;
			hierTree.Dock = DockStyle.Fill;
			hierTree.DrawMode = TreeViewDrawMode.OwnerDrawText;
			hierTree.Filtered = false;
			hierTree.HideSelection = false;
			hierTree.Location = new Point(0, 0);
			hierTree.Margin = new Padding(0);
			hierTree.Name = "hierTree1";
			hierTree.Size = new Size(311, 187);
			hierTree.TabIndex = 0;
			hierTree.DrawNode += new DrawTreeNodeEventHandler(hierTree_DrawNode);
			hierTree.BeforeExpand += new TreeViewCancelEventHandler(hierTree_BeforeExpand);
			hierTree.BeforeCollapse += new TreeViewCancelEventHandler(hierTree_BeforeCollapse);
			hierTree.MouseDown += new MouseEventHandler(hierTree_MouseDown);
			// 
			// pnButtons
			// 
			pnButtons.Controls.Add(btnCancel);
			pnButtons.Controls.Add(btnOK);
			pnButtons.Controls.Add(cbMultiSelect);
			pnButtons.Dock = DockStyle.Bottom;
			pnButtons.Location = new Point(0, 329);
			pnButtons.Name = "panel2";
			pnButtons.Size = new Size(311, 38);
			pnButtons.TabIndex = 1;
			// 
			// btnCancel
			// 
			btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			btnCancel.DialogResult = DialogResult.Cancel;
			btnCancel.Location = new Point(226, 8);
			btnCancel.Name = "btnCancel";
			btnCancel.Size = new Size(75, 23);
			btnCancel.TabIndex = 1;
			btnCancel.Text = "Cancel";
			btnCancel.UseVisualStyleBackColor = true;
			btnCancel.Click += new EventHandler(btnCancel_Click);
			// 
			// btnOK
			// 
			btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			btnOK.DialogResult = DialogResult.OK;
			btnOK.Location = new Point(143, 8);
			btnOK.Name = "btnOK";
			btnOK.Size = new Size(75, 23);
			btnOK.TabIndex = 0;
			btnOK.Text = "OK";
			btnOK.UseVisualStyleBackColor = true;
			btnOK.Click += new EventHandler(btnOK_Click);
			// 
			// cbMultiSelect
			// 
			cbMultiSelect.AutoSize = true;
			cbMultiSelect.Location = new Point(9, 11);
			cbMultiSelect.Name = "cbMultiSelect";
			cbMultiSelect.Size = new Size(76, 17);
			cbMultiSelect.TabIndex = 2;
			cbMultiSelect.Text = "Multiselect";
			cbMultiSelect.UseVisualStyleBackColor = true;
			cbMultiSelect.CheckedChanged += new EventHandler(cbMultiSelect_CheckedChanged);
			// 
			// gbLevel
			// 
			gbLevel.AutoSize = true;
			gbLevel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			gbLevel.Controls.Add(pnLevel);
			gbLevel.Dock = DockStyle.Fill;
			gbLevel.Location = new Point(0, 0);
			gbLevel.Margin = new Padding(3, 5, 3, 3);
			gbLevel.Name = "groupBox1";
			gbLevel.Size = new Size(311, 69);
			gbLevel.TabIndex = 4;
			gbLevel.TabStop = false;
			gbLevel.Text = "Level for filter";
			// 
			// pnLevel
			// 
			pnLevel.AutoSize = true;
			pnLevel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			pnLevel.Controls.Add(tlpLevel);
			pnLevel.Dock = DockStyle.Fill;
			pnLevel.Location = new Point(3, 16);
			pnLevel.Name = "panel3";
			pnLevel.Size = new Size(305, 50);
			pnLevel.TabIndex = 8;
			// 
			// tlpLevel
			// 
			tlpLevel.AutoSize = true;
			tlpLevel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			tlpLevel.ColumnCount = 1;
			tlpLevel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
			tlpLevel.Controls.Add(lblContextFilter, 0, 0);
			tlpLevel.Controls.Add(pnLevelStrip, 0, 1);
			tlpLevel.Dock = DockStyle.Fill;
			tlpLevel.Location = new Point(0, 0);
			tlpLevel.Name = "tableLayoutPanel1";
			tlpLevel.RowCount = 2;
			tlpLevel.RowStyles.Add(new RowStyle());
			tlpLevel.RowStyles.Add(new RowStyle());
			tlpLevel.Size = new Size(305, 50);
			tlpLevel.TabIndex = 10;
			// 
			// lblContextFilter
			// 
			lblContextFilter.AutoSize = true;
			lblContextFilter.Location = new Point(3, 3);
			lblContextFilter.Margin = new Padding(3);
			lblContextFilter.Name = "label1";
			lblContextFilter.Size = new Size(35, 13);
			lblContextFilter.TabIndex = 7;
			lblContextFilter.Text = "label1";
			// 
			// pnLevelStrip
			// 
			pnLevelStrip.AutoSize = true;
			pnLevelStrip.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			pnLevelStrip.Controls.Add(tsLevels);
			pnLevelStrip.Dock = DockStyle.Fill;
			pnLevelStrip.Location = new Point(3, 22);
			pnLevelStrip.Name = "panel4";
			pnLevelStrip.Size = new Size(299, 25);
			pnLevelStrip.TabIndex = 9;
			// 
			// tsLevels
			// 
			tsLevels.Dock = DockStyle.Fill;
			tsLevels.GripStyle = ToolStripGripStyle.Hidden;
			tsLevels.Items.AddRange(new ToolStripItem[] { tsbComboLevels, tssLevels, tsbFilterMain });
			tsLevels.LayoutStyle = ToolStripLayoutStyle.HorizontalStackWithOverflow;
			tsLevels.Location = new Point(0, 0);
			tsLevels.Name = "toolStrip2";
			tsLevels.RenderMode = ToolStripRenderMode.System;
			tsLevels.Size = new Size(299, 25);
			tsLevels.TabIndex = 6;
			tsLevels.Text = "toolStrip2";
			// 
			// tsbComboLevels
			// 
			tsbComboLevels.BackColor = SystemColors.Window;
			tsbComboLevels.DropDownItems.AddRange(new ToolStripItem[] { tsmiLevelSample1, tsmiLevelSample2 });
			tsbComboLevels.Name = "tsbComboLevels";
			tsbComboLevels.Size = new Size(85, 22);
			tsbComboLevels.Text = "Name of level";
			// 
			// tsmiLevelSample1
			// 
			tsmiLevelSample1.Name = "sdafToolStripMenuItem";
			tsmiLevelSample1.Size = new Size(152, 22);
			tsmiLevelSample1.Text = "sdaf";
			// 
			// tsmiLevelSample2
			// 
			tsmiLevelSample2.Name = "asdfToolStripMenuItem1";
			tsmiLevelSample2.Size = new Size(152, 22);
			tsmiLevelSample2.Text = "asdf";
			// 
			// tssLevels
			// 
			tssLevels.Name = "toolStripSeparator2";
			tssLevels.Size = new Size(6, 25);
			// 
			// tsbFilterMain
			// 
			tsbFilterMain.DropDownItems.AddRange(new ToolStripItem[] { tsbByCaption, tsbByDate, tsbByValue, tssFilterMain, tsbReset });
			tsbFilterMain.Image = Properties.ResourcesImages.FilterGrid;
			tsbFilterMain.ImageTransparentColor = Color.Magenta;
			tsbFilterMain.Name = "tsbFilterMain";
			tsbFilterMain.Size = new Size(60, 22);
			tsbFilterMain.Text = "Filter";
			tsbFilterMain.ToolTipText = "Filter";
			// 
			// tsbByCaption
			// 
			tsbByCaption.DisplayStyle = ToolStripItemDisplayStyle.Text;
			tsbByCaption.Image = Properties.ResourcesImages.ButtonFiltered;
			tsbByCaption.ImageTransparentColor = Color.Magenta;
			tsbByCaption.Name = "tsbByCaption";
			tsbByCaption.Size = new Size(152, 22);
			tsbByCaption.Text = "Caption";
			tsbByCaption.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// tsbByDate
			// 
			tsbByDate.DisplayStyle = ToolStripItemDisplayStyle.Text;
			tsbByDate.Image = Properties.ResourcesImages.ButtonFiltered;
			tsbByDate.ImageTransparentColor = Color.Magenta;
			tsbByDate.Name = "tsbByDate";
			tsbByDate.Size = new Size(152, 22);
			tsbByDate.Text = "Date";
			tsbByDate.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// tsbByValue
			// 
			tsbByValue.Name = "tsbByValue";
			tsbByValue.Size = new Size(152, 22);
			tsbByValue.Text = "Value";
			// 
			// tssFilterMain
			// 
			tssFilterMain.Name = "toolStripSeparator3";
			tssFilterMain.Size = new Size(149, 6);
			// 
			// tsbReset
			// 
			tsbReset.Name = "tsbReset";
			tsbReset.Size = new Size(152, 22);
			tsbReset.Text = "Reset";
			// 
			// pnTop
			// 
			pnTop.AutoSize = true;
			pnTop.Controls.Add(pnNewFilter);
			pnTop.Controls.Add(pnMainOldFilter);
			pnTop.Dock = DockStyle.Top;
			pnTop.Location = new Point(0, 0);
			pnTop.Name = "panel1";
			pnTop.Size = new Size(311, 142);
			pnTop.TabIndex = 7;
			// 
			// pnNewFilter
			// 
			pnNewFilter.AutoSize = true;
			pnNewFilter.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			pnNewFilter.Controls.Add(gbLevel);
			pnNewFilter.Dock = DockStyle.Fill;
			pnNewFilter.Location = new Point(0, 0);
			pnNewFilter.Name = "pnNewFilter";
			pnNewFilter.Size = new Size(311, 69);
			pnNewFilter.TabIndex = 6;
			// 
			// pnMainOldFilter
			// 
			pnMainOldFilter.AutoSize = true;
			pnMainOldFilter.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			pnMainOldFilter.Controls.Add(tlpMemberFilter);
			pnMainOldFilter.Dock = DockStyle.Bottom;
			pnMainOldFilter.Location = new Point(0, 69);
			pnMainOldFilter.Name = "pnMainOldFilter";
			pnMainOldFilter.Padding = new Padding(3, 0, 3, 0);
			pnMainOldFilter.Size = new Size(311, 73);
			pnMainOldFilter.TabIndex = 5;
			// 
			// tlpMemberFilter
			// 
			tlpMemberFilter.AutoSize = true;
			tlpMemberFilter.ColumnCount = 1;
			tlpMemberFilter.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
			tlpMemberFilter.Controls.Add(pnFilterStrip, 0, 1);
			tlpMemberFilter.Controls.Add(lblMemberFilter, 0, 0);
			tlpMemberFilter.Controls.Add(cbExactMatching, 0, 2);
			tlpMemberFilter.Dock = DockStyle.Fill;
			tlpMemberFilter.Location = new Point(3, 0);
			tlpMemberFilter.Name = "tableLayoutPanel2";
			tlpMemberFilter.RowCount = 3;
			tlpMemberFilter.RowStyles.Add(new RowStyle());
			tlpMemberFilter.RowStyles.Add(new RowStyle());
			tlpMemberFilter.RowStyles.Add(new RowStyle());
			tlpMemberFilter.Size = new Size(305, 73);
			tlpMemberFilter.TabIndex = 8;
			// 
			// pnFilterStrip
			// 
			pnFilterStrip.AutoSize = true;
			pnFilterStrip.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			pnFilterStrip.Controls.Add(tsFilter);
			pnFilterStrip.Location = new Point(3, 22);
			pnFilterStrip.Name = "panel5";
			pnFilterStrip.Size = new Size(231, 25);
			pnFilterStrip.TabIndex = 0;
			// 
			// tsFilter
			// 
			tsFilter.Dock = DockStyle.Fill;
			tsFilter.GripStyle = ToolStripGripStyle.Hidden;
			tsFilter.Items.AddRange(new ToolStripItem[] { tstFilter, tssFilter, tsbFilterTree, tsbFilterClearTree });
			tsFilter.LayoutStyle = ToolStripLayoutStyle.HorizontalStackWithOverflow;
			tsFilter.Location = new Point(0, 0);
			tsFilter.Name = "toolStrip1";
			tsFilter.RenderMode = ToolStripRenderMode.System;
			tsFilter.Size = new Size(231, 25);
			tsFilter.TabIndex = 7;
			tsFilter.Text = "toolStrip1";
			// 
			// tstFilter
			// 
			tstFilter.Name = "tstFilter";
			tstFilter.Size = new Size(100, 25);
			// 
			// tssFilter
			// 
			tssFilter.Name = "toolStripSeparator1";
			tssFilter.Size = new Size(6, 25);
			// 
			// tsbFilterTree
			// 
			tsbFilterTree.Image = Properties.ResourcesImages.FilterHierarchy;
			tsbFilterTree.ImageTransparentColor = Color.Magenta;
			tsbFilterTree.Name = "tsbFilterTree";
			tsbFilterTree.Size = new Size(74, 22);
			tsbFilterTree.Text = "Filter tree";
			tsbFilterTree.Click += new EventHandler(tsbFilterTree_Click);
			// 
			// tsbFilterClearTree
			// 
			tsbFilterClearTree.DisplayStyle = ToolStripItemDisplayStyle.Image;
			tsbFilterClearTree.Image = Properties.ResourcesImages.FilterNone;
			tsbFilterClearTree.ImageTransparentColor = Color.Magenta;
			tsbFilterClearTree.Name = "tsbFilterClearTree";
			tsbFilterClearTree.Size = new Size(23, 22);
			tsbFilterClearTree.Text = "Full Matched";
			tsbFilterClearTree.Click += new EventHandler(tsbFilterClearTree_Click);
			// 
			// lblMemberFilter
			// 
			lblMemberFilter.AutoSize = true;
			lblMemberFilter.Location = new Point(3, 3);
			lblMemberFilter.Margin = new Padding(3);
			lblMemberFilter.Name = "label2";
			lblMemberFilter.Size = new Size(35, 13);
			lblMemberFilter.TabIndex = 1;
			lblMemberFilter.Text = "label2";
			// 
			// cbExactMatching
			// 
			cbExactMatching.AutoSize = true;
			cbExactMatching.Dock = DockStyle.Fill;
			cbExactMatching.Location = new Point(3, 53);
			cbExactMatching.Name = "tsbFilterCheckedTree";
			cbExactMatching.Size = new Size(299, 17);
			cbExactMatching.TabIndex = 2;
			cbExactMatching.Text = "checkBox1";
			cbExactMatching.UseVisualStyleBackColor = true;
			// 
			// TGridHierEditorControl
			// 
			Controls.Add(pnBackTree);
			Controls.Add(pnTop);
			Controls.Add(pnButtons);
			Name = "TGridHierEditor";
			Text = "Hierarhy editor";
			pnBackTree.ResumeLayout(false);
			pnButtons.ResumeLayout(false);
			pnButtons.PerformLayout();
			gbLevel.ResumeLayout(false);
			gbLevel.PerformLayout();
			pnLevel.ResumeLayout(false);
			pnLevel.PerformLayout();
			tlpLevel.ResumeLayout(false);
			tlpLevel.PerformLayout();
			pnLevelStrip.ResumeLayout(false);
			pnLevelStrip.PerformLayout();
			tsLevels.ResumeLayout(false);
			tsLevels.PerformLayout();
			pnTop.ResumeLayout(false);
			pnTop.PerformLayout();
			pnNewFilter.ResumeLayout(false);
			pnNewFilter.PerformLayout();
			pnMainOldFilter.ResumeLayout(false);
			pnMainOldFilter.PerformLayout();
			tlpMemberFilter.ResumeLayout(false);
			tlpMemberFilter.PerformLayout();
			pnFilterStrip.ResumeLayout(false);
			pnFilterStrip.PerformLayout();
			tsFilter.ResumeLayout(false);
			tsFilter.PerformLayout();
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
