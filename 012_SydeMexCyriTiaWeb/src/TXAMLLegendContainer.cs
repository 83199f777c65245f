/*
 * Collects references to legend StackPanels and layout grids so they can be measured, copied
 * between containers and detached from their parents. Minimum sizes come from a "width|height"
 * hint stored as a string in the Tag of each panel's first child. HeightMin and WidthMin fold
 * those hints into running maximums, skipping panels that have no usable hint. LoadedData copies
 * panel references from another container, and the two removal methods detach panels or grids from
 * their parent panels.
 */
using System;
using System.Windows;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;

namespace SydeMex.CyriTia.Web
{
    [Obsolete("Don't use it!")]
    public class TXAMLLegendContainer : FrameworkElement
    {
        /// <summary>
        /// Folds one panel's width hint into a running maximum; a null panel or NaN hint returns
        /// the accumulator unchanged, so accumulator 0 with Tag "120|40" gives 120.
        /// </summary>
        Func<StackPanel, double, double> w = (x, y) => x == null ? y : Math.Max(y, double.IsNaN(GetSize(x).Width) ? y : GetSize(x).Width);
        Func<StackPanel, double, double> h = (x, y) => x == null ? y : Math.Max(y, double.IsNaN(GetSize(x).Height) ? y : GetSize(x).Height);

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
        /// Returns NaN for both sides when the panel is null or empty, the first child's Tag is not
        /// a string, or either part fails to parse.
        /// </summary>
        private static Size GetSize(StackPanel sp)
        {
            if (sp == null || sp.Children.Count == 0)
                return new Size(double.NaN, double.NaN);

            string tag = (sp.Children[0] as FrameworkElement).Tag as string;
            if (tag != null)
            {
                string[] strs = tag.Split('|');
                double d1, d2;
                if (double.TryParse(strs[0], out d1) && double.TryParse(strs[1], out d2))
                    return new Size(d1, d2);
            }
            return new Size(double.NaN, double.NaN);
        }

        /// <summary>
        /// Widest hint among the color, shape, size and details panels, or 0 when none has a hint.
        /// </summary>
        internal double WidthMin
        {
            get
            {
                double res = 0;
                res = w(spColor, res);
                res = w(spShape, res);
                res = w(spSize, res);
                res = w(spDetails, res);
                return res;
            }
        }
        /// <summary>
        /// The filter height is stacked on the column height before comparing with rows and values:
        /// filter 20, column 30, row 40, value 10 gives 30+20=50, then max(50,40)=50,
        /// max(50,10)=50.
        /// </summary>
        internal double HeightMin
        {
            get
            {
                double res = 0;
                double h2 = h(spFilter, res);
                res = h(spCol, res) + h2;
                res = h(spRow, res);
                res = h(spVal, res);
                return res;
            }
        }
        /// <summary>
        /// Copies eleven panel references from the argument; spCellTemplates keeps its current
        /// value.
        /// </summary>
        internal void LoadedData(TXAMLLegendContainer arg)
        {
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
        /// Предварительное удаление со своих мест.
        /// </summary>
        internal void RemoveFromParentAll()
        {
            // The three data panels and spCellTemplates are not passed here.
            Tools.RemoveSelf(spCol);
            Tools.RemoveSelf(spRow);
            Tools.RemoveSelf(spVal);
            Tools.RemoveSelf(spFilter);
            Tools.RemoveSelf(spColor);
            Tools.RemoveSelf(spShape);
            Tools.RemoveSelf(spSize);
            Tools.RemoveSelf(spDetails);
        }
    }
    [Obsolete("Don't use it!")]
    public class TXAMLInternalGridWrapper : TXAMLLegendContainer
    {
        public TXAMLInternalGridWrapper()
        {

        }

        public Grid cData { get; set; }
        public Grid cRows { get; set; }
        public Grid cCols { get; set; }
        public Grid cLevels { get; set; }
        public Grid cXAxis { get; set; }
        public Grid cYAxis { get; set; }

        /// <summary>
        /// Detaches each of the six grids through RemoveSelf below.
        /// </summary>
        internal void RemoveAllSelf()
        {
            RemoveSelf(cData);
            RemoveSelf(cRows);
            RemoveSelf(cCols);
            RemoveSelf(cLevels);
            RemoveSelf(cXAxis);
            RemoveSelf(cYAxis);
        }
        /// <summary>
        /// Does nothing for a null element or one without a parent; otherwise the parent is cast to
        /// Panel and the element is removed from its Children.
        /// </summary>
        internal static void RemoveSelf(FrameworkElement c)
        {
            if (c == null)
                return;
            if (c.Parent == null)
                return;
            (c.Parent as Panel).Children.Remove(c);
        }
    }

    /// <summary>
    /// Carries a grid wrapper as a property of a framework element.
    /// </summary>
    internal class TWrapperXamlData : FrameworkElement
    {
        public TXAMLInternalGridWrapper InternalGrid { get; set; }
    }
}
