/*
 * A pivot-control panel that serves as a drop target and paints its own Name as text, taking font
 * and sizes from the grid's measure-group-creator appearance. The grid constructor calls Init; the
 * parameterless one leaves Grid unset until Init is called. GetData returns null, so nothing can
 * be dragged out of the panel.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using SydeMex.Common;

namespace SydeMex.WinForms
{
  internal class TAPPivotNewGraphGroup : TAPChildOfAdvancedPanel, IAPDragContainer, IAPDrag
  {
    public TAPPivotNewGraphGroup()
      : base()
    {
    }

    public TAPPivotNewGraphGroup(TOLAPControlGeneral AGrid)
    {
      Init(AGrid);
    }

    public override void Init(TOLAPControlGeneral AGrid)
    {
      base.Init(AGrid);
      // Height follows font size: a 10-point font gives 10*3+2 = 32 pixels. Equal minimum and
      // maximum heights fix the height at that value, while the width may range from 32 up to
      // 32767.
      int n = Convert.ToInt32(Settings.Font.Size * 3) + 2;
      this.MinimumSize = new Size(n, n);
      this.MaximumSize = new Size(32767, n);
    }

    public override ISettings Settings
        => Grid.OLAPPivotAppearanceGeneral[TPivotElement.PivotMeasureGroupCreator];

    protected override void OnPaint(PaintEventArgs e)
    {
      base.OnPaint(e);
      if (this.DrawData != null)
      {
        // The rectangle is rebuilt on every paint so the text tracks resizing.
        this.DrawData.Rect = new Rectangle(0, 0, this.Width, this.Height);
        this.DrawData.TextSTART = this.Name;
        TDrawRouting.DrawTextImage(e.Graphics, this.DrawData);
      }
    }

    TPivotPanelType IAPDrag.PanelType
    {
      get
      {
        return TPivotPanelType.pptNewListSeries;
      }
    }

    IAPDragItem IAPDragContainer.GetData(Point ALocation)
    {
      return null;
    }

    IAPContainer IAPDrag.Sender
    {
      get
      {
        return this;
      }
    }
  }
}
