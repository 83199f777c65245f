/*
 * Shows a cube-structure tree with an optional quick-search strip, and lists the hierarchies
 * placed on one pivot axis. The tree panel wraps a TTreeCubeView and keeps its size matched to
 * whatever control is its parent. Mouse presses on the tree record the node and the start point,
 * which the drag path and the right-click context menu use; mouse moves hand the panel to
 * Manager.DoDrag. The search strip is added or removed according to the grid's TreeQuickSearch
 * setting, and typing in it refills the tree. The hierarchy list rebuilds its items from the
 * grid's column, row or page axis whenever the grid raises update, filter, pivot or active-change
 * events.
 */
namespace SydeMex.WinForms
{
  using System;
  using System.Collections;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Data;
  using System.Drawing;
  using System.Windows.Forms;
  using SydeMex.Common;

  /// <summary>
  /// Acts as drag container, drag source and drag item at once: GetData and Sender both return this
  /// same instance, and the dragged payload is the Tag of the node recorded at mouse down.
  /// </summary>
  internal class TAPTree : TAPChildOfAdvancedPanel, IAPDragContainer, IAPDrag, IAPDragItem
  {

    public TAPTree()
    {
      this.Disposed += new EventHandler(FAPTreeDisposed);
      this.ParentChanged += new System.EventHandler(TAPTree_ParentChanged);
    }

    /// <summary>
    /// Holds the action that unsubscribes Parent_Layout from the parent it was attached to, so only
    /// one parent's Layout event is followed at a time.
    /// </summary>
    Action FLayoutEvent = null;

    void TAPTree_ParentChanged(object sender, EventArgs e)
    {
      if (Parent != null)
      {
        // Detaches from the previous parent before hooking the new one; without this a former
        // parent would keep resizing this panel.
        if (FLayoutEvent != null)
          FLayoutEvent();

        // The parent is captured in a local so the closure later detaches from the control it
        // subscribed to, not from whatever Parent is by then.
        Control LastParent = Parent;
        Parent.Layout += new System.Windows.Forms.LayoutEventHandler(this.Parent_Layout);
        FLayoutEvent = delegate()
        {
          // Removing a freshly built delegate works because delegates compare equal by target and
          // method.
          LastParent.Layout -= new System.Windows.Forms.LayoutEventHandler(this.Parent_Layout);
          LastParent = null;
        };
      }
    }

    protected virtual void Parent_Layout(object sender, LayoutEventArgs e)
    {
      // Once the grid reports IsDisposed2, parent layouts are ignored.
      if (Grid != null && Grid.IsDisposed2)
        return;

      // Only bounds changes of the parent are copied: a parent resized to 300 by 200 makes this
      // panel 300 by 200, with the two size changes done inside one suspended layout.
      if (e.AffectedProperty == "Bounds")
      {
        Rectangle LBounds = (sender as Control).Bounds;
        SuspendLayout();
        Width = LBounds.Width;
        Height = LBounds.Height;
        ResumeLayout();
      }
    }

    void FAPTreeDisposed(object sender, EventArgs e)
    {
      this.Disposed -= new EventHandler(FAPTreeDisposed);
      // Runs the stored unsubscribe so the parent no longer calls into a disposed panel.
      if (FLayoutEvent != null)
        FLayoutEvent();
      FLayoutEvent = null;
      FDragedTreeCubeViewNode = null;
      Button1 = null;
      Label1 = null;
      FDragedTreeCubeViewNode = null;
      TextBox1 = null;
      // Init(null) is called while FTree is still set, because Init passes the grid on to FTree
      // and reapplies the search-strip setting.
      Init(null);
      if (FTree != null)
      {
        // The tree is detached, its mouse handlers and grid link are cleared, and only then is it
        // disposed if that has not happened already.
        FTree.Parent = null;
        FTree.MouseMove -= FTree_MouseMove;
        FTree.MouseDown -= FTree_MouseDown;
        FTree.Grid = null;
        if (!FTree.IsDisposed)
          FTree.Dispose();
      }
      FTree = null;
    }


    #region Tree

