/*
 * Declares what the grid exposes to the rest of the package: skinning, update brackets, export to
 * a file or stream, grid and panel settings, a selection rectangle and a settings dialog. It also
 * declares events for editing text, painting and drawing cells, mouse, keyboard, popup menus,
 * drill-through, style and selection changes.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Windows;
using SydeMex.Common;


namespace SydeMex.WinForms
{
    internal interface ITOLAPGrid
    {
        void ApplySkin(TSkinType AST);
        void BeginUpdate();
        /// <summary>
        /// Data is a params array, so a call passing only EventType receives an empty array, not
        /// null, and callers may pass any number of extra objects.
        /// </summary>
        void EndChange(TGridEventType EventType, params object[] Data);
        void EndUpdate();
        void ExportTo(string AFileName, TConvertType AConvertType);
        /// <summary>
        /// The four ExportTo overloads pair a file name or a Stream with or without a Rectangle
        /// selection.
        /// </summary>
        void ExportTo(string AFileName, TConvertType AConvertType, Rectangle ASelection);
        void ExportTo(System.IO.Stream AStream, TConvertType AConvertType, Rectangle ASelection);
        void ExportTo(System.IO.Stream AStream, TConvertType AConvertType);
        TOLAPGridBaseSettings OLAPGridSettings { get; set; }
        TOLAPPanelSettings OLAPPanelSettings { get; set; }
        event EventHandler OnChangeAreaShowMode;
        event TEventChangeEditText OnChangeEditText;
        event EventHandler OnChangePivotStyle;
        event EventHandler OnChangeStyle;
        event TEventDrawCell OnDrawCell;
        event DrillthroughActionEvent OnDrillthrough;
        event TEventGetEditText OnGetEditText;
        event TEventPopupMenu OnGetPopupMenu;
        event TEventKeyDown OnKeyDown;
        event TEventKeyUp OnKeyUp;
        event TEventMouseDown OnMouseDown;
        event TEventMouseMove OnMouseMove;
        event TEventMouseUp OnMouseUp;
        event TEventPaintCell OnPaintCell;
        event TEventPaintDraggingCell OnPaintDraggingCell;
        event TEventSelectionChanged OnSelectionChanged;
        event TEventSetEditText OnSetEditText;
        Rectangle Selection{ get; set; }
        bool ShowSettingDialog();
    }
}
