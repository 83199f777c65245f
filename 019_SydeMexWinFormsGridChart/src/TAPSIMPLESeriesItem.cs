/*
 * A small button item for one measure in the series lists. The constructor replaces the round
 * button's four state images with 9x9 bitmaps. For a measure, it asks the pool for the measure's
 * layer settings and subscribes to the pool's icon changes, which redraw the item's image; Close
 * removes that subscription. Hovering sets the chart command set's measure group to the item's
 * data, or to null when that data is not a measure. Settings prefer the item's own draw-data
 * settings over the shared measure-series label appearance.
 */
using System;
using System.Collections.Generic;
using SydeMex.Common;
using System.Drawing;
using SydeMex.CommonChart;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

namespace SydeMex.WinForms.GridChart
{
  internal class TAPSIMPLESeriesItem : TAPSIMPLEListItemBtn
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public TAPSIMPLESeriesItem(TAPSIMPLEList AList, TDrawDataChangeAbleAdvanced ADrawDataChange, object AData)
                        : base(AList, ADrawDataChange, AData)
    {
        Dictionary<TButtonState, Image> bb = RoundButton.ButtonImages;

        bb[TButtonState.esNotFilteredFocused] = TCommonWF.GetResBitmap("ButtonNotFilteredFocused9x9");
        bb[TButtonState.esFilteredFocused] = TCommonWF.GetResBitmap("ButtonFilteredFocused9x9");
        bb[TButtonState.esNotFiltered] = TCommonWF.GetResBitmap("ButtonNotFiltered9x9");
        bb[TButtonState.esFiltered] = TCommonWF.GetResBitmap("ButtonFiltered9x9");

        TMeasure m = AData as TMeasure;

        if (m != null)
        {
            TOLAPChart ch = _List.Grid as TOLAPChart;
            TChartsInternalGrid gg = ch.ChartsInternalGrid;

            gg.SettingsPool.GetPlotLayerSettingsFor(m);
            gg.SettingsPool.OnIconChanged -= new EventHandler(CSS_OnIconChanged);
            gg.SettingsPool.OnIconChanged +=  new EventHandler(CSS_OnIconChanged);
        }

  
        Smallest = true;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnMouseMove(MouseEventArgs e)
    {
      base.OnMouseMove(e);
      IAPDragItem measure = this as IAPDragItem;
      (_List.Grid as TOLAPChart).Manager.CommandSet.MeasureGroup = measure.Data as TMeasure;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void Close()
    {
        IAPDragItem item = this as IAPDragItem;
        TMeasure m = item.Data as TMeasure;
        if (m != null)
        {
            // The handler is removed only while the list and grid are still reachable; base.Close
            // runs in every case.
            if (_List != null)
                if (_List.Grid != null)
                {
                    TOLAPChart ch = _List.Grid as TOLAPChart;
                    TChartsInternalGrid gg = ch.ChartsInternalGrid;

                    gg.SettingsPool.OnIconChanged -= new EventHandler(CSS_OnIconChanged);
                }
        }
        base.Close();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void CSS_OnIconChanged(object sender, System.EventArgs e)
    {
        TOLAPChart ch = _List.Grid as TOLAPChart;
        TChartsInternalGrid gg = ch.ChartsInternalGrid;
        TCommonGC.SetImageToMeasureDragItem(gg, this);
    }

    internal override ISettings Settings
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            // The item's own draw-data settings take precedence; otherwise the shared
            // measure-series label appearance is used.
            if (_ddcaa != null && (_ddcaa.CCS != null))
                return (TSettings)_ddcaa.CCS;

            return _List.Grid.OLAPPivotAppearanceGeneral[TPivotElement.etMeasureSeriesLabels];
        }
    }

    internal override TSettingsSelect SettingsSelect
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        // The selected look comes from the shared appearance, even when the item has its own
        // settings.
        return _List.Grid.OLAPPivotAppearanceGeneral[TPivotElement.etMeasureSeriesLabelsSelected] as TSettingsSelect;
      }
    }

  }
}
