using System;
using System.Drawing;
using System.Windows.Forms;

namespace SydeMex.WinForms.Docking
{
    /// <summary>
    /// AddToList and RemoveFromList are paired, so content added here has to be removed when it
    /// goes away.
    /// </summary>
    internal interface IContentFocusManager
    {
        void Activate(IDockContent content);
        void GiveUpFocus(IDockContent content);
        void AddToList(IDockContent content);
        void RemoveFromList(IDockContent content);
    }

    public interface IDockContent
    {
        DockContentHandler DockHandler { get; }
    }

    internal interface IDragSource
    {
        Control DragControl { get; }
    }

    /// <summary>
    /// DockTo has two targets: a pane, with the insert position given by contentIndex, or a side of
    /// the whole panel given by dockStyle.
    /// </summary>
    internal interface IDockDragSource : IDragSource
    {
        Rectangle BeginDrag(Point ptMouse);
        bool IsDockStateValid(DockState dockState);
        bool CanDockTo(DockPane pane);
        void FloatAt(Rectangle floatWindowBounds);
        void DockTo(DockPane pane, DockStyle dockStyle, int contentIndex);
        void DockTo(DockPanel panel, DockStyle dockStyle);
    }

    /// <summary>
    /// VisibleNestedPanes is a separate collection from NestedPanes, so code that lays out panes
    /// should choose the one it means.
    /// </summary>
    public interface INestedPanesContainer
    {
        DockState DockState { get; }
        Rectangle DisplayingRectangle { get; }
        NestedPaneCollection NestedPanes { get; }
        VisibleNestedPaneCollection VisibleNestedPanes { get; }
        bool IsFloat { get; }
    }

    /// <summary>
    /// The three Show overloads place content floating within given bounds, in a given dock state,
    /// or with no placement given.
    /// </summary>
    internal interface IOLAPDockContent
    {
        bool AllowEndUserDocking { get; set; }
        void Show(IDockContent dockcontent, Rectangle floatWindowBounds);
        void Show(IDockContent dockcontent, DockState dockState);
        void Show(IDockContent dockcontent);
    }

    /// <summary>
    /// BeginDrag and EndDrag bracket a splitter drag. MoveSplitter takes an offset along the axis
    /// chosen by IsVertical.
    /// </summary>
    internal interface ISplitterDragSource : IDragSource
    {
        void BeginDrag(Rectangle rectSplitter);
        void EndDrag();
        bool IsVertical { get; }
        Rectangle DragLimitBounds { get; }
        void MoveSplitter(int offset);
    }

    internal interface ITOLAPControlGeneral
    {
        SydeMex.Common.TOLAPDockSettings OLAPDockSettings { get; set; }
        TPivotManagerBase PivotManager { get; }
        ITOLAPGridBaseSettings OLAPGridSettingsGeneral { get; }
        TInstanceFabricaBase InstanceFabricaBase { get; }
        void DockContentVisibleChange();
        event EventHandler OnChangeStyle;
    }

    internal interface ITOLAPDockPanel
    {
        void LoadDockState(TDockState ADockState);
        bool ShowColumn { get; set; }
        bool ShowGrid { get; set; }
        bool ShowMeasure { get; set; }
        bool ShowPage { get; set; }
        bool ShowRow { get; set; }
        bool ShowTree { get; set; }
    }

    internal interface ITOLAPGridBaseSettings
    {
        event EventHandler OnChangedIsStandardMenu;
    }
}
