using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
#if CYRITIA_WEB
using SydeMex.CyriTia.Common;
#else
using SydeMex.Common;
#endif
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

#if CYRITIA_WEB
namespace SydeMex.CyriTia.Web.Design
#else
namespace SydeMex.WinForms.Desktop
#endif
{
#if !CYRITIA_WEB
  internal class TRadarListItemDataTime : TRadarListItem {
    public TRadarListItemDataTime(TCubeEditor ACubeEditor, TRadarList ARL, TCubeTable ACubeTable) :
      base(ACubeEditor, ARL, null, ACubeTable) {
      // Set in the constructor as well as in SetItemType, so the item acts as a date-time emulator
      // from the moment it is created.
      _DateTimeEmulator = true;
    }

    public void SetItemType() {
      _DateTimeEmulator = true;
      ItemsType = TItemsType.itUDDateTime;
      TCubeEditorTool.ResetDefaultBIMembers(ref _BIMembersTypeSet);
      _Button.Visible = true;
      _Button.Parent = this;
      _Button.BringToFront();
      // The handler is added on every call, so calling SetItemType twice makes one click run
      // _Button_Click twice.
      _Button.Click += new EventHandler(_Button_Click);
      CubeTable.WasChanged = true;
      CubeEditor.Manager.AfterManaring(this, new TEventAfterManageringArgs());
    }
  }
#endif

  internal class TRadarList : FlowLayoutPanel, IEnumerable<TRadarListItem> {
    public TRadarList() {
      this.AutoSize = true;
      this.BorderStyle = BorderStyle.Fixed3D;
      this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
      FItems = new List<TRadarListItem>();
    }

    List<TRadarListItem> FItems;

    public void Add(TRadarListItem AItem) {
      AItem.Parent = this;
      FItems.Add(AItem);
    }

    /// <summary>
    /// Searches the child controls rather than FItems; a control that is not a TRadarListItem gives
    /// null and throws at the Text check.
    /// </summary>
    internal TRadarListItem FindItemWithText(string p) {
      foreach (Control cnt in this.Controls) {
        TRadarListItem item = cnt as TRadarListItem;
        if (item.Text == p) {
          return item;
        }
      }
      return null;
    }

    internal TRadarListItem Item(int index) {
      // A negative index is not checked here, so Controls[index] throws for it.
      if(index < Controls.Count) {
        return (TRadarListItem)Controls[index];
      } 
      return null;
    }

    internal void RemoveItem(int index)
    {
      // A missing index gives null, and removing null from FItems does nothing.
      TRadarListItem AItem = Item(index);
      if(index < Controls.Count)
      {
        Controls.Remove(AItem);
      }
      FItems.Remove(AItem);
    }

    internal int ItemsCount {
      get {
        return Controls.Count;
      }
    }

    internal void Clear() {
      Controls.Clear();
      FItems.Clear();
    }

    IEnumerator<TRadarListItem> IEnumerable<TRadarListItem>.GetEnumerator() {
      return FItems.GetEnumerator();
    }

    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
      return FItems.GetEnumerator();
    }

    internal void Remove(TRadarListItem AItem) {
      if (!Controls.Contains(AItem)) {
        return;
      }
      Controls.Remove(AItem);
      FItems.Remove(AItem);
    }

    internal bool ContainsField(string p) {
      foreach (TRadarListItem item in FItems) {
        if (item.Text == p) {
          return true;
        }
      }
      return false;
    }
  }