    private TTreeCubeView FTree;
    private TPanelTransparent FTreePanel;
    System.Windows.Forms.Label Label1;
    System.Windows.Forms.Button Button1;
    System.Windows.Forms.TextBox TextBox1;
    /// <summary>
    /// Point of the last left-button press in tree coordinates; mouse moves compare against it to
    /// decide whether a drag has begun.
    /// </summary>
    Point FStartDragnDrop = Point.Empty;
    internal TreeView Tree
    {
      [System.Diagnostics.DebuggerStepThrough]
      get { return FTree; }
    }


    /// <summary>
    /// Removes the mouse handlers, which turns off both drag start and the context menu for the
    /// tree; nothing in this file adds them back.
    /// </summary>
    internal void DisableGridFunction()
    {
      FTree.MouseMove -= FTree_MouseMove;
      FTree.MouseDown -= FTree_MouseDown;
    }

    protected override void Init()
    {
      base.Init();
      this.Padding = new Padding(1, 1, 1, 2);
      FTree = new TTreeCubeView();
      FTree.Dock = System.Windows.Forms.DockStyle.Fill;
      FTree.MouseMove += new MouseEventHandler(FTree_MouseMove);
      FTree.MouseDown += new MouseEventHandler(FTree_MouseDown);
      // The tree fills the panel and takes the drops (AllowDrop): they are the panel's.
      FTree.DragOver += (s, e) => DoDragOver(e);
      FTree.DragDrop += (s, e) => DoDragDrop(e);
      // Checkboxes follow the grid option only if a grid is already set when the controls are
      // built.
      if (Grid != null)
        FTree.CheckBoxes = Grid.ShowCubeStructureTreeCheckBoxes;

      TPanelTransparent LpanelTransparent = new TPanelTransparent();
      LpanelTransparent.Parent = this;
      LpanelTransparent.Dock = System.Windows.Forms.DockStyle.Fill;
      // The tree sits inside a fill-docked transparent panel rather than directly on this panel.
      FTree.Parent = LpanelTransparent;
      FTree.Dock = System.Windows.Forms.DockStyle.Fill;
      FTreePanel = new TPanelTransparent();
      FTreePanel.SuspendLayout();
      FTreePanel.Dock = System.Windows.Forms.DockStyle.Top;
      // Top-docked and AutoSize, so the strip's height follows its child controls; their positions
      // are set by hand in FTreePanel_Layout.
      FTreePanel.AutoSize = true;
      FTreePanel.Layout += new System.Windows.Forms.LayoutEventHandler(this.FTreePanel_Layout);

      Label1 = new System.Windows.Forms.Label();
      Label1.AutoSize = true;
      Label1.Text = RadarUtils.GetResStr("rep_Search");
      Label1.Name = "Label1";

      Button1 = new System.Windows.Forms.Button();
      Button1.AutoSize = true;
      Button1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
      Button1.Text = RadarUtils.GetResStr("rep_Clear");
      Button1.Click += new System.EventHandler(Button1_Click);
      Button1.Enabled = false;
      Button1.Name = "Button1";

      TextBox1 = new System.Windows.Forms.TextBox();
      TextBox1.TextChanged += new System.EventHandler(TextBox1_TextChanged);
      TextBox1.Name = "TextBox1";
      TextBox1.Text = String.Empty;
      Button1.BringToFront();
      System.Windows.Forms.ToolTip toolTip1 = new System.Windows.Forms.ToolTip();
      toolTip1.SetToolTip(TextBox1, RadarUtils.GetResStr("rep_QuickSearch"));

      Label1.Parent = FTreePanel;
      Button1.Parent = FTreePanel;
      TextBox1.Parent = FTreePanel;
      FTreePanel.Parent = this;

      FTreePanel.ResumeLayout();
    }

