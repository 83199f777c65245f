/*
 * Legend panels of the grid are kept as named StackPanel properties, and this code measures their
 * minimum size and detaches them from their parents. Each panel's size comes from the Tag of its
 * first child, written as "width|height", so no layout pass is needed. WidthMin takes the largest
 * width of the color, shape, size and details panels. HeightMin stacks the filter height on the
 * column height and compares that with the row and value panels. The internal grid wrapper adds
 * six Grid parts that it can detach from their parent panels in the same way.
 */
using System.Windows;
using System.Windows.Controls;
using System;
using System.Linq;

namespace SydeMex.CyriTia.Silverlight {
  [Obsolete("Don't use it!")]
  public class TXAMLLegendContainer : FrameworkElement {
    public StackPanel spCol { get; set; }
    public StackPanel spRow { get; set; }
    public StackPanel spVal { get; set; }
    public StackPanel spFilter { get; set; }

    public StackPanel spColor { get; set; }
    public StackPanel spShape { get; set; }
    public StackPanel spSize { get; set; }
    public StackPanel spDetails { get; set; }

    public StackPanel spDataColor { get; set; }
    public StackPanel spDataShape { get; set; }
    public StackPanel spDataSize { get; set; }

    public StackPanel spCellTemplates { get; set; }

    /// <summary>
    /// Returns NaN for both sides when the panel is null or empty, or when the first child's Tag is
    /// not a string. The Tag is split on '|', so "120|40" gives Size(120, 40). If either number
    /// fails to parse, NaN is returned again.
    /// </summary>
    static Size GetSize(StackPanel sp) {
      if (sp == null || sp.Children.Count == 0) return new Size(double.NaN, double.NaN);
      var tg = ((FrameworkElement)sp.Children[0]).Tag as string;
      if (tg != null) {
        var ws = tg.Split(new char[] { '|' });
        double w, h;
        if (double.TryParse(ws[0], out w) && double.TryParse(ws[1], out h))
          return new Size(w, h);
      }
      return new Size(double.NaN, double.NaN);
    }
    internal double WidthMin {
      get {
        double res = 0;
        // Running maximum that starts at 0. With widths 80, NaN, 120 and no details panel, the
        // result is 120.
        res = w(spColor, res) ;
        res = w(spShape, res) ;
        res = w(spSize, res) ;
        res = w(spDetails, res) ;
        return res;
      }
    }
    internal double HeightMin {
      get {
        double res = 0;
        // The filter panel sits on top of the column panel, so its height is added to the column
        // height instead of being compared with it. Filter 30 and column 50 give 80, and a row
        // panel of 60 does not change that.
        var flt = h(spFilter, res);
        res = h(spCol, res)  + flt;
        res = h(spRow, res) ;
        res = h(spVal, res) ;
        return res;
      }
    }
    /// <summary>
    /// Takes over the panel references of another container, usually one built from XAML.
    /// spCellTemplates is left unchanged.
    /// </summary>
    internal void LoadedData(TXAMLLegendContainer arg) {
      spCol = arg.spCol;
      spRow = arg.spRow;
      spVal = arg.spVal;
      spFilter = arg.spFilter;

      spColor = arg.spColor;
      spShape = arg.spShape;
      spSize = arg.spSize;
      spDetails = arg.spDetails;

       spDataColor = arg.spDataColor;
       spDataShape = arg.spDataShape;
       spDataSize = arg.spDataSize;
    }

    /// <summary>
    /// Detaches the eight legend panels through Tools.RemoveSelf, so they can be attached to
    /// another parent.
    /// </summary>
    internal void RemoveFromParentAll() {
      Tools.RemoveSelf(spCol);
      Tools.RemoveSelf(spRow);
      Tools.RemoveSelf(spVal);
      Tools.RemoveSelf(spFilter);
      Tools.RemoveSelf(spColor);
      Tools.RemoveSelf(spShape);
      Tools.RemoveSelf(spSize);
      Tools.RemoveSelf(spDetails);
    }

    /// <summary>
    /// Instance delegates shared by WidthMin and HeightMin. A null panel, or a side whose size is
    /// NaN, leaves the running value y unchanged. Otherwise the larger of y and the parsed size is
    /// returned.
    /// </summary>
    Func<StackPanel, double, double> w = (x, y) => x != null? Math.Max(y, double.IsNaN(GetSize(x).Width)? y: GetSize(x).Width): y;
    Func<StackPanel, double, double> h = (x, y) => x != null ? Math.Max(y, double.IsNaN(GetSize(x).Height) ? y : GetSize(x).Height) : y;

  }
  [Obsolete("Don't use it!")]
  public class TXAMLInternalGridWrapper : TXAMLLegendContainer {
    public Grid cData { get; set; }
    public Grid cRows { get; set; }
    public Grid cCols { get; set; }
    public Grid cLevels { get; set; }
    public Grid cXAxis { get; set; }
    public Grid cYAxis { get; set; }


    public TXAMLInternalGridWrapper(TInternalGrid AGrid) { }

    internal void RemoveAllSelf() {
      RemoveSelf(cData);
      RemoveSelf(cRows);
      RemoveSelf(cCols);
      RemoveSelf(cLevels);
      RemoveSelf(cXAxis);
      RemoveSelf(cYAxis);
    }

    /// <summary>
    /// Does nothing for a null element or one without a parent. Otherwise it removes the element
    /// from the Children of its parent, which is cast to Panel.
    /// </summary>
    internal static void RemoveSelf(FrameworkElement c) {
      if (c == null) return;
      if (c.Parent == null) return;
      (c.Parent as Panel).Children.Remove(c);
    }
  }
}
