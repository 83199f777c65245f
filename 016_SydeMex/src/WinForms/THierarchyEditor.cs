/*
 * Shows a modal dialog that lists the members of one OLAP hierarchy as a check-box tree and writes
 * the user's choice of visible members back to the hierarchy when OK is pressed. The tree loads
 * lazily: BuildNext asks the grid's cube for one node's children, one page at a time when there
 * are too many, and caches the fetched names in FHashPages and the child counts in
 * fMDXCountMembers. Check handlers record pending states in VisibleForSave and change member
 * visibility through SetPresentVisibleMember. Filter copies VisibleForSave to the members on OK,
 * or when a search reports a change. A text search fills displayedList, which replaces paging with
 * a filtered child list until the search is reset. The level drop-down and filter submenus are
 * filled by the grid for the chosen level, and a static State keeps filter text, window size and
 * the visible-only flag across editor instances.
 */
namespace SydeMex.WinForms
{
  using System;
  using System.Collections;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Drawing;
  using System.Windows.Forms;
  using SydeMex.Common;

  /// <summary>
  /// 
  /// </summary>
  [Serializable]
  public class THierarchyEditor : IcForm, IDisposable
  {
    /// <summary>
    /// Cache of member unique names fetched from the cube, keyed by tree node name and page number,
    /// with -1 for an unpaged list; it is cleared before each full rebuild so stale pages are not
    /// reused.
    /// </summary>
    THashPages FHashPages = null;
    /// <summary>
    /// Static, so every editor instance shares it; it keeps the filter text and window size per
    /// hierarchy and the visible-only flag between dialogs.
    /// </summary>
    internal static TGridHierState State = new TGridHierState();
    internal THashPages HashPages
    {
      get
      {
        return FHashPages;
      }
    }
    /// <summary>
    /// Child count above which BuildNext switches a node to paging; static and shared, it is set
    /// again by each constructor and by the paging check box to MaxLimitNodes or int.MaxValue.
    /// </summary>
    private static int FLimitNodes = MaxLimitNodes;
    private const int MaxLimitNodes = 100;
    private const int MinCounters = 8;
    public static int LimitNodes
    {
      get
      {
        return FLimitNodes;
      }
      set
      {
        // The value is stored first and then passed by reference to TCommon.RestrictInteger with
        // MinCounters and int.MaxValue as its bounds.
        FLimitNodes = value;
        TCommon.RestrictInteger(ref FLimitNodes, MinCounters, int.MaxValue);
      }
    }
    /// <summary>
    /// Number of member nodes per page: page p covers child indexes PagesNodes*p to
    /// PagesNodes*(p+1)-1, so with 25 per page, page 2 covers indexes 50 to 74.
    /// </summary>
    private static int FPagesNodes = MaxPages;
    private const int MaxPages = 25;
    private const int MinPages = 4;
    public static int PagesNodes
    {
      get
      {
        return FPagesNodes;
      }
      set
      {
        FPagesNodes = value;
        TCommon.RestrictInteger(ref FPagesNodes, MinPages, int.MaxValue);
      }
    }
    /// <summary>
    /// 
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    static THierarchyEditor()
    {
      // Puts both shared settings back to their defaults when the type is first used.
      FLimitNodes = MaxLimitNodes;
      FPagesNodes = MaxPages;
    }
    /// <summary>
    /// 
    /// </summary>
    [NonSerialized]
    private THierarchy FHierarchy;
    [NonSerialized]
    private TOLAPControlGeneral FGrid;
    /// <summary>
    /// 
    /// </summary>
    [NonSerialized]
    internal THierNode root;
    /// <summary>
    /// 
    /// </summary>
    internal bool unfetchedmembersvisibility = false;
    /// <summary>
    /// 
    /// </summary>
    internal string FFilterString = "";
    /// <summary>
    /// Nodes to expand after a rebuild, filled by ExpandByList and walked by ExpandDisplayedList.
    /// </summary>
    List<TreeNode> FMembersPath = null;
    /// <summary>
    /// Unique names returned by the last tree search; null while no search is active, which lets
    /// BuildNext use paging and the page cache instead of filtering.
    /// </summary>
    List<string> displayedList;
    /// <summary>
    /// Backing list for VisibleExtVisibleFunc, created on first use.
    /// </summary>
    List<string> expList = null;

