using System;
using System.Drawing;

#if CYRITIA_WEB
namespace SydeMex.CyriTia.Web
#else
namespace SydeMex.WinForms
#endif
{
#if !CYRITIA_WEB
    public delegate void ShowToolboxButtonEventHandler(object sender, ShowToolboxButtonEventArgs e);

    internal delegate void TAPDragHandler(IAPDragContainer container);

    internal delegate void TActionSettings(SydeMex.Common.IOLAPSettingsBase Arg);

    public delegate void TEventChangeEditText(object Sender, TEventChangeEditTextArgs e);

    internal delegate void TEventColumnResize(object sender, TEventColumnResizeArgs e);

    public delegate void TEventDrawCell(object Sender, TEventDrawCellArgs e);

    public delegate void TEventDrawTreeNode(object Sender, TEventDrawTreeNodeArgs e);
#endif

    public delegate void TEventExportCell(object sender, TEventExportCellArgs e);

#if !CYRITIA_WEB
    public delegate void TEventGetEditText(object Sender, TEventGetEditTextArgs e);
#endif

    public delegate void TEventGetFontFile(object sender, TEventGetFontFileArgs e);

    public delegate void TEventGetPreferredWidth(object sender, TEventGetPreferredWidthArgs e);

    public delegate void TEventGetXlsFormat(object sender, TEventGetXlsFormatArgs e);

    internal delegate void TEventGlyphChanged(object sender, TEventGlyphChangedArgs e);

#if !CYRITIA_WEB
    public delegate void TEventKeyDown(object Sender, TEventKeyDownArgs e);

    public delegate void TEventKeyUp(object Sender, TEventKeyUpArgs EventArgs);

    public delegate void TEventMouseDown(object Sender, TEventMouseDownArgs e);

    public delegate void TEventMouseMove(object Sender, TEventMouseMoveArgs e);

    public delegate void TEventMouseUp(object Sender, TEventMouseUpArgs e);

    internal delegate void TEventPageChanged(object sender, TEventPageChangeArgs e);

    public delegate void TEventPaintCell(object Sender, TEventPaintCellArgs e);

    public delegate void TEventPaintDraggingCell(object Sender, TEventPaintDraggingCellArgs e);

    internal delegate void TEventPivoting(object Sender, TEventPivotingArgs epa);

    public delegate void TEventPopupMenu(object Sender, TEventPopupMenuArgs e);

    public delegate void TEventSelectionChanged(object Sender, TEventSelectionChangedArgs e);

    public delegate void TEventSetEditText(object Sender, TEventSetEditTextArgs e);

    /// <summary>
    /// Carries the same arguments as TEventPivoting but has no sender parameter.
    /// </summary>
    internal delegate void TEventSimplePivoting(TEventPivotingArgs epa);

    internal delegate SydeMex.Common.TSettings TGetSettings();

    /// <summary>
    /// Matches the signature of IOIDrawAble.Draw(Graphics, Rectangle), so that method group
    /// converts to this delegate.
    /// </summary>
    internal delegate void TOIDrawAble(Graphics AGraphics, Rectangle ARectangle);

    internal delegate void TSizeModificatorHandler(object sender, TSizeModificatorArgs e);

    /// <summary>
    /// With params, a call with no extra arguments passes an empty array, while an explicit null
    /// passes a null array.
    /// </summary>
    internal delegate void TrsInternalGridEndChange(SydeMex.Common.TGridEventType EventType, params object[] Data);

    /// <summary>
    /// Generic over the changed value's type, so one delegate serves every property type.
    /// </summary>
    public delegate void ValueChangedEvent<T>(object sender, ValueChangedEventArgs<T> e);

    internal delegate void VisitDirectoryEntryHandler(VisitDirectoryEntryArgs args);

    internal delegate void columnTableEventHandler(object sender, columnTableEventArgs e);
#endif
}
