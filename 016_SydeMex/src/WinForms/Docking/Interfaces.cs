/*
 * Internal contracts for docking pivot panes. ITOLAPControlGeneral ties them together: it exposes
 * the dock settings, the pivot manager, an ITOLAPGridBaseSettings object whose event signals
 * standard-menu changes, and an instance factory, and it raises a style-change event.
 * IOLAPDockContent shows content floating in given bounds, in a given DockState, or with no
 * placement argument. ITOLAPDockPanel applies a TDockState and switches each of six panels on or
 * off.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace SydeMex.WinForms.Docking
{
    internal interface IContentFocusManager
    {
        void Activate(IDockContent content);
        void GiveUpFocus(IDockContent content);
        void AddToList(IDockContent content);
        void RemoveFromList(IDockContent content);
    }

    internal interface IOLAPDockContent
    {
        bool AllowEndUserDocking { get; set; }
        void Show(IDockContent dockcontent, Rectangle floatWindowBounds);
        /// <summary>
        /// DockState is a different type from TDockState, the one LoadDockState takes.
        /// </summary>
        void Show(IDockContent dockcontent, DockState dockState);
        void Show(IDockContent dockcontent);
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