    /// <summary>
    /// Places the label 2 units from the left and the button 2 units from the right, both centred
    /// vertically, with the text box in between; for example, a width of 300, button 60, label 50
    /// and horizontal margin 6 gives a text box 184 wide that starts at the label's right edge.
    /// </summary>
    void FTreePanel_Layout(object sender, LayoutEventArgs e)
    {
      Size LsizeText = TextRenderer.MeasureText(Label1.Text, Label1.Font);
      Label1.Left = 2;
      Label1.Top = ((FTreePanel.Height - Label1.Height) / 2);

      Size LsizeButton1 = TextRenderer.MeasureText(Button1.Text, Button1.Font);
      Button1.Left = FTreePanel.Width - Button1.Width - 2;
      Button1.Top = ((FTreePanel.Height - Button1.Height) / 2);

      TextBox1.Left = Label1.Right;
      TextBox1.Top = (FTreePanel.Height - TextBox1.Height) / 2;
      TextBox1.Width = FTreePanel.Width - Button1.Width - Label1.Width - FTreePanel.Margin.Horizontal;
    }

    /// <summary>
    /// Each change of the text refills the tree using that text, and the Clear button is enabled
    /// only while there is text.
    /// </summary>
    void TextBox1_TextChanged(object sender, EventArgs e)
    {
      FTree.ReFillTree(TextBox1.Text);
      Button1.Enabled = !String.IsNullOrEmpty(TextBox1.Text);
    }

    void Button1_Click(object sender, EventArgs e)
    {
      // Emptying the text raises TextChanged, which refills the tree with an empty search string.
      TextBox1.Text = String.Empty;
      Button1.Enabled = !String.IsNullOrEmpty(TextBox1.Text);
    }

    void FTree_MouseDown(object sender, MouseEventArgs e)
    {
      // The node is recorded for every button, so it serves both as the drag payload and as the
      // subject of the context menu.
      FDragedTreeCubeViewNode = FTree.CurrentNode as TTreeCubeViewNode;
      if (e.Button == System.Windows.Forms.MouseButtons.Left)
      {
        FStartDragnDrop = e.Location;
      }

      // A right click builds a menu from the grid's factory, lets PivotManager add hierarchy
      // entries for this item, and passes it through GetPopupMenu so grid handlers can change it;
      // it is shown only if at least one item remains.
      if(e.Button == System.Windows.Forms.MouseButtons.Right)
      {
        TTreeCubeView tv = sender as TTreeCubeView;
        if (tv != null && tv.WithoutContextMenu)
          return;

        ContextMenuStrip LContextMenu = Grid.InstanceFabrica.GetContextMenu();
        IAPDragItem LDragItem = this;
        Grid.PivotManager.FillContextMenuForHierarchy(LContextMenu, LDragItem);

        TEventPopupMenuArgs LEventPopupMenu = new TEventPopupMenuArgs(Grid, LContextMenu, null, LDragItem.Data);
        Grid.GetPopupMenu(LEventPopupMenu);
        LEventPopupMenu.Dispose();

        if(LContextMenu.Items.Count > 0)
          LContextMenu.Show(Control.MousePosition);
      }
    }


    void FTree_MouseMove(object sender, MouseEventArgs e)
    {
     
      if (e.Button == System.Windows.Forms.MouseButtons.Left)
      {
        // With the left button held, a drag is allowed only when TCommon.Distance from the press
        // point is more than 2; DoDrag is called only when the tree allows drops and a Manager
        // exists.
        FDragAvaliable = TCommon.Distance(e.Location, FStartDragnDrop) > 2;
        if (FTree.AllowDrop && Manager != null)
          Manager.DoDrag(this);
      }
      // The flag is true only during the DoDrag call above; after every move both the flag and the
      // start point are reset.
      FDragAvaliable = false;
      FStartDragnDrop = Point.Empty;
    }
    #endregion Tree

