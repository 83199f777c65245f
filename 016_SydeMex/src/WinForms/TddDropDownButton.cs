/*
 * Provides a menu item that works as a drop-down button. Its caption and image are drawn through a
 * lazily built TDrawDataAdvanced, and this class sizes and places its drop-down list itself. The
 * static GetButton factories build the item, attach a TToolStripDropDown made from the drop-down
 * settings and choose its layout mode; setting Text or Image then resizes the button from the draw
 * data's minimum size. When the item sits in a TAdaptiveMenu, DropDownLocation measures the room
 * below and above that menu's ddToolStrip and flips the list upward when it does not fit below.
 * DropDown_Opening uses those two heights to grow or clamp the list, and RefreshDropDownSize
 * measures the items either from their field bounds or by summing the heights of visible items.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using SydeMex.Common;

namespace SydeMex.WinForms
{
  class TddDropDownButton: ToolStripMenuItem, IDrawDataItem, ISettingsSelect
	{
    /// <summary>
    /// Room from the ddToolStrip reference point down to the bottom of the primary screen's working
    /// area, set by DropDownLocation.
    /// </summary>
    int FVisibleHeight;
    /// <summary>
    /// Room above the reference point, less half the strip height and FIndex, also set by
    /// DropDownLocation.
    /// </summary>
    int FHiddenHeight;
    /// <summary>
    /// Static, so it is shared by every instance: the largest drop-down height any instance has
    /// measured.
    /// </summary>
    static int FMaxDropDownHeight;

    List<ToolStripItem> FHiddenList;
    TDrawDataAdvanced FDrawData;
    TSettings FSettings;
    TSettingsSelect FSettingsSelect;
    TSettings FSettingsUnavailable;

    /// <summary>
    /// Padding added to the draw data's MinSize when the button is sized.
    /// </summary>
    Size FIndents = new Size(0, 0);
    /// <summary>
    /// Pixel gap used as margin and spacing in every size and position calculation below.
    /// </summary>
    int FIndex = 2;

    [MethodImpl(MethodImplOptions.NoInlining)]
    private TddDropDownButton(TSettings DropDownSettings)
    {
      // AutoSize is off so the Width and Height set by the Text and Image setters are kept.
      this.AutoSize = false;
      this.Size = Size.Empty;
      FixDropDown(DropDownSettings);
      FHiddenList = new List<ToolStripItem>();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void FixDropDown(TSettings a)
    {
      // GetButton later casts DropDown to TToolStripDropDown, so it relies on this call producing
      // that type.
      DropDown = TToolStripDropDown.GetToolStripDropDownMenu(a);
      DropDown.Opening += new System.ComponentModel.CancelEventHandler(DropDown_Opening);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void DropDown_Opening(object sender, System.ComponentModel.CancelEventArgs e)
    {
      // The available room is the larger of FVisibleHeight and FHiddenHeight. A shorter list is
      // remeasured, and a taller one is clamped; with 400 and 300, a 500-pixel list becomes 400.
      if (DropDown.Height < Math.Max(FVisibleHeight, FHiddenHeight))
      {
        RefreshDropDownSize();
      }
      else if (DropDown.Height > Math.Max(FHiddenHeight, FVisibleHeight))
      {
        DropDown.Height = Math.Max(FHiddenHeight, FVisibleHeight);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void RefreshDropDownSize()
    {
      DropDown.SuspendLayout();
      // The standard path below adds to DropDown.Height, so the size must start from zero.
      DropDown.Size = Size.Empty;

      int MaxWidth = 0, MaxWidthHiddenItems = 0;

      var DDMenu = DropDown as TToolStripDropDown;
      // In non-standard layout every item is treated as a TddMenuItem placed by its BoundsToField.
      // The list spans to the farthest right and bottom edges less 3 * FIndex; edges at 206 and
      // 106 give 200 by 100.
      if (DDMenu!=null &&  !DDMenu.LayoutStandard)
      {
        for (int i = 0; i < DropDown.Items.Count; i++)
        {
          var a = DropDown.Items[i] as TddMenuItem;
          MaxWidth = Math.Max(MaxWidth, a.BoundsToField.Right);
          MaxWidthHiddenItems = Math.Max(MaxWidthHiddenItems, a.BoundsToField.Bottom);
        }

        DropDown.Width = MaxWidth - 3 * FIndex;
        DropDown.Height = MaxWidthHiddenItems - 3 * FIndex;

        FMaxDropDownHeight = Math.Max(FMaxDropDownHeight, DropDown.Height);

        DropDown.ResumeLayout();

        return;
      }

      // Only IHiddenableItem items count, and each visible one adds its height plus FIndex, so
      // three visible 20-pixel items give 66. Items that are not IDrawDataItem are forced to a
      // width of 300.
      for (int i = 0; i < DropDown.Items.Count; i++)
      {
        var a = DropDown.Items[i] as IHiddenableItem;
        if (a != null)
        {
          if (!a.Hidden)
          {
            DropDown.Height += DropDown.Items[i].Height + FIndex;
          }

          var b = DropDown.Items[i] as TddMenuItem;

          MaxWidth = Math.Max(MaxWidth, b.BoundsToField.Width);

          if (!(DropDown.Items[i] is IDrawDataItem))
          {
            DropDown.Items[i].Width = 300;
          }
        }
      }

      // In the second pass each visible item is widened to the common MaxWidth less FIndex. Its
      // draw-data rectangle gets that width and grows FIndex in height; items without draw data
      // get 250 - FIndex, which is 248.
      for (int i = 0; i < DropDown.Items.Count; i++)
      {
        var a = DropDown.Items[i] as TddMenuItem;
        var Rect = a.BoundsToField;
        var b = DropDown.Items[i] as IHiddenableItem;
        if (b != null && !b.Hidden)
        {
          Rect.Width = MaxWidth;

          var ddi = DropDown.Items[i] as IDrawDataItem;

          if (ddi != null)
          {
            var R = ddi.DrawData.Rect;

            R.Width = Rect.Width - FIndex;
            R.Height += FIndex;

            a.DrawData.Rect = R;
          }
          else
          {
            Rect.Width = 250;
          }

          Rect.Width = Rect.Width - FIndex;

          // BoundsToField is assigned only when the width actually changed.
          if (Rect.Width != a.BoundsToField.Width)
            a.BoundsToField = Rect;
        }
      }

      // Items end FIndex short of this width, which leaves a right margin.
      DropDown.Width = MaxWidth;

      FMaxDropDownHeight = Math.Max(FMaxDropDownHeight, DropDown.Height);

      DropDown.ResumeLayout();
    }

    protected override Point DropDownLocation
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        Parent = Parent;

        // Custom placement applies only when the owner's parent is a TAdaptiveMenu; otherwise the
        // base location is used.
        var AdaptiveMenu = Owner.Parent as TAdaptiveMenu;
        if (AdaptiveMenu != null)
        {
          // The reference point is the strip's left edge at its vertical middle less FIndex,
          // converted to screen coordinates.
          var DDLocation = AdaptiveMenu.ddToolStrip.PointToScreen(new Point(
            AdaptiveMenu.ddToolStrip.Bounds.Left,
            AdaptiveMenu.ddToolStrip.Bounds.Top + AdaptiveMenu.ddToolStrip.Bounds.Height / 2 - FIndex));

          // Example: a working-area height of 1000 and a reference Y of 700 give 300 below; a
          // strip 40 high gives 1000 - 300 - 20 - 2 = 678 above.
          FVisibleHeight = Screen.PrimaryScreen.WorkingArea.Height - DDLocation.Y;
          FHiddenHeight = Screen.PrimaryScreen.WorkingArea.Height - FVisibleHeight - AdaptiveMenu.ddToolStrip.Height / 2 - FIndex;

          // If the list does not fit below, it moves one button width to the left and above the
          // point: Y = 700 - Height - DropDown.Height - 2.
          if (FVisibleHeight < DropDown.Height)
          {
            return new Point(
            base.DropDownLocation.X - Width,
            DDLocation.Y - Height - DropDown.Height - FIndex
            );
          }
          else
          {
            return new Point(base.DropDownLocation.X, DDLocation.Y);
          }
        }

        return base.DropDownLocation;
      }
    }

    internal List<ToolStripItem> HiddenList
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return FHiddenList; }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { FHiddenList = value; }
    }

    internal TDrawDataAdvanced DrawData
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        // The draw data is built from fresh settings and then given Settings through Assign.
        if (FDrawData == null)
        {
          FDrawData = new TDrawDataAdvanced(new TSettings());
          FDrawData.Assign(Settings);
        }
        return FDrawData;
      }
    }

    public TSettings Settings
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
	      // Settings, SettingsSelect and SettingsUnavailable lazily create empty objects, so their
	      // getters never return null.
	      if (FSettings == null)
		    {
          FSettings = new TSettings();
	      }
	      return FSettings;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
        FSettings = value;
        // Dropping the draw data discards the text and image it held. GetButton therefore sets
        // Settings in the initializer before Text or Image.
        FDrawData = null;
      }
    }

    TDrawDataAdvanced IDrawDataItem.DrawData
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return DrawData; }
    }

    public TSettingsSelect SettingsSelect
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
	      if (FSettingsSelect == null)
		    {
          FSettingsSelect = new TSettingsSelect();
	      }
	      return FSettingsSelect;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { FSettingsSelect = value; }
    }

    public TSettings SettingsUnavailable
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
	      if (FSettingsUnavailable == null)
		    {
          FSettingsUnavailable = new TSettings();
	      }
	      return FSettingsUnavailable;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { FSettingsUnavailable = value; }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static TddDropDownButton GetButton(TSettings AButtonSettings, TSettings ADropDownSettings,
      TSettings AUnavailableSettings, TSettingsSelect ASettingsSelect, bool ALayoutStandard)
    {
      // The drop-down settings are used twice: once to create the drop-down in the constructor and
      // once assigned to it here.
      var a = new TddDropDownButton(ADropDownSettings) { Settings = AButtonSettings };
      (a.DropDown as TToolStripDropDown).Settings = ADropDownSettings;
      (a.DropDown as TToolStripDropDown).LayoutStandard = ALayoutStandard;
      a.SettingsSelect = ASettingsSelect;
      a.SettingsUnavailable = AUnavailableSettings;
      return a;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static ToolStripMenuItem GetButton(string str, System.Drawing.Image image, TSettings AButtonSettings, TSettings ADropDownSettings,
      TSettings AUnavailableSettings, TSettingsSelect ASettingsSelect, bool ALayoutStandard)
    {
      // The overloads build through the five-argument GetButton and then set only Text, Image or
      // both; each setter resizes the button.
      var a = GetButton(AButtonSettings, ADropDownSettings, AUnavailableSettings, ASettingsSelect, ALayoutStandard);
      a.Text = str;
      a.Image = image;

      return a;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static ToolStripMenuItem GetButton(string str, TSettings AButtonSettings, TSettings ADropDownSettings,
      TSettings AUnavailableSettings, TSettingsSelect ASettingsSelect, bool ALayoutStandard)
    {
      var a = GetButton(AButtonSettings, ADropDownSettings, AUnavailableSettings, ASettingsSelect, ALayoutStandard);
      a.Text = str;

      return a;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static ToolStripMenuItem GetButton(System.Drawing.Image image, TSettings AButtonSettings, TSettings ADropDownSettings,
      TSettings AUnavailableSettings, TSettingsSelect ASettingsSelect, bool ALayoutStandard)
    {
      var a = GetButton(AButtonSettings, ADropDownSettings, AUnavailableSettings, ASettingsSelect, ALayoutStandard);
      a.Image = image;

      return a;
    }

    public override string Text
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
	      // The text lives in the draw data, not in the base item.
	      return DrawData.DrawingText;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
	      // An unchanged value returns early and avoids a resize.
	      if (Text == value)
		    {
		      return;
	      }

        DrawData.DrawingText = value;

        // With wrapping off, MinSize is the single-line size. A MinSize of 80x20 with zero indents
        // yields an 82x22 button.
        DrawData.AllowWrappingText = false;

	      DrawData.Rect = new Rectangle(Point.Empty, Size.Add(DrawData.MinSize, FIndents));

        Width = DrawData.Rect.Width + FIndex;
        Height = DrawData.Rect.Height + FIndex;
      }
    }

    public override System.Drawing.Image Image
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
	      return DrawData.Image;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
        DrawData.Image = value;

	      // A null image is stored but leaves the button size unchanged.
	      if (value == null)
		    {
		      return;
	      }

        DrawData.AllowWrappingText = false;

	      DrawData.Rect = new Rectangle(Point.Empty, Size.Add(DrawData.MinSize, FIndents));

        Width = DrawData.Rect.Width + FIndex;
        Height = DrawData.Rect.Height + FIndex;
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnPaint(PaintEventArgs e)
    {
      // When disabled and an image is set, only the image is drawn and no text is.
      if (!Enabled && Image != null)
      {
        DrawBitMap(e);
        return;
      }

      base.OnPaint(e);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void DrawBitMap(PaintEventArgs e)
    {
      System.Drawing.Imaging.ImageAttributes ia = new System.Drawing.Imaging.ImageAttributes();
      System.Drawing.Imaging.ColorMatrix mx = new System.Drawing.Imaging.ColorMatrix();
      // Matrix33 scales alpha, so the disabled image is drawn at 20% opacity with its colours
      // otherwise unchanged.
      mx.Matrix33 = 0.2F;
      ia.SetColorMatrix(mx, System.Drawing.Imaging.ColorMatrixFlag.Default, System.Drawing.Imaging.ColorAdjustType.Bitmap);
      Rectangle r = new Rectangle(2, 2, Image.Width, Image.Height);
      // The rectangle at (2,2) inflated by 2 starts at (0,0), which stretches the image 4 pixels
      // wider and taller.
      r.Inflate(2, 2);
	    e.Graphics.DrawImage(this.Image, r, 0, 0, this.Image.Width, this.Image.Height, System.Drawing.GraphicsUnit.Pixel, ia);
    }

    /// <summary>
    /// Set after the base mouse enter and leave handlers run; it is not read anywhere in this
    /// class.
    /// </summary>
    private bool FUnderMouse = false;
    public bool UnderMouse
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return FUnderMouse; }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { FUnderMouse = value; }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnMouseEnter(EventArgs e)
    {
      base.OnMouseEnter(e);
      UnderMouse = true;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnMouseLeave(EventArgs e)
    {
      base.OnMouseLeave(e);
      UnderMouse = false;
    }
  }
}
