/*
 * A WinForms tool strip binds to one grid control and exposes its standard commands: connecting,
 * loading and saving state, export, print and preview, copy, undo and redo, layout toggling, panel
 * visibility, zoom, palettes, skins and analysis views. Assigning Grid drives everything. It
 * unhooks the previous grid, subscribes to the new grid's events, rebuilds the dynamic menus and
 * recomputes which items are enabled and visible. Grid events and property notifications rerun
 * that check, and the check waits until the grid's dock panel exists. Every command handler runs
 * OnBeforeClick, lets the grid take the click through OnClickToolboxButtonInner, falls back to a
 * default action, and runs OnAfterClick in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Security.Permissions;

using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using SydeMex.Common;
using SydeMex.WinForms.Analysis;

namespace SydeMex.WinForms
{
  /// <summary>
  /// Designer metadata: Grid is the default property in the property grid, and the toolbox icon is
  /// the embedded bitmap named here.
  /// </summary>
  [DefaultProperty("Grid")]
  [ToolboxBitmap(typeof(TToolbox), "toolbox.bmp")]
  [Description("Tool panel with buttons for launching a standard set of Grid actions.")]
  public class TToolbox : ToolStrip
  {
    internal bool IsInnerToolBoxUsing = false;
    /// <summary>
    /// Backing field for Grid; assign through the Grid setter so that event subscriptions are added
    /// and removed in pairs.
    /// </summary>
    internal TOLAPControlGeneral _Grid;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public TToolbox()
      : base()
    {
      // InitializeComponent must run first because CheckAllowedButtons and DoDispose touch the
      // items it creates. Grid is still null here, so CheckAllowedButtons returns at once and real
      // states are computed when a grid is assigned.
      InitializeComponent();
      CheckAllowedButtons();
      // Disposed is raised from the base Dispose call at the end of the Dispose override, so
      // DoDispose runs after that override has already unbound the grid.
      Disposed += new EventHandler(DoDispose);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnParentChanged(EventArgs e)
    {
      base.OnParentChanged(e);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void DoDispose(object sender, EventArgs e)
    {
      // Drops the grid subscriptions that would otherwise keep calling into this disposed strip.
      if (_Grid != null)
      {
        _Grid.OnDockContentVisibleChange -= VisibleChanged;
        _Grid.PropertyNameChanged -= Grid_PropertyNameChanged;
      }
      // Clears the skin and palette menu handlers and unbinds the grid.
      XDisposed(sender, e);
      Grid = null;
      // The export object is detached from its grid before being disposed.
      if (exportB != null)
      {
        exportB.Grid = null;
        exportB.Dispose();
        exportB = null;
      }

      // Removes each click handler wired in InitializeComponent, using the same pairings, such as
      // Connect with LoadStateClick and LoadState with ConnectButtonClick.
      Connect.Click -= LoadStateClick;
      LoadState.Click -= ConnectButtonClick;
      saveGroup.Click -= SaveStateClick;
      SavePivot.Click -= SaveStateClick;
      SavePivotAndData.Click -= SaveStateClick;
      SaveData.Click -= SaveStateClick;
      SaveAppearance.Click -= SaveStateClick;
      saveAll.Click -= SaveStateClick;

      Print.Click -= PrintBClick;
      btnCopy.Click -= BtnCopyClick;

      Undo.Click -= UndoClick;
      Redo.Click -= RedoClick;
      TogglePivot.Click -= TogglePivotClick;

      PanelsAllAreasVisible.Click -= PanelsAllAreasVisibleClick;
      PanelsPivotAreaVisible.Click -= PanelsPivotAreaVisibleClick;
      PanelsDataAreaVisible.Click -= PanelsDataAreaVisibleClick;
      ResetPanels.Click -= ResetPanelsClick;
      PreviewB.Click -= PreviewBClick;
      ZoomButton.Click -= ZoomButtonClick;
      ResetZoomButton.Click -= ResetZoomClick;
      ZoomInButton.Click -= ZoomInClick;
      ZoomOutButton.Click -= ZoomOutClick;

      PerformLayout();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public TToolbox(TOLAPControlGeneral grid)
      : this()
    {
      // this() has already built the items, so the setter can fill menus and set button states on
      // them.
      Grid = grid;
    }

    /// <summary>
    /// Gets or sets the grid.
    /// </summary>
    /// <value>The grid.</value>
    public TOLAPControlGeneral Grid
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return _Grid;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
        // Reassigning the current grid only refreshes button states; it skips re-subscribing, so
        // handlers are never attached twice.
        if (value == _Grid)
        {
          if (!this.IsDisposed)
          {
            CheckAllowedButtons();
          }
          return;
        }
        // A disposed toolbox, or a grid disposed by either flag, is treated as null, so assigning
        // a dead grid simply unbinds the current one.
        if ((this.IsDisposed) || ((value != null) && ((value.IsDisposed2) || (value.IsDisposed))))
        {
          value = null;
        }
        if (_Grid != null)
        {
          // exportB was taken from the old grid's OLAPExport, so it is dropped here rather than
          // disposed.
          exportB = null;
          // Trims ZoomGroup's drop-down by removing every item after the first separator found.
          // For example, [A, B, C, D, Sep, X, Y] becomes [A, B, C, D, Sep]. With no separator,
          // nothing is removed.
          for (int i = 0; i < ZoomGroup.DropDownItems.Count; i++)
          {
            if (ZoomGroup.DropDownItems[i] is ToolStripSeparator)
            {
              for (int j = ZoomGroup.DropDownItems.Count - 1; j > i; j--)
              {
                ZoomGroup.DropDownItems.RemoveAt(j);
              }
            }
          }

          // Handlers are removed only from a live grid; a grid that is being disposed reaches here
          // through XDisposed.
          if (!_Grid.IsDisposed)
          {
            _Grid.Disposed -= new EventHandler(XDisposed);
            _Grid.OnGridEvent -= new EventHandler<TGridEventArgs>(GridEvent);
            _Grid.OnDockContentVisibleChange -= VisibleChanged;
            _Grid.PropertyNameChanged -= Grid_PropertyNameChanged;
            // _Grid is cleared before SetOLAPToolStrip(null), so the toolbox no longer counts as
            // bound while the old grid releases it.
            var oldGrid = _Grid;
            _Grid = null;
            oldGrid.SetOLAPToolStrip(null);
          }
        }
        // Past this point the strip is bound to the new grid, or to none.
        _Grid = value;
        if (this.Grid != null)
        {
          // The grid registers this strip as its OLAP tool strip here only in DashMDI mode;
          // otherwise EmbendToGrid relies on registration done elsewhere.
          if (_Grid.IsDashMDI)
          {
            _Grid.SetOLAPToolStrip(this);
          }
          // These four subscriptions are the ones removed above when the grid changes, and in
          // DoDispose.
          _Grid.OnGridEvent += new EventHandler<TGridEventArgs>(GridEvent);
          _Grid.Disposed += new EventHandler(XDisposed);
          _Grid.OnDockContentVisibleChange += VisibleChanged;
          _Grid.PropertyNameChanged += new PropertyChangedEventHandler(Grid_PropertyNameChanged);
          // Stale dock-panel visibility items and their handlers are discarded, then the grid
          // repopulates them into ZoomGroup.
          if (_Grid.ItemsDockPanelsVisiblity != null)
          {
            TCommonWF.ClearEventsHandlers(_Grid.ItemsDockPanelsVisiblity.Values);
            _Grid.ItemsDockPanelsVisiblity.Clear();
            _Grid.FillToolBoxSinglePanel(ZoomGroup);
          }
          // Export, skin, MDI and analysis menus are rebuilt for the new grid each time it
          // changes.
          RepB.Image = TCommonWF.GetResBitmap("e_bmp");
          RepB.ToolTipText = RadarUtils.GetResStr("toolbox_Export_ExportDataTo");
          paletteMenu.Image = TCommonWF.GetResBitmap("pallete");
          // From here on, export, print and preview all act on the grid's own export object.
          exportB = _Grid.OLAPExport;
          AssignExportMenu();
          FillSkinsMenu(SetSkins);
          FillMDIMenu();
          AssignAnalysisMenu();
        }
        // Button states are refreshed before the grid is asked to refresh its toolboxes.
        if (!this.IsDisposed)
        {
          CheckAllowedButtons();
        }
        if (this.Grid != null)
          this.Grid.RefreshToolboxes();
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void Grid_PropertyNameChanged(object sender, PropertyChangedEventArgs e)
    {
      // A notification that arrives after disposal makes the handler unsubscribe itself from the
      // sender, and the change is ignored.
      if (this.IsDisposed)
      {
        (sender as TOLAPAnalysis).PropertyNameChanged -=
          new PropertyChangedEventHandler(Grid_PropertyNameChanged);
        return;
      }
      // A change to the allowed export formats rebuilds the export drop-down so it lists only
      // those formats.
      if (e.PropertyName == "AllowedConvertType")
      {
        AssignExportMenu();
      }
      // The new-document button is shown only in MDI document mode. This cast assumes the bound
      // grid is a TOLAPAnalysis.
      if (e.PropertyName == "OLAPDocumentMode")
      {
        newOLAPDoc.Visible = ((TOLAPAnalysis)(object)Grid).OLAPDocumentMode ==
          OLAPDocumentMode.MDI;
        FillMDIMenu();
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void VisibleChanged(object sender, EventArgs e)
    {
      // Panel visibility items are regenerated whenever the grid's dock content visibility
      // changes.
      if (_Grid != null)
        _Grid.FillToolBoxSinglePanel(ZoomGroup);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void AssignAnalysisMenu()
    {
      // The ButtonClick handler is removed first and re-added at the end, so however often this
      // runs it stays subscribed exactly once.
      analysisGroup.ButtonClick -= SwitchViewDrillthrough;
      TCommonWF.ClearEventsHandlers(analysisGroup);
      // The analysis menu is filled only when the grid is active and has a cube; otherwise it is
      // left without items from this call.
      if (_Grid != null)
      if ((_Grid.Active) && (_Grid.Cube != null))
      {
        TCommonWF.AssignAnalysisMenu(analysisGroup, this.Grid);
      }
      // The main part of the split button toggles between grid and chart views through
      // SwitchViewDrillthrough.
      analysisGroup.ButtonClick += SwitchViewDrillthrough;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void FillMDIMenu()
    {
      // Slice is null when the grid is not a TOLAPAnalysis. The lambdas capture it when the menu
      // is built, and Grid_PropertyNameChanged rebuilds the menu when the document mode changes.
      var Slice = ((object)this.Grid as TOLAPAnalysis);
      newOLAPDoc.Image = TCommon.GetResBitmap("NewDocument");
      TCommonWF.ClearEventsHandlers(newOLAPDoc);
      newOLAPDoc.DropDownItems.Clear();
      ToolStripMenuItem t = new ToolStripMenuItem();
      t.Text = RadarUtils.GetResStr("rsNewOLAPSlice");
      // The first item adds an empty slice and the second adds a copy of the current one.
      t.Click += ((object s, EventArgs e) =>
        {
          Slice.AddOLAPSlice();
        });
      newOLAPDoc.DropDownItems.Add(t);

      t = new ToolStripMenuItem();
      t.Text = RadarUtils.GetResStr("rsNewOLAPSliceCopy");
      
      t.Click += ((object s, EventArgs e) =>
      {
        Slice.AddOLAPSliceCopy();
      });

      newOLAPDoc.DropDownItems.Add(t);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void SwitchViewDrillthrough(object sender, EventArgs e)
    {
      // Clicking switches to chart when the cellset shows a grid, and to grid when it shows a
      // chart.
      switch (this.Grid.CellsetMode)
      {
        case TCellsetMode.cmGrid:
          this.Grid.AsOLAPAnalysis().AnalysisType = AnalysisType.Chart;
          break;
        case TCellsetMode.cmChart:
          this.Grid.AsOLAPAnalysis().AnalysisType = AnalysisType.Grid;
          break;
        // Any other cellset mode throws, because there is no toggle target for it.
        default:
          throw new ArgumentOutOfRangeException();
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal void EmbendToGrid(TOLAPControlGeneral grid)
    {
      // When the grid changes, the strip is hidden while it rebinds and is then restored to its
      // previous visibility.
      if (grid != null)
      {
        var VisibleTemp = this.Visible;
        if (this.Grid != grid)
        {
          this.Visible = false;
          this.Grid = grid;
        }
        // The grid embeds the strip only if the grid has registered this strip as its own.
        if (this.Grid.OLAPToolStrip == this)
          this.Grid.EmbendToolStrip();
        this.Visible = VisibleTemp;
      }
      else
      if ((this.Grid != null) && (this.Grid.OLAPToolStrip == this))
      {
        // A null argument releases the grid's registration of this strip, but leaves Grid bound.
        this.Grid.SetOLAPToolStrip(null);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void XDisposed(object sender, EventArgs e)
    {
      // This runs when the bound grid is disposed and also from DoDispose. It clears handlers on
      // the skin and palette menus, which were built for that grid.
      if ((SetSkins != null) && (!SetSkins.IsDisposed))
      {
        TCommonWF.ClearEventsHandlers(SetSkins);
      }
      if ((paletteMenu != null) && (!paletteMenu.IsDisposed))
      {
        TCommonWF.ClearEventsHandlers(paletteMenu);
      }

      // Unbinding through the setter skips handler removal when the grid is already disposed; the
      // direct assignment then leaves _Grid null.
      this.Grid = null;
      _Grid = null;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void FillSkinsMenu(ToolStripSplitButton splitButton)
    {
      // Old handlers are cleared before the skin menu is rebuilt for the current grid.
      TCommonWF.ClearEventsHandlers(splitButton);
      TCommonWF.AssignSkinMenu(splitButton, this.Grid);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal void FillPaletteMenu()
    {
      // Requires a bound grid. CheckAllowedButtonsAfterDockPanelCreated calls this only while the
      // palette drop-down is still empty.
      TCommonWF.ClearEventsHandlers(paletteMenu);
      this.Grid.FillToolBoxSinglePanelPalette(paletteMenu);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void AssignExportMenu()
    {
      // Adds one item per allowed export format when a grid is bound. The separator and the export
      // settings item are added even with no grid.
      RepB.DropDownItems.Clear();
      if (this.Grid != null)
      {
        CreateMenuItem(this.Grid.AllowedConvertType);
      }

      TPivotManager.AddSeparator(RepB.DropDownItems);
      ToolStripMenuItem t = new ToolStripMenuItem(RadarUtils.GetResStr("exprt_ExportSettings")){ ImageAlign = ContentAlignment.MiddleLeft };
      t.Click += TOLAPDialogExportSettings_Click;
      RepB.DropDownItems.Add(t);
    }

    TOLAPExportBase exportB;
    /// <summary>
    /// Gets the export settings.
    /// </summary>
    /// <value>The export.</value>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [Description("Customize export settings")]
    public TOLAPExportBase Export
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get {
        // While no grid is bound and the toolbox is alive, a standalone export object is created
        // on first read, so the property grid has something to expand. Once a grid is bound, this
        // returns the grid's export object.
        if ((exportB == null) && (this.Grid == null) && (!this.IsDisposed))
        {
          exportB = new TOLAPExportBase();
        }
        return exportB; }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void CreateMenuItem(IEnumerable<TConvertType> list)
    {
      // Each format gets its own menu item, which shares the one click handler.
      foreach (TConvertType t in list)
      {
        ToolStripMenuItem tsm = new ToolStripMenuItem(t.ToString());
        tsm.Click += (ToolStripItemClickedEventHandler);
        // The click handler reads the format back from Tag.
        tsm.Tag = t;
        tsm.Image = t.Icon;
        tsm.ImageAlign = ContentAlignment.MiddleLeft;
        RepB.DropDownItems.Add(tsm);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ToolStripItemClickedEventHandler(object sender, EventArgs e)
    {
      // The initial value is overwritten at once by the format stored in the clicked item's Tag.
      var type = TConvertType.ctBMP;
      type = (TConvertType)(sender as ToolStripMenuItem).Tag;
      // The format is checked against the grid's current allowed list, and a message is shown
      // instead of exporting when it is no longer allowed.
      if (!this.Grid.AllowedConvertType.Contains(type))
      {
        MessageBox.Show("Unable export to " + type.ToString());
        return;
      }
      // For extension xls, the filter becomes "<name>(*.xls)|*.XLS|All files (*.*)|*.*". The lower
      // case form appears in the label and the upper case form in the pattern.
      string upperExt = type.Extention.ToUpper();
      string lowerExt = type.Extention.ToLower();
      var dialog = new SaveFileDialog();
      dialog.DefaultExt = "." + type.Extention;
      dialog.Filter = string.Format("{0}(*.{1})|*.{2}", type.ToString(), lowerExt, upperExt);
      dialog.Filter += "|All files (*.*)|*.*";
      dialog.Title = RadarUtils.GetResStr("exprt_FileExportName");
      if (!string.IsNullOrEmpty(this.Grid.OLAPToolboxSettings.DefaultExportFolder))
      {
        dialog.InitialDirectory = this.Grid.OLAPToolboxSettings.DefaultExportFolder;
      }
      // Cancelling the dialog exports nothing.
      if (dialog.ShowDialog() != DialogResult.OK)
        return;
      // Export failures are passed to the grid's OnError instead of propagating out of the click
      // handler.
      try
      {
        exportB.ExportTo(dialog.FileName, type);
      }
      catch (Exception ex)
      {
        exportB.Grid.OnError(ex);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void GridEvent(object sender, TGridEventArgs e)
    {
      // Structure, activity, slice, analysis type and update events recompute button states and
      // rebuild the analysis menu; other event types are ignored.
      switch (e.EventType)
      {
        case TGridEventType.geEndUpdate:
        case TGridEventType.geChangeCubeStructure:
        case TGridEventType.gePivotAction:
        case TGridEventType.geActiveChanged:
        case TGridEventType.geActiveSliceChanged:
        case TGridEventType.geAnalysisTypeChanged:
          CheckAllowedButtons();
          AssignAnalysisMenu();

          break;
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal void CheckAllowedButtons()
    {
      // Nothing is done without a grid, or when the grid is disposed by either flag.
      if (this.Grid == null)
        return;
      if ((this.Grid.IsDisposed2) || (this.Grid.IsDisposed))
        return;
      // Until the grid's dock panel exists, the check is deferred to Grid_PropertyNameChanged2.
      if (!this.Grid.IsOLAPDockPanelNull)
      {
        CheckAllowedButtonsAfterDockPanelCreated();
      }
      else
      {
        // Removing before adding keeps a single subscription when this is called repeatedly before
        // the panel appears.
        this.Grid.PropertyNameChanged -= Grid_PropertyNameChanged2;
        this.Grid.PropertyNameChanged += Grid_PropertyNameChanged2;
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void Grid_PropertyNameChanged2(object sender, PropertyChangedEventArgs e)
    {
      // This is a one-shot handler: it reacts only to the IsOLAPDockPanelNull notification, then
      // unsubscribes itself and applies the button states.
      if (e.PropertyName != "IsOLAPDockPanelNull")
        return;
      (sender as TOLAPControlGeneral).PropertyNameChanged -= Grid_PropertyNameChanged2;
      CheckAllowedButtonsAfterDockPanelCreated();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void CheckAllowedButtonsAfterDockPanelCreated()
    {
      // Every item is first enabled, then adjusted below. Each default is set before the matching
      // OnShowToolboxButton call, which receives the item and its ToolboxButtons id and so has the
      // last chance to change it.
      foreach (object o in this.Items)
      {
        ((ToolStripItem)(o)).Enabled = (this.Grid != null);
      }
      var Enabled = this.Grid.Active;
      // A cube that implements IMSASConnectionInfoProvider enables the Connect path.
      var SqlConnection = this.Grid.Cube is IMSASConnectionInfoProvider;
      // Query is true for any other non-null cube. For example, a null cube makes both false:
      // Connect is hidden, LoadState depends only on Active, and the data save items are hidden.
      var Query = ((SqlConnection == false) && (this.Grid.Cube != null));

      // isQueryResult is true when the cellset mode is cmGrid, and then zoom and palette are
      // hidden.
      var isQueryResult = this.Grid.CellsetMode == TCellsetMode.cmGrid;

      // The separator next to Connect follows Connect's visibility as left by the grid.
      Connect.Visible = SqlConnection;
      this.Grid.OnShowToolboxButton(Connect, ToolboxButtons.Connect);
      toolStripSeparator6.Visible = Connect.Visible;
      LoadState.Enabled = Enabled || (Query);
      this.Grid.OnShowToolboxButton(LoadState, ToolboxButtons.LoadSavedState);

      SavePivot.Enabled = Enabled;
      this.Grid.OnShowToolboxButton(SavePivot, ToolboxButtons.SavePivot);
      SavePivotAndData.Enabled = Enabled;
      SavePivotAndData.Visible = Query;
      this.Grid.OnShowToolboxButton(SavePivotAndData, ToolboxButtons.SavePivotAndData);
      SaveData.Enabled = Enabled;
      SaveData.Visible = Query;
      this.Grid.OnShowToolboxButton(SaveData, ToolboxButtons.SaveData);

      SaveAppearance.Enabled = Enabled;
      this.Grid.OnShowToolboxButton(SaveAppearance, ToolboxButtons.SaveAppearance);
      saveAll.Enabled = Enabled;
      this.Grid.OnShowToolboxButton(saveAll, ToolboxButtons.SaveAll);
      // The save group is enabled if any of the pivot, data, or pivot-and-data saves is enabled.
      saveGroup.Enabled = ((SaveData.Enabled) || (SavePivotAndData.Enabled) ||
                           (SavePivot.Enabled));

      this.Grid.OnShowToolboxButton(saveGroup, ToolboxButtons.SaveStateGroup);
      this.Grid.OnShowToolboxButton(RepB, ToolboxButtons.ExportGroup);
      // This separator is shown when either neighbouring item is visible after the grid's
      // adjustments.
      toolsep3.Visible = (saveGroup.Visible || LoadState.Visible);

      // Undo and redo follow the grid history's current availability.
      Undo.Enabled = this.Grid.History.IsUndoAllowed;
      this.Grid.OnShowToolboxButton(Undo, ToolboxButtons.Undo);
      Redo.Enabled = this.Grid.History.IsRedoAllowed;
      this.Grid.OnShowToolboxButton(Redo, ToolboxButtons.Redo);
      TogglePivot.Enabled = (Enabled);
      this.Grid.OnShowToolboxButton(TogglePivot, ToolboxButtons.TogglePivot);
      this.Grid.OnShowToolboxButton(PanelsDataAreaVisible, ToolboxButtons.PanelsDataOnly);
      this.Grid.OnShowToolboxButton(PanelsPivotAreaVisible, ToolboxButtons.PanelsPivotAndData);
      this.Grid.OnShowToolboxButton(PanelsAllAreasVisible, ToolboxButtons.PanelsAllAreas);
      this.Grid.OnShowToolboxButton(ResetPanels, ToolboxButtons.PanelsResetDefault);

      ZoomButton.Visible = !isQueryResult;
      this.Grid.OnShowToolboxButton(ZoomButton, ToolboxButtons.ZoomGroup);
      // The zoom sub-items are offered to the grid only when the zoom button is visible.
      if (ZoomButton.Visible)
      {
        this.Grid.OnShowToolboxButton(ZoomInButton, ToolboxButtons.ZoomIn);
        this.Grid.OnShowToolboxButton(ZoomOutButton, ToolboxButtons.ZoomOut);
        this.Grid.OnShowToolboxButton(ResetZoomButton, ToolboxButtons.ZoomReset);
      }
      // The palette menu is filled once, the first time it is found empty.
      if (paletteMenu.DropDownItems.Count == 0)
      {
        FillPaletteMenu();
      }
      paletteMenu.Visible = !isQueryResult;
      this.Grid.OnShowToolboxButton(paletteMenu, ToolboxButtons.ApplyPalette);
      this.Grid.OnShowToolboxButton(SetSkins, ToolboxButtons.ApplySkin);
      // The analysis group is shown only for OLAP analysis grids.
      if (Grid.IsOLAPAnalysis())
      {
        analysisGroup.Visible = true;
        this.Grid.OnShowToolboxButton(analysisGroup, ToolboxButtons.AnalysisGroup);
      }
      else
      {
        analysisGroup.Visible = false;
      }
      // Dock panel visibility items are stored with their ToolboxButtons ids as keys, so each one
      // is passed with its own id.
      if (this.Grid.ItemsDockPanelsVisiblity != null)
      {
        foreach (var o in this.Grid.ItemsDockPanelsVisiblity)
        {
          this.Grid.OnShowToolboxButton(o.Value, o.Key);
        }
      }

      // The panels group is disabled when the grid runs in query result mode.
      ZoomGroup.Enabled = !(this.Grid.Mode == OLAPGridMode.gmQueryResult);
      this.Grid.OnShowToolboxButton(ZoomGroup, ToolboxButtons.PanelsGroup);
      this.Grid.OnShowToolboxButton(Print, ToolboxButtons.Print);
      this.Grid.OnShowToolboxButton(PreviewB, ToolboxButtons.PrintPreview);
      this.Grid.OnShowToolboxButton(btnCopy, ToolboxButtons.Copy);
    }

    #region Buttons Handlers
    [MethodImpl(MethodImplOptions.NoInlining)]
    void LoadStateClick(object sender, EventArgs e)
    {
      // This is the Connect button's handler. If OnClickToolboxButtonInner returns true, the grid
      // has handled the click and the default action is skipped. OnAfterClick still runs from
      // finally.
      OnBeforeClick(sender, e, ToolboxButtons.Connect);
      try
      {
        if (this.Grid.OnClickToolboxButtonInner(Connect, ToolboxButtons.Connect)) return;
        // The cast relies on Connect being visible only for cubes that implement
        // IMSASConnectionInfoProvider.
        if (((IMSASConnectionInfoProvider)this.Grid.Cube).ShowConnectionDialog())
        {
          // After the connection dialog is accepted, the cube is deactivated and reactivated so
          // that it reconnects with the new settings.
          this.Grid.Cube.Active = false;
          this.Grid.Cube.Active = true;
        }
      }
      finally
      {
        OnAfterClick(sender, e, ToolboxButtons.Connect);
      }
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    void ConnectButtonClick(object sender, EventArgs e)
    {
      // This is the LoadState button's handler. The dialog is created once and reused, so it keeps
      // the folder and filter chosen last time.
      OnBeforeClick(sender, e, ToolboxButtons.LoadSavedState);
      try
      {
        if (this.Grid.OnClickToolboxButtonInner(LoadState, ToolboxButtons.LoadSavedState)) return;
        if (openStateDialog == null)
        {
          openStateDialog = new OpenFileDialog()
          {
            Filter = RadarUtils.__FILTER_RSDATA_XML,
            Title = RadarUtils.GetResStr("rsLoadSavedState"),
            DefaultExt = "rsdata"
          };
        }
        // The default folder applies only until the dialog has an initial directory of its own.
        if ((!string.IsNullOrEmpty(this.Grid.OLAPToolboxSettings.DefaultSaveLoadFolder)) && (string.IsNullOrEmpty(openStateDialog.InitialDirectory)))
        {
          openStateDialog.InitialDirectory = this.Grid.OLAPToolboxSettings.DefaultSaveLoadFolder;
        }
        if (openStateDialog.ShowDialog() == DialogResult.OK)
        {
          // FilterIndex is one-based. The first filter loads through Grid.Load, the second reads
          // XML through the serializer, and any other index loads nothing.
          switch (openStateDialog.FilterIndex)
          {
            case 1:
              this.Grid.Load(openStateDialog.FileName);
              break;
            case 2:
              this.Grid.Serializer.ReadXML(openStateDialog.FileName);
              break;
            default:
              break;
          }
        }
      }
      finally
      {
        OnAfterClick(sender, e, ToolboxButtons.LoadSavedState);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void SaveStateClick(object sender, EventArgs e)
    {
      // This handler is shared by the save group and its five items; the sender selects which
      // content is written. The dialog is created on first use and then reused.
      if (saveStateDialog == null)
      {
        saveStateDialog = new SaveFileDialog()
        {
          Filter = RadarUtils.__FILTER_RSDATA_XML,
          Title = RadarUtils.GetResStr("rsSaveState"),
          DefaultExt = "rsdata"
        };
      }
      if ((!string.IsNullOrEmpty(this.Grid.OLAPToolboxSettings.DefaultSaveLoadFolder))
        && (string.IsNullOrEmpty(saveStateDialog.InitialDirectory)))
      {
        saveStateDialog.InitialDirectory = this.Grid.OLAPToolboxSettings.DefaultSaveLoadFolder;
      }
      // A click on the save group counts only while its drop-down is closed, and it saves grid
      // state just as SavePivot does.
      if ((sender == saveGroup) && (!saveGroup.DropDown.Visible))
      {
        OnBeforeClick(sender, e, ToolboxButtons.SaveStateGroup);
        try
        {
          if (this.Grid.OnClickToolboxButtonInner(saveGroup, ToolboxButtons.SaveStateGroup)) return;
          if (saveStateDialog.ShowDialog() == DialogResult.OK)
          {
            SaveFile(saveStateDialog, TStreamContent.GridState);
          }
        }
        finally
        {
          OnAfterClick(sender, e, ToolboxButtons.SaveStateGroup);
        }
        return;
      }
      // These checks are separate ifs, but the sender matches at most one of them.
      if (sender == SavePivot)
      {
        OnBeforeClick(sender, e, ToolboxButtons.SavePivot);
        try
        {
          if (this.Grid.OnClickToolboxButtonInner(SavePivot, ToolboxButtons.SavePivot)) return;
          if (saveStateDialog.ShowDialog() == DialogResult.OK)
          {
            SaveFile(saveStateDialog, TStreamContent.GridState);
          }
        }
        finally
        {
          OnAfterClick(sender, e, ToolboxButtons.SavePivot);
        }
      }
      if (sender == SaveData)
      {
        OnBeforeClick(sender, e, ToolboxButtons.SaveData);
        try
        {
          if (this.Grid.OnClickToolboxButtonInner(SaveData, ToolboxButtons.SaveData)) return;
          if (saveStateDialog.ShowDialog() == DialogResult.OK)
          {
            SaveFile(saveStateDialog, TStreamContent.CubeData);
          }
        }
        finally
        {
          OnAfterClick(sender, e, ToolboxButtons.SaveData);
        }
      }
      if (sender == SavePivotAndData)
      {
        OnBeforeClick(sender, e, ToolboxButtons.SavePivotAndData);
        try
        {
          if (this.Grid.OnClickToolboxButtonInner(SavePivotAndData, ToolboxButtons.SavePivotAndData)) return;
          if (saveStateDialog.ShowDialog() == DialogResult.OK)
          {
            SaveFile(saveStateDialog, TStreamContent.CubeData | TStreamContent.GridState);
          }
        }
        finally
        {
          OnAfterClick(sender, e, ToolboxButtons.SavePivotAndData);
        }
      }
      if (sender == SaveAppearance)
      {
        OnBeforeClick(sender, e, ToolboxButtons.SaveAppearance);
        try
        {
          if (this.Grid.OnClickToolboxButtonInner(SaveAppearance, ToolboxButtons.SaveAppearance)) return;
          if (saveStateDialog.ShowDialog() == DialogResult.OK)
          {
            SaveFile(saveStateDialog, TStreamContent.GridAppearance);
          }
        }
        finally
        {
          OnAfterClick(sender, e, ToolboxButtons.SaveAppearance);
        }
      }
      if (sender == saveAll)
      {
        OnBeforeClick(sender, e, ToolboxButtons.SaveAll);
        try
        {
          if (this.Grid.OnClickToolboxButtonInner(saveAll, ToolboxButtons.SaveAll)) return;
          if (saveStateDialog.ShowDialog() == DialogResult.OK)
          {
            SaveFile(saveStateDialog, TStreamContent.All);
          }
        }
        finally
        {
          OnAfterClick(sender, e, ToolboxButtons.SaveAll);
        }
      }
      // If the chosen file exists, the dialog's FileName is reduced to the bare file name, so the
      // next save proposes only the name.
      if ((saveStateDialog != null) && (File.Exists(saveStateDialog.FileName)))
        saveStateDialog.FileName = Path.GetFileName(saveStateDialog.FileName);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void SaveFile(SaveFileDialog dialog, TStreamContent content)
    {
      // The first filter writes a compressed file holding the requested content. The second writes
      // XML, with the content flags mapped to write properties. Any other filter index writes
      // nothing.
      switch (dialog.FilterIndex)
      {
        case 1:
          this.Grid.SaveCompressed(dialog.FileName, content);
          break;
        case 2:
          // wpPivotAppearance is always written. For example, GridState content yields
          // wpPivotAppearance, wpAxisLayout and wpChartState, and CubeData adds nothing on the XML
          // path.
          TWriteProperty props = TWriteProperty.wpPivotAppearance;
          if (TCommon.PresentParam(content, TStreamContent.GridAppearance))
            props |= TWriteProperty.wpAppearance;
          if (TCommon.PresentParam(content, TStreamContent.GridState))
          {
            props |= TWriteProperty.wpAxisLayout;
            props |= TWriteProperty.wpChartState;
          }
          // All content also adds wpAll.
          if (TCommon.PresentParam(content, TStreamContent.All))
            props |= TWriteProperty.wpAll;
          this.Grid.Serializer.WriteXML(dialog.FileName, props);
          break;
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void UndoClick(object sender, EventArgs e)
    {
      // Undo and the handlers below share one shape: OnBeforeClick, a chance for the grid to take
      // the click, the default grid action, and OnAfterClick in finally, even when the grid took
      // the click or the action threw.
      OnBeforeClick(sender, e, ToolboxButtons.Undo);
      try
      {
        if (this.Grid.OnClickToolboxButtonInner(Undo, ToolboxButtons.Undo)) return;
        this.Grid.History.Undo();
      }
      finally
      {
        OnAfterClick(sender, e, ToolboxButtons.Undo);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void RedoClick(object sender, EventArgs e)
    {
      OnBeforeClick(sender, e, ToolboxButtons.Redo);
      try
      {
        if (this.Grid.OnClickToolboxButtonInner(Redo, ToolboxButtons.Redo)) return;
        this.Grid.History.Redo();
      }
      finally
      {
        OnAfterClick(sender, e, ToolboxButtons.Redo);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void TogglePivotClick(object sender, EventArgs e)
    {
      OnBeforeClick(sender, e, ToolboxButtons.TogglePivot);
      try
      {
        if (this.Grid.OnClickToolboxButtonInner(TogglePivot, ToolboxButtons.TogglePivot)) return;
        this.Grid.ToggleLayout();
      }
      finally
      {
        OnAfterClick(sender, e, ToolboxButtons.TogglePivot);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void ZoomOutClick(object sender, EventArgs e)
    {
      OnBeforeClick(sender, e, ToolboxButtons.ZoomOut);
      try
      {
        if (this.Grid.OnClickToolboxButtonInner(ZoomOutButton, ToolboxButtons.ZoomOut)) return;
        this.Grid.CallToolBoxZoomOut();
      }
      finally
      {
        OnAfterClick(sender, e, ToolboxButtons.ZoomOut);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void ZoomInClick(object sender, EventArgs e)
    {
      OnBeforeClick(sender, e, ToolboxButtons.ZoomIn);
      try
      {
        if (this.Grid.OnClickToolboxButtonInner(ZoomInButton, ToolboxButtons.ZoomIn)) return;
        this.Grid.CallToolBoxZoomIn();
      }
      finally
      {
        OnAfterClick(sender, e, ToolboxButtons.ZoomIn);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void ResetZoomClick(object sender, EventArgs e)
    {
      OnBeforeClick(sender, e, ToolboxButtons.ZoomReset);
      try
      {
        if (this.Grid.OnClickToolboxButtonInner(ResetZoomButton, ToolboxButtons.ZoomReset)) return;
        this.Grid.CallToolBoxResetZoom();
      }
      finally
      {
        OnAfterClick(sender, e, ToolboxButtons.ZoomReset);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void ZoomButtonClick(object sender, EventArgs e)
    {
      OnBeforeClick(sender, e, ToolboxButtons.ZoomGroup);
      try
      {
        if (this.Grid.OnClickToolboxButtonInner(ZoomButton, ToolboxButtons.ZoomGroup)) return;
        this.Grid.CallToolBoxZoom();
      }
      finally
      {
        OnAfterClick(sender, e, ToolboxButtons.ZoomGroup);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void PanelsDataAreaVisibleClick(object sender, EventArgs e)
    {
      OnBeforeClick(sender, e, ToolboxButtons.PanelsDataOnly);
      try
      {
        if (this.Grid.OnClickToolboxButtonInner(PanelsDataAreaVisible, ToolboxButtons.PanelsDataOnly)) return;
        this.Grid.CallToolBoxDataAreaVisible();
      }
      finally
      {
        OnAfterClick(sender, e, ToolboxButtons.PanelsDataOnly);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void PanelsPivotAreaVisibleClick(object sender, EventArgs e)
    {
      OnBeforeClick(sender, e, ToolboxButtons.PanelsPivotAndData);
      try
      {
        if (this.Grid.OnClickToolboxButtonInner(PanelsPivotAreaVisible, ToolboxButtons.PanelsPivotAndData)) return;
        this.Grid.CallToolBoxPivotAreaVisible();
      }
      finally
      {
        OnAfterClick(sender, e, ToolboxButtons.PanelsPivotAndData);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void PanelsAllAreasVisibleClick(object sender, EventArgs e)
    {
      OnBeforeClick(sender, e, ToolboxButtons.PanelsAllAreas);
      try
      {
        if (this.Grid.OnClickToolboxButtonInner(PanelsAllAreasVisible, ToolboxButtons.PanelsAllAreas)) return;
        this.Grid.CallToolBoxAllAreasVisible();
      }
      finally
      {
        OnAfterClick(sender, e, ToolboxButtons.PanelsAllAreas);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void ResetPanelsClick(object sender, EventArgs e)
    {
      OnBeforeClick(sender, e, ToolboxButtons.PanelsResetDefault);
      try
      {
        if (this.Grid.OnClickToolboxButtonInner(ResetPanels, ToolboxButtons.PanelsResetDefault)) return;
        this.Grid.CallToolBoxAreaResetDefault();
      }
      finally
      {
        OnAfterClick(sender, e, ToolboxButtons.PanelsResetDefault);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void BtnCopyClick(object sender, EventArgs e)
    {
      OnBeforeClick(sender, e, ToolboxButtons.Copy);
      try
      {
        if (this.Grid.OnClickToolboxButtonInner(btnCopy, ToolboxButtons.Copy)) return;
        this.Grid.CallToolBoxCopy();
      }
      finally
      {
        OnAfterClick(sender, e, ToolboxButtons.Copy);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void PreviewBClick(object sender, EventArgs e)
    {
      OnBeforeClick(sender, e, ToolboxButtons.PrintPreview);
      try
      {
        if (this.Grid.OnClickToolboxButtonInner(PreviewB, ToolboxButtons.PrintPreview)) return;
        // Preview works on the export object obtained from the bound grid.
        TOLAPPreview.Show(exportB);
      }
      finally
      {
        OnAfterClick(sender, e, ToolboxButtons.PrintPreview);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void PrintBClick(object sender, EventArgs e)
    {
      OnBeforeClick(sender, e, ToolboxButtons.Print);
      try
      {
        if (this.Grid.OnClickToolboxButtonInner(Print, ToolboxButtons.Print)) return;
        // Printing works on the same export object as preview and export.
        TOLAPPrint.Show(exportB);
      }
      finally
      {
        OnAfterClick(sender, e, ToolboxButtons.Print);
      }
    }
    #endregion

    /// <summary>
    /// Empty hook that runs before each command; internal virtual, so only subclasses in this
    /// assembly can override it.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal virtual void OnBeforeClick(object sender, EventArgs e, ToolboxButtons command)
    {
    }

    /// <summary>
    /// Empty hook that runs after each command inside finally, whatever the outcome.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal virtual void OnAfterClick(object sender, EventArgs e, ToolboxButtons command)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        // Unbinding through the setter clears exportB when a grid was bound, so only an export
        // object created by the Export getter is disposed here.
        this.Grid = null;
        if (exportB != null)
        {
          exportB.Dispose();
        }
        exportB = null;
      }
      // After this, base.Dispose raises Disposed, which runs DoDispose.
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region designer
    /// <summary>
    /// Designer-created items. Their order in the strip is set by Items.AddRange in
    /// InitializeComponent.
    /// </summary>
    private ToolStripButton Connect;
    private ToolStripSeparator toolStripSeparator6;
    private ToolStripButton LoadState;
    private ToolStripSplitButton RepB;
    private ToolStripSplitButton saveGroup;
    private ToolStripMenuItem SavePivot;
    private ToolStripMenuItem SavePivotAndData;
    private ToolStripMenuItem SaveData;
    private ToolStripMenuItem SaveAppearance;
    private ToolStripMenuItem saveAll;
    private ToolStripSeparator toolsep3;
    private ToolStripButton Print;
    private ToolStripSeparator toolStripSeparator1;
    private ToolStripButton btnCopy;
    private ToolStripSeparator toolStripSeparator2;
    private ToolStripButton Undo;
    private ToolStripButton Redo;
    private ToolStripSeparator toolStripSeparator3;
    private ToolStripButton TogglePivot;
    private ToolStripSplitButton ZoomGroup;
    private ToolStripMenuItem PanelsAllAreasVisible;
    private ToolStripMenuItem PanelsPivotAreaVisible;
    private ToolStripMenuItem PanelsDataAreaVisible;
    private ToolStripMenuItem ResetPanels;
    private ToolStripSeparator toolStripSeparator4;
    private ToolStripButton PreviewB;
    private ToolStripSplitButton ZoomButton;
    private ToolStripMenuItem ResetZoomButton;
    private ToolStripMenuItem ZoomInButton;
    private ToolStripMenuItem ZoomOutButton;
    private ToolStripSeparator toolStripSeparator7;
    private ToolStripSplitButton paletteMenu;
    private ToolStripSplitButton SetSkins;
    private ToolStripSplitButton analysisGroup;

    /// <summary>
    /// The load and save dialogs are created on first use and kept, so they remember the last
    /// folder and file.
    /// </summary>
    private OpenFileDialog openStateDialog;
    private SaveFileDialog saveStateDialog;
    private System.ComponentModel.IContainer components;

    /// <summary>
    /// Builds every item, adds them to the strip in display order, and wires each click handler
    /// that DoDispose later removes. Connect is wired to LoadStateClick, and LoadState to
    /// ConnectButtonClick.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void InitializeComponent()
    {
      this.Connect = new System.Windows.Forms.ToolStripButton();
      this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
      this.LoadState = new System.Windows.Forms.ToolStripButton();
      this.saveGroup = new System.Windows.Forms.ToolStripSplitButton();
      this.RepB = new System.Windows.Forms.ToolStripSplitButton();
      this.SavePivot = new System.Windows.Forms.ToolStripMenuItem();
      this.SavePivotAndData = new System.Windows.Forms.ToolStripMenuItem();
      this.SaveData = new System.Windows.Forms.ToolStripMenuItem();
      this.SaveAppearance = new System.Windows.Forms.ToolStripMenuItem();
      this.saveAll = new System.Windows.Forms.ToolStripMenuItem();
      this.toolsep3 = new System.Windows.Forms.ToolStripSeparator();
      this.Print = new System.Windows.Forms.ToolStripButton();
      this.PreviewB = new System.Windows.Forms.ToolStripButton();
      this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
      this.btnCopy = new System.Windows.Forms.ToolStripButton();
      this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
      this.Undo = new System.Windows.Forms.ToolStripButton();
      this.Redo = new System.Windows.Forms.ToolStripButton();
      this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
      this.TogglePivot = new System.Windows.Forms.ToolStripButton();
      this.ZoomGroup = new System.Windows.Forms.ToolStripSplitButton();
      this.PanelsAllAreasVisible = new System.Windows.Forms.ToolStripMenuItem();
      this.PanelsPivotAreaVisible = new System.Windows.Forms.ToolStripMenuItem();
      this.PanelsDataAreaVisible = new System.Windows.Forms.ToolStripMenuItem();
      this.ResetPanels = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
      this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
      this.ZoomButton = new System.Windows.Forms.ToolStripSplitButton();
      this.ResetZoomButton = new System.Windows.Forms.ToolStripMenuItem();
      this.ZoomInButton = new System.Windows.Forms.ToolStripMenuItem();
      this.ZoomOutButton = new System.Windows.Forms.ToolStripMenuItem();
      this.paletteMenu = new System.Windows.Forms.ToolStripSplitButton();
      this.SetSkins = new System.Windows.Forms.ToolStripSplitButton();
      this.analysisGroup = new System.Windows.Forms.ToolStripSplitButton();
      this.newOLAPDoc = new System.Windows.Forms.ToolStripSplitButton();
      this.SuspendLayout();
      this.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newOLAPDoc,
            this.Connect,
            this.toolStripSeparator6,
            this.LoadState,
            this.saveGroup,
            this.RepB,
            this.toolsep3,
            this.Print,
            this.PreviewB,
            this.toolStripSeparator1,
            this.btnCopy,
            this.toolStripSeparator2,
            this.Undo,
            this.Redo,
            this.toolStripSeparator3,
            this.analysisGroup,
            this.TogglePivot,
            this.ZoomGroup,
            this.toolStripSeparator7,
            this.ZoomButton,
            this.paletteMenu,
            this.SetSkins});
      this.Connect.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.Connect.Image = global::SydeMex.WinForms.Properties.ResourcesImages.Connect;
      this.Connect.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.Connect.Name = "ConnectButton";
      this.Connect.Size = new System.Drawing.Size(23, 22);
      this.Connect.Text = "toolStripButton1";
      this.Connect.ToolTipText = RadarUtils.GetResStr("rsConnect");
      this.Connect.Click += new System.EventHandler(this.LoadStateClick);
      this.toolStripSeparator6.Name = "toolStripSeparator1";
      this.toolStripSeparator6.Size = new System.Drawing.Size(6, 25);
      this.LoadState.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.LoadState.Image = global::SydeMex.WinForms.Properties.ResourcesImages.Load;
      this.LoadState.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.LoadState.Name = "LoadStateButton";
      this.LoadState.Size = new System.Drawing.Size(23, 22);
      this.LoadState.Text = "toolStripButton1";
      this.LoadState.ToolTipText = RadarUtils.GetResStr("rsLoadSavedState");
      this.LoadState.Click += new System.EventHandler(this.ConnectButtonClick);
      this.saveGroup.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.saveGroup.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.SavePivot,
            this.SaveData,
            this.SaveAppearance,
            this.SavePivotAndData,
            this.saveAll});
      this.saveGroup.Image = global::SydeMex.WinForms.Properties.ResourcesImages.Save;
      this.saveGroup.ImageTransparentColor = System.Drawing.Color.White;
      this.saveGroup.Name = "SaveStateButton";
      this.saveGroup.Size = new System.Drawing.Size(32, 22);
      this.saveGroup.Text = RadarUtils.GetResStr("rsSaveState");
      this.saveGroup.Click += new System.EventHandler(this.SaveStateClick);
      this.RepB.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.RepB.Image = global::SydeMex.WinForms.Properties.ResourcesImages.Save;
      this.RepB.ImageTransparentColor = System.Drawing.Color.White;
      this.RepB.Name = "ExportButton";
      this.SavePivot.Name = "SavePivot";
      this.SavePivot.Size = new System.Drawing.Size(186, 22);
      this.SavePivot.Text = RadarUtils.GetResStr("rsSavePivotOnly");
      this.SavePivot.Click += new System.EventHandler(this.SaveStateClick);
      this.SavePivotAndData.Name = "SavePivotAndData";
      this.SavePivotAndData.Size = new System.Drawing.Size(186, 22);
      this.SavePivotAndData.Text = RadarUtils.GetResStr("rsSavePivotAndData");
      this.SavePivotAndData.Click += new System.EventHandler(this.SaveStateClick);
      this.SaveData.Name = "SaveData";
      this.SaveData.Size = new System.Drawing.Size(186, 22);
      this.SaveData.Text = RadarUtils.GetResStr("rsSaveData");
      this.SaveData.Click += new System.EventHandler(this.SaveStateClick);
      this.SaveAppearance.Name = "SaveAppearance";
      this.SaveAppearance.Size = new System.Drawing.Size(186, 22);
      this.SaveAppearance.Text = RadarUtils.GetResStr("rsSaveAppearance");
      this.SaveAppearance.Click += new System.EventHandler(this.SaveStateClick);
      this.saveAll.Name = "SaveAll";
      this.saveAll.Size = new System.Drawing.Size(186, 22);
      this.saveAll.Text = RadarUtils.GetResStr("rsSaveAll");
      this.saveAll.Click += new System.EventHandler(this.SaveStateClick);
      this.toolsep3.Name = "toolStripSeparator2";
      this.toolsep3.Size = new System.Drawing.Size(6, 25);
      this.Print.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.Print.Image = global::SydeMex.WinForms.Properties.ResourcesImages.Report_PrintProvider;
      this.Print.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.Print.Name = "PrintButton";
      this.Print.Size = new System.Drawing.Size(23, 22);
      this.Print.Text = "toolStripButton1";
      this.Print.ToolTipText = RadarUtils.GetResStr("exprt_PrintOK");
      this.Print.Click += new System.EventHandler(this.PrintBClick);
      this.PreviewB.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.PreviewB.Image = global::SydeMex.WinForms.Properties.ResourcesImages.Report_PrintPreviewHS;
      this.PreviewB.ImageTransparentColor = System.Drawing.Color.Black;
      this.PreviewB.Name = "PreviewButton";
      this.PreviewB.Size = new System.Drawing.Size(23, 22);
      this.PreviewB.Text = RadarUtils.GetResStr("rsPreview");
      this.PreviewB.Click += new System.EventHandler(this.PreviewBClick);
      this.toolStripSeparator1.Name = "toolStripSeparator3";
      this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
      this.btnCopy.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.btnCopy.Image = global::SydeMex.WinForms.Properties.ResourcesImages.Copy;
      this.btnCopy.ImageTransparentColor = System.Drawing.Color.White;
      this.btnCopy.Name = "CopyButton";
      this.btnCopy.Size = new System.Drawing.Size(23, 22);
      this.btnCopy.Text = "toolStripButton1";
      this.btnCopy.ToolTipText = RadarUtils.GetResStr("rsCopy");
      this.btnCopy.Click += new System.EventHandler(this.BtnCopyClick);
      this.toolStripSeparator2.Name = "toolStripSeparator4";
      this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
      this.Undo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.Undo.Image = global::SydeMex.WinForms.Properties.ResourcesImages.Undo;
      this.Undo.ImageTransparentColor = System.Drawing.Color.White;
      this.Undo.Name = "UndoButton";
      this.Undo.Size = new System.Drawing.Size(23, 22);
      this.Undo.Text = "toolStripButton1";
      this.Undo.ToolTipText = RadarUtils.GetResStr("rsUndo");
      this.Undo.Click += new System.EventHandler(this.UndoClick);
      this.Redo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.Redo.Image = global::SydeMex.WinForms.Properties.ResourcesImages.Redo;
      this.Redo.ImageTransparentColor = System.Drawing.Color.White;
      this.Redo.Name = "RedoButton";
      this.Redo.Size = new System.Drawing.Size(23, 22);
      this.Redo.Text = RadarUtils.GetResStr("rsRedo");
      this.Redo.Click += new System.EventHandler(this.RedoClick);
      this.toolStripSeparator3.Name = "toolStripSeparator5";
      this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
      this.TogglePivot.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.TogglePivot.Image = global::SydeMex.WinForms.Properties.ResourcesImages.TogglePivot;
      this.TogglePivot.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.TogglePivot.Name = "TogglePivotButton";
      this.TogglePivot.Size = new System.Drawing.Size(23, 22);
      this.TogglePivot.Text = RadarUtils.GetResStr("rsToggle");
      this.TogglePivot.Click += new System.EventHandler(this.TogglePivotClick);
      this.ZoomGroup.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.ZoomGroup.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.PanelsAllAreasVisible,
            this.PanelsPivotAreaVisible,
            this.PanelsDataAreaVisible,
            this.ResetPanels});
      this.ZoomGroup.Image = global::SydeMex.WinForms.Properties.ResourcesImages.AllAreas;
      this.ZoomGroup.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.ZoomGroup.Name = "PanelsManagerItems";
      this.ZoomGroup.Size = new System.Drawing.Size(32, 22);
      this.ZoomGroup.Text = RadarUtils.GetResStr("rsPanels");
      this.PanelsAllAreasVisible.Image = global::SydeMex.WinForms.Properties.ResourcesImages.AllAreas;
      this.PanelsAllAreasVisible.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.PanelsAllAreasVisible.Name = "PanelsAllAreasVisible";
      this.PanelsAllAreasVisible.Size = new System.Drawing.Size(188, 22);
      this.PanelsAllAreasVisible.Text = RadarUtils.GetResStr("rsShowAllPanels");
      this.PanelsAllAreasVisible.Click += new System.EventHandler(this.PanelsAllAreasVisibleClick);
      this.PanelsPivotAreaVisible.Image = global::SydeMex.WinForms.Properties.ResourcesImages.PivotArea;
      this.PanelsPivotAreaVisible.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.PanelsPivotAreaVisible.Name = "PanelsPivotAreaVisible";
      this.PanelsPivotAreaVisible.Size = new System.Drawing.Size(188, 22);
      this.PanelsPivotAreaVisible.Text = RadarUtils.GetResStr("rsShowExceptTree");
      this.PanelsPivotAreaVisible.Click += new System.EventHandler(this.PanelsPivotAreaVisibleClick);
      this.PanelsDataAreaVisible.Image = global::SydeMex.WinForms.Properties.ResourcesImages.DataArea;
      this.PanelsDataAreaVisible.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.PanelsDataAreaVisible.Name = "PanelsDataAreaVisible";
      this.PanelsDataAreaVisible.Size = new System.Drawing.Size(188, 22);
      this.PanelsDataAreaVisible.Text = RadarUtils.GetResStr("rsShowDataOnly");
      this.PanelsDataAreaVisible.Click += new System.EventHandler(this.PanelsDataAreaVisibleClick);
      this.ResetPanels.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.ResetPanels.Name = "PanelsDataAreaVisible";
      this.ResetPanels.Size = new System.Drawing.Size(188, 22);
      this.ResetPanels.Text = RadarUtils.GetResStr("rsShowDefault");
      this.ResetPanels.Click += new System.EventHandler(this.ResetPanelsClick);
      this.toolStripSeparator4.Name = "toolStripSeparator6";
      this.toolStripSeparator4.Size = new System.Drawing.Size(185, 6);
      this.toolStripSeparator7.Name = "toolStripSeparator7";
      this.toolStripSeparator7.Size = new System.Drawing.Size(6, 25);
      this.ZoomButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.ZoomButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ResetZoomButton,
            this.ZoomInButton,
            this.ZoomOutButton});
      this.ZoomButton.Image = global::SydeMex.WinForms.Properties.ResourcesImages.Zoom_select;
      this.ZoomButton.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.ZoomButton.Name = "ZoomButton";
      this.ZoomButton.Size = new System.Drawing.Size(32, 22);
      this.ZoomButton.Text = RadarUtils.GetResStr("rsResetZoom");
      this.ZoomButton.Click += new System.EventHandler(this.ZoomButtonClick);
      this.ResetZoomButton.Image = global::SydeMex.WinForms.Properties.ResourcesImages.Zoom_reset;
      this.ResetZoomButton.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.ResetZoomButton.Name = "ResetZoomButton";
      this.ResetZoomButton.Size = new System.Drawing.Size(180, 22);
      this.ResetZoomButton.Text = RadarUtils.GetResStr("rsResetZoom");
      this.ResetZoomButton.Click += new System.EventHandler(this.ResetZoomClick);
      this.ZoomInButton.Image = global::SydeMex.WinForms.Properties.ResourcesImages.Zoom_in_all;
      this.ZoomInButton.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.ZoomInButton.Name = "ZoomInButton";
      this.ZoomInButton.Size = new System.Drawing.Size(180, 22);
      this.ZoomInButton.Text = RadarUtils.GetResStr("rsZoomIn");
      this.ZoomInButton.Click += new System.EventHandler(this.ZoomInClick);
      this.ZoomOutButton.Image = global::SydeMex.WinForms.Properties.ResourcesImages.Zoom_out_all;
      this.ZoomOutButton.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.ZoomOutButton.Name = "ZoomOutButton";
      this.ZoomOutButton.Size = new System.Drawing.Size(180, 22);
      this.ZoomOutButton.Text = RadarUtils.GetResStr("rsZoomOut");
      this.ZoomOutButton.Click += new System.EventHandler(this.ZoomOutClick);
      this.paletteMenu.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.paletteMenu.ImageTransparentColor = System.Drawing.Color.White;
      this.paletteMenu.Name = "ApplyPaletteButton";
      this.paletteMenu.Size = new System.Drawing.Size(32, 22);
      this.paletteMenu.Text = RadarUtils.GetResStr("rsApplyPalette");
      this.SetSkins.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.SetSkins.ImageTransparentColor = System.Drawing.Color.White;
      this.SetSkins.Name = "ApplySkinButton";
      this.SetSkins.Size = new System.Drawing.Size(32, 22);
      this.SetSkins.Text = RadarUtils.GetResStr("rsApplySkin");
      this.analysisGroup.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.analysisGroup.ImageTransparentColor = System.Drawing.Color.White;
      this.analysisGroup.Name = "AnalysisGroupButton";
      this.analysisGroup.Size = new System.Drawing.Size(32, 22);
      this.analysisGroup.Text = RadarUtils.GetResStr("rsAnalysisType");
      this.newOLAPDoc.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.newOLAPDoc.ImageTransparentColor = System.Drawing.Color.White;
      this.newOLAPDoc.Name = "AnalysisGroupButton";
      this.newOLAPDoc.Size = new System.Drawing.Size(32, 22);
      this.newOLAPDoc.Text = RadarUtils.GetResStr("rsNewOLAPSlice");
      this.newOLAPDoc.Visible = false;
      this.ResumeLayout(false);
      this.PerformLayout();
    }
    /// <summary>
    /// Hidden at first; Grid_PropertyNameChanged shows it only when the document mode is MDI.
    /// </summary>
    private ToolStripSplitButton newOLAPDoc;

    #endregion
    /// <summary>
    /// Opens the export settings dialog on the current export object, which is the grid's when a
    /// grid is bound.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void TOLAPDialogExportSettings_Click(object sender, EventArgs e)
    {
      TOLAPDialogExportSettings.Show(exportB);
    }
  }
}
