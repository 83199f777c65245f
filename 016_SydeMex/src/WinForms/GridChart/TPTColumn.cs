/*
 * Keeps glyphs in ordered lists that are themselves glyphs, and builds the chart grid's fixed
 * columns from them. TTPGlyphList owns its items: Add marks each item with the list as its Tag,
 * and Dispose disposes the items and drops the list. TPTColumn holds the cells of one column and
 * widens itself, within fixed limits, as cells are added; it also raises row heights for level
 * cells. TPTColumns lays the columns side by side under a vertical shift and sums their widths.
 */
using SydeMex.Common;
using SydeMex.CommonChart;
using System;
using System.Collections.Generic;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace SydeMex.WinForms.GridChart
{
  internal abstract class TTPGlyphList<T> : TPTGlyphContainer, IEnumerable<T>
    where T : TPTGlyphContainer
  {
    /// <summary>
    /// Null after Dispose; the generic enumerator then yields nothing.
    /// </summary>
    private List<T> FItems;

    /// <summary>
    /// 
    /// </summary>
    public override void Dispose()
    {
      base.Dispose();
      if (FItems != null)
      {
        foreach (T Glyph in FItems)
        {
          Glyph.Dispose();
        }
        FItems.Clear();
      }
      FItems = null;
    }

    /// <summary>
    /// 
    /// </summary>
    /// <param name="AChartGrid"></param>
    public TTPGlyphList(SliceChart AChartGrid)
      : base(AChartGrid)
    {
      FItems = new List<T>();
    }

    public T this[int index]
    {
      get { return FItems[index]; }
      set { FItems[index] = value; }
    }

    /// <summary>
    /// 
    /// </summary>
    /// <param name="AGlyph"></param>
    public virtual void Add(T AGlyph)
    {
      FItems.Add(AGlyph);
      // Tag points each glyph back to the list that holds it.
      AGlyph.Tag = this;
    }

    /// <summary>
    /// 
    /// </summary>
    public int Count
    {
      get { return FItems.Count; }
    }

    /// <summary>
    /// 
    /// </summary>
    /// <param name="AItems"></param>
    /// <returns></returns>
    public int IndexOf(T AItems)
    {
      return FItems.IndexOf(AItems);
    }

    /// <summary>
    /// 
    /// </summary>
    public void Clear()
    {
      if (FItems != null)
      {
        FItems.Clear();
      }
    }

    public IEnumerator<T> GetEnumerator()
    {
      if (FItems == null)
      {
        return new List<T>().GetEnumerator();
      }
      return FItems.GetEnumerator();
    }

    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
    {
      return FItems.GetEnumerator();
    }

    /// <summary>
    /// 
    /// </summary>
    /// <param name="g"></param>
    /// <param name="Clip"></param>   
    public override void Draw(Graphics g, Rectangle Clip)
    {
      // A glyph whose bounds miss the clip is skipped only when it is a
      // TTPGlyphList<TPTGlyphContainer> with items and its first item also misses the clip; any
      // other glyph is drawn anyway.
      using (IEnumerator<T> Glyphs = GetEnumerator())
      {
        while (Glyphs.MoveNext())
        {
          TPTGlyphContainer Glyph = Glyphs.Current;
          Rectangle R = Glyph.Bounds;
          if (!R.IntersectsWith(Clip))
          {
            TTPGlyphList<TPTGlyphContainer> GlyphList = Glyph as TTPGlyphList<TPTGlyphContainer>;
            if (GlyphList != null && GlyphList.Count > 0)
            {
              if (!GlyphList[0].Bounds.IntersectsWith(Clip))
              {
                continue;
              }
            }
          }
          Glyph.Draw(g, Clip);
        }
      }
    }

    public override void Draw(Graphics g, Rectangle Clip, TDrawThis ADrawThis)
    {
      using (IEnumerator<T> Glyphs = GetEnumerator())
      {
        while (Glyphs.MoveNext())
        {
          TPTGlyphContainer Glyph = Glyphs.Current;
          // A null predicate lets every glyph through; unlike the other Draw, any glyph outside
          // the clip is skipped here.
          if ((ADrawThis == null) || (ADrawThis(Glyph)))
          {
            if (Glyph.Bounds.IntersectsWith(Clip))
            {
              Glyph.Draw(g, Clip, ADrawThis);
            }
          }
        }
      }
    }

    /// <summary>
    /// 
    /// </summary>
    /// <returns></returns>
    public override string ToString()
    {
      return string.Format("{0} Count:{1}", base.ToString(), FItems.Count);
    }
  }

  /// <summary>
  /// 
  /// </summary>
  internal class TPTColumn : TTPGlyphList<TPTCellCol>
  {
    /// <summary>
    /// Width reached after the last Add; WidthReset returns the column to it.
    /// </summary>
    private int FWidthDefault;

    /// <summary>
    /// 
    /// </summary>
    /// <param name="AChartGrid"></param>
    public TPTColumn(SliceChart AChartGrid) :
      base(AChartGrid)
    {
      // A new column starts at the minimum width of 32.
      _Bounds.Width = __WidthMIN;
    }

    /// <summary>
    /// Limits for the column width: Add keeps it at most __WidthMAX, and raises a text width to at
    /// least half of __WidthMIN.
    /// </summary>
    internal static int __WidthMIN = 32;
    internal static int __WidthMAX = 512;

    public override void Add(TPTCellCol ACell)
    {
      base.Add(ACell);
      TOLAPChartSettings ChartSettings = Parent.Grid.OLAPChartSettings;
      Size CellSize = Size.Empty;
      Size CellSizeIcons = Size.Empty;
      int wCell = 0;
      // Measures the text width and height with the cell font, then raises the width to at least
      // 16 and adds the padding. Example: text 200 wide with 4 of horizontal padding gives 204,
      // and a one-column member cell then widens the column to 206.
      wCell = TCommon.MeasureReqWidth(TRadarChartAdaptor.Graphics, ACell.Cell.Value, ACell.DrawData.Font, out CellSize);
      wCell = Math.Max(wCell, __WidthMIN / 2);
      CellSize.Width = wCell;
      Padding padding = ACell.DrawData.Constraints;

      if (padding.Horizontal != 0)
      {
        CellSize.Width += padding.Horizontal;
      }
      if (padding.Vertical != 0)
      {
        CellSize.Height += padding.Vertical;
      }
      // For vertical axis text the width and height swap, so the text height becomes what the
      // column needs.
      if (ChartSettings.AxisY.TextDirection != TTextDirection.Horizontal)
      {
        CellSize = TCommon.Invert(CellSize);
      }

      TCellType ACellType = ACell.Cell.CellType;
      // A one-row level cell can raise its grid row height. Its width comes from the drill buttons
      // only, since CellSizeIcons stays empty.
      if (ACellType == TCellType.ctLevel)
      {
        if (ACell.Cell.RowSpan == 1)
        {
          int OldHeight = Parent.PTRows.Heights[ACell.Cell.StartRow];
          if (CellSize.Height > OldHeight)
          {
            Parent.PTRows.Heights[ACell.Cell.StartRow] = CellSize.Height;
          }
        }
        if (ACell.Cell.ColSpan == 1)
        {
          int cellWidth = Math.Max(CellSizeIcons.Width, DrillWidthAll(ACell));
          _Bounds.Width = Math.Max(_Bounds.Width, cellWidth + 2);
        }
      }
      else if (ACell.Cell.ColSpan == 1)
      {
        // Other one-column cells need the larger of the text width and the drill width, plus 2;
        // spanning cells leave the width unchanged.
        int cellWidth = Math.Max(CellSize.Width, DrillWidthAll(ACell));
        _Bounds.Width = Math.Max(_Bounds.Width, cellWidth + 2);
      }
      if (_Bounds.Width > __WidthMAX)
      {
        _Bounds.Width = __WidthMAX;
      }
      FWidthDefault = _Bounds.Width;
    }

    private int DrillWidthAll(TPTCellCol cell)
    {
      // Counts the buttons only when drill buttons are always shown; hover-only display adds no
      // width.
      var showDrill = Parent.Grid.OLAPGridSettingsGeneral.ShowDrillButtons;
      if (!showDrill) return 0;
      var buttons = cell.GetDrillButtons();
      return buttons != null ? buttons.Width : 0;
    }

    public override int Top
    {
      get { return Parent.PTColumns.Top; }
    }

    public override int Left
    {
      get
      {
        int WidthPrevious = 0;
        // Left is the sum of the widths of the columns before this one; a column not in PTColumns
        // gets IndexOf -1 and a Left of 0.
        int CellPosition = Parent.PTColumns.IndexOf(this);
        for (int A = 0; A < CellPosition; A++)
        {
          WidthPrevious += Parent.PTColumns[A].Width;
        }
        return WidthPrevious;
      }
    }

    public override int Width
    {
      get { return _Bounds.Width; }
      protected internal set { _Bounds.Width = value; }
    }

    public override int Height
    {
      get { return Parent.PTColumns.Height; }
      protected set { }
    }

    internal void WidthReset()
    {
      _Bounds.Width = FWidthDefault;
    }
  }

  /// <summary>
  /// 
  /// </summary>
  internal class TPTColumns : TTPGlyphList<TPTColumn>
  {
    /// <summary>
    /// 
    /// </summary>
    /// <param name="AChartGrid"></param>
    public TPTColumns(SliceChart AChartGrid)
      : base(AChartGrid)
    { }

    public override int Top
    {
      // Negating TopShift moves all the columns up by the shift.
      get { return -Parent.TopShift; }
    }

    public override int Left
    {
      get { return 0; }
    }

    public override int Width
    {
      get
      {
        int w = 0;
        foreach (TPTColumn column in this)
        {
          w += column.Width;
        }
        return w;
      }
      protected internal set { }
    }

    public override int Height
    {
      // Height covers the Y list length plus the X list's MinSizeFar.
      get { return Parent.ListY.Length + Parent.ListX.MinSizeFar; }
      protected set { }
    }
  }
}
