/*
 * Builds the chart's modifier panels: dockable tool windows listing the color, size, shape and
 * details modifiers, plus toolbox controls that host them. Each tool window does nothing visible
 * until its Grid property is set, which fetches a modifier list from the grid and wraps it in a
 * scrolling container. Its tab context menu gets one toggle item per modifier, and each click
 * flips that modifier's Visible flag both locally and in the settings panel of the grid's chart
 * dock panel. The menu check marks are refreshed from the list whenever the mouse enters the menu.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SydeMex.Common;

namespace SydeMex.WinForms.GridChart {
///<summary>
/// Панель со списком модификаторов диаграммы
///</summary>
public class TDockModificator : TToolWindow, IMediator
{
    /// <summary>
    /// Holds the modifier list; the Grid property reads its grid, and Initialize(AGrid) replaces it
    /// with the list obtained from the grid.
    /// </summary>
    TAPSIMLEListAddons _List;
    /// <summary>
    /// Scrolling container around _List; it exists only after Grid has been set, so PerformResize
    /// and the IMediator members need Grid set first.
    /// </summary>
    TScrollablePivotList _spl;

    internal TAPSIMLEListAddons List
    {
        get { return _List;}
    }
    ///<summary>
    /// инициализирует экземпляр <see cref="TDockModificator"/>
    ///</summary>
    public TDockModificator()
    {
        // An empty list here lets the Grid getter return something before any grid is assigned.
        _List = new TAPSIMLEListAddons();
        IsPersistStringByNameInner = false;
    }

    internal override void Initialize()
    {
        base.Initialize();
        // Menu items are added only when the base initialization created a tab context menu.
        if(TabPageContextMenuStrip != null)
        {
            TabPageContextMenuStrip.MouseEnter += TabPageContextMenuStrip_MouseEnter;
            FillMenu(TabPageContextMenuStrip);
        }
    }

    /// <summary>
    /// Check marks are refreshed each time the mouse enters the menu, so they show the current
    /// Visible flags even after another panel has changed them.
    /// </summary>
    private void TabPageContextMenuStrip_MouseEnter(object sender, System.EventArgs e)
    {
        var items = TabPageContextMenuStrip.Items.Find("mnColor", false);
        if(items.Length > 0) ((ToolStripMenuItem)items[0]).Checked = List.Dict[TAddonType.Color].Visible;

        items = TabPageContextMenuStrip.Items.Find("mnSize", false);
        if(items.Length > 0) ((ToolStripMenuItem)items[0]).Checked = List.Dict[TAddonType.Size].Visible;

        items = TabPageContextMenuStrip.Items.Find("mnShape", false);
        if(items.Length > 0) ((ToolStripMenuItem)items[0]).Checked = List.Dict[TAddonType.Shape].Visible;

        items = TabPageContextMenuStrip.Items.Find("mnDetails", false);
        if(items.Length > 0) ((ToolStripMenuItem)items[0]).Checked = List.Dict[TAddonType.Details].Visible;
    }

    internal void PerformResize()
    {
        _spl.ResizeCall();
    }

    /// <summary>
    /// Inverts the modifier's Visible flag; despite its name, hidden holds the new Visible value,
    /// e.g. Visible true gives hidden false.
    /// </summary>
    void ChangeState(TAddonType AType)
    {
        bool hidden = !List.Dict[AType].Visible;

        List.Dict[AType].Visible = hidden;

        // The same flag is copied into the grid's modifier settings list so both panels agree,
        // which requires the grid's dock panel to be a TOLAPDockPanelChart.
        var ms = ((TOLAPDockPanelChart)Grid.OLAPDockPanel).ModificatorsSettings.List;
        ms.Dict[AType].Visible = hidden;
        PerformResize();
    }

    /// <summary>
    /// Item names must match the names looked up in TabPageContextMenuStrip_MouseEnter, or the
    /// check marks are never updated.
    /// </summary>
    void FillMenu(ContextMenuStrip menu)
    {
        TabPageContextMenuStrip.SuspendLayout();
        TPivotManager.AddSeparator(menu.Items);

        var item = new ToolStripMenuItem(TCommonGC.GetStringCG("mnColorAxis"));
        item.Name = "mnColor";
        item.Click += (a, c) => ChangeState(TAddonType.Color);
        menu.Items.Add(item);

        item = new ToolStripMenuItem(TCommonGC.GetStringCG("mnSizeAxis"));
        item.Name = "mnSize";
        item.Click += (a, c) => ChangeState(TAddonType.Size);
        menu.Items.Add(item);

        item = new ToolStripMenuItem(TCommonGC.GetStringCG("mnShapeAxis"));
        item.Name = "mnShape";
        item.Click += (a, c) => ChangeState(TAddonType.Shape);
        menu.Items.Add(item);

        item = new ToolStripMenuItem(TCommonGC.GetStringCG("mnDetails"));
        item.Name = "mnDetails";
        item.Click += (a, c) => ChangeState(TAddonType.Details);
        menu.Items.Add(item);
        TabPageContextMenuStrip.ResumeLayout();
    }
    [
    Browsable(false),
    ]
    public TOLAPControlGeneral Grid
    {
        get 
        {
            return _List.Grid; 
        }
        set
        {
            // Null and the grid already shown are ignored, so assigning the same grid again does
            // not rebuild the panel.
            if(value == null) return;
            if(_List!=null) 
                if(value == _List.Grid) return;
            // Existing children, including the previous scroll container, are removed before a new
            // one is built.
            Controls.Clear();
            Initialize(value);
        }
    }

    void Initialize(TOLAPControlGeneral AGrid)
    {
        SuspendLayout();
        AutoScroll = false;
        // created TScrollablePivotList
        TAPSIMLEListAddons ch = TAPSIMLEListAddons.GetListChanger(AGrid);
        _List = ch;
        _spl = new TScrollablePivotList(_List);
        _spl.Parent = this;
        _spl.Dock = DockStyle.Fill;
        // The list is docked None inside the scroll container so its own size, not the
        // container's, sets the scroll range.
        _List.Parent = _spl;
        _List.Dock = DockStyle.None;
        ResumeLayout(false);
    }

    string IMediator.Text
    {
        get
        {
            return Text;
        }
    }

    Image IMediator.Image
    {
        get
        {
            return Image;
        }
    }

    Control IMediator.Item
    {
        get
        {
            return _spl;
        }
    }

    /// <summary>
    /// True when the scroll container has been detached from this window; setting true sets its
    /// parent to null, and setting false puts it back here.
    /// </summary>
    bool IMediator.IsExtracted
    {
        get
        {
            return !(_spl.Parent == this);
        }
        set
        {
            _spl.Parent = value ? null : this;
        }
    }

    TPivotTypeInner IMediator.PanelType
    {
        get
        {
            return TPivotTypeInner.Modificator;
        }
    }
}

/// <summary>
/// Settings counterpart of TDockModificator: same layout and toggling, but its list comes from
/// GetListChangerSettings, and its menu items come from the grid's item factory.
/// </summary>
public class TDockModificatorSettings : TToolWindow, IMediator
{
    TAPSIMLEListAddons _List;
    TScrollablePivotList _spl;

    /// <summary>
    /// Внутренний список элементов
    /// </summary>
    internal TAPSIMLEListAddons List
    {
        get { return _List;}
    }
    ///<summary>
    /// инициализирует экземпляр <see cref="TDockModificatorSettings"/>
    ///</summary>
    public TDockModificatorSettings()
    {
        _List = new TAPSIMLEListAddons();
        IsPersistStringByNameInner = false;
    }

    internal override void Initialize()
    {
        base.Initialize();
        if(TabPageContextMenuStrip != null)
        {
            TabPageContextMenuStrip.MouseEnter += TabPageContextMenuStrip_MouseEnter;
            FillMenu(TabPageContextMenuStrip);
            // The details item added by FillMenu is removed again, so this menu toggles only
            // color, size and shape.
            var di = TabPageContextMenuStrip.Items.Find("mnDetails", false);
            if(di.Length > 0) TabPageContextMenuStrip.Items.Remove(di[0]);
        }
    }

    private void TabPageContextMenuStrip_MouseEnter(object sender, System.EventArgs e)
    {
        var items = TabPageContextMenuStrip.Items.Find("mnColor", false);
        if(items.Length > 0) ((ToolStripMenuItem)items[0]).Checked = List.Dict[TAddonType.Color].Visible;

        items = TabPageContextMenuStrip.Items.Find("mnSize", false);
        if(items.Length > 0) ((ToolStripMenuItem)items[0]).Checked = List.Dict[TAddonType.Size].Visible;

        items = TabPageContextMenuStrip.Items.Find("mnShape", false);
        if(items.Length > 0) ((ToolStripMenuItem)items[0]).Checked = List.Dict[TAddonType.Shape].Visible;

        items = TabPageContextMenuStrip.Items.Find("mnDetails", false);
        if(items.Length > 0) {
            // The settings list need not contain a details entry, so its absence shows as
            // unchecked instead of failing the lookup.
            if(List.Dict.ContainsKey(TAddonType.Details))
                ((ToolStripMenuItem)items[0]).Checked = List.Dict[TAddonType.Details].Visible;
            else
                ((ToolStripMenuItem)items[0]).Checked = false;
        }
    }

    internal void PerformResize()
    {
        _spl.ResizeCall();
    }

    void ChangeState(TAddonType AType)
    {
        bool hidden = !List.Dict[AType].Visible;

        List.Dict[AType].Visible = hidden;

        // Writes the flag both to the chart panel's settings list and to this window's own list
        // before resizing.
        var dict = ((TOLAPDockPanelChart)Grid.OLAPDockPanel).ModificatorsSettings.List.Dict;
        dict[AType].Visible = hidden;
        List.Dict[AType].Visible = hidden;
        PerformResize();
    }

    void FillMenu(ContextMenuStrip menu)
    {
        // Without a grid no items are added, because the menu items are created by the grid's
        // factory.
        if(_List == null) return;
        if(Grid == null) return;
        TPivotManager.AddSeparator(menu.Items);
        var item = Grid.InstanceFabrica.GetToolStripMenuItem();
        item.Text = TCommonGC.GetStringCG("mnColorAxis");
        item.Name = "mnColor";
        item.Click += (a, c) => ChangeState(TAddonType.Color);
        menu.Items.Add(item);
        item = Grid.InstanceFabrica.GetToolStripMenuItem();
        item.Text = TCommonGC.GetStringCG("mnSizeAxis");
        item.Name = "mnSize";
        item.Click += (a, c) => ChangeState(TAddonType.Size);
        menu.Items.Add(item);
        item = Grid.InstanceFabrica.GetToolStripMenuItem();
        item.Text = TCommonGC.GetStringCG("mnShapeAxis");
        item.Name = "mnShape";
        item.Click += (a, c) => ChangeState(TAddonType.Shape);
        menu.Items.Add(item);
        item = Grid.InstanceFabrica.GetToolStripMenuItem();
        item.Text = TCommonGC.GetStringCG("mnDetails");
        item.Name = "mnDetails";
        item.Click += (a, c) => ChangeState(TAddonType.Details);
        menu.Items.Add(item);
    }
    [
    Browsable(false),
    ]
    public TOLAPControlGeneral Grid
    {
        get 
        {
            return _List.Grid; 
        }
        set
        {
            if(value == null) return;
            if(_List!=null) 
                if(value == _List.Grid) return;
            Controls.Clear();
            Initialize(value);
        }
    }

    void Initialize(TOLAPControlGeneral AGrid)
    {
        SuspendLayout();
        AutoScroll = false;
        // created TScrollablePivotList
        TAPSIMLEListAddons ch = TAPSIMLEListAddons.GetListChangerSettings(AGrid);
        _List = ch;
        _spl = new TScrollablePivotList(_List);
        _spl.Parent = this;
        _spl.Dock = DockStyle.Fill;
        _List.Parent = _spl;
        _List.Dock = DockStyle.None;
        ResumeLayout(false);
    }

    string IMediator.Text
    {
        get
        {
            return Text;
        }
    }

    Image IMediator.Image
    {
        get
        {
            return Image;
        }
    }

    Control IMediator.Item
    {
        get
        {
            return _spl;
        }
    }

    bool IMediator.IsExtracted
    {
        get
        {
            return !(_spl.Parent == this);
        }
        set
        {
            _spl.Parent = value ? null : this;
        }
    }

    TPivotTypeInner IMediator.PanelType
    {
        get
        {
            return TPivotTypeInner.Modsettings;
        }
    }
}

/// <summary>
/// Toolbox control whose panel type selects the modifier list when passed to the base Init.
/// </summary>
[
ToolboxItem(true),
ToolboxBitmap(typeof(LegendContainer), "Modificators.bmp"),
DefaultProperty("Grid"),
Description("The control displaying the list of modifiers for TOLAPChart."),
]
public class LegendContainer : TCommonPivotControl
{
    internal override TPivotPanelType GetPivotPanelType {
        get { return TPivotPanelType.ModificatorPivotPanel; }
    }

    /// <summary>
    /// Creates an instance of LegendContainer class
    /// </summary>
    public LegendContainer()
    {
        // The panel type is passed to Init in the constructor, so the base control knows its kind
        // before layout starts.
        base.Init(GetPivotPanelType);
    }


    /// <summary>
    /// Initializes graphic interface
    /// </summary>
    protected override void InitLayout()
    {
        base.InitLayout();
    }
}

/// <summary>
/// Toolbox control for the modifier settings list; it reuses LegendContainer's type for locating
/// its toolbox bitmap.
/// </summary>
[
ToolboxItem(true),
ToolboxBitmap(typeof(LegendContainer), "ModificatorsSettings.bmp"),
DefaultProperty("Grid"),
Description("The control displaying the list of modifiers' settings for TOLAPChart."),
]
public class LegendContainerSettings : TCommonPivotControl
{
    internal override TPivotPanelType GetPivotPanelType {
        get { return TPivotPanelType.ModificatorSettingsPivotPanel; }
    }

    /// <summary>
    /// Creates an instance of LegendContainerSettings class
    /// </summary>
    public LegendContainerSettings()
    {
        base.Init(GetPivotPanelType);
    }
}
}
