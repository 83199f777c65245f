/*
 * Shows a list entry for a measure or member with a marker sized by the entry's size multiplier,
 * and builds trackbar menus that edit that multiplier. Value reads the member's multiplier from
 * ColorsPool, or spreads measure entries over the measure's multiplier range by list position, and
 * caches the result in _Value. ValueNormal maps that into the Addons range, and SetImageIcon
 * scales the chart's series marker width by it and centres the marker on a fixed-size bitmap.
 * Trackbar handlers write the new multiplier, refresh the charts, clear _Value and invalidate the
 * list, so the next paint recomputes the icon. A double click on a measure resets its multiplier.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using SydeMex.Common;
using SydeMex.CommonChart;

namespace SydeMex.WinForms.GridChart
{
  [ComVisible(false)]
  internal class TAPSIMPLEAddonSettingsSize : TAPSIMPLEChartListItem
  {
    #region Static
    /// <summary>
    /// Shared by all instances; SetImageIcon sets the marker fields and the background before each
    /// render.
    /// </summary>
    private static TChartSettingSeries _CSS = new TChartSettingSeries();

    #endregion Static

    public System.Drawing.Image _Icon;
    /// <summary>
    /// Cached result of Value; null means the next read recomputes it from ColorsPool. Every
    /// multiplier change clears it.
    /// </summary>
    private float? _Value;

    
    #region Мышь
    
    /// <summary>
    /// OnMouseDown moves PreChangeValues to ChangeValues and returns early; any other press ends in
    /// Normal.
    /// </summary>
    private enum TMode
    {
      Normal,
      PreChangeValues,
      ChangeValues
    }

    private TMode _RevalueMove;
    /// <summary>
    /// Location of the latest press, recorded on every OnMouseDown.
    /// </summary>
    private System.Drawing.Point _StartMouseDown;
    private System.Drawing.Rectangle _RevalueRegion;

    #endregion Мышь

    #region Создание

    public TAPSIMPLEAddonSettingsSize(TAPSIMPLEList AList, TDrawDataChangeAbleAdvanced ADrawDataChange, IDescriptionable AData)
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
      IAPContainer c = this;

      System.Drawing.Rectangle indicatorrect;
      System.Drawing.Image img;
      SetImageIcon(out indicatorrect, out img);

      c.Height = DrawData.MinSize.Height;
      // The recommended height is the row height plus 4 pixels; the width is kept.
      c.RecomendedSize = new System.Drawing.Size(c.RecomendedSize.Width, 4 + c.Height);
    }

    private void DrawSizer(System.Windows.Forms.PaintEventArgs e)
    {

    }

    private void SetImageIcon(
      out System.Drawing.Rectangle indicatorrect,
      out System.Drawing.Image image)
    {
      IAPContainer c = this;
      IAPDragItem d = this;

      TChartSettingSeries css = GridChart.OLAPChartSettings.Series;
      // The base width comes from the chart's series settings, so icon sizes follow the size of
      // real chart points.
      int markersize = css.Points.Scale.WidthPixel;


      // The bitmap side depends only on the base width, so every entry's icon takes the same area;
      // a base of 10 gives 13 + 2 = 15 pixels.
      int curSize = Convert.ToInt32(markersize*1.3f)+2;
      // The factor runs from 0.3 at ValueNormal 0 to about 1.3 at 1, and the result is rounded up.
      // Within that range, the scaled marker fits inside curSize, which adds 2 pixels over 1.3
      // times the base.
      float diskey = 0.3f + 0.99999994f*ValueNormal;
      markersize = Convert.ToInt32(Math.Ceiling(markersize * diskey));

      System.Windows.Forms.Padding pad = DrawData.Constrains;
      // The indicator sits after the left padding plus a third of the spare row height, and is
      // centred vertically in the row.
      indicatorrect = new System.Drawing.Rectangle(
        c.Left + pad.Left + (c.Height - (int)markersize) / 3,
        c.Top + (c.Height - (int)markersize) / 2,
        markersize,
        markersize);


      _CSS.Points.Pseudo3d = TChartPseudo3dBubbles.None;
      _CSS.Points.Scale.WidthUnit = TWidthUnit.Pixel;
      _CSS.Points.Scale.ScaleByZoom = false;
      _CSS.Points.Scale.WidthPixel = markersize;
      _CSS.Background = System.Drawing.Color.Blue;

      image = TCommonGC.GetNewImage(GridChart.ChartsInternalGrid, TChartView.ProjectionYZ, _CSS, new System.Drawing.Size(markersize, markersize), 1);
      // The scaled marker is centred on a curSize bitmap; an 8-pixel image on a 15-pixel bitmap
      // lands at offset (15 - 8) / 2 = 3.
      System.Drawing.Bitmap bmp = new System.Drawing.Bitmap(curSize, curSize);
      System.Drawing.Graphics gr = System.Drawing.Graphics.FromImage(bmp);
      gr.FillRectangle(System.Drawing.Brushes.Transparent, new System.Drawing.Rectangle(System.Drawing.Point.Empty, bmp.Size));
      gr.DrawImage(image, new System.Drawing.Point((bmp.Width - image.Width) / 2, (bmp.Height - image.Height) / 2));
      image = bmp;

      DrawData.Image = image;
    }

    protected override void OnDraw(System.Windows.Forms.PaintEventArgs e)
    {
      System.Drawing.Image img;
      System.Drawing.Rectangle rect;

      // The icon is rebuilt only when the cache is empty. SetImageIcon reads Value, which refills
      // _Value, so each multiplier change causes one rebuild.
      if (_Value == null)
      {
        SetImageIcon(out rect, out img);
      }
      IAPContainer c = this;
      TChartSettingSeries chartstyle = GridChart.OLAPChartSettings.Series;
      System.Drawing.Image oldimg = DrawData.Image;
      DrawData.AlignText = System.Drawing.StringAlignment.Near;
      base.OnDraw(e);
      DrawData.Image = oldimg;
    }

    /// <summary>
    /// Fraction of the Addons range; with Min 0.5 and Span 1, a Value of 1 gives 0.5.
    /// </summary>
    private float ValueNormal
    {
      get
      {
        return (Value - Addons.Min) / Addons.Span;
      }
    }

    private float Value
    {
      get
      {
        if (_Value.HasValue)
          return _Value.Value;

        TMeasure measure = Descriptionable as TMeasure;
        if (measure != null)
        {
          TMultiply mul = ColorsPool.GetMultiply(measure);
          // An entry not yet in the list gets 1 without caching, so a later read retries once it
          // is placed.
          int idx = _List.APControls.IndexOf(this);
          if (idx == -1)
            return 1f;

          // Spreads measure entries evenly over the multiply's range by list position. For
          // example, with Min 0.5, Span 1 and 3 entries, index 1 gives 1.0. A list of one entry
          // gets Min.
          _Value = mul.Span * idx / Math.Max(1, _List.APControls.Count - 1) + mul.Min;
          return _Value.Value;
        }

        TMember member = Descriptionable as TMember;
        if (member != null)
        {
          // A member takes its multiplier from the pool directly, and the result is cached.
          _Value = ColorsPool.GetMultiply(member);
          return _Value.Value;
        }

        // Reached when Descriptionable is neither a measure nor a member.
        throw new Exception("UnAssigned _Value property!");
      }
    }

    #endregion Update

    #region Методы

    #region Мышь

    protected override void OnMouseDown(System.Windows.Forms.MouseEventArgs e)
    {
      base.OnMouseDown(e);
      _StartMouseDown = e.Location;

      // A press in PreChangeValues switches to ChangeValues and skips both the double-click
      // handling and the return to Normal.
      if (_RevalueMove == TMode.PreChangeValues)
      {
        _RevalueMove = TMode.ChangeValues;
        return;
      }

      // A double click resets only measures: the multiplier becomes a new TMultiply, the cache is
      // cleared, and the charts and list repaint.
      if (e.Clicks == 2)
      {
        TMeasure measure = Descriptionable as TMeasure;
        if (measure != null)
        {
          ColorsPool.SetMultiply(measure, new TMultiply());
          _Value = null;
          GridChart.ChartsInternalGrid.RefreshAllCharts(true);
          _List.Invalidate();
        }
      }
      _RevalueMove = TMode.Normal;
    }

    /// <summary>
    /// Adds two menu rows, each a label above a 0..200 trackbar in a flow panel hosted in the menu:
    /// the first row edits the multiplier's Min, the second its Max. The start position maps the
    /// bound into the Addons range; Min 0.5 with Addons Min 0 and Span 2 gives 0.25 × 200 = 50.
    /// </summary>
    private void FillMenuForMeasureScale(System.Windows.Forms.ContextMenuStrip AMenu)
    {
      TMultiply mul = ColorsPool.GetMultiply((TMeasure)Descriptionable);
      System.Windows.Forms.TrackBar mark1 = new System.Windows.Forms.TrackBar();
      mark1.TickFrequency = 20;
      mark1.Minimum = 0;
      mark1.Maximum = 200;
      mark1.Height = 24;
      float perc = (mul.Min - Addons.Min) / Addons.Span;
      mark1.Value = Convert.ToInt32(perc * (mark1.Maximum - mark1.Minimum) + mark1.Minimum);
      mark1.Width = 150;
      mark1.ValueChanged +=   tbmeasure1_ValueChanged;

      System.Windows.Forms.Label lbl = new System.Windows.Forms.Label();
      lbl.Text = TCommonGC.GetStringCHART("Bottom value");

      System.Windows.Forms.FlowLayoutPanel pnl = new System.Windows.Forms.FlowLayoutPanel();
      pnl.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
      // Layout is suspended while the label and trackbar are added. The panel is then sized to
      // trackbar plus label plus 1, and that size is pinned as its minimum.
      pnl.SuspendLayout();
      lbl.Parent = pnl;
      mark1.Parent = pnl;
      pnl.Width = mark1.Width;
      pnl.Height = mark1.Height + lbl.Height + 1;
      pnl.ResumeLayout(false);
      pnl.PerformLayout();
      pnl.MinimumSize = pnl.Size;

      System.Windows.Forms.ToolStripControlHost host = new System.Windows.Forms.ToolStripControlHost(pnl);
      // Clicking the hosted panel closes the owning drop-down through item_Click.
      host.Click +=   item_Click;
      AMenu.Items.Add(host);
      System.Windows.Forms.TrackBar mark2 = new System.Windows.Forms.TrackBar();
      mark2.TickFrequency = 20;
      mark2.Minimum = 0;
      mark2.Maximum = 200;
      mark2.Height = 32;
      float perc2 = (mul.Max - Addons.Min) / Addons.Span;
      mark2.Value = Convert.ToInt32(perc2 * (mark2.Maximum - mark2.Minimum) + mark2.Minimum);
      mark2.Width = 150;
      mark2.ValueChanged +=   trackbar2_ValueChanged;

      lbl = new System.Windows.Forms.Label();
      lbl.Text = TCommonGC.GetStringCHART("Top value scale");
      pnl = new System.Windows.Forms.FlowLayoutPanel();
      pnl.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
      pnl.SuspendLayout();
      lbl.Parent = pnl;
      mark2.Parent = pnl;
      pnl.Width = mark2.Width;
      pnl.Height = mark2.Height + lbl.Height + 1;
      pnl.ResumeLayout(false);
      pnl.PerformLayout();
      pnl.MinimumSize = pnl.Size;
      host = new System.Windows.Forms.ToolStripControlHost(pnl);
      host.Click +=   item_Click;
      AMenu.Items.Add(host);
    }

    private void trackbar2_ValueChanged(object sender, EventArgs e)
    {
      System.Windows.Forms.TrackBar mark = (System.Windows.Forms.TrackBar)sender;
      TMeasure measure = Descriptionable as TMeasure;
      if (measure != null)
      {
        // Inverse of the start mapping: position / 200 × Span + Min; position 100 with Addons Min
        // 0 and Span 2 gives 1.0.
        float en3 = (float)mark.Value / (mark.Maximum - mark.Minimum);
        en3 = en3 * Addons.Span + Addons.Min;
        TMultiply mul1 = ColorsPool.GetMultiply(measure);
        // Max is written on the object returned by GetMultiply; SetMultiply is not called.
        mul1.Max = en3;
        GridChart.ChartsInternalGrid.RefreshAllCharts(true);
        // The modifiers panel registered under TAddonType.Size gets a DataChanged event; the cast
        // needs that entry to be a TAddonPanelChangerSettings.
        TAddonPanelChangerSettings panel = (TAddonPanelChangerSettings)GridChart.DockPanelChart.ModificatorsSettings.List.Dict[TAddonType.Size];
        panel.Grid_OnGridEventInner(this, new TGridEventArgs(GridChart, TGridEventType.DataChanged));
        _Value = null;
        _List.Invalidate();
      }
     }

    private void tbmeasure1_ValueChanged(object sender, EventArgs e)
    {
      System.Windows.Forms.TrackBar mark = (System.Windows.Forms.TrackBar)sender;
      TMeasure measure = Descriptionable as TMeasure;
      if (measure != null)
      {
        float en3 = (float)mark.Value / (mark.Maximum - mark.Minimum);
        en3 = en3 * Addons.Span + Addons.Min;
        TMultiply mul1 = ColorsPool.GetMultiply(measure);
        mul1.Min = en3;
        GridChart.ChartsInternalGrid.RefreshAllCharts(true);
        // This handler, unlike the Max handler, also ends a DataChanged change on the grid before
        // notifying the panel.
        GridChart.EndChange(TGridEventType.DataChanged);

        TAddonPanelChangerSettings panel = (TAddonPanelChangerSettings)GridChart.DockPanelChart.ModificatorsSettings.List.Dict[TAddonType.Size];
        panel.Grid_OnGridEventInner(this, new TGridEventArgs(GridChart, TGridEventType.DataChanged));
        _Value = null;
        _List.Invalidate();
      }
    }

    /// <summary>
    /// A single trackbar for a member, starting at ValueNormal × 200; a ValueNormal of 0.5 gives
    /// 100.
    /// </summary>
    private void FillMenuForMemberScale(System.Windows.Forms.ContextMenuStrip AMenu)
    {
      System.Windows.Forms.TrackBar mark1 = new System.Windows.Forms.TrackBar();
      mark1.TickFrequency = 20;
      mark1.Minimum = 0;
      mark1.Maximum = 200;
      mark1.Height = 32;
      mark1.Value = Convert.ToInt32(ValueNormal * (mark1.Maximum - mark1.Minimum) + mark1.Minimum);
      mark1.Width = 150;
      mark1.ValueChanged +=   trackbar1_ValueChanged;

      System.Windows.Forms.Label lbl = new System.Windows.Forms.Label();
      lbl.Text = TCommonGC.GetStringCHART("Change scale");

      System.Windows.Forms.FlowLayoutPanel pnl = new System.Windows.Forms.FlowLayoutPanel();
      pnl.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
      pnl.SuspendLayout();
      lbl.Parent = pnl;
      mark1.Parent = pnl;
      pnl.Width = mark1.Width;
      pnl.Height = mark1.Height + lbl.Height + 1;
      pnl.ResumeLayout(false);
      pnl.PerformLayout();
      pnl.MinimumSize = pnl.Size;
      System.Windows.Forms.ToolStripControlHost host = new System.Windows.Forms.ToolStripControlHost(pnl);
      host.Click += new EventHandler(item_Click);
      AMenu.Items.Add(host);
    }

    private void item_Click(object sender, EventArgs e)
    {
      // The host's owner is cast to a drop-down and closed with the AppFocusChange reason.
      System.Windows.Forms.ToolStripControlHost host = (System.Windows.Forms.ToolStripControlHost)sender;
      ((System.Windows.Forms.ToolStripDropDown)host.Owner).Close(System.Windows.Forms.ToolStripDropDownCloseReason.AppFocusChange);
    }


    private void trackbar1_ValueChanged(object sender, EventArgs e)
    {
      System.Windows.Forms.TrackBar mark = (System.Windows.Forms.TrackBar)sender;
      TMember measure = Descriptionable as TMember;
      if (measure != null)
      {
        // The position is mapped into the Addons range and stored for the member through
        // SetMultiply, then the cache is cleared for the next paint.
        float en3 = (float)mark.Value / (mark.Maximum - mark.Minimum);
        en3 = en3 * Addons.Span + Addons.Min;
       ColorsPool.SetMultiply(measure, en3);
       GridChart.ChartsInternalGrid.RefreshAllCharts(true);
       _Value = null;
       _List.Invalidate();
      }
    }

    /// <summary>
    /// The mouse overrides below only forward to the base class.
    /// </summary>
    protected override void OnMouseMove(System.Windows.Forms.MouseEventArgs e)
    {
      base.OnMouseMove(e);
    }

    protected override void OnMouseUp(System.Windows.Forms.MouseEventArgs e)
    {
      base.OnMouseUp(e);
    }

    protected override void OnMouseWheel(System.Windows.Forms.MouseEventArgs e)
    {
      base.OnMouseWheel(e);
    }

    protected override void OnMouseLeave(EventArgs e)
    {
      base.OnMouseLeave(e);
    }
    #endregion Мышь
    #endregion Методы

  }
}