    /// <summary>
    /// Position of the level item the user chose in the level drop-down; -1 until a choice is made,
    /// in which case FillLevelFilter falls back to the first item.
    /// </summary>
    int FLevelIndex = -1;
    /// <summary>
    /// Pending visible state per member unique name, plus the root node's name; the check handlers
    /// write it and Filter copies it to the members' FVisible.
    /// </summary>
    Dictionary<string, bool> VisibleForSave = new Dictionary<string, bool>();
    /// <summary>
    /// 
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private THierarchyEditor()
      : base()
    {
      InitializeComponent();
      tstFilter.Multiline = true;
      // tstFilter ends up with two TextChanged handlers: this one grows the box for multi-line
      // text, and the one added in the public constructor runs the search.
      tstFilter.TextChanged += new EventHandler(tstFilter_TextChanged);
      FormClosed += new FormClosedEventHandler(THierarchyEditor_FormClosed);
    }
    /// <summary>
    /// Child counts per member unique name, filled by GetChildCount so that each sibling group is
    /// counted by the cube once per editor.
    /// </summary>
    Dictionary<string, int> fMDXCountMembers = new Dictionary<string, int>();
    /// <summary>
    /// Slot 0 holds the current node and slot 1 the previous one; the Current setter moves slot 0
    /// into slot 1 when a node for a different member is chosen.
    /// </summary>
    THierNode[] FCurrentLastCurrent = new THierNode[2];
    /// <summary>
    /// 
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public THierarchyEditor(THierarchy AHierarchy, TOLAPControlGeneral AGrid)
      : this()
    {
      FHierarchy = AHierarchy;
      FGrid = AGrid;

      // The paging handler is detached while the stored setting is copied into the check box, so
      // no rebuild runs before any tree exists.
      hierTree1.BeginUpdate();
      cbPaging.CheckedChanged -= new EventHandler(cbPaging_CheckedChanged);
      cbPaging.Checked = FGrid.OLAPPivotAppearanceGeneral.PagesInHierarchyEditor;
      cbPaging.CheckedChanged += new EventHandler(cbPaging_CheckedChanged);
      cbVisibleOnly.Checked = THierarchyEditor.State.VisibleOnly;
      hierTree1.EndUpdate();

      // LimitNodes follows the paging setting: paging starts above 100 children, or with
      // int.MaxValue it never starts.
      if (FGrid.OLAPPivotAppearanceGeneral.PagesInHierarchyEditor)
      {
        LimitNodes = MaxLimitNodes;
      }
      else
      {
        LimitNodes = int.MaxValue;
      }
      Text = RadarUtils.GetResStr("repHierarhyEditor");
      tsbFilterMain.Text = RadarUtils.GetResStr("rsFilter");
      groupBox1.Text = RadarUtils.GetResStr("repHierarhyEditorLevel");
      tsbReset.Text = RadarUtils.GetResStr("repResetFilter");
      tsbFilterTree.ToolTipText = RadarUtils.GetResStr("repHierarhyEditorFilterTreeHint");
      tsbFilterTree.Text = RadarUtils.GetResStr("rsFind");
      tsbFilterClearTree.ToolTipText = RadarUtils.GetResStr("repResetFilter");
      cbVisibleTree.Text = RadarUtils.GetResStr("rshExactMatching");
      tstFilter.ToolTipText = RadarUtils.GetResStr("repHierarhyEditorFilterText");
      cbPaging.Text = RadarUtils.GetResStr("repShowPages");
      cbVisibleOnly.Text = RadarUtils.GetResStr("repVisibleOnly");
      tstFilter.TextChanged += new EventHandler(tbFilter_TextChanged);
      tstFilter.LostFocus += new EventHandler(tbFilter_LostFocus);
      tstFilter.GotFocus += new EventHandler(tbFilter_GotFocus);
      tstFilter.ReturnPressed += new EventHandler(tbFilter_ReturnPressed);
      // Setting the text fires tbFilter_TextChanged, which returns at once because tsbFilterTree
      // is still enabled, so restoring the saved text starts no search.
      tstFilter.Text = State.GetFilterText(FHierarchy);

      label1.Text = RadarUtils.GetResStr("rsContextFilterSettings");
      label2.Text = RadarUtils.GetResStr("rsMemberFilterSettings");
      btnOK.Text = RadarUtils.GetResStr("rsOk");
      btnCancel.Text = RadarUtils.GetResStr("rsCancel");
      tsbFilterMain.ToolTipText = RadarUtils.GetResStr("repHierarhyEditorFilterHint");
      cbMultiSelect.Text = RadarUtils.GetResStr("repMultiselect");
      if (FHierarchy.AllowMultiselect)
      {
        FHierarchy.RetrieveFilteredMember();// требуется очистить фильтр на текущий момент
        cbMultiSelect.Checked = true;
      }
      else
      {
        // A hierarchy without multiselect locks the box off, so the tree can only work in
        // single-select mode.
        cbMultiSelect.Checked = false;
        cbMultiSelect.Enabled = false;
      }

      FGrid = AGrid;

      hierTree1.AfterCheck += new TreeViewEventHandler(hierTree1_AfterCheck);
      hierTree1.KeyDown += new KeyEventHandler(hierTree1_KeyDown);
      tsbFilterClearTree.Enabled = false;
      FHashPages = new THashPages();
      // Removing before adding keeps the grid from holding two subscriptions to this editor;
      // Filter and the Cancel handler remove it again.
      FGrid.OnFilteredChanged -= new EventHandler(AGrid_OnFilteredChanged);
      FGrid.OnFilteredChanged += new EventHandler(AGrid_OnFilteredChanged);
      tsbReset.Tag = FHierarchy;
      FillLevelFilter();
      // The check-box row is undocked so each AutoSize box reports its natural width. The minimum
      // width must fit all three plus 16 pixels, and also the multiselect box plus the space from
      // the OK button to the right edge; widths 80, 85 and 99 give 280, above the designer's 240.
      cbVisibleOnly.Dock = DockStyle.None;
      int wid = MinimumSize.Width;
      wid = Math.Max(wid, cbVisibleOnly.Width + cbPaging.Width + cbVisibleTree.Width + 16);
      cbVisibleOnly.Dock = DockStyle.Fill;
      wid = Math.Max(wid, cbMultiSelect.Width + (Width - btnOK.Left));
      MinimumSize = new Size(wid, MinimumSize.Height);
      // A size saved by TGridHierarchyEditor_ResizeEnd for this hierarchy is restored; an empty
      // size means none was saved.
      Size size = State.GetSize(FHierarchy);
      if (!size.IsEmpty)
        Size = size;
      Load += new EventHandler(TGridHierarchyEditor_Load);
    }
    /// <summary>
    /// 
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    void hierTree1_KeyDown(object sender, KeyEventArgs e)
    {
      // Keys pressed in the tree go to a paging link node so the page can be changed from the
      // keyboard; nothing happens when no link node is found.
      THierNodeLink hierLink = GetHierNodeLink();
      if (hierLink != null)
        hierLink.Press(e.KeyData);
    }
    THierNodeLink GetHierNodeLink()
    {
      // The selected node is used if it is a link, otherwise the first link among its direct
      // children; with nothing selected, the whole tree is searched depth-first from root.
      THierNodeLink link = null;
      TreeNode current = hierTree1.SelectedNode;
      if (current != null)
      {
        link = current as THierNodeLink;
        if (link != null)
          return link;

        foreach (var item in current.Nodes)
        {
          link = item as THierNodeLink;
          if (link != null)
            return link;
        }

      }
      else
      {
        link = SearchLink(root);
      }
      return link;
    }
    /// <summary>
    /// 
    /// </summary>
    /// <param name="node"></param>
    /// <returns></returns>
    THierNodeLink SearchLink(TreeNode node)
    {
      // Depth-first search that returns the first THierNodeLink at or below node, or null when
      // there is none.
      THierNodeLink link = node as THierNodeLink;
      if (link != null)
        return link;
      foreach (var item in node.Nodes)
      {
        link = SearchLink(item as TreeNode);
        if (link != null)
          return link;
      }
      return null;
    }
    /// <summary>
    /// 
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    void tbFilter_ReturnPressed(object sender, EventArgs e)
    {
      // Enter in the filter box reruns the search only while a search is active, which is when
      // SetFilter has disabled tsbFilterTree.
      if (tsbFilterTree.Enabled)// нажали Enter и при фильтрации дерева
        return;
      tsbFilterTree_Click(this, EventArgs.Empty);
    }
    /// <summary>
    /// 
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    void tbFilter_GotFocus(object sender, EventArgs e)
    {
      // While the filter box has focus the form has no accept button, so Enter reaches the box
      // instead of closing the dialog with OK; LostFocus restores btnOK.
      AcceptButton = null;
    }
    /// <summary>
    /// 
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    void tbFilter_LostFocus(object sender, EventArgs e)
    {
      AcceptButton = btnOK;
    }
    /// <summary>
    /// 
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    void tbFilter_TextChanged(object sender, EventArgs e)
    {
      // Typing refilters live only while a search is running (tsbFilterTree disabled); before
      // that, a search starts from the button. The text is saved per hierarchy in the shared
      // State.
      if (tsbFilterTree.Enabled)
        return;
      SetFilter(tstFilter.Text);
      State.SetFilterText(FHierarchy, tstFilter.Text);
    }
    /// <summary>
    /// 
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    void TGridHierarchyEditor_Load(object sender, EventArgs e)
    {
      // Running both check-box handlers once selects and reveals the hierarchy's current filtered
      // member. The paging handler rebuilds nothing here, because the setting still equals what
      // the constructor read.
      cbNullMember_CheckedChanged(this, EventArgs.Empty);
      cbPaging_CheckedChanged(this, EventArgs.Empty);
    }
    /// <summary>
    /// 
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    void AGrid_OnFilteredChanged(object sender, EventArgs e)
    {
      // The grid's filter changed while the dialog is open, so the level list and the reset item
      // are refreshed; FGrid is null once the editor is released.
      if (FGrid == null)
        return;
      FillLevelFilter();
      tsbReset.Enabled = FHierarchy.Filtered || FHierarchy.FilteredByLevelFilters;
    }
    /// <summary>
    /// 
    /// </summary>
    /// <returns></returns>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private TLevel GetLevel()
    {
      // The selected level lives in the drop-down button's Tag, set by SelectLevelIndex; it is
      // null while no item has been selected.
      return tsbComboLevels.Tag as TLevel;
    }
    /// <summary>
    /// 
    /// </summary>
    /// <param name="level"></param>
    /// <param name="caption"></param>
    /// <returns></returns>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private ToolStripMenuItem AddDDLevel(TLevel level, string caption)
    {
      // Each level item carries its TLevel in Tag and shows the filter image when that level
      // already has a filter.
      ToolStripMenuItem newMenu = new ToolStripMenuItem(caption);
      newMenu.Tag = level;
      newMenu.Click += new EventHandler(menu_Click);
      newMenu.BackColor = SystemColors.Window;
      if (level.Filter != null)
        newMenu.Image = TCommonWF.GetResBitmap("FilterMain");
      return newMenu;
    }
    /// <summary>
    /// 
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void FillLevelFilter()
    {
      tsbComboLevels.DropDownItems.Clear();
      ToolStripMenuItem mi;
      // Attribute and named-set hierarchies offer only their first level. Parent-child ones offer
      // their levels or, when the cube hierarchy exists and no levels are loaded, one item per
      // name in FMDXLevelNames. User-defined ones offer all their levels.
      switch (FHierarchy.Origin)
      {
        case THierarchyOrigin.hoAttribute:
        case THierarchyOrigin.hoNamedSet:
          TLevel level = FHierarchy.Levels[0];
          mi = AddDDLevel(level, level.DisplayName);
          tsbComboLevels.DropDownItems.Add(mi);
          break;
        case THierarchyOrigin.hoParentChild:
          TCubeHierarchy cubeHierarchy = FHierarchy.CubeHierarchy;
          if (cubeHierarchy == null || FHierarchy.Levels.Count > 0)
          {
            foreach (TLevel item in FHierarchy.Levels)
            {
              mi = AddDDLevel(item, item.DisplayName);
              tsbComboLevels.DropDownItems.Add(mi);
            }
          }
          else
          {
            foreach (string s in cubeHierarchy.FMDXLevelNames)
            {
              mi = AddDDLevel(FHierarchy.Levels[0], s);
              tsbComboLevels.DropDownItems.Add(mi);
            }
          }
          break;
        case THierarchyOrigin.hoUserDefined:
          foreach (TLevel l in FHierarchy.Levels)
          {
            mi = AddDDLevel(l, l.DisplayName);
            tsbComboLevels.DropDownItems.Add(mi);
          }
          break;

      }

      // With no choice made yet the first item is selected; a chosen index is selected again after
      // the list was rebuilt.
      if (tsbComboLevels.DropDownItems.Count > 0 && FLevelIndex == -1)
        SelectLevelIndex(0);
      if (FLevelIndex != -1)
      {
        SelectLevelIndex(FLevelIndex);
      }

      // A single level leaves nothing to choose, so its item is dropped; the button keeps the Tag,
      // text and image already copied from it.
      if (tsbComboLevels.DropDownItems.Count == 1)
        tsbComboLevels.DropDownItems.Clear();

      FillLevelMenu();
    }
    /// <summary>
    /// 
    /// </summary>
    /// <param name="index"></param>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void SelectLevelIndex(int index)
    {
      // Copies level, caption and image from the item to the button; index must be within
      // DropDownItems.
      tsbComboLevels.Tag = tsbComboLevels.DropDownItems[index].Tag;
      tsbComboLevels.Text = tsbComboLevels.DropDownItems[index].Text;
      tsbComboLevels.Image = tsbComboLevels.DropDownItems[index].Image;
    }
    /// <summary>
    /// 
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void FillLevelMenu()
    {
      ContextMenuStrip MainCMenu = new ContextMenuStrip();

      // The three submenus are emptied and reset is disabled before the grid refills them, so the
      // menus never mix items from two levels.
      tsbByCaption.DropDownItems.Clear();
      tsbByDate.DropDownItems.Clear();
      tsbByValue.DropDownItems.Clear();
      tsbReset.Enabled = false;
      ToolStripItem[] its = { tsbReset, tsbByCaption, tsbByDate, tsbByValue };
      string relName = null;
      // Without a selected level the submenus stay empty and the method ends.
      if (GetLevel() == null)
        return;
      // Only parent-child hierarchies pass the level's display name to the grid's menu builder.
      if (FHierarchy.Origin == THierarchyOrigin.hoParentChild)
        relName = GetLevel().DisplayName;
      tsbComboLevels.ToolTipText = tsbComboLevels.Text;
      // заполняем меню для фильтра
      FGrid.FillFilterMenu(GetLevel(), relName, MainCMenu, ref its[0], ref its[1], ref its[2], ref its[3]);
      // Reset is offered only while the hierarchy is filtered by members or by level filters.
      tsbReset.Enabled = FHierarchy.Filtered || FHierarchy.FilteredByLevelFilters;
      // When the grid offers no caption, value or date filter, the group box is taken out of the
      // form and a docked label with the simple-mode text takes its place.
      if (tsbByCaption.DropDownItems.Count == 0 &&
        tsbByValue.DropDownItems.Count == 0 &&
        tsbByDate.DropDownItems.Count == 0)//все нулевые
      {
        Label labSimple = new Label();
        labSimple.Text = groupBox1.Text = RadarUtils.GetResStr("repHierarhyEditorSimple");
        labSimple.Parent = groupBox1.Parent;
        labSimple.Margin = new Padding(0, 5, 0, 0);
        groupBox1.Parent = null;
        labSimple.Dock = DockStyle.Fill;
      }
      // Empty submenus are removed from their strip. Owner is checked because a removed item no
      // longer has one, so later refills from the drop-down handlers skip it.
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
    /// <summary>
    /// 
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void menu_Click(object sender, EventArgs e)
    {
      // The clicked item's position becomes FLevelIndex (-1 if the sender is not in the list), the
      // list is rebuilt to refresh the filter images, and the same position is selected again.
      FLevelIndex = tsbComboLevels.DropDownItems.IndexOf(sender as ToolStripMenuItem);
      FillLevelFilter();
      if (FLevelIndex > -1)
        SelectLevelIndex(FLevelIndex);
    }

    /// <summary>
    /// Функция показывает редактор списка 
    /// </summary>
    /// <returns></returns>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public bool ShowEditor()
    {
      // Returns false without showing anything when there is no hierarchy, the hierarchy forbids
      // the editor, or the grid is not in standard mode.
      if (FHierarchy == null)
        return false;
      if (!(FHierarchy.AllowHierarchyEditor))
        return false;
      if (FGrid.Mode != OLAPGridMode.gmStandard)
        return false;
      // The page cache is emptied before the build, so members come fresh from the cube.
      FHashPages.Clear();
      BuildTree();
      // The dialog opens at the mouse. If its right edge passes the primary screen width, it moves
      // left by the overflow plus 5 and down by 32: screen 1920, mouse at 1800 and width 270 give
      // Left = 1800 - 150 - 5 = 1645. A bottom overflow moves it up by the overflow plus 64.
      Left = MousePosition.X;
      Top = MousePosition.Y;
      var wa = Screen.PrimaryScreen.Bounds.Size;
      if (Left + Width > wa.Width)
      {
        Left = Left - (Left + Width - wa.Width) - 5;
        Top = Top + 32;
      }
      if (Top + Height > wa.Height)
        Top = Top - (Top + Height - wa.Height) - 64;

      // True only when the dialog closes with OK.
      return ShowDialog() == DialogResult.OK;
    }
    /// <summary>
    /// 
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void BuildTree()
    {
      // The root stands for all members and is checked when unfetched members are visible. Its
      // Name, the first level's unique name, is the key under which its pages are cached and its
      // state is saved.
      root = new THierNode();
      root.Checked = false;
      root.ImageIndex = -1;
      root.SelectedImageIndex = -1;
      hierTree1.ImageIndex = -1;
      hierTree1.SelectedImageIndex = -1;
      unfetchedmembersvisibility = FHierarchy.UnfetchedMembersVisible;
      if (unfetchedmembersvisibility)
        root.Checked = true;
      root.Text = RadarUtils.GetResStr("rsAllMembersCaption");
      root.Nodes.Clear();
      root.Member = null;
      root.Name = FHierarchy.Levels[0].UniqueName;
      root.Tag = null;

      // Built collapsed, so the root gets a single child, which is enough to show an expand box.
      BuildNext(root, -1, false);

      hierTree1.Nodes.Clear();
      hierTree1.Nodes.Add(root);
    }
    /// <summary>
    /// 
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    void Node_NextPage(object sender, TEventPageChangeArgs e)
    {
      // Raised by a paging link node: the link's parent gets its children rebuilt for the
      // requested page and stays expanded.
      hierTree1.BeginUpdate();
      THierNode parentNode = (sender as THierNodeLink).Parent as THierNode;
      TreeNodeCollection nodes = parentNode.Nodes;
      int Page = e.NowPage;
      // NowPage -1 asks the user, who works in 1-based pages. From page index 0 the dialog
      // proposes 1 and allows 1 to MaxPage+1, and the answer is decremented, so entering 3 loads
      // page index 2.
      if (Page == -1)
      {
        Page = e.Current + 1;
        InputBox.InputValue(RadarUtils.GetResStr("exprt_InputCaption"), string.Format(RadarUtils.GetResStr("repHierarhyEditorInputValue"), e.MaxPage.ToString()), "", "", ref Page, 1, e.MaxPage + 1);
        Page--;
      }
      BuildNext(parentNode, Page, true);
      // In single-select mode the current member's node is looked up on the new page and checked;
      // if the member is not on this page, the selection is cleared.
      if (parentNode != null && Current != null && !cbMultiSelect.Checked)
      {
        THierNode nodeCurrent = GetCheckedNode(parentNode, Current.Member);
        if (nodeCurrent != null)
        {
          Current = nodeCurrent;
          hierTree1.SelectedNode = nodeCurrent;
          Current.Checked = true;
        }
        else
          hierTree1.SelectedNode = null;

      }
      hierTree1.EndUpdate();
    }
    /// <summary>
    /// 
    /// </summary>
    /// <param name="Total"></param>
    /// <param name="Page"></param>
    /// <returns></returns>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private THierNode CreatePagingNode(int Total, int Page)
    {
      // Pages are rounded up: 60 members with 25 per page give 60/25 = 2, plus 1 for the remainder
      // of 10, so 3 pages. A negative Page is shown as page 0.
      int MaxPage = Total / PagesNodes;
      if (Total % PagesNodes != 0)
        MaxPage++;
      THierNodeLink pagingNode = new THierNodeLink(Math.Max(Page, 0), MaxPage, hierTree1);
      pagingNode.OnPageChanged += new TEventPageChanged(Node_NextPage);
      return pagingNode;
    }
    /// <summary>
    /// 
    /// </summary>
    /// <param name="AMember"></param>
    /// <param name="List"></param>
    /// <param name="AListPage"></param>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static void AddMember(TMember AMember, ElementList<TMember> List, ICollection<string> AListPage)
    {
      // With no page list every member is added; otherwise only members whose unique name is on
      // that list.
      if (AListPage == null)
        List.Add(AMember);
      else if (AListPage.Contains(AMember.UniqueName))
        List.Add(AMember);
    }
    /// <summary>
    /// 
    /// </summary>
    /// <param name="AHNode"></param>
    /// <param name="Page"></param>
    /// <param name="IsExpanded"></param>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void BuildNext(THierNode AHNode, int Page, bool IsExpanded)
    {
      // Rebuilds AHNode's children. A collapsed build (IsExpanded false) creates only the first
      // child as a placeholder. An expanded build creates every child of the page and gives each
      // non-leaf child its own placeholder.
      root.ImageIndex = -1;
      root.SelectedImageKey = null;
      TreeNodeCollection nodes = AHNode.Nodes;
      hierTree1.BeginUpdate();
      if (!IsExpanded)
        AHNode.Collapse();
      nodes.Clear();
      object level = null;
      int count = 0;
      // The root counts the first level's members; any other node counts its member's children
      // through the cache in GetChildCount.
      if (AHNode == root)
      {
        level = FHierarchy.FLevels[0];
        count = FGrid.Cube.RetrieveMembersCount(FGrid, level);

      }
      else// не первый
      {
        level = FHierarchy.FindMemberByUniqueName(AHNode.fMemberName);
        count = GetChildCount(level as TMember);
      }
      int start = 0;
      int end = count;
      // Too many children force paging from page 0, even when -1 was passed.
      if (count > LimitNodes)
      {
        Page = Math.Max(Page, 0);
      }
      // Page p takes children from PagesNodes*p up to count: with count 60 and page 2, start is
      // 50, end is min(75, 60) = 60, and 10 members are fetched.
      if (Page > -1)
      {
        start = PagesNodes * Page;
        end = Math.Min(start + PagesNodes, count);
      }
      List<string> ListPage = null;
      // Without a search, each page's names are fetched from the cube once and then served from
      // FHashPages, keyed by node name and page, with -1 for the unpaged list.
      if (displayedList == null)
      {
        if (Page > -1)
        {
          if (!FHashPages.PageWasGetting(AHNode.Name, Page))
          {
            ListPage = new List<string>();
            bool DataOnNextPage;
            FGrid.Cube.RetrieveMembersPartial(FGrid, level, start, end - start, ListPage, out DataOnNextPage);
            FHashPages.Add(AHNode.Name, Page, ListPage);
          }
          else
            ListPage = FHashPages.GetListPage(AHNode.Name, Page);
        }
        else
        {
          if (!FHashPages.PageWasGetting(AHNode.Name, -1))
          {
            if (AHNode == root)// первый
            {
              level = FHierarchy.FLevels[0];
            }
            else
            {
              level = FHierarchy.FindMemberByUniqueName(AHNode.fMemberName);
            }
            ListPage = new List<string>();

            bool DataOnNextPage;
            FGrid.Cube.RetrieveMembersPartial(FGrid, level, start, end - start, ListPage, out DataOnNextPage);
            FHashPages.Add(AHNode.Name, -1, ListPage);
          }
          else
            ListPage = FHashPages.GetListPage(AHNode.Name, -1);
        }
      }

      // Tag records the page shown under the node; a collapsed build clears it again below.
      AHNode.Tag = Page;
      // A paging link is due whenever a page was chosen, which the forced page above makes true
      // for every node over LimitNodes.
      bool HierarchyLimit = (count > LimitNodes) || Page > -1;
      ElementList<TMember> InGroup = new ElementList<TMember>();
      // During a search, all children are fetched in one call, with no cache and no paging, and
      // only those in displayedList are kept.
      if (displayedList == null)
      {
        ElementList<string> InListPage = new ElementList<string>();
        InListPage.AddRange(ListPage);
        foreach (string j in InListPage)
          AddMember(FHierarchy.FindMemberByUniqueName(j), InGroup, ListPage);
      }
      else
      {
        HierarchyLimit = false;
        ListPage = new List<string>();
        bool DataOnNextPage;
        FGrid.Cube.RetrieveMembersPartial(FGrid, level, 0, count, ListPage, out DataOnNextPage);
        foreach (string id in ListPage)
        {
          TMember member = FHierarchy.FindMemberByUniqueName(id);
          if (displayedList.Contains(member.UniqueName))
            InGroup.Add(member);
        }
      }

      int checkedCount = 0;
      foreach (TMember member in InGroup)
      {
        THierNode hNode = new THierNode();
        hNode.Member = member;
        hNode.ImageIndex = GetImageIndex(hierTree1, member);
        hNode.SelectedImageIndex = hNode.ImageIndex;
        hNode.Text = member.DisplayName;
        hNode.Name = member.UniqueName;
        hNode.fMemberName = member.UniqueName;
        hNode.ToolTipText = member.Description;
        nodes.Add(hNode);
        // AfterCheck is detached while Checked is set in code, so building nodes does not run the
        // selection handlers.
        hierTree1.AfterCheck -= new TreeViewEventHandler(hierTree1_AfterCheck);
        // If the parent member has a saved state, the child uses its own saved state or, the first
        // time, records the new node's current check. Otherwise a saved state first overwrites
        // member.Visible, and the node shows the member's visibility.
        if (member.Parent != null && VisibleForSave.ContainsKey(member.Parent.UniqueName))
        {
          bool isVisible = VisibleForSave[member.Parent.UniqueName];
          if (!VisibleForSave.ContainsKey(member.UniqueName))
          {
            VisibleForSave.Add(member.UniqueName, hNode.Checked);
            isVisible = hNode.Checked;
          }
          else
          {
            isVisible = VisibleForSave[member.UniqueName];
          }
          hNode.Checked = isVisible;
        }
        else
        {
          if (VisibleForSave.ContainsKey(member.UniqueName))
          {
            member.Visible = VisibleForSave[member.UniqueName];
          }
          hNode.Checked = member.Visible;
        }

        hierTree1.AfterCheck += new TreeViewEventHandler(hierTree1_AfterCheck);
        // In a collapsed build the counter is 1 on the first pass, so the loop stops after one
        // placeholder node and clears the page tag.
        if (!IsExpanded)
        {
          if (++checkedCount > 0)
          {
            AHNode.Tag = null;
            break;
          }
        }
        // An expanded build gives each non-leaf child a collapsed build, so it shows an expand box
        // without loading all grandchildren.
        if (!member.IsLeaf & IsExpanded)
          BuildNext(hNode, -1, false);
      }
      // The paging link is added after the member nodes, so it is always the last child.
      if (HierarchyLimit && Page > -1)
      {
        THierNode pnode = CreatePagingNode(count, Page);
        nodes.Add(pnode);
      }
      hierTree1.EndUpdate();
    }
    /// <summary>
    /// The grid converts the member's data. If that yields an Image, it is appended to the tree's
    /// image list (created on demand) and its index is returned; otherwise -1. Each call adds a new
    /// entry, even for a member seen before.
    /// </summary>
    static internal int GetImageIndex(THierTree TreeView, TMember Member)
    {
      if (Member != null)
      {
        Image Im = Member.Level.Grid.ConvertOLEToCell(Member.Data) as Image;
        if (Im != null)
        {
          if (TreeView.ImageList == null)
            TreeView.ImageList = new ImageList();
          TreeView.ImageList.Images.Add(Im);
          return TreeView.ImageList.Images.Count - 1;
        }
      }
      return -1;
    }
    /// <summary>
    /// 
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void Filter()
    {
      // The state holders are reset first, and the pending states are copied to members inside the
      // hierarchy's BeginUpdate/EndUpdate pair.
      BeginUpdateState();
      FHierarchy.BeginUpdate();
      bool changed = false;
      foreach (string key in VisibleForSave.Keys)
      {
        TMember member = FHierarchy.FindMemberByUniqueName(key);
        if (member != null)
        {
          // During a search, only members in the search results are written; keys for members the
          // hierarchy cannot find are skipped.
          if (displayedList == null || displayedList.Contains(key))
          {
            // changed becomes true on any difference, and only then is the grid's pivot manager
            // told that filtering changed.
            changed |= !(member.FVisible == VisibleForSave[key]);
            member.FVisible = VisibleForSave[key];
          }
        }
      }
      // UnfetchedMembersVisible is written even when no member changed, followed by the filter
      // state update.
      FHierarchy.UnfetchedMembersVisible = unfetchedmembersvisibility;
      FHierarchy.UpdateFilterState(true);
      FHierarchy.EndUpdate();
      if (changed && FGrid != null)
        FGrid.PivotManager.FilteredChanged(EventArgs.Empty);
      if (FGrid != null)
        FGrid.OnFilteredChanged -= new EventHandler(AGrid_OnFilteredChanged);
    }
    /// <summary>
    /// 
    /// </summary>
    /// <param name="member"></param>
    /// <returns></returns>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private int GetChildCount(TMember member)
    {
      // Members of a named set are treated as having no children.
      if (member.Level.Hierarchy.Origin == THierarchyOrigin.hoNamedSet)
        return 0;
      int count = 0;
      if (fMDXCountMembers.ContainsKey(member.UniqueName))
      {
        count = fMDXCountMembers[member.UniqueName];
      }
      else if (member.Parent != null)
      {
        // On a cache miss, the counts of all the parent's children, next-level and same-level, are
        // requested in one cube call and cached, so later siblings cost nothing; existing entries
        // are kept.
        List<TMember> members = new List<TMember>();
        members.AddRange(member.Parent.NextLevelChildren);
        members.AddRange(member.Parent.Children);

        TMember[] membersList = members.ToArray();
        int[] counts = FGrid.Cube.RetrieveMembersCount(FGrid, membersList);
        for (int i = 0; i < membersList.Length; i++)
        {
          if (!fMDXCountMembers.ContainsKey(membersList[i].UniqueName))
          {
            fMDXCountMembers.Add(membersList[i].UniqueName, counts[i]);
          }
        }
        count = fMDXCountMembers[member.UniqueName];
      }
      else// первый или нет родителя
      {
        // A member without a parent is counted on its own and cached.
        count = FGrid.Cube.RetrieveMembersCount(FGrid, member);
        fMDXCountMembers.Add(member.UniqueName, count);
      }
      return count;
    }
    /// <summary>
    /// 
    /// </summary>
    /// <param name="member"></param>
    /// <returns></returns>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private int GetLevelCount(TMember member)
    {
      // Number of the member's siblings: the size of the first level for a top member, otherwise
      // its parent's child count.
      if (member.Parent == null)
        return FGrid.Cube.RetrieveMembersCount(FGrid, FHierarchy.FLevels[0]);
      return GetChildCount(member.Parent);
    }
    /// <summary>
    /// 
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void hierTree1_BeforeExpand(object sender, TreeViewCancelEventArgs e)
    {
      // Each expansion rebuilds the node's children with page -1, which BuildNext turns into page
      // 0 when there are too many. Members without children are left alone; the root has no member
      // and is always rebuilt.
      THierNode node = (THierNode)e.Node;
      if (node == null)
        return;
      if (node.Member != null)
      {
        if (GetChildCount(node.Member) > 0)
          BuildNext(node, -1, true);
      }
      else BuildNext(node, -1, true);

    }
    /// <summary>
    /// 
    /// </summary>
    /// <param name="node"></param>
    /// <param name="Checked"></param>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void CheckParent(THierNode node, bool Checked)
    {
      // Unchecking climbs upward and unchecks each ancestor that no longer has a checked child,
      // stopping below the root; it changes nodes only, not VisibleForSave.
      if (!Checked)
      {
        THierNode parentNode = node.Parent as THierNode;

        if (parentNode == root || parentNode == null)
          return;
        foreach (TreeNode fnode in parentNode.Nodes)
        {
          if (fnode.Checked)
            return;
        }
        parentNode.Checked = false;
        CheckParent(parentNode, false);
      }
      else
      {

        // Checking checks every ancestor below the root and records each one as visible in
        // VisibleForSave.
        if (node.Parent == null)
          return;
        if (node.Parent == root)
          return;

        THierNode parentNode = node.Parent as THierNode;
        parentNode.Checked = Checked;
        if (VisibleForSave.ContainsKey(parentNode.Member.UniqueName))
          VisibleForSave[parentNode.Member.UniqueName] = Checked;
        else
          VisibleForSave.Add(parentNode.Member.UniqueName, Checked);
        CheckParent(parentNode, Checked);
      }
    }
    /// <summary>
    /// 
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void hierTree1_AfterCheck(object sender, TreeViewEventArgs e)
    {
      // Multiselect toggles a subtree; single select makes the node the only selection.
      if (cbMultiSelect.Checked)
        VisibleAfterCheckMulti(e);
      else
        VisibleAfterCheck(e);
    }
    /// <summary>
    /// 
    /// </summary>
    /// <param name="e"></param>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void VisibleAfterCheckMulti(TreeViewEventArgs e)
    {
      // The handler is detached so the cascading Checked changes below do not call it again. The
      // subtree, the ancestors and the member states all follow the new check.
      THierNode node = e.Node as THierNode;
      hierTree1.AfterCheck -= new TreeViewEventHandler(hierTree1_AfterCheck);
      CheckByNode(node, node.Checked);
      CheckParent(node, node.Checked);
      SetCheckedNodes(node);
      // Checking or unchecking the root sets unfetched visibility and every top-level member's
      // whole subtree, and saves the state under the root's name.
      if (node == root)
      {
        FHierarchy.UnfetchedMembersVisible = node.Checked;
        unfetchedmembersvisibility = node.Checked;
        foreach (TMember member in FHierarchy.FLevels[0].Members)
        {
          CheckChildMembers(member, node.Checked);
        }

        string key = root.Name;
        if (VisibleForSave.ContainsKey(key))
          VisibleForSave[key] = node.Checked;
        else
          VisibleForSave.Add(key, node.Checked);
      }
      hierTree1.SelectedNode = e.Node;
      hierTree1.AfterCheck += new TreeViewEventHandler(hierTree1_AfterCheck);
    }
    /// <summary>
    /// 
    /// </summary>
    /// <param name="node"></param>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void SetCheckedNodes(THierNode node)
    {
      // Applies the node's state to its member's subtree and to each child node's member subtree,
      // including members not loaded as nodes; the root's null member is ignored by
      // CheckChildMembers.
      CheckChildMembers(node.Member, node.Checked);
      foreach (THierNode childNode in node.Nodes)
      {
        CheckChildMembers(childNode.Member, node.Checked);
      }
    }
    /// <summary>
    /// 
    /// </summary>
    /// <param name="e"></param>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void VisibleAfterCheck(TreeViewEventArgs e)
    {
      MemberAfterCheckRecursive(e.Node);
    }
    /// <summary>
    /// 
    /// </summary>
    /// <param name="node"></param>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void MemberAfterCheckRecursive(TreeNode node)
    {
      // Single select: the chosen node becomes the only selection.
      THierNode csNode = node as THierNode;
      hierTree1.AfterCheck -= new TreeViewEventHandler(hierTree1_AfterCheck);

      // The keys are copied first, so the dictionary is not modified while its own key collection
      // is being enumerated; then every saved state is set to false.
      List<string> visibleKeys = new List<string>();
      foreach (string key in VisibleForSave.Keys)
      {
        visibleKeys.Add(key);
      }

      foreach (string key in visibleKeys)
      {
        VisibleForSave[key] = false;
      }

      if (csNode.Member != null)
        SetPresentVisibleMember(csNode.Member, true);
      // Choosing any node but the root turns unfetched members off and unchecks the root; choosing
      // the root turns them on.
      if (csNode != root)
      {
        FHierarchy.UnfetchedMembersVisible = false;
        unfetchedmembersvisibility = false;
        root.Checked = false;
      }
      else// на первом уровне
      {
        FHierarchy.UnfetchedMembersVisible = true;
        unfetchedmembersvisibility = true;
        root.Checked = true;
      }
      // The chosen node's subtree is checked and its members marked visible, and then every node
      // outside its path is unchecked.
      CheckByNode(csNode, true);
      SetCheckedNodes(csNode);
      SetUncheckedExcept(csNode);
      hierTree1.AfterCheck += new TreeViewEventHandler(hierTree1_AfterCheck);
    }
    /// <summary>
    /// 
    /// </summary>
    /// <param name="node"></param>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void SetUncheckedExcept(TreeNode node)
    {
      // Unchecks everything outside the path from root to node, one level per recursive call.
      if (node == root)
        return;

      THierNode parent = node.Parent as THierNode;
      THierNode newNode = node as THierNode;
      // For a top-level node, every other top-level member's subtree is marked invisible and its
      // node, when loaded, is unchecked with its subtree.
      if (node.Parent == root)// просматриваем все узлы первого уровня, за исключением уровня, который редактируем для очистки watches
      {
        foreach (TMember member in FHierarchy.FLevels[0].Members)
        {
          if (newNode.Member != member)
          {
            CheckChildMembers(member, false);//устанавливаем данные по членам каждого уровня как false

            THierNode node2 = GetCheckedNode(parent, member);
            if (node2 != null)
            {
              node2.Checked = false;
              SetCheckedNodes(node2);
              CheckByNode(node2, false);
            }
          }
          else
          {
            // The chosen top-level member is checked and marked visible; ChildsVisible affects
            // only that member.
            node.Checked = true;
            ChildsVisible(member, true);
          }
        }

        // Any remaining top-level node for another member is unchecked, and paging links are
        // skipped.
        foreach (TreeNode oneNode in root.Nodes)
        {
          if (!CheckTreeNodeEnable(oneNode, node) && !(oneNode is THierNodeLink))
          {
            oneNode.Checked = false;
            SetCheckedNodes((THierNode)oneNode);
            CheckByNode((THierNode)oneNode, false);
          }
        }
      }
      else
      {
        // далее все узлы уровней кроме первого остаются checked
        parent.Checked = true;
        // Below the top level, the parent stays checked, siblings for other members are unchecked
        // with their subtrees, and the walk repeats from the parent.
        foreach (TreeNode oneNode in parent.Nodes)// просматриваем все узлы, за исключением редактируемого
        {
          if (!CheckTreeNodeEnable(oneNode, node))
          {
            oneNode.Checked = false;
            SetCheckedNodes((THierNode)oneNode);
            CheckByNode((THierNode)oneNode, false);
          }
        }
        if (parent != null)
          SetUncheckedExcept(parent);
      }
    }
    /// <summary>
    /// 
    /// </summary>
    /// <param name="parent"></param>
    /// <param name="Checked"></param>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void CheckByNode(THierNode parent, bool Checked)
    {
      // Sets Checked on the whole subtree, paging links included, since THierNodeLink derives from
      // THierNode.
      parent.Checked = Checked;
      foreach (THierNode node in parent.Nodes)
      {
        CheckByNode(node, Checked);
      }
    }
    /// <summary>
    /// 
    /// </summary>
    /// <param name="member"></param>
    /// <param name="visible"></param>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void ChildsVisible(TMember member, bool visible)
    {
      // Despite the name, only the given member changes: its live FVisible through
      // SetPresentVisibleMember and its pending entry in VisibleForSave.
      if (member == null)
        return;
      SetPresentVisibleMember(member, visible);
      if (VisibleForSave.ContainsKey(member.UniqueName))
        VisibleForSave[member.UniqueName] = visible;
      else
        VisibleForSave.Add(member.UniqueName, visible);
    }
    /// <summary>
    /// 
    /// </summary>
    /// <param name="member"></param>
    /// <param name="visible"></param>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void CheckChildMembers(TMember member, bool visible)
    {
      // Marks the member and all its descendants, both same-level and next-level children, even
      // those not loaded in the tree.
      if (member == null)
        return;
      ChildsVisible(member, visible);
      foreach (TMember childMember in member.Children)
      {
        CheckChildMembers(childMember, visible);
      }
      foreach (TMember item in member.NextLevelChildren)
      {
        CheckChildMembers(item, visible);
      }
    }
    /// <summary>
    /// 
    /// </summary>
    /// <param name="node"></param>
    /// <param name="visible"></param>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void btwVisibleRecurcive(THierNode node, bool visible)
    {
      foreach (THierNode tn in node.Nodes)
      {
        btwVisibleRecurcive(tn, visible);
      }
    }
    /// <summary>
    /// 
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void fHierTree1_BeforeCollapse(object sender, TreeViewCancelEventArgs e)
    {
      btwVisibleRecurcive((THierNode)e.Node, false);
    }
    /// <summary>
    /// 
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void treeView1_DrawNode(object sender, DrawTreeNodeEventArgs e)
    {
      e.DrawDefault = true;
      // Mono's default drawing of an owner-drawn tree's node leaves out the selected node's
      // highlight and writes its text in the highlight text colour: white on white
      if ((e.State & TreeNodeStates.Selected) != 0 && hierTree1.Focused)
        e.Graphics.FillRectangle(SystemBrushes.Highlight, e.Bounds);

      // Paging link nodes paint themselves. The row is blanked from one item height left of the
      // text bounds, where the check box sits, across the tree width, and the link is drawn after
      // an offset of item height plus 2.
      THierNodeLink node = e.Node as THierNodeLink;
      if (node != null)
      {
        var g = e.Graphics;
        var bounds = e.Bounds;
        e.DrawDefault = false;
        var rect = new Rectangle(bounds.Left - hierTree1.ItemHeight + 2, bounds.Top, hierTree1.ItemHeight, hierTree1.ItemHeight);
        rect.Width = hierTree1.Width;
        g.FillRectangle(DrawCaches.GetBrush(SystemColors.Window), rect);
        rect.X = rect.X + hierTree1.ItemHeight + 2;
        node.DrawNode(g, rect, e);
      }
    }
    /// <summary>
    /// 
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void hierTree1_MouseDown(object sender, MouseEventArgs e)
    {
      LinkLabel link = (LinkLabel)hierTree1.GetChildAtPoint(e.Location);
      if (link != null)
        link.ForeColor = Color.Red;
      // The node under the mouse becomes Current (null on empty space), which in single-select
      // mode checks it.
      THierNode node = (THierNode)hierTree1.GetNodeAt(e.Location);
      Current = node;
    }
    /// <summary>
    /// 
    /// </summary>
    internal THierNode Current
    {
      set
      {
        // Paging links never become current. A node for a different member, or the first node
        // ever, moves the old current into slot 1 and runs TTHierEditor_Change. A node for the
        // same member only replaces the stored reference, as after a rebuild creates new node
        // objects.
        if (value is THierNodeLink)
          return;
        if (!CheckTreeNodeEnable(FCurrentLastCurrent[0], value) && value != null)
        {
          FCurrentLastCurrent[1] = FCurrentLastCurrent[0];
          FCurrentLastCurrent[0] = value;
          TTHierEditor_Change(this, EventArgs.Empty);
        }
        if (CheckTreeNodeEnable(FCurrentLastCurrent[0], value))
          FCurrentLastCurrent[0] = value;
      }
      get
      {
        return FCurrentLastCurrent[0];
      }
    }
    /// <summary>
    /// 
    /// </summary>
    /// <param name="node1"></param>
    /// <param name="node2"></param>
    /// <returns></returns>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private bool CheckTreeNodeEnable(TreeNode node1, TreeNode node2)
    {
      // True when both are THierNodes and either both are the root or both share a non-null
      // member; null nodes always give false.
      THierNode hnode1 = node1 as THierNode;
      THierNode hnode2 = node2 as THierNode;

      if (hnode1 == null || hnode2 == null)
        return false;
      if (hnode1 == root && hnode2 == root)
        return true;
      if (hnode1.Member == hnode2.Member && hnode1.Member != null)
        return true;
      return false;
    }
    /// <summary>
    /// 
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void TTHierEditor_Change(THierarchyEditor sender, EventArgs e)
    {
      // In single-select mode the new current is checked if it is a member node or the root; that
      // raises AfterCheck, which runs MemberAfterCheckRecursive.
      if (Current != null)
      {
        if (!cbMultiSelect.Checked)
          if (Current.Member != null || Current == root)
            Current.Checked = true;
      }
    }
    /// <summary>
    /// 
    /// </summary>
    internal THierNode CurrentLast
    {
      // The node that was current before the last change of member.
      get { return FCurrentLastCurrent[1]; }
    }
    /// <summary>
    /// 
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void CancelButton_Click(object sender, EventArgs e)
    {
      // The pending states in VisibleForSave are discarded; only the grid subscription is removed.
      DialogResult = DialogResult.Cancel;
      if (FGrid != null)
        FGrid.OnFilteredChanged -= new EventHandler(AGrid_OnFilteredChanged);
      Close();
    }
    /// <summary>
    /// 
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void OKButton_Click(object sender, EventArgs e)
    {
      // Filter must run before Close: it applies VisibleForSave and, through BeginUpdateState,
      // drops the record of changed members, so the close handler has nothing to restore.
      DialogResult = DialogResult.OK;
      Filter();
      Close();
    }

    /// <summary>
    /// 
    /// </summary>
    /// <param name="node"></param>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void VisibleExtVisibleList(THierNode node)
    {
      // Records the names of expanded nodes depth-first, stopping at the first collapsed node on
      // each branch, so a rebuild can expand them again.
      if (node == null)
        return;
      if (!node.IsExpanded)
        return;
      VisibleExtVisibleFunc.Add(node.Name);
      foreach (TreeNode n in node.Nodes)
      {
        VisibleExtVisibleList((THierNode)n);
      }
    }
    /// <summary>
    /// 
    /// </summary>
    /// <param name="AList"></param>
    /// <param name="a"></param>
    /// <returns></returns>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private bool ContainsString(List<string> AList, string a)
    {
      // A null list contains nothing.
      if (AList == null)
        return false;
      return AList.Contains(a);
    }
    /// <summary>
    /// 
    /// </summary>
    /// <param name="node"></param>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void ExpandDisplayedList(TreeNode node)
    {
      // The list is reversed, so the collected children are expanded before node itself, which
      // comes last; each Expand raises BeforeExpand and rebuilds that node's children.
      FMembersPath = new List<TreeNode>();
      ExpandByList(node);
      FMembersPath.Reverse();
      foreach (TreeNode fNode in FMembersPath)
      {
        fNode.Expand();
      }
    }
    /// <summary>
    /// 
    /// </summary>
    /// <param name="node"></param>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void ExpandByList(TreeNode node)
    {
      // Only one level deep: node plus its direct children that are in the search results and were
      // expanded before the rebuild. With no search, displayedList is null and only node
      // qualifies.
      FMembersPath.Add(node);
      foreach (TreeNode tn in node.Nodes)
      {
        if (ContainsString(displayedList, tn.Name) && ContainsString(VisibleExtVisibleFunc, tn.Name))
          FMembersPath.Add(tn);
      }
    }
    /// <summary>
    /// 
    /// </summary>
    List<string> VisibleExtVisibleFunc
    {
      get
      {
        // Created on first access, so callers never see null.
        if (expList == null)
          expList = new List<string>();
        return expList;
      }
    }
    /// <summary>
    /// 
    /// </summary>
    /// <param name="disposing"></param>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void ReleaseEditor(bool disposing)
    {
      // Detaches the check handler and drops the hierarchy and grid references before the form
      // itself is disposed.
      lock (this)
      {
        if (disposing)
        {
          hierTree1.AfterCheck -= new TreeViewEventHandler(hierTree1_AfterCheck);

          FHierarchy = null;
          FGrid = null;
        }
      }
      base.Dispose(disposing);
    }
    /// <summary>
    /// 
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void tsiExpandAll_Click(object sender, EventArgs e)
    {
      // Expands the selected node by one level only; its children are built by BeforeExpand.
      if (hierTree1.SelectedNode != null)
      {
        hierTree1.BeginUpdate();
        hierTree1.SelectedNode.Expand();
        hierTree1.EndUpdate();
      }
    }
    /// <summary>
    /// 
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void tsiCollapseAll_Click(object sender, EventArgs e)
    {
      if (hierTree1.SelectedNode != null)
      {
        hierTree1.BeginUpdate();
        hierTree1.SelectedNode.Collapse();
        hierTree1.EndUpdate();
      }
    }
    /// <summary>
    /// 
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void tsbFilterByCaption_DropDownOpening(object sender, EventArgs e)
    {
      // Opening any filter submenu refills all of them from the grid, so they reflect the current
      // filters of the chosen level.
      FillLevelMenu();
    }
    /// <summary>
    /// 
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void tsbFilterByDate_DropDownOpening(object sender, EventArgs e)
    {
      FillLevelMenu();
    }
    /// <summary>
    /// 
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void tsbFilterByValue_DropDownOpening(object sender, EventArgs e)
    {
      FillLevelMenu();
    }

    /// <summary>
    /// 
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void tsbFilterTree_Click(object sender, EventArgs e)
    {
      // Runs the search with the box's text and saves that text for the hierarchy in the shared
      // State.
      SetFilter(tstFilter.Text);
      State.SetFilterText(FHierarchy, tstFilter.Text);
    }
    /// <summary>
    /// 
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void tsbReset_Click(object sender, EventArgs e)
    {
      // Acts only while a search is active; with tsbFilterTree enabled there is nothing to reset.
      if (tsbFilterTree.Enabled)
        return;
      this.Cursor = Cursors.WaitCursor;
      FHashPages.Clear();
      hierTree1.BeginUpdate();
      // The expanded nodes are remembered before collapsing, the root is rebuilt unfiltered with
      // displayedList null, and the remembered state is used to expand again.
      VisibleExtVisibleFunc.Clear();
      VisibleExtVisibleList(root);
      hierTree1.CollapseAll();
      displayedList = null;

      BuildNext(root, -1, true);
      ExpandDisplayedList(root);
      FHierarchy.UpdateFilterState(false);
      FHierarchy.UnfetchedMembersVisible = unfetchedmembersvisibility;
      ExpandDisplayedList(root);
      hierTree1.EndUpdate();

      VisibleExtVisibleFunc.Clear();
      // The controls return to the no-search state: a search can start, exact matching can change,
      // and clearing is disabled.
      tsbFilterTree.Enabled = true;
      cbVisibleTree.Enabled = true;
      tsbFilterClearTree.Enabled = false;
      this.Cursor = Cursors.Default;
    }
    /// <summary>
    /// 
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void cbVisibleTree_CheckedChanged(object sender, EventArgs e)
    {
      cbVisibleTree.Checked = !cbVisibleTree.Checked;
    }
    /// <summary>
    /// 
    /// </summary>
    /// <param name="filter"></param>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal void SetFilter(string filter)
    {
      // Non-empty text puts the controls into search state; empty text makes ReBuildTree reset the
      // tree instead.
      if (!string.IsNullOrEmpty(filter))
      {
        tsbFilterClearTree.Enabled = true;
        cbVisibleTree.Enabled = false;
        tsbFilterTree.Enabled = false;
      }
      ReBuildTree(filter);
    }
    /// <summary>
    /// 
    /// </summary>
    /// <param name="ASearchstring"></param>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void ReBuildTree(string ASearchstring)
    {
      if (string.IsNullOrEmpty(ASearchstring))
      {
        tsbReset_Click(this, EventArgs.Empty);
        return;
      }
      this.Cursor = Cursors.WaitCursor;
      hierTree1.BeginUpdate();

      VisibleExtVisibleFunc.Clear();
      VisibleExtVisibleList(root);
      FHashPages.Clear();
      displayedList = new List<string>();
      bool IsChanged;
      // The cube fills displayedList with the unique names that match the text, using the
      // exact-matching and visible-only flags; if it reports a change, Filter applies the pending
      // states.
      FGrid.Cube.RetrieveMembersFiltered(FGrid, FHierarchy, ASearchstring, displayedList, out IsChanged, cbVisibleTree.Checked, State.VisibleOnly);
      if (IsChanged)
        Filter();


      hierTree1.CollapseAll();
      // The root's page tag is cleared before it is rebuilt from the search results.
      root.Tag = null;
      BuildNext(root, -1, true);
      ExpandDisplayedList(root);
      hierTree1.EndUpdate();
      this.Cursor = Cursors.Default;
    }
    /// <summary>
    /// 
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void TGridHierarchyEditor_ResizeEnd(object sender, EventArgs e)
    {
      // The size is saved per hierarchy only after a resize ends, and restored by the next
      // editor's constructor.
      if (FHierarchy != null)
        State.SetSize(FHierarchy, Size);
    }
    /// <summary>
    /// 
    /// </summary>
    /// <param name="AH"></param>
    /// <param name="AGrid"></param>
    /// <returns></returns>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static bool ShowEditor(THierarchy AH, TOLAPControlGeneral AGrid)
    {
      // Builds an editor, shows it modally, disposes it, and returns true only when the user
      // pressed OK.
      THierarchyEditor ed = new THierarchyEditor(AH, AGrid);
      bool Result = ed.ShowEditor();
      ed.Dispose();
      return Result;
    }
    /// <summary>
    /// 
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void cbNullMember_CheckedChanged(object sender, EventArgs e)
    {
      // Check boxes are shown only in multiselect mode; single select still sets Checked on nodes,
      // which drives the member states.
      hierTree1.CheckBoxes = cbMultiSelect.Checked;
      VisibleExtVisibleFunc.Clear();

      // isNull is true when the tree has been built.
      bool isNull = root != null;
      if (isNull)
        VisibleExtVisibleList(root);

      if (cbMultiSelect.Checked)
      {
        // Switching to multiselect with a current member finds its node anywhere in the tree and
        // makes it the sole selection, so the check boxes start from it.
        if (isNull && Current != null && Current.Member != null)
        {
          FHierarchy.RetrieveFilteredMember();// requires to clean up filter notification
          THierNode node = FindNode(root, Current.Member, true);

          if (node != null)
          {
            Current = node;
            MemberAfterCheckRecursive(Current);
          }
        }
        else if (Current != null)
        {
          Current.Checked = true;
        }
        // Without a current node, the hierarchy's filtered member is loaded and revealed through
        // FindMember, or the root becomes current when there is none.
        if (isNull && Current == null)
        {
          TMember member = FHierarchy.RetrieveFilteredMember();
          if (member == null)
          {
            if (Current == null)
            {
              Current = root;
            }
          }
          else
          {
            FindMember(member);
          }
        }
      }
      else
      {
        // In single select, the current node's member takes precedence over the hierarchy's
        // filtered member; with neither, the root or the existing current node is checked.
        TMember member = FHierarchy.RetrieveFilteredMember();
        if (isNull && Current != null)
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
            Current.Checked = true;
        }
        else
        {
          FindMember(member);
        }
      }
      // Nodes that were expanded before the switch are expanded again.
      if (isNull)
        ExpandDisplayedList(root);
    }
    /// <summary>
    /// 
    /// </summary>
    /// <param name="member"></param>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void FindMember(TMember member)
    {
      // Loads every page on the path to member, expands down to it and makes it the sole
      // selection; it stops silently when a step cannot be found.
      if (root != null)
      {
        List<TMember> memberList = new List<TMember>();
        Stack<TMember> memberStack = new Stack<TMember>();
        TMember tmp = member;
        List<THierNode> nodes = new List<THierNode>();
        // The ancestor chain goes onto a stack, so popping yields the top-level ancestor first and
        // member last.
        for (; tmp != null; tmp = tmp.Parent)
        {
          memberList.Add(tmp);
          memberStack.Push(tmp);
        }
        memberList.Reverse();
        THierNode node = root;
        nodes.Add(node);
        while (memberStack.Count > 0)
        {
          tmp = memberStack.Pop();
          int countCurrent = 0;
          countCurrent = GetLevelCount(tmp);
          int Page = -1;
          // For a large sibling group the page is the member's index divided by PagesNodes: index
          // 57 with 25 per page gives page 2.
          if (countCurrent > LimitNodes)
          {
            int idx = SearchMemberInHierarchy(tmp);
            int MaxPage = countCurrent / PagesNodes;
            if (countCurrent % PagesNodes != 0)
              MaxPage++;
            Page = idx / PagesNodes;
            if (Page == -1)
              return;
          }

          // Each level's page is built expanded, then the walk moves to the child node for the
          // next ancestor.
          BuildNext(node, Page, true);
          node = GetCheckedNode(node, tmp);
          if (node == null)
            return;
          nodes.Add(node);
        }
        // BeforeExpand is detached while the path is expanded; otherwise each Expand would rebuild
        // the children from page 0 and could drop the page just loaded.
        hierTree1.BeforeExpand -= new TreeViewCancelEventHandler(hierTree1_BeforeExpand);
        hierTree1.BeforeExpand -= new TreeViewCancelEventHandler(hierTree1_BeforeExpand);
        hierTree1.BeginUpdate();
        // Every node but the last is expanded, from top to bottom.
        while (nodes.Count > 1)
        {
          nodes[0].Expand();
          nodes.Remove(nodes[0]);
        }
        hierTree1.EndUpdate();
        hierTree1.BeforeExpand += new TreeViewCancelEventHandler(hierTree1_BeforeExpand);
        // The last node on the path is the member's; it is selected and made the sole selection.
        hierTree1.SelectedNode = nodes[0];
        MemberAfterCheckRecursive(nodes[0]);
      }
    }
    /// <summary>
    /// 
    /// </summary>
    /// <param name="member"></param>
    /// <returns></returns>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private int SearchMemberInHierarchy(TMember member)
    {
      // Fetches the full sibling list, under the parent member or the first level, and returns
      // member's position in it, or -1 when absent.
      List<string> ListPage = new List<string>();
      bool retIsValue;
      int levelCount = GetLevelCount(member);
      object parent = member;
      if (member.Parent == null)
      {
        parent = FHierarchy.FLevels[0];
      }
      else
        parent = member.Parent;
      FGrid.Cube.RetrieveMembersPartial(FGrid, parent, 0, levelCount, ListPage, out retIsValue);

      if (ListPage.Contains(member.UniqueName))
        return ListPage.IndexOf(member.UniqueName);
      return -1;
    }
    /// <summary>
    /// 
    /// </summary>
    /// <param name="node"></param>
    /// <param name="member"></param>
    /// <param name="includeChild"></param>
    /// <returns></returns>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private THierNode FindNode(TreeNode node, TMember member, bool includeChild)
    {
      // Checks node itself and then its children; with includeChild the search goes depth-first
      // through all descendants. node must be a THierNode.
      if ((node as THierNode).Member == member)
        return node as THierNode;
      foreach (TreeNode childNode in node.Nodes)
      {
        THierNode hierNode = childNode as THierNode;
        if (hierNode.Member == member)
          return hierNode;
        if (includeChild)
        {
          THierNode retNode = FindNode(childNode, member, includeChild);
          if (retNode != null)
            return retNode;
        }
      }
      return null;
    }
    /// <summary>
    /// 
    /// </summary>
    /// <param name="node"></param>
    /// <param name="member"></param>
    /// <returns></returns>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private THierNode GetCheckedNode(TreeNode node, TMember member)
    {
      // Finds member at node or among its direct children only.
      return FindNode(node, member, false);
    }

