/*
 * Grid hooks for drawing cell formats, getting, setting and changing edit text, filling a
 * conditional menu, and running conditional actions. Each Present property pairs with the method
 * of the same stem; for example, PresentGetEditText goes with GetEditText. The inner grid is
 * exposed as a TInternalGrid.
 */
using SydeMex.WinForms.Grid;
using SydeMex.WinForms.GridChart;
using SydeMex.CommonChart;
using SydeMex.Common;

namespace SydeMex.WinForms
{
    internal interface IOLAPGrid
    {
        event TEventDrawCellFormat OnDrawCellFormat;

        void DrawCellFormat(TEventDrawCellFormatArgs e);

        void GetEditText(TEventGetEditTextArgs e);

        void SetEditText(TEventSetEditTextArgs e);

        void ChangeEditText(TEventChangeEditTextArgs e);
        void EventFillConditionalMenu(TEventFillConditionalMenuArgs e);

        bool PresentDrawCellFormat { get; }

        bool PresentGetEditText { get; }

        bool PresentSetEditText { get; }

        bool PresentChangeEditText { get; }

        bool PresentFillConditionalMenu { get; }

        void MakeConditionalAction(TConditionalPerformedActionsList arg);

        TInternalGrid InternalGridInner { get; }
    }
}
