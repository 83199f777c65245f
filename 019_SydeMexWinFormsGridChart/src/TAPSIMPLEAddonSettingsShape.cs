/*
 * Shows a list entry for a member as its display name, preceded by a marker drawn in that member's
 * assigned shape. The fill is fixed blue with a 1-pixel border, so entries differ only by shape.
 * The icon is built in CreateDrawData and rebuilt before each paint through one settings object
 * shared by all instances. Mouse presses get only base handling.
 */
using System;
using System.Runtime.InteropServices;
using SydeMex.Common;
using SydeMex.CommonChart;

namespace SydeMex.WinForms.GridChart
{
  [ComVisible(false)]
  internal class TAPSIMPLEAddonSettingsShape : TAPSIMPLEChartListItem
  {
    #region Static
    /// <summary>
    /// Shared by all instances; SetImageIcon overwrites every marker field it uses before each
    /// render.
    /// </summary>
    private static TChartSettingSeries _CSS = new TChartSettingSeries();

    #endregion Static

    #region Создание

    public TAPSIMPLEAddonSettingsShape(TAPSIMPLEList AList, TDrawDataChangeAbleAdvanced ADrawDataChange, TMember AData)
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

      IAPDragItem d = this;
  
      // The side is 1.25 times the font size, rounded; an 8 pt font gives 10 pixels.
      int markersize = Convert.ToInt32(1.25 * DrawData.Font.Size);
      _CSS.Points.Pseudo3d = TChartPseudo3dBubbles.None;

      _CSS.Points.Scale.WidthUnit = TWidthUnit.Pixel;
      _CSS.Points.Scale.ScaleByZoom = false;
      _CSS.Points.Scale.WidthPixel = markersize;
      // The member's marker shape from ColorsPool is the only per-entry input to the icon.
      _CSS.Points.View = ColorsPool.GetMarker((TMember)d.Data);
      _CSS.Background = System.Drawing.Color.Blue;
      _CSS.BorderWidth = 1;
      System.Drawing.Image image = TCommonGC.GetNewImage(GridChart.ChartsInternalGrid, TChartView.ProjectionYZ, _CSS, new System.Drawing.Size(markersize, markersize), 1);
      DrawData.Image = image;
    }

    protected override void OnDraw(System.Windows.Forms.PaintEventArgs e)
    {
      IAPContainer c = this;
      SetImageIcon();
      // The image reference taken after the rebuild is restored once the base paint finishes.
      System.Drawing.Image oldimg = DrawData.Image;
      DrawData.AlignText = System.Drawing.StringAlignment.Near;
      base.OnDraw(e);
      DrawData.Image = oldimg;
    }
    #endregion Update

    #region Методы

    #region Мышь

    protected override void OnMouseDown(System.Windows.Forms.MouseEventArgs e)
    {
      base.OnMouseDown(e);
    }

    #endregion Мышь
    #endregion Методы
  }
}