    /// <summary>
    /// 
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void cbPaging_CheckedChanged(object sender, EventArgs e)
    {
      // The choice is written to the grid's appearance settings, so later editors start with it;
      // the tree is rebuilt only when the setting actually changed.
      bool prevLimitState = FGrid.OLAPPivotAppearanceGeneral.PagesInHierarchyEditor;
      FGrid.OLAPPivotAppearanceGeneral.PagesInHierarchyEditor = cbPaging.Checked;
      if (FGrid.OLAPPivotAppearanceGeneral.PagesInHierarchyEditor)
      {
        LimitNodes = MaxLimitNodes;
      }
      else
      {
        LimitNodes = int.MaxValue;
      }

      if (FGrid.OLAPPivotAppearanceGeneral.PagesInHierarchyEditor != prevLimitState)
      {
        this.Cursor = Cursors.WaitCursor;
        VisibleExtVisibleFunc.Clear();
        VisibleExtVisibleList(root);
        BuildNext(root, -1, true);
        ExpandDisplayedList(root);
        this.Cursor = Cursors.Default;
      }
    }

    /// <summary>
    /// 
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void cbVisibleOnly_CheckedChanged(object sender, EventArgs e)
    {
      // Visible-only is kept in the shared State. Turning it on unchecks and disables paging,
      // which fires the paging handler, and any change reruns the search.
      bool prevState = THierarchyEditor.State.VisibleOnly;
      THierarchyEditor.State.VisibleOnly = cbVisibleOnly.Checked;
      cbPaging.Enabled = !THierarchyEditor.State.VisibleOnly;
      if (THierarchyEditor.State.VisibleOnly)
        cbPaging.Checked = false;

      if (THierarchyEditor.State.VisibleOnly != prevState)
      {
        this.Cursor = Cursors.WaitCursor;
        tsbFilterTree_Click(this, EventArgs.Empty);
        this.Cursor = Cursors.Default;
      }
    }
    /// <summary>
    /// 
    /// </summary>
    /// <param name="member"></param>
    /// <param name="visible"></param>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void SetPresentVisibleMember(TMember member, bool visible)
    {
      // Does nothing when the member already has that state; otherwise it writes FVisible and
      // records the member once in MembersPresentVisible, created on first use.
      if (member.Visible == visible)
        return;
      member.FVisible = visible;

      if (MembersPresentVisible != null && MembersPresentVisible.Contains(member))
        return;
      if (MembersPresentVisible == null)
        MembersPresentVisible = new MembersVisibleState();

      MembersPresentVisible.Add(member);
    }
    /// <summary>
    /// 
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void ClearPresentVisibleMembers()
    {
      // On close, the recorded members are passed to ReStoreStates and all three holders are
      // dropped. After OK, Filter has already emptied them, so nothing is restored.
      if (MembersPresentVisible != null && MembersPresentVisible.Count > 0)
        MembersPresentVisible.ReStoreStates();
      MembersPresentVisible = null;
      MembersReStoreVisible = null;
      MembersState = null;
    }
    /// <summary>
    /// 
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void BeginUpdateState()
    {
      // Forgets any recorded members before Filter writes the final states.
      MembersReStoreVisible = null;
      MembersState = null;
      MembersPresentVisible = null;
    }
    /// <summary>
    /// 
    /// </summary>
    MembersVisibleState MembersReStoreVisible = null, MembersState = null, MembersPresentVisible = null;
    /// <summary>
    /// 
    /// </summary>
    public void Dispose()
    {
      // Finalization is suppressed, then the editor is released and the form disposed.
      System.GC.SuppressFinalize(this);
      ReleaseEditor(true);
    }
    /// <summary>
    /// 
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void tstFilter_TextChanged(object sender, EventArgs e)
    {
      // Measures the height of a probe string, adding an extra line when it contains a carriage
      // return, and grows the box to that height plus 4 pixels; the box never shrinks.
      string text = tstFilter + "X";
      if (text.Contains("\r"))
        text += "\r\nX";
      int height = 4 + (int)Graphics.FromImage(new Bitmap(1, 1)).MeasureString(text, tstFilter.Font).Height;
      if (tstFilter.Height < height)
      {
        tstFilter.AutoSize = false;
        tstFilter.Height = height;
      }
    }
    /// <summary>
    /// 
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    void THierarchyEditor_FormClosed(object sender, FormClosedEventArgs e)
    {
      // Runs however the dialog closes, so member changes made without OK are handed to
      // ReStoreStates.
      ClearPresentVisibleMembers();

    }