#if !CYRITIA_WEB
  internal class TCubeTables : UserControl, IEnumerable<TCubeTable> {

    private TCubeEditor FCubeEditor;
    internal event TEventBeforFocusedItemChanged OnFocusedItemChanged;
    TRadarListItem FFocusedListItem;
    Panel FRelationPanel = new Panel();
    TArrowCollection FLinks = new TArrowCollection();
    TTablesCollection FCubeTables = new TTablesCollection();
    internal TCubeTable _FactTable = null;

    public TCubeTables() {
      this.SetStyle(ControlStyles.UserPaint |
        ControlStyles.AllPaintingInWmPaint |
        ControlStyles.OptimizedDoubleBuffer |
        ControlStyles.ResizeRedraw, true);
      _InitializeComponent();
    }

    int FLockCount = 0;
    public void BeginUpdate() {
      FLockCount++;
    }

    public bool UpdateProcess {
      get {
        return FLockCount != 0;
      }
    }

    public void EndUpdate() {
      // Outsider hierarchies are removed only when the outermost update ends, so nested
      // BeginUpdate/EndUpdate pairs run the cleanup once. More EndUpdate calls than BeginUpdate
      // calls leave the count below zero and the cleanup never runs again.
      FLockCount--;
      if (FLockCount == 0) {
        RemoveAllFromOutSiders();
      }
    }

    /// <summary>
    /// Removes the hierarchies built from every table not reachable from the fact table.
    /// Hierarchies are collected first and removed afterwards, so the radar list is not enumerated
    /// while the manager changes it.
    /// </summary>
    internal void RemoveAllFromOutSiders() {
      foreach (TCubeTable AItemTable in FCubeTables) {
        if (!AItemTable.ItsOutSider) {
          continue;
        }
        List<TCubeHierarchy> headers = new List<TCubeHierarchy>();
        List<TRadarListItem> items = new List<TRadarListItem>();
        foreach (TRadarListItem AItemItem in AItemTable.RadarList) {
          if (AItemItem.Hierarchy == null) {
            continue;
          }
          TCubeHierarchy ch = AItemItem.Hierarchy;
          // A date-time item can stand behind several cube hierarchies, so each one in every
          // dimension with the same table, display field and ID field is removed, not just the
          // item's own hierarchy.
          if (AItemItem.ItemsType == TItemsType.itUDDateTime) {
            foreach (TCubeDimension AItemDimension in FOLAPCube.Dimensions) {
              foreach (TCubeHierarchy hh in AItemDimension.Hierarchies) {
                if (hh.FDataTable == ch.FDataTable) {
                  if (hh.FDisplayField == ch.FDisplayField) {
                    if (hh.FIDField == ch.FIDField) {
                      headers.Add(hh);
                      if (!items.Contains(AItemItem)) {
                        items.Add(AItemItem);
                      }
                    }
                  }
                }
              }
            }
            continue;
          }
          headers.Add(AItemItem.Hierarchy);
          if (!items.Contains(AItemItem)) {
            items.Add(AItemItem);
          }
        }
        foreach (TCubeHierarchy ch in headers) {
          FCubeEditor.Manager.RemoveHierarchy(this, new TManagerArgs(ch));
        }
        foreach (TRadarListItem AItemItem in items) {
          AItemItem.Invalidate();
        }
      }
    }

    internal TRadarListItem FocusedListItem {
      get {
        return FFocusedListItem;
      }
      // Handlers hear of the change before the field is updated, so they can still read the old
      // item. Both the old and the new items are repainted to move the highlight.
      set {
        if (OnFocusedItemChanged != null) {
          TEventBeforFocusedItemChangedArgs AItemID = new TEventBeforFocusedItemChangedArgs(FFocusedListItem, value);
          OnFocusedItemChanged(this, AItemID);
        }
        TRadarListItem AItemOld = FFocusedListItem;
        TRadarListItem AItemNew = value;
        if (AItemNew != null) {
          CubeEditor.SelectedObject = AItemNew.Data;
        }
        FFocusedListItem = value;
        if (AItemOld != null) {
          AItemOld.Invalidate();
        }
        if (value != null) {
          value.Invalidate();
        }
      }
    }

    internal TCubeTable FactTable {
      get {
        return _FactTable;
      }
    }

    internal TCubeEditor CubeEditor {
      get {
        return FCubeEditor;
      }
      set {
        FCubeEditor = value;
      }
    }

    TOLAPCube FOLAPCube = null;
    GenericDataSet FDataSource;

    public void LoadOLAPCube(TOLAPCube ACube) {
      FOLAPCube = ACube;
      FDataSource = FOLAPCube.fDataSource;
      // A cube without a data source keeps whatever tables are already shown. When Tables is null,
      // the method returns after the layout is suspended and never resumes it.
      if (FDataSource == null) {
        return;
      }
      SuspendLayout();
      foreach (TCubeTable AItemTable in CubeTables) {
        AItemTable.Parent = null;
      }
      CubeTables.Clear();
      FRelationPanel.Parent = null;
      Arrows.Clear();

      TCubeTablePositions AItemWhereToPlaceTables = FOLAPCube.CubeTablePositions;
      if (FDataSource.Tables == null) {
        return;
      }
      foreach (GenericDataTable AItemX in FDataSource.Tables) {
        TCubeTable AItemTable = new TCubeTable(FCubeEditor, this, AItemX);
        FCubeTables.Add(AItemTable);
        Controls.Add(AItemTable);
      }
      foreach (GenericDataRelation AdtRelation in FDataSource.Relations) {
        GenericDataTable AChildDataTable = AdtRelation.ChildTable;
        GenericDataTable AParentDataTable = AdtRelation.ParentTable;
        GenericDataColumn[] AChildDataColumns = AdtRelation.ChildColumns;
        GenericDataColumn[] AParentDataColumns = AdtRelation.ParentColumns;
        TCubeTable AItemChildTable = CubeTables.FindByName(AChildDataTable.TableName);
        TCubeTable AItemParentTable = CubeTables.FindByName(AParentDataTable.TableName);
        if (AItemChildTable == null) {
          continue;
        }
        if (AItemParentTable == null) {
          continue;
        }
        List<TRadarListItem> AItemsChild = new List<TRadarListItem>();
        List<TRadarListItem> AItemsParent = new List<TRadarListItem>();
        foreach(GenericDataColumn AItemDataColumn in AChildDataColumns) {
          TRadarListItem AItemItem = AItemChildTable.FindColumn(AItemDataColumn.ColumnName);
          if (AItemItem == null) {
            continue;
          }
          AItemsChild.Add(AItemItem);
        }
        foreach (GenericDataColumn AItemDataColumn in AParentDataColumns) {
          TRadarListItem AItemItem = AItemParentTable.FindColumn(AItemDataColumn.ColumnName);
          if (AItemItem == null) {
            continue;
          }
          AItemsParent.Add(AItemItem);
        }
        // A relation whose columns are all missing from either table's list is skipped, with no
        // arrow.
        if (AItemsChild.Count == 0) {
          continue;
        }
        if (AItemsParent.Count == 0) {
          continue;
        }
        // A relation becomes one arrow between the first child and the first parent column.
        // Further key columns of a composite key are chained to each other inside their own table
        // by extra arrows, so a two-column key gives three arrows.
        TArrow ALink = new TArrow(FCubeEditor);
        FLinks.AddLink(ALink);
        AItemsChild[0].AddAnchor(ALink.Anchor1);
        AItemsParent[0].AddAnchor(ALink.Anchor2);
        for (int i = 1; i < AItemsChild.Count; i++) {
          ALink = new TArrow(FCubeEditor);
          FLinks.AddLink(ALink);
          AItemsChild[i - 1].AddAnchor(ALink.Anchor1);
          AItemsChild[i].AddAnchor(ALink.Anchor2);
        }
        for (int i = 1; i < AItemsParent.Count; i++) {
          ALink = new TArrow(FCubeEditor);
          FLinks.AddLink(ALink);
          AItemsParent[i - 1].AddAnchor(ALink.Anchor1);
          AItemsParent[i].AddAnchor(ALink.Anchor2);
        }
      }
      // Only the first table whose name matches exactly (ordinal, case-sensitive) is flagged as
      // fact table.
      if (!String.IsNullOrEmpty(FOLAPCube.FactTableName)) {
        foreach (TCubeTable AltCubeTable in CubeTables.List) {
          if (!String.Equals(AltCubeTable.TableName, FOLAPCube.FactTableName)) {
            continue;
          }
          AltCubeTable.ItsFactTable = true;
          break;
        }
      }
      SetTableRoles(CubeTables.List);
      ResumeLayout(false);
      PerformLayout();
      // Each table is sized to its content once and then held at that size, so the automatic
      // layout below sees final widths and heights.
      foreach (TCubeTable AItemTable in CubeTables) {
        AItemTable.AutoSizing(true);
        AItemTable.AutoSizing(false);
      }
      AutoPlaced(AItemWhereToPlaceTables.HandPlaced);
      Invalidate();
    }

    public static void SetTableRoles(IList<TCubeTable> ACubeTables) {
      foreach (TCubeTable ATable in ACubeTables) {
        ATable.ItsRecommeded = false;
        if (ItsTableCanBeFact(ATable)) {
          ATable.ItsRecommeded = true;
        }
      }
    }

    public static void SetOutSidersForFactTable(TCubeTable ATable) {
      ATable.ItsOutSider = false;
      // Kept disabled while the outsider flags are reset and recomputed, and enabled again after
      // the walk even when it stopped early.
      ATable.CubeTables.Enabled = false;
      foreach(TCubeTable ATestedTable in ATable.CubeTables) {
        if (ATestedTable == ATable) {
          continue;
        }
        ATestedTable.ItsOutSider = true;
      }
      List<TCubeTable> ATested = new List<TCubeTable>();
      try {
        // Rows reached from the fact table are marked back as insiders by this walk; every other
        // table stays an outsider. A table with an anchor that has no arrow ends the walk with an
        // exception, which is swallowed here, so tables not reached by then remain outsiders.
        OutsidersExtanted(ATable, ATested);
      } catch (Exception) {
      }
      ATested.Clear();
      ATable.CubeTables.Enabled = true;
    }

    /// <summary>
    /// Walks from a table along child-key to primary-key arrows only, so only parent tables reached
    /// from the fact table count as reachable. ATested stops the recursion on cyclic relations; the
    /// start table is not in it and may be visited again through a cycle.
    /// </summary>
    private static void OutsidersExtanted(TCubeTable a, List<TCubeTable> ATested) {
      foreach (TAnchor AItemAnchor in a.Anchors) {
        TAnchor AItemAnchorThis = AItemAnchor;
        TAnchor AItemAnchorOther = null;
        TArrow AItemLink = a.CubeTables.Arrows.GetArrowByAnchor(AItemAnchor);
        if (AItemLink == null) {
          throw new Exception("Expected link!");
        }
        // An arrow's two anchors are in no fixed order, so the anchor on this table's side is
        // found first and the far end taken as the other.
        if (AItemLink.Anchor1 == AItemAnchorThis) {
          AItemAnchorOther = AItemLink.Anchor2;
        } else {
          AItemAnchorThis = AItemLink.Anchor2;
          AItemAnchorOther = AItemLink.Anchor1;
        }
        // The step goes only from this table's child key to the other table's primary key, never
        // the other way, so tables that refer to the fact table are not made reachable.
        if ((TCommon.PresentParam(AItemAnchorThis.ArrowClose, TArrowClose.eaChildKey)) &&
          (TCommon.PresentParam(AItemAnchorOther.ArrowClose, TArrowClose.eaPrimaryKey))) {
          TCubeTable ATable = AItemAnchorOther._ListItem.CubeTable;
          ATable.ItsOutSider = false;
          if (!ATested.Contains(ATable)) {
            ATested.Add(ATable);
            OutsidersExtanted(ATable, ATested);
          }
        }
      }
    }

    /// <summary>
    /// A table is recommended as a fact table only if it has relation anchors, at least one column
    /// holding a child key, and at least one numeric column. A table whose keyed columns are all on
    /// the primary-key side is a lookup, not a fact.
    /// </summary>
    internal static bool ItsTableCanBeFact(TCubeTable ATable) {
      bool AItsRecommended = ATable.Anchors.Count != 0;
      bool AItsNotChild = true;
      for (int i = 0; i < ATable.RadarList.ItemsCount; i++) {
        TRadarListItem AItem = ATable.RadarList.Item(i);
        if (!AItem.ArrowPresent) {
          continue;
        }
        if (AItem.ArrowClosePresent(TArrowClose.eaChildKey)) {
          AItsNotChild = false;
          break;
        }
      }
      // A table with no anchors is already false from the first rule; this drops tables that take
      // part in relations but only as a parent.
      if (AItsNotChild) {
        if (ATable.Anchors.Count > 0) {
          AItsRecommended = false;
        }
      }

      int NumCount = 0;
      foreach(GenericDataColumn AItemDataColumn in ATable.DataTable.Columns) {
        if (Info.IsNumeric(AItemDataColumn.DataType)) { 
          NumCount ++;
        }
      }
      if(NumCount == 0) {
        AItsRecommended = false;
      }
      return AItsRecommended;
    }
    internal void AutoPlaced(bool AutoPlace) {
      int MaxH = 26;
      int MaxB = 5;
      SuspendLayout();
      TCubeTablePositions ATablesPositions = FOLAPCube.CubeTablePositions;
      foreach (TCubeTable AItemTable in FCubeTables) {
        AItemTable.SuspendLayout();
      }
      // Hand-placed layouts keep saved positions. Tables with no saved position are lined up along
      // the top at y = 5, starting at x = 26 with a 26-pixel gap; for example widths 100 and 120
      // land at x = 26 and x = 152.
      if (ATablesPositions.HandPlaced) {
        foreach (TCubeTable AItemTable in FCubeTables) {
          if (ATablesPositions.Contain(AItemTable.TableName)) {
            AItemTable.Location = ATablesPositions.Location(AItemTable.TableName);
          } else {
            AItemTable.Location = new Point(MaxH, 5);
            MaxH += (AItemTable.Width + 26);
          }
        }
      } else {
        // Tables are stacked downward 10 pixels apart. When the next table would come within 10
        // pixels of the panel bottom, a new column starts at the top, 24 pixels right of the table
        // that opened the previous column. That column's own width decides the next offset, so a
        // wider table lower in a column may overlap the next one.
        foreach (TCubeTable AItemTable in FCubeTables) {
          if ((MaxB + 10) > (Height - AItemTable.Height)) {
            MaxB = 5;
            AItemTable.Left = MaxH;
            MaxH = AItemTable.Right + 24;
          }
          AItemTable.Left = MaxH;
          AItemTable.Top = MaxB + 10;
          MaxB = AItemTable.Bottom;
        }
      }
      ResumeLayout(false);
      foreach (TCubeTable AItemTable in FCubeTables) {
        AItemTable.ResumeLayout(false);
      }
      Refresh();
    }

    internal void RefreshTables(bool AOnlyIfChnged) {
      foreach (TCubeTable AltCubeTable in CubeTables) {
        AltCubeTable.RefreshItemsData(AOnlyIfChnged);
      }
    }

    internal void RefreshTableByName(string ATableName) {
      foreach (TCubeTable AltCubeTable in CubeTables) {
        if (AltCubeTable.TableName == ATableName) {
          AltCubeTable.RefreshItemsData(false);
        }
      }
    }

    /// <summary>
    /// The background is filled first and the arrows drawn over it. Tables are child controls and
    /// so are painted above the arrows.
    /// </summary>
    private void _Paint(object sender, PaintEventArgs e) {
      Graphics g = e.Graphics;
      Rectangle rFill = new Rectangle(0, 0, Width, Height);
      g.FillRectangle(Brushes.Gray, rFill);
      g.SmoothingMode = SmoothingMode.HighQuality;
      foreach (TArrow AItemArrow in Arrows) {
        AItemArrow.Draw(g);
      }
      g.SmoothingMode = SmoothingMode.Default;
    }

    internal TArrowCollection Arrows {
      get {
        return FLinks;
      }
    }

    internal TTablesCollection CubeTables {
      get {
        return FCubeTables;
      }
    }

    private void _MouseDown(object sender, MouseEventArgs e) {
      if (e.Button == MouseButtons.Left) {
        if (FMousePlace != TMousePlace.mpNone) {
          FMouseStart = e.Location;
        }
      }
      TRadarListItem AItemOld = FocusedListItem;
      FocusedListItem = null;
      if(AItemOld != null)
        AItemOld.Refresh();
      CubeEditor.SelectedObject = null;
      Focus();
    }
    TMousePlace FMousePlace = TMousePlace.mpNone;
    Point FMouseStart;

    private void _MouseUp(object sender, MouseEventArgs e) {
      FMousePlace = TMousePlace.mpNone;
    }

    /// <summary>
    /// Table positions are refreshed after a scroll so anchors and arrows follow the scrolled
    /// tables.
    /// </summary>
    private void _Scroll(object sender, ScrollEventArgs e) {
      foreach (TCubeTable AltCubeTable in CubeTables) {
        AltCubeTable.RefreshLocation();
      }
    }

    internal TRadarListItem FindByData(object OldSelection) {
      foreach (TCubeTable AltCubeTable in FCubeTables) {
        TRadarListItem AItem = null;
        // A child control that is not a TRadarListItem gives null and throws at the Data check.
        foreach (Control ctrl in AltCubeTable.RadarList.Controls) {
          AItem = ctrl as TRadarListItem;
          if (AItem.Data == OldSelection) {
            return AItem;
          }
        }
      }
      return null;
    }

    IEnumerator<TCubeTable> IEnumerable<TCubeTable>.GetEnumerator() {
      return FCubeTables.GetEnumerator();
    }

    IEnumerator IEnumerable.GetEnumerator() {
      return FCubeTables.GetEnumerator();
    }

    private void _InitializeComponent() {
      SuspendLayout();
      //
      // TCubeTables
      //
      Name = "TCubeTables";
      Size = new Size(254, 280);
      Paint += new PaintEventHandler(_Paint);
      ResumeLayout(false);
    }

    internal int Count {
      get {
        return FCubeTables.Count();
      }
    }
  }
#endif

}
