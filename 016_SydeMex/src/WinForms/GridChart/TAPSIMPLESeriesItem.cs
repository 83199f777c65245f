/*
 * Series button item in a chart list. It loads four fixed filter-button bitmaps. When its payload
 * is a TMeasure, it subscribes to the chart settings pool's icon-changed event so TCommonGC can
 * refresh the item's image. The subscription is kept as one unsubscribe delegate, which Close runs
 * and which the handler also runs once the list's grid is no longer a chart. Hovering publishes
 * the item's measure to the chart pivot manager's command set.
 */
using SydeMex.Common;
using System.Windows.Forms;
using System;
using System.Runtime.CompilerServices;

namespace SydeMex.WinForms.GridChart
{
    internal class TAPSIMPLESeriesItem : TAPSIMPLEListItemBtn
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnDraw(PaintEventArgs e)
        {
            base.OnDraw(e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TAPSIMPLESeriesItem(TAPSIMPLEList AList, TDrawDataChangeAbleAdvanced ADrawDataChange, object AData)
            : base(AList, ADrawDataChange, AData)
        {
            var imagesEx = FilterButton.ButtonImages;

            imagesEx[TButtonState.bsFocused] = TCommonWF.GetResBitmap("ButtonNotFilteredFocused9x9");

            imagesEx[TButtonState.bsFocusedFilter] = TCommonWF.GetResBitmap("ButtonFilteredFocused9x9");

            imagesEx[TButtonState.bsUsial] = TCommonWF.GetResBitmap("ButtonNotFiltered9x9");

            imagesEx[TButtonState.bsUsialFilter] = TCommonWF.GetResBitmap("ButtonFiltered9x9");

            // Only measure payloads subscribe; for other payloads the delegate stays null and
            // Close has nothing to undo.
            if (AData is TMeasure)
            {
                // Member access right after an as-cast, so this path expects the list's grid to be
                // a TOLAPChartbase.
                SliceChart sliceChart = (_List.Grid as TOLAPChartbase).ChartsInternalGrid;

                TChartSettingsPool sp = sliceChart.SettingsPool;

                sp.OnIconChanged += OnSettingsPoolIconChanged;

                // If a delegate is already stored, it runs before being replaced, so this field
                // holds at most one subscription.
                _unsubscribeIconChanged?.Invoke();

                // The lambda captures this pool instance, so unsubscribing detaches from the same
                // pool even if the grid's chart later changes.
                _unsubscribeIconChanged = () => sp.OnIconChanged -= OnSettingsPoolIconChanged;
            }


            Smallest = true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            IAPDragItem item = this;

            // For non-measure payloads the as-cast assigns null, which clears the command set's
            // measure group while the mouse is over this item.
            OLAPToVM_AxisConverter.GetPivotManagerChart(_List.Grid).CommandSet.MeasureGroup = item.Data as TMeasure;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Close()
        {
            _unsubscribeIconChanged?.Invoke();

            base.Close();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void OnSettingsPoolIconChanged(object a, EventArgs b)
        {
            var gr = _List.Grid as TOLAPChartbase;

            if (gr != null)
            {
                TCommonGC.SetImageToMeasureDragItem(gr.ChartsInternalGrid, this);
            }
            else
            {
                // The grid is not a chart any more, so the item detaches from the pool instead of
                // updating its image.
                _unsubscribeIconChanged?.Invoke();
            }
        }

        Action _unsubscribeIconChanged;

        internal override ISettings Settings
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Settings carried in the item's own draw data win. Otherwise the grid's
                // PivotMeasure entry is used, and with no grid the result is null.
                if (_ddcaa != null && _ddcaa.CCS != null) { return (TSettings)_ddcaa.CCS; }

                if (_List.Grid == null) return null;

                return _List.Grid.OLAPPivotAppearanceGeneral[TPivotElement.PivotMeasure];

            }
        }

        internal override TSettingsSelect SettingsSelect
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _List.Grid.OLAPPivotAppearanceGeneral[TPivotElement.ViewSeriesUnderMouse] as TSettingsSelect; }
        }
    }
}