    private IContainer components = null;
    private Panel pnBackTree;
    private THierTree hierTree1;
    private Panel panel2;
    private Button btnCancel;
    private Button btnOK;
    private GroupBox groupBox1;
    private ToolStrip toolStrip2;
    private ToolStripSeparator toolStripSeparator2;
    private ToolStripDropDownButton tsbFilterMain;
    private ToolStripMenuItem tsbByCaption;
    private ToolStripMenuItem tsbByDate;
    private ToolStripMenuItem tsbByValue;
    private ToolStripSeparator toolStripSeparator3;
    private ToolStripMenuItem tsbReset;
    private ToolStripDropDownButton tsbComboLevels;
    private ToolStripMenuItem tsmiLevelSample1;
    private ToolStripMenuItem tsmiLevelSample2;
    private Panel panel1;
    private ToolStrip toolStrip1;
    private TToolStripTextBox tstFilter;
    private ToolStripButton tsbFilterTree;
    private ToolStripButton tsbFilterClearTree;
    private Panel pnMainOldFilter;
    private Panel pnNewFilter;
    private ToolStripSeparator toolStripSeparator1;
    private Panel panel3;
    private Label label1;
    private Panel panel4;
    private TableLayoutPanel tableLayoutPanel1;
    private TableLayoutPanel tableLayoutPanel2;
    private Panel panel5;
    private Label label2;
    private CheckBox cbVisibleTree;
    private CheckBox cbMultiSelect;
    private CheckBox cbPaging;
    private CheckBox cbVisibleOnly;
    private Panel pnlBackCheckBoxes;