    #region TAPChildOfAdvancedPanel
    public override void Init(TOLAPControlGeneral AGrid)
    {
      // Unsubscribes from the old grid before base.Init can replace it.
      if (Grid != null)
        Grid.OLAPPivotAppearanceGeneral.FilterTreePanelChange -= Grid_FilterTreePanelChange;

      base.Init(AGrid);

      FTree.Init(AGrid);

      if (Grid != null)
      {
        // Remove-then-add keeps a single subscription even when the same grid is passed again.
        Grid.OLAPPivotAppearanceGeneral.FilterTreePanelChange -= Grid_FilterTreePanelChange;
        Grid.OLAPPivotAppearanceGeneral.FilterTreePanelChange += Grid_FilterTreePanelChange;
      }
      // Applies the current quick-search setting at once instead of waiting for the next change
      // event.
      Grid_FilterTreePanelChange(this, EventArgs.Empty);
    }

    void Grid_FilterTreePanelChange(object sender, EventArgs e)
    {
      // The search strip is attached only when a grid exists and its TreeQuickSearch is on; in
      // every other case it is removed.
      if (Grid != null && Grid.OLAPPivotAppearanceGeneral.TreeQuickSearch)
      {
        FTreePanel.Parent = this;
      }
      else
      {
        FTreePanel.Parent = null;
      }
    }

    public override ISettings Settings 
      { 
        // Returns null while no grid is set.
        get { return Grid == null ? null : Grid.OLAPPivotAppearanceGeneral.PivotTree;} 
      }
    
    #endregion

    #region IAPDrag Members
    TPivotPanelType IAPDrag.PanelType { get { return TPivotPanelType.pptTree; } }


    bool IAPDragItem.DragAvaliable { [System.Diagnostics.DebuggerStepThrough]get { return DragAvaliable; } }

    bool FDragAvaliable = false;
    public bool DragAvaliable { [System.Diagnostics.DebuggerStepThrough]get { return FDragAvaliable; } }

    object IAPDragItem.Data 
    {
      get {
        // The payload is the Tag of the node recorded at mouse down, or null if no node was
        // recorded.
        return FDragedTreeCubeViewNode == null ? null : FDragedTreeCubeViewNode.Tag;
      }
    }
    #endregion IDragAvaliable Members

    #region IAPDragContainer Members

    System.Windows.Forms.DragDropEffects IAPDragItem.DoDragDrop(object data, DragDropEffects allowedEffects)
    {
      // Forwards to Control.DoDragDrop on this panel, so the drag operation is started from the
      // panel and not from the tree.
      return DoDragDrop(data, allowedEffects);
    }

    internal void DoDragOver(DragEventArgs drgevent)
    {
      base.OnDragOver(drgevent);
    }

    internal void DoDragDrop(DragEventArgs drgevent)
    {
      base.OnDragDrop(drgevent);
    }

    /// <summary>
    /// Drag events that reach the panel itself run the base handling first and are then passed to
    /// the tree.
    /// </summary>
    protected override void OnDragOver(System.Windows.Forms.DragEventArgs drgevent)
    {
      base.OnDragOver(drgevent);
      FTree.DoDragOver(drgevent);
    }

    protected override void OnDragDrop(System.Windows.Forms.DragEventArgs drgevent)
    {
      base.OnDragDrop(drgevent);
      FTree.DoDragDrop(drgevent);
    }

    /// <summary>
    /// The node the mouse last went down on: the one a drag from the tree carries and the context
    /// menu is for (under Mono the tree sees a mouse move at the drop point before the drop).
    /// </summary>
    TTreeCubeViewNode FDragedTreeCubeViewNode = null;
    /// <summary>
    /// The container itself is returned as the drag item.
    /// </summary>
    IAPDragItem IAPDragContainer.GetData(Point ALocation)
    {
      return this;
    }

    IAPContainer IAPDrag.Sender { get { return this; } }
    #endregion
    internal void Clear()
    {
      FTree.Nodes.Clear();
    }

    internal bool IsLevelsShow
    {
      get { return FTree.IsLevelsShow; }
      set { FTree.IsLevelsShow = value; }
    }
  }

