/*
 * Represents one data value of a chart series, with raw X and Y objects, optional marker size and
 * color, the axis labels it was matched to, and a graphics path used for hit-testing. The point
 * and its series keep membership in step. The ChartSeries setter removes the point from its old
 * series and adds it to the new one, while the series' Add and Remove call back into that setter.
 * The adaptor is read lazily from the series and cached, and Selected keeps the point in the
 * adaptor's selection list. Top and Left turn Y and X into pixel positions from the axes, and
 * Intersected uses them in truncated mode.
 */
namespace SydeMex.CommonChart
{
  using System;
  using System.Drawing;
  using System.Drawing.Design;
  using System.Drawing.Drawing2D;
  using System.Text;
  using System.Windows.Forms;
  using System.Collections.Generic;

  using SydeMex.Common;

  /// <summary> A chart point is a pixel on a plot surface used to display a data point series. </summary>

  public class TChartPoint 
  {
    /// <summary> Information describing the DrawData</summary>

    internal SydeMex.Common.TDrawData DrawData
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        // Draw data is built once from the owning series' settings and then reused, so the point
        // must belong to a series on its first read.
        if (FDrawData != null) return FDrawData;
        FDrawData = new TDrawData(FChartSeries.Settings, true);
        return FDrawData;
      }
    }

    /// <summary> A chart series the chart point belongs to. If a chart point does not belong to any
    /// chart series the backing data is equal to nil.</summary>
    public TChartSeries ChartSeries
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return FChartSeries;
      }
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      set
      {
        // Moving from series A to B: A.Remove drops the point, the field becomes B, the adaptor
        // cache is cleared, and B.Add appends the point. B.Add then sets the link to null and back
        // to B, and that second call finds the point already listed and stops.
        TChartSeries previous = FChartSeries;
        if (FChartSeries != null && (object)FChartSeries != (object)value)
        {
          FChartSeries.Remove(this);
        }
        FChartSeries = value;
        if (value != null)
        {
          // Only a move to a different series resets the adaptor and adds the point to the new
          // series; assigning the same series again leaves everything as it is.
          if ((object)value != (object)previous)
          {
            FChartAdaptor = null;
            FChartSeries.Add(this);
            return;
          }
        }
        else
        {
          // Detaching clears the adaptor cache, so Adaptor returns null until the point joins
          // another series.
          FChartAdaptor = null;
        }
      }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public TChartPoint()
    {
      // Points made this way start visible and unattached.
      this._Visiblity = true;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal TChartPoint(TChartSeries ASeries)
    {
      // Sets the link directly, so the point is not added to the series' list, and caches the
      // series' adaptor at once; _Visiblity keeps its default false here.
      FChartSeries = ASeries;
      FChartAdaptor = ASeries.Adaptor;
    }


    internal TRadarChartAdaptor Adaptor
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        // Reads the series' adaptor only when none is cached and the point has a series; a point
        // in no series gets null.
        if (FChartAdaptor == null && ChartSeries != null)
        {
          FChartAdaptor = ChartSeries.Adaptor;
        }
        return FChartAdaptor;
      }
    }


    public object X;
    public object Y;

    internal double XAsDouble
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        // Only a boxed double counts, so an X holding a boxed int such as 3 reads as NaN; the
        // setter stores a boxed double, which reads back unchanged.
        if (X is Double)
          return (Double)X;
        return Double.NaN;
      }
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      set
      {
        X = value;
      }
    }

    internal double YAsDouble
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        // Y is converted whenever RadarUtils.IsNumeric accepts it, so Y is not held to the
        // boxed-double test that X uses; anything else gives NaN.
        if (RadarUtils.IsNumeric(Y))
        {
          return Convert.ToDouble(Y);
        }
        else { return Double.NaN; }
      }
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      set
      {
        Y = value;
      }
    }

    /// <summary>
    /// Null means no per-point marker size or color; the series' Assign copies both.
    /// </summary>
    internal Nullable<double> _MSize = null;
    internal Nullable<Color> _MColor = null;
    private GraphicsPath FPath;
    private TRadarChartAdaptor FChartAdaptor;
    private TChartSeries FChartSeries;
    private SydeMex.Common.TDrawData FDrawData;
    internal object Tag;     


    /// <summary>
    /// Labels last matched by Top and Left; they serve as a fallback when the axis finds no label
    /// for the data.
    /// </summary>
    internal TChartLabel LabelX;
    internal TChartLabel LabelY;
    internal bool _Visiblity;

    internal GraphicsPath Path
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return FPath;
      }
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      set
      {
        FPath = value;
      }
    }



    //Стандартный тест на попадание. Тестовые функции.
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal bool Contains(Point APoint)
    {
      // When a path exists, the test is whether the point lies in the path's fill area.
      if (Path != null)
      {
        return this.Path.IsVisible(APoint);
      }
      // For APoint (10,10), the two offsets give a 2x2 rectangle at (8,8).
      APoint.Offset(-1, -1);
      RectangleF rectangle = new RectangleF((PointF)APoint, (SizeF)new Size(2,2));
      rectangle.Offset(-1f, -1f);
      return Intersected(rectangle);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal bool Intersected(RectangleF rect)
    {
      if (Path == null)
        return false;


      if (Path.PointCount == 0)
        return false;
  
      int l;
      int t;
      RectangleF bounds;
      // In truncated mode the point must resolve on both axes, and its whole path bounds must lie
      // inside rect. Otherwise any overlap of the path's region with rect counts, measured with
      // the adaptor's Graphics.
      if (this.FChartAdaptor.IsTruncMode)
      {
        if (Left(out l) && Top(out t))
        {
          bounds = Path.GetBounds();
          return rect.Contains(bounds);
        }
        return false;
      }
      Region region = new Region(Path);
      region.Intersect(rect);
      Graphics g = this.FChartAdaptor.GetGraphics();
      return !region.IsEmpty(g);
    }    


    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal bool Top(out int top)
    {
      // On a continuous axis, the axis computes the position from Y directly.
      if (FChartAdaptor.AxisY.ItsContunues)
      {
        return FChartAdaptor.AxisY.getTopByLabels(Y, out top);
      }
      else
      {
        top = Int32.MinValue;

        TChartLabel lbl = null;
        // On a category axis the label found by the axis wins. The cached LabelY is used only when
        // the axis finds none and it still holds Y, and whichever label is found becomes the new
        // cache.
        lbl = FChartAdaptor.AxisY.FindByData(Y);
        if (lbl == null && LabelY != null && LabelY.HasData(Y))
        {
          lbl = LabelY;
        }
        if (lbl != null)
        {
          LabelY = lbl;
        }
        if (lbl == null)
        {
          return false;
        }

        // The position is the label's vertical centre with integer division: Top 40 and Height 15
        // give 47.
        top = lbl.Top + lbl.Height / 2;
      }
      return true;
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal bool Left(out int left)
    {
      // left stays Int32.MinValue when no label matches, and the method returns false.
      left = Int32.MinValue;
      if (Adaptor.AxisX.ItsContunues)
      {
        return Adaptor.AxisX.getLeftByLabels(X, out left);
      }

      TChartLabel lbl = null;
      lbl = Adaptor.AxisX.FindByData(X);

      if (lbl == null && LabelX != null && LabelX.HasData(X))
      {
        lbl = LabelX;
      }
      if (lbl != null)
      {
        LabelX = lbl;
      }
      if (lbl == null)
      {
        return false;
      }
      // The horizontal centre of the label: Left 100 and Width 30 give 115.
      left = lbl.Left + lbl.Width / 2;
      return true;
    }




    /// <summary> Выбрана ли данная точка в текущий момент. </summary>
    public bool Selected
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        // A point with no adaptor, or whose adaptor is disposed, reads as not selected.
        if (Adaptor == null)
        {
          return false;
        }
        if (Adaptor.IsDisposed)
          return false;
        else
          return Adaptor.Selected.Contains(this);
      }
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      set
      {
        // Unchanged values return early, so deselecting a detached point does not throw; only
        // trying to select it does.
        if (Selected == value)
        {
          return;
        }

        if (Adaptor == null)
        {
          throw new Exception("It is impossible to select a point that doesn"+"'"+"t belong to any chart");
        }
        // A null selection list makes the change a silent no-op.
        if (Adaptor.Selected == null)
        {
          return;
        }
        if (value)
        {
          if (!Adaptor.Selected.Contains(this))
          {
            Adaptor.Selected.Add(this);
          }
          return;
        }

        if (Adaptor.Selected.Contains(this))
        {
          Adaptor.Selected.Remove(this);
        }
      }
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override string ToString()
    {
      StringBuilder stringBuilder = new StringBuilder();
      return stringBuilder.ToString();
    }

  }
}