    /// <summary>
    /// 
    /// </summary>
    /// <param name="disposing"></param>
    protected override void Dispose(bool disposing)
    {
      // Disposes the designer container along with the form.
      if (disposing && components != null)
        components.Dispose();
      base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the layout: the search strip and level strip on top, the tree in the middle, and the
    /// OK and Cancel buttons at the bottom. hierTree1 owner-draws node text so paging links can
    /// paint themselves, and btnOK and btnCancel are the form's accept and cancel buttons with
    /// matching DialogResult values.
    /// </summary>
    private void InitializeComponent()
    {
      pnBackTree = new Panel();
      hierTree1 = new THierTree();
      panel2 = new Panel();
      btnCancel = new Button();
      btnOK = new Button();
      cbMultiSelect = new CheckBox();
      cbPaging = new CheckBox();
      cbVisibleOnly = new CheckBox();
      groupBox1 = new GroupBox();
      panel3 = new Panel();
      tableLayoutPanel1 = new TableLayoutPanel();
      label1 = new Label();
      panel4 = new Panel();
      toolStrip2 = new ToolStrip();
      tsbComboLevels = new ToolStripDropDownButton();
      tsmiLevelSample1 = new ToolStripMenuItem();
      tsmiLevelSample2 = new ToolStripMenuItem();
      toolStripSeparator2 = new ToolStripSeparator();
      tsbFilterMain = new ToolStripDropDownButton();
      tsbByCaption = new ToolStripMenuItem();
      tsbByDate = new ToolStripMenuItem();
      tsbByValue = new ToolStripMenuItem();
      toolStripSeparator3 = new ToolStripSeparator();
      tsbReset = new ToolStripMenuItem();
      panel1 = new Panel();
      pnNewFilter = new Panel();
      pnMainOldFilter = new Panel();
      tableLayoutPanel2 = new TableLayoutPanel();
      panel5 = new Panel();
      toolStrip1 = new ToolStrip();
      tstFilter = new TToolStripTextBox();
      toolStripSeparator1 = new ToolStripSeparator();
      tsbFilterTree = new ToolStripButton();
      tsbFilterClearTree = new ToolStripButton();
      label2 = new Label();
      pnlBackCheckBoxes = new Panel();
      cbVisibleTree = new CheckBox();
      pnBackTree.SuspendLayout();
      panel2.SuspendLayout();
      groupBox1.SuspendLayout();
      panel3.SuspendLayout();
      tableLayoutPanel1.SuspendLayout();
      panel4.SuspendLayout();
      toolStrip2.SuspendLayout();
      panel1.SuspendLayout();
      pnNewFilter.SuspendLayout();
      pnMainOldFilter.SuspendLayout();
      tableLayoutPanel2.SuspendLayout();
      panel5.SuspendLayout();
      toolStrip1.SuspendLayout();
      pnlBackCheckBoxes.SuspendLayout();
      SuspendLayout();
      // 
      // pnBackTree
      // 
      pnBackTree.AutoSizeMode = AutoSizeMode.GrowAndShrink;
      pnBackTree.Controls.Add(hierTree1);
      pnBackTree.Dock = DockStyle.Fill;
      pnBackTree.Location = new Point(0, 139);
      pnBackTree.Margin = new Padding(0);
      pnBackTree.Name = "pnBackTree";
      pnBackTree.Size = new Size(270, 190);
      pnBackTree.TabIndex = 3;
      // 
      // hierTree1
      // 
      hierTree1.CheckBoxes = true;
      hierTree1.Dock = DockStyle.Fill;
      hierTree1.DrawMode = TreeViewDrawMode.OwnerDrawText;
      hierTree1.Filtered = false;
      hierTree1.HideSelection = false;
      hierTree1.Location = new Point(0, 0);
      hierTree1.Margin = new Padding(0);
      hierTree1.Name = "hierTree1";
      hierTree1.Size = new Size(270, 190);
      hierTree1.TabIndex = 0;
      hierTree1.DrawNode += new DrawTreeNodeEventHandler(treeView1_DrawNode);
      hierTree1.BeforeExpand += new TreeViewCancelEventHandler(hierTree1_BeforeExpand);
      hierTree1.BeforeCollapse += new TreeViewCancelEventHandler(fHierTree1_BeforeCollapse);
      hierTree1.MouseDown += new MouseEventHandler(hierTree1_MouseDown);
      // 
      // panel2
      // 
      panel2.Controls.Add(btnCancel);
      panel2.Controls.Add(btnOK);
      panel2.Controls.Add(cbMultiSelect);
      panel2.Dock = DockStyle.Bottom;
      panel2.Location = new Point(0, 329);
      panel2.Name = "panel2";
      panel2.Size = new Size(270, 38);
      panel2.TabIndex = 1;
      // 
      // btnCancel
      // 
      btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      btnCancel.DialogResult = DialogResult.Cancel;
      btnCancel.Location = new Point(185, 8);
      btnCancel.Name = "btnCancel";
      btnCancel.Size = new Size(75, 23);
      btnCancel.TabIndex = 1;
      btnCancel.Text = "Cancel";
      btnCancel.UseVisualStyleBackColor = true;
      btnCancel.Click += new EventHandler(CancelButton_Click);
      // 
      // btnOK
      // 
      btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      btnOK.DialogResult = DialogResult.OK;
      btnOK.Location = new Point(102, 8);
      btnOK.Name = "btnOK";
      btnOK.Size = new Size(75, 23);
      btnOK.TabIndex = 0;
      btnOK.Text = "OK";
      btnOK.UseVisualStyleBackColor = true;
      btnOK.Click += new EventHandler(OKButton_Click);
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
      cbMultiSelect.CheckedChanged += new EventHandler(cbNullMember_CheckedChanged);
      // 
      // cbPaging
      // 
      cbPaging.AutoSize = true;
      cbPaging.Dock = DockStyle.Right;
      cbPaging.Location = new Point(179, 0);
      cbPaging.Name = "cbPaging";
      cbPaging.Size = new Size(85, 20);
      cbPaging.TabIndex = 3;
      cbPaging.Text = "Show pages";
      cbPaging.UseVisualStyleBackColor = true;
      cbPaging.CheckedChanged += new EventHandler(cbPaging_CheckedChanged);
      // 
      // cbVisibleOnly
      // 
      cbVisibleOnly.AutoSize = true;
      cbVisibleOnly.Dock = DockStyle.Fill;
      cbVisibleOnly.Location = new Point(99, 0);
      cbVisibleOnly.Name = "cbVisibleOnly";
      cbVisibleOnly.Size = new Size(80, 20);
      cbVisibleOnly.TabIndex = 0;
      cbVisibleOnly.Text = "Visible Only";
      cbVisibleOnly.UseVisualStyleBackColor = true;
      cbVisibleOnly.CheckedChanged += new EventHandler(cbVisibleOnly_CheckedChanged);
      // 
      // groupBox1
      // 
      groupBox1.AutoSize = true;
      groupBox1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
      groupBox1.Controls.Add(panel3);
      groupBox1.Dock = DockStyle.Fill;
      groupBox1.Location = new Point(0, 0);
      groupBox1.Margin = new Padding(3, 5, 3, 3);
      groupBox1.Name = "groupBox1";
      groupBox1.Size = new Size(270, 69);
      groupBox1.TabIndex = 4;
      groupBox1.TabStop = false;
      groupBox1.Text = "Level for filter";
      // 
      // panel3
      // 
      panel3.AutoSize = true;
      panel3.AutoSizeMode = AutoSizeMode.GrowAndShrink;
      panel3.Controls.Add(tableLayoutPanel1);
      panel3.Dock = DockStyle.Fill;
      panel3.Location = new Point(3, 16);
      panel3.Name = "panel3";
      panel3.Size = new Size(264, 50);
      panel3.TabIndex = 8;
      // 
      // tableLayoutPanel1
      // 
      tableLayoutPanel1.AutoSize = true;
      tableLayoutPanel1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
      tableLayoutPanel1.ColumnCount = 1;
      tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
      tableLayoutPanel1.Controls.Add(label1, 0, 0);
      tableLayoutPanel1.Controls.Add(panel4, 0, 1);
      tableLayoutPanel1.Dock = DockStyle.Fill;
      tableLayoutPanel1.Location = new Point(0, 0);
      tableLayoutPanel1.Name = "tableLayoutPanel1";
      tableLayoutPanel1.RowCount = 2;
      tableLayoutPanel1.RowStyles.Add(new RowStyle());
      tableLayoutPanel1.RowStyles.Add(new RowStyle());
      tableLayoutPanel1.Size = new Size(264, 50);
      tableLayoutPanel1.TabIndex = 10;
      // 
      // label1
      // 
      label1.AutoSize = true;
      label1.Location = new Point(3, 3);
      label1.Margin = new Padding(3);
      label1.Name = "label1";
      label1.Size = new Size(35, 13);
      label1.TabIndex = 7;
      label1.Text = "label1";
      // 
      // panel4
      // 
      panel4.AutoSize = true;
      panel4.AutoSizeMode = AutoSizeMode.GrowAndShrink;
      panel4.Controls.Add(toolStrip2);
      panel4.Dock = DockStyle.Fill;
      panel4.Location = new Point(3, 22);
      panel4.Name = "panel4";
      panel4.Size = new Size(258, 25);
      panel4.TabIndex = 9;
      // 
      // toolStrip2
      // 
      toolStrip2.Dock = DockStyle.Fill;
      toolStrip2.GripStyle = ToolStripGripStyle.Hidden;
      toolStrip2.Items.AddRange(new ToolStripItem[] { tsbComboLevels, toolStripSeparator2, tsbFilterMain });
      toolStrip2.LayoutStyle = ToolStripLayoutStyle.HorizontalStackWithOverflow;
      toolStrip2.Location = new Point(0, 0);
      toolStrip2.Name = "toolStrip2";
      toolStrip2.RenderMode = ToolStripRenderMode.System;
      toolStrip2.Size = new Size(258, 25);
      toolStrip2.TabIndex = 6;
      toolStrip2.Text = "toolStrip2";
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
      tsmiLevelSample1.Size = new Size(106, 22);
      tsmiLevelSample1.Text = "sdaf";
      // 
      // tsmiLevelSample2
      // 
      tsmiLevelSample2.Name = "asdfToolStripMenuItem1";
      tsmiLevelSample2.Size = new Size(106, 22);
      tsmiLevelSample2.Text = "asdf";
      // 
      // toolStripSeparator2
      // 
      toolStripSeparator2.Name = "toolStripSeparator2";
      toolStripSeparator2.Size = new Size(6, 25);
      // 
      // tsbFilterMain
      // 
      tsbFilterMain.DropDownItems.AddRange(new ToolStripItem[] { tsbByCaption, tsbByDate, tsbByValue, toolStripSeparator3, tsbReset });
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
      tsbByCaption.Size = new Size(122, 22);
      tsbByCaption.Text = "Caption";
      tsbByCaption.TextAlign = ContentAlignment.MiddleLeft;
      // 
      // tsbByDate
      // 
      tsbByDate.DisplayStyle = ToolStripItemDisplayStyle.Text;
      tsbByDate.Image = Properties.ResourcesImages.ButtonFiltered;
      tsbByDate.ImageTransparentColor = Color.Magenta;
      tsbByDate.Name = "tsbByDate";
      tsbByDate.Size = new Size(122, 22);
      tsbByDate.Text = "Date";
      tsbByDate.TextAlign = ContentAlignment.MiddleLeft;
      // 
      // tsbByValue
      // 
      tsbByValue.Name = "tsbByValue";
      tsbByValue.Size = new Size(122, 22);
      tsbByValue.Text = "Value";
      // 
      // toolStripSeparator3
      // 
      toolStripSeparator3.Name = "toolStripSeparator3";
      toolStripSeparator3.Size = new Size(119, 6);
      // 
      // tsbReset
      // 
      tsbReset.Name = "tsbReset";
      tsbReset.Size = new Size(122, 22);
      tsbReset.Text = "Reset";
      // 
      // panel1
      // 
      panel1.AutoSize = true;
      panel1.Controls.Add(pnNewFilter);
      panel1.Controls.Add(pnMainOldFilter);
      panel1.Dock = DockStyle.Top;
      panel1.Location = new Point(0, 0);
      panel1.Name = "panel1";
      panel1.Size = new Size(270, 139);
      panel1.TabIndex = 7;
      // 
      // pnNewFilter
      // 
      pnNewFilter.AutoSize = true;
      pnNewFilter.AutoSizeMode = AutoSizeMode.GrowAndShrink;
      pnNewFilter.Controls.Add(groupBox1);
      pnNewFilter.Dock = DockStyle.Fill;
      pnNewFilter.Location = new Point(0, 0);
      pnNewFilter.Name = "pnNewFilter";
      pnNewFilter.Size = new Size(270, 69);
      pnNewFilter.TabIndex = 6;
      // 
      // pnMainOldFilter
      // 
      pnMainOldFilter.AutoSize = true;
      pnMainOldFilter.AutoSizeMode = AutoSizeMode.GrowAndShrink;
      pnMainOldFilter.Controls.Add(tableLayoutPanel2);
      pnMainOldFilter.Dock = DockStyle.Bottom;
      pnMainOldFilter.Location = new Point(0, 69);
      pnMainOldFilter.Name = "pnMainOldFilter";
      pnMainOldFilter.Padding = new Padding(3, 0, 3, 0);
      pnMainOldFilter.Size = new Size(270, 70);
      pnMainOldFilter.TabIndex = 5;
      // 
      // tableLayoutPanel2
      // 
      tableLayoutPanel2.AutoSize = true;
      tableLayoutPanel2.ColumnCount = 1;
      tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
      tableLayoutPanel2.Controls.Add(panel5, 0, 1);
      tableLayoutPanel2.Controls.Add(label2, 0, 0);
      tableLayoutPanel2.Controls.Add(pnlBackCheckBoxes, 0, 2);
      tableLayoutPanel2.Dock = DockStyle.Fill;
      tableLayoutPanel2.Location = new Point(3, 0);
      tableLayoutPanel2.Name = "tableLayoutPanel2";
      tableLayoutPanel2.RowCount = 3;
      tableLayoutPanel2.RowStyles.Add(new RowStyle());
      tableLayoutPanel2.RowStyles.Add(new RowStyle());
      tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
      tableLayoutPanel2.Size = new Size(264, 70);
      tableLayoutPanel2.TabIndex = 8;
      // 
      // panel5
      // 
      panel5.AutoSize = true;
      panel5.AutoSizeMode = AutoSizeMode.GrowAndShrink;
      panel5.Controls.Add(toolStrip1);
      panel5.Location = new Point(3, 22);
      panel5.Name = "panel5";
      panel5.Size = new Size(208, 25);
      panel5.TabIndex = 0;
      // 
      // toolStrip1
      // 
      toolStrip1.Dock = DockStyle.Fill;
      toolStrip1.GripStyle = ToolStripGripStyle.Hidden;
      toolStrip1.Items.AddRange(new ToolStripItem[] { tstFilter, toolStripSeparator1, tsbFilterTree, tsbFilterClearTree });
      toolStrip1.LayoutStyle = ToolStripLayoutStyle.HorizontalStackWithOverflow;
      toolStrip1.Location = new Point(0, 0);
      toolStrip1.Name = "toolStrip1";
      toolStrip1.RenderMode = ToolStripRenderMode.System;
      toolStrip1.Size = new Size(208, 25);
      toolStrip1.TabIndex = 7;
      toolStrip1.Text = "toolStrip1";
      // 
      // tstFilter
      // 
      tstFilter.Name = "tstFilter";
      tstFilter.Size = new Size(100, 25);
      // 
      // toolStripSeparator1
      // 
      toolStripSeparator1.Name = "toolStripSeparator1";
      toolStripSeparator1.Size = new Size(6, 25);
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
      tsbFilterClearTree.Click += new EventHandler(tsbReset_Click);
      // 
      // label2
      // 
      label2.AutoSize = true;
      label2.Location = new Point(3, 3);
      label2.Margin = new Padding(3);
      label2.Name = "label2";
      label2.Size = new Size(35, 13);
      label2.TabIndex = 1;
      label2.Text = "label2";
      // 
      // pnlBackCheckBoxes
      // 
      pnlBackCheckBoxes.AutoSize = true;
      pnlBackCheckBoxes.Controls.Add(cbVisibleOnly);
      pnlBackCheckBoxes.Controls.Add(cbVisibleTree);
      pnlBackCheckBoxes.Controls.Add(cbPaging);
      pnlBackCheckBoxes.Dock = DockStyle.Fill;
      pnlBackCheckBoxes.Location = new Point(0, 50);
      pnlBackCheckBoxes.Margin = new Padding(0);
      pnlBackCheckBoxes.Name = "pnlBackCheckBoxes";
      pnlBackCheckBoxes.Size = new Size(264, 20);
      pnlBackCheckBoxes.TabIndex = 3;
      // 
      // cbVisibleTree
      // 
      cbVisibleTree.AutoSize = true;
      cbVisibleTree.Dock = DockStyle.Left;
      cbVisibleTree.Location = new Point(0, 0);
      cbVisibleTree.Name = "tsbFilterCheckedTree";
      cbVisibleTree.Size = new Size(99, 20);
      cbVisibleTree.TabIndex = 2;
      cbVisibleTree.Text = "Exact matching";
      cbVisibleTree.UseVisualStyleBackColor = true;
      // 
      // THierarchyEditor
      // 
      AcceptButton = btnOK;
      AutoScaleDimensions = new SizeF(6F, 13F);
      AutoScaleMode = AutoScaleMode.Font;
      CancelButton = btnCancel;
      ClientSize = new Size(270, 367);
      Controls.Add(pnBackTree);
      Controls.Add(panel1);
      Controls.Add(panel2);
      FormBorderStyle = FormBorderStyle.SizableToolWindow;
      MinimumSize = new Size(240, 240);
      Name = "TGridHierEditor";
      StartPosition = FormStartPosition.Manual;
      Text = "Hierarhy editor";
      ResizeEnd += new EventHandler(TGridHierarchyEditor_ResizeEnd);
      pnBackTree.ResumeLayout(false);
      panel2.ResumeLayout(false);
      panel2.PerformLayout();
      groupBox1.ResumeLayout(false);
      groupBox1.PerformLayout();
      panel3.ResumeLayout(false);
      panel3.PerformLayout();
      tableLayoutPanel1.ResumeLayout(false);
      tableLayoutPanel1.PerformLayout();
      panel4.ResumeLayout(false);
      panel4.PerformLayout();
      toolStrip2.ResumeLayout(false);
      toolStrip2.PerformLayout();
      panel1.ResumeLayout(false);
      panel1.PerformLayout();
      pnNewFilter.ResumeLayout(false);
      pnNewFilter.PerformLayout();
      pnMainOldFilter.ResumeLayout(false);
      pnMainOldFilter.PerformLayout();
      tableLayoutPanel2.ResumeLayout(false);
      tableLayoutPanel2.PerformLayout();
      panel5.ResumeLayout(false);
      panel5.PerformLayout();
      toolStrip1.ResumeLayout(false);
      toolStrip1.PerformLayout();
      pnlBackCheckBoxes.ResumeLayout(false);
      pnlBackCheckBoxes.PerformLayout();
      ResumeLayout(false);
      PerformLayout();
    }
  }
}