  internal abstract class TAPSIMPLEListControls<T> : TAPSIMPLEList
    where T : IAPContainer
  {
    public TAPSIMPLEListControls()
    { }
    public TAPSIMPLEListControls(TPivotPanelType AList, TPivotPanelType AItem)
      : base(AList, AItem)
    {
      // Sets a uniform padding of 5 on every side.
      Padding = new Padding(5);
    }

    internal override void Clear()
    {
      base.Clear();
      // Besides the base clearing, every child control is removed.
      Controls.Clear();
    }

    #region Scrolling
    protected override void OnPaint(PaintEventArgs e)
    {
      // APControls is copied aside and emptied, so base.OnPaint sees no containers; the same items
      // are put back afterwards in their original order.
      IAPContainer[] ARRAY = new IAPContainer[APControls.Count];
      APControls.CopyTo(ARRAY);
      APControls.Clear();
      base.OnPaint(e);
      APControls.AddRange(ARRAY);
    }
    #endregion Scrolling 
  }

  internal class TAPSIMPLEListHier : TAPSIMPLEList<THierarchy, TAxesLayout>
  {
    protected override void Close()
    {
      base.Close();
    }
    #region Constructors
    public TAPSIMPLEListHier()
      : base()
    { }
    /// <summary>
    /// The same panel type is used for the list and for its items.
    /// </summary>
    public TAPSIMPLEListHier(TPivotPanelType AList)
      : base(AList, AList)
    { }
    #endregion Constructors
    public override void Init(TOLAPControlGeneral AGrid)
    {
      // Clearing before base.Init keeps items built for a previous grid from remaining in the
      // list.
      Clear();
      base.Init(AGrid);
    }

    protected override void Grid_OnGridEvent(object Sender, TGridEventArgs e)
    {
      switch (e.EventType)
      {
        // End of an update or a filter action always rebuilds the list from the axis that matches
        // ListType, then repaints and re-evaluates which items are enabled.
        case TGridEventType.geEndUpdate:
        case TGridEventType.geFilterAction:
          Clear();
          switch (ListType)
          {
            case TPivotPanelType.pptCol:
              AddItemsFrom(Grid.AxesLayout.fColumnAxis, Grid.AxesLayout);
              break;
            case TPivotPanelType.pptRow:
              AddItemsFrom(Grid.AxesLayout.fRowAxis, Grid.AxesLayout);
              break;
            case TPivotPanelType.pptPage:
              // The page axis is read from Grid.FLayout, while columns and rows come from
              // Grid.AxesLayout.
              AddItemsFrom(Grid.FLayout.fPageAxis, Grid.FLayout);
              break;
            default:
              break;
          }
          Invalidate();  
          DefineEnabledable(Manager);
          NeedToReLayout = true;
          Refresh();
          break;
        // A pivot action or active change clears the list and marks it for relayout; while the
        // grid is updating, the list stays empty until geEndUpdate rebuilds it.
        case TGridEventType.gePivotAction:
        case TGridEventType.geActiveChanged:
          Clear();
          NeedToReLayout = true;
          if (!Grid.IsUpdating)
          {
            switch (ListType)
            {
              case TPivotPanelType.pptCol:
                AddItemsFrom(Grid.AxesLayout.fColumnAxis, Grid.AxesLayout);
                break;
              case TPivotPanelType.pptRow:
                AddItemsFrom(Grid.AxesLayout.fRowAxis, Grid.AxesLayout);
                break;
              case TPivotPanelType.pptPage:
                AddItemsFrom(Grid.FLayout.fPageAxis, Grid.FLayout);
                break;
              default:
                break;
            }
            Invalidate();
            Refresh();
            NeedToReLayout = false;
          }
          break;
        default:
          break;
      }
      // The base handler runs for every event, after any rebuild done here.
      base.Grid_OnGridEvent(Sender, e);      
    }
    
    public override ISettings Settings
    { 
      get 
      {
        // Column, row and page lists all use PivotList; any other panel type falls back to the
        // base settings.
        switch (((IAPDrag)this).PanelType)
        {
          case TPivotPanelType.pptCol:
            return Grid.OLAPPivotAppearanceGeneral.PivotList;
          case TPivotPanelType.pptRow:
            return Grid.OLAPPivotAppearanceGeneral.PivotList;
          case TPivotPanelType.pptPage:
            return Grid.OLAPPivotAppearanceGeneral.PivotList;
          default:
            return base.Settings;
        }
      } 
    }


