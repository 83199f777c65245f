/*
 * Shows a list entry for a member as its display name, preceded by a small sphere marker filled
 * with that member's palette colour; a double click resets the colour. CreateDrawData renders the
 * marker into DrawData.Image, and OnDraw renders it again before each paint. Both go through one
 * settings object shared by all instances of the class. After a reset, every chart of the internal
 * grid is refreshed and the list is repainted, so the new colour appears in the charts and in this
 * entry.
 */
using System;
using System.Runtime.InteropServices;
using SydeMex.Common;
using SydeMex.CommonChart;

namespace SydeMex.WinForms.GridChart
{
  [ComVisible(false)]
  internal class TAPSIMPLEAddonSettingsColor : TAPSIMPLEChartListItem
  {
    #region Static
    /// <summary>
    /// Shared by every instance of this class; SetImageIcon rewrites the marker fields and the
    /// background before each render.
    /// </summary>
    private static TChartSettingSeries _CSS = new TChartSettingSeries();

    #endregion Static

    #region Создание

    public TAPSIMPLEAddonSettingsColor(TAPSIMPLEList AList, TDrawDataChangeAbleAdvanced ADrawDataChange, TMember AData)
      : base(AList, ADrawDataChange, AData)
    {
      IAPContainer c = this;
      DrawData.TextSTART = AData.DisplayName;
    }

    #endregion  Создание

    #region Update

    protected override void CreateDrawData()
    {
      base.CreateDrawData();
      SetImageIcon();
      IAPContainer c = this;
      c.Height = DrawData.MinSize.Height;
    }

    private void SetImageIcon()
    {
      IAPContainer c = this;


      // The marker side is 1.25 times the font size, rounded by Convert.ToInt32; an 8 pt font
      // gives 10 pixels.
      int markersize = Convert.ToInt32(1.25 * DrawData.Font.Size);
      _CSS.Points.Pseudo3d = TChartPseudo3dBubbles.None;

      // A fixed pixel width that ignores zoom keeps the rendered marker the same size as the
      // bitmap requested below.
      _CSS.Points.Scale.WidthUnit = TWidthUnit.Pixel;
      _CSS.Points.Scale.ScaleByZoom = false;
      _CSS.Points.Scale.WidthPixel = markersize;
      _CSS.Points.View = TMarkerType.Sphere;
      IAPDragItem d = this;
      // The fill comes from the pool, keyed by the member and the chart's current palette type, so
      // the icon follows palette changes.
      _CSS.Background = ColorsPool.GetColor((TMember)d.Data, GridChart.OLAPChartSettings.Chart.PaletteType);

      System.Drawing.Image image = TCommonGC.GetNewImage(GridChart.ChartsInternalGrid, TChartView.ProjectionYZ, _CSS, new System.Drawing.Size(markersize, markersize), 1);
      DrawData.Image = image;
    }

    protected override void OnDraw(System.Windows.Forms.PaintEventArgs e)
    {

      IAPContainer c = this;
      DrawData.AlignText = System.Drawing.StringAlignment.Near;
      // The icon is rebuilt on every paint, so colour changes show without recreating the draw
      // data; the image reference is put back after the base paint.
      SetImageIcon();
      System.Drawing.Image oldimg = DrawData.Image;
      base.OnDraw(e);
      DrawData.Image = oldimg;
    }

    #endregion Update

    #region Методы

    #region Мышь

    protected override void OnMouseDown(System.Windows.Forms.MouseEventArgs e)
    {
      base.OnMouseDown(e);

      // Only a double click acts; a single press gets base handling only.
      if (e.Clicks == 2)
      {
        TColorsPool pool = GridChart.ChartsInternalGrid.ColorsPool;
        IAPDragItem apItem = this;
        if (apItem != null)
        {
          TMember member = apItem.Data as TMember;
          if (member != null)
          {
            // The colour is reset in the internal grid's pool, then the charts are refreshed and
            // the list is invalidated so this entry repaints through OnDraw.
            pool.ResetColor(member);
            GridChart.ChartsInternalGrid.RefreshAllCharts(true);
             _List.Invalidate();
          }
        }
      }
    }


    #endregion Мышь
    #endregion Методы

  }
}