    protected override IAPContainer CreateItem(TAPSIMPLEList AList, TDrawDataChangeAbleAdvanced ADDC, THierarchy AElement)
    {
      // Each hierarchy becomes a TAPSIMPLEListHierItem owned by this list.
      return new TAPSIMPLEListHierItem(this, ADDC, AElement);
    }

    internal override void AddItemsFrom(IEnumerable<THierarchy> list, TAxesLayout AData)
    {
      // All additions are bracketed by BeginLayout and EndLayout, even in modes that add nothing.
      BeginLayout();
      switch (Grid.CellsetMode)
      {
        case TCellsetMode.cmGrid:
          TrsMeasurePos LPos = TCommonWF.GetMeasurePos(Grid);
          // Since && binds tighter than ||, the test reads as two pairs: measures come first on
          // rows, or first on columns, for the matching list.
          if (LPos == TrsMeasurePos.mpRowFirst && ListType == TPivotPanelType.pptRow ||
            LPos == TrsMeasurePos.mpColFirst && ListType == TPivotPanelType.pptCol)
          {
            AddMeasures();
          }

          base.AddItemsFrom(list, AData);

          // With mpRowLast on a row list, the hierarchies come first and the measures item
          // follows; a column list gets no measures item in that case.
          if (LPos == TrsMeasurePos.mpRowLast && ListType == TPivotPanelType.pptRow ||
              LPos == TrsMeasurePos.mpColLast && ListType == TPivotPanelType.pptCol)
          {
            AddMeasures();
          }
          break;
        case TCellsetMode.cmChart:
          base.AddItemsFrom(list, AData);
          // In chart mode only the column list adds an item for fXAxisMeasure, placed after its
          // hierarchies, and only when that measure is set.
          if (ListType == TPivotPanelType.pptCol)
            if (Grid.FLayout.fXAxisMeasure != null)
            {
              TDrawDataChangeAbleAdvanced LSettings = new TDrawDataChangeAbleAdvanced(Grid.OLAPPivotAppearanceGeneral[TPivotElement.PivotMeasureItem]);
              TDescription LDescription = new TDescription(RadarUtils.GetResStr("rsMeasures"));
              IAPContainer LItem = new TAPSIMPLEListMeasItem(this, LSettings, Grid.FLayout.fXAxisMeasure);
              LItem.Init(Grid);
              Add(LItem);
            }
          break;
        default:
          break;
      }

      EndLayout();
    }

    /// <summary>
    /// Adds one placeholder item titled with the "rsMeasures" resource and styled with the
    /// PivotMeasurePosition appearance; it is initialised with the grid before it is added.
    /// </summary>
    private void AddMeasures()
    {
      TDrawDataChangeAbleAdvanced LSettings = new TDrawDataChangeAbleAdvanced(Grid.OLAPPivotAppearanceGeneral[TPivotElement.PivotMeasurePosition]);
      TDescription LDescription = new TDescription(RadarUtils.GetResStr("rsMeasures"));
      IAPContainer LItem = new TAPSIMPLEListMeasurePosItem(this, LSettings, LDescription);
      LItem.Init(Grid);
      Add(LItem);
    }

    internal override ContextMenuStrip FillContextMenu(IAPContainer AItem)
    {
      ContextMenuStrip LResult = base.FillContextMenu(AItem);

      // If AItem does not implement IAPDragItem, null is passed to FillContextMenuForHierarchy.
      IAPDragItem LDragItem = AItem as IAPDragItem;
      Grid.PivotManager.FillContextMenuForHierarchy(LResult, LDragItem);

      return LResult;
    }
    #region TDescription
    /// <summary>
    /// Returns the same text as DisplayName, Description and UniqueName.
    /// </summary>
    internal class TDescription : IDescriptionable
    {
      string Name;
      public TDescription(string AText) { Name = AText; }

      public string DisplayName { get { return Name; } }

      public string Description { get { return Name; } }

      public string UniqueName { get { return Name; } }
    }
    #endregion 
  }
}
