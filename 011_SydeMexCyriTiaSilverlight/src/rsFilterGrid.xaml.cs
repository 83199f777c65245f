/*
 * Shows the active filters of an OLAP view as rows in G, keeping row 0 and adding one row per
 * filtered item with its name, a shortened filter description, an edit icon and a reset icon.
 * Rebuild takes a TGenericFilterGrid, removes every child below row 0 and adds four FilterGridCell
 * children per item. The icons open EditMeasureFilterDialog or HierarchyEditor, or send
 * pipe-delimited reset commands to the owning OLAPControl. Header styling comes from dependency
 * properties or from ApplyAppearance. The control also accepts drops by opening the matching
 * editor, and it can produce a copy without the edit column for export.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;

namespace SydeMex.CyriTia.Silverlight
{
    public partial class FilterGrid : UserControl, IDragDropReceiver, IStatusable
    {
        /// <summary>
        /// Gets or sets the header background, which is used by the header
        /// </summary>
        public System.Windows.Media.Brush HeaderBackground
        {
            get
            {
                return (System.Windows.Media.Brush)this.GetValue(HeaderBackgroundProperty);
            }
            set
            {
                this.SetValue(HeaderBackgroundProperty, (System.Windows.Media.Brush)value);
            }
        }

        /// <summary>Identifies the <see cref="HeaderBackground"/> dependency property.</summary>
        /// <returns>The identifier for the <see cref="HeaderBackground"/> dependency property.</returns>
        public static readonly DependencyProperty HeaderBackgroundProperty =
            DependencyProperty.Register("HeaderBackground", typeof(System.Windows.Media.Brush), typeof(FilterGrid), new PropertyMetadata(HeaderPropertiesChanged));

        /// <summary>
        /// Gets or sets the header border brush, which is used by the header
        /// </summary> 
        public System.Windows.Media.Brush HeaderBorderBrush
        {
            get
            {
                return (System.Windows.Media.Brush)this.GetValue(HeaderBorderBrushProperty);
            }
            set
            {
                this.SetValue(HeaderBorderBrushProperty, (System.Windows.Media.Brush)value);
            }
        }

        /// <summary>Identifies the <see cref="HeaderBorderBrush"/> dependency property.</summary>
        /// <returns>The identifier for the <see cref="HeaderBorderBrush"/> dependency property.</returns>
        public static readonly DependencyProperty HeaderBorderBrushProperty =
            DependencyProperty.Register("HeaderBorderBrush", typeof(System.Windows.Media.Brush), typeof(FilterGrid),
            new PropertyMetadata(HeaderPropertiesChanged));

        /// <summary>
        /// Gets or sets the cell border brush, which is used by cells
        /// </summary> 
        public System.Windows.Media.Brush CellBorderBrush
        {
            get
            {
                return (System.Windows.Media.Brush)this.GetValue(CellBorderBrushProperty);
            }
            set
            {
                this.SetValue(CellBorderBrushProperty, (System.Windows.Media.Brush)value);
            }
        }

        /// <summary>Identifies the <see cref="CellBorderBrush"/> dependency property.</summary>
        /// <returns>The identifier for the <see cref="CellBorderBrush"/> dependency property.</returns>
        public static readonly DependencyProperty CellBorderBrushProperty =
            DependencyProperty.Register("CellBorderBrush", typeof(System.Windows.Media.Brush), typeof(FilterGrid),
            new PropertyMetadata(new SolidColorBrush(Color.FromArgb(255, 208, 215, 229))));

        /// <summary>
        /// The owning control, set by the second constructor or found lazily by Owner.
        /// </summary>
        private OLAPControl _page;

        /// <summary>
        /// This constructor leaves _page null, so Owner resolves it later from the visual tree.
        /// </summary>
        public FilterGrid()
        {
            InitializeComponent();
        }

        public FilterGrid(OLAPControl page)
            : this()
        {
            _page = page;
        }

        public OLAPControl Owner
        {
            get
            {
                // The result is cached only when an owner is found. With no OLAPControl ancestor,
                // null is returned and the walk is repeated on the next access.
                if (_page != null)
                    return _page;
                _page = (OLAPControl)(from item in this.WalkToParent()
                                      where item is OLAPControl
                                      select item).FirstOrDefault();
                return _page;
            }
        }

        internal void ApplyAppearance(ClientAppearance a)
        {
            if (a.fgBackground != null)
            {
                G.Background = a.fgBackground.GetBrush();
            }

            // Only cells already in G are recoloured, so cells added by a later Rebuild are not
            // covered by this pass. A separate brush is created for each cell.
            if (!string.IsNullOrEmpty(a.fgCellBorderBrush))
            {
                foreach (FilterGridCell em in RadarUtils.GetElemenstOfType<FilterGridCell>(this))
                {
                    System.Windows.Media.Brush br = new System.Windows.Media.SolidColorBrush(RadarUtils.ColorFromString(a.fgCellBorderBrush));
                    em.BorderBrush = br;
                }
            }

            if (a.fgHeaderBackground != null)
            {
                System.Windows.Media.Brush bkgr = a.fgHeaderBackground.GetBrush();
                this.h1.Background = bkgr;
                this.h2.Background = bkgr;
                this.h3.Background = bkgr;
            }

            if (!string.IsNullOrEmpty(a.fgHeaderBorderBrush))
            {
                System.Windows.Media.Brush br = new System.Windows.Media.SolidColorBrush(RadarUtils.ColorFromString(a.fgHeaderBorderBrush));
                this.h1.BorderBrush = br;
                this.h2.BorderBrush = br;
                this.h3.BorderBrush = br;
            }

            // The same bold and italic flags are applied to all three header texts.
            this.tbItems.FontWeight = a.fgHeaderFontBold ? FontWeights.Bold : FontWeights.Normal;
            this.tbFilterDescription.FontWeight = a.fgHeaderFontBold ? FontWeights.Bold : FontWeights.Normal;
            this.tbActions.FontWeight = a.fgHeaderFontBold ? FontWeights.Bold : FontWeights.Normal;

            this.tbItems.FontStyle = a.fgHeaderFontItalic ? FontStyles.Italic : FontStyles.Normal;
            this.tbFilterDescription.FontStyle = a.fgHeaderFontItalic ? FontStyles.Italic : FontStyles.Normal;
            this.tbActions.FontStyle = a.fgHeaderFontItalic ? FontStyles.Italic : FontStyles.Normal;

            // A positive general FontSize overrides the header-specific size. For example,
            // FontSize 0 with fgHeaderFontSize 12 gives 12, while FontSize 14 gives 14 whatever
            // the header size.
            this.tbItems.FontSize = a.FontSize <= 0 ? a.fgHeaderFontSize : a.FontSize;
            this.tbFilterDescription.FontSize = a.FontSize <= 0 ? a.fgHeaderFontSize : a.FontSize;
            this.tbActions.FontSize = a.FontSize <= 0 ? a.fgHeaderFontSize : a.FontSize;

            if (!string.IsNullOrEmpty(a.fgHeaderForeground))
            {
                System.Windows.Media.Brush br = new System.Windows.Media.SolidColorBrush(RadarUtils.ColorFromString(a.fgHeaderForeground));
                this.tbItems.Foreground = br;
                this.tbFilterDescription.Foreground = br;
                this.tbActions.Foreground = br;
            }
        }

        /// <summary>
        /// Shared change callback for HeaderBackground and HeaderBorderBrush. It tells them apart
        /// by e.Property and copies the new brush into h1, h2 and h3, skipping any that are still
        /// null. A value that is not a Brush becomes null through the as cast.
        /// </summary>
        private static void HeaderPropertiesChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var c = (FilterGrid)d;
            if (e.Property == HeaderBackgroundProperty)
            {
                if (c.h1 != null)
                    c.h1.Background = e.NewValue as System.Windows.Media.Brush;
                if (c.h2 != null)
                    c.h2.Background = e.NewValue as System.Windows.Media.Brush;
                if (c.h3 != null)
                    c.h3.Background = e.NewValue as System.Windows.Media.Brush;
            }
            if (e.Property == HeaderBorderBrushProperty)
            {
                if (c.h1 != null)
                    c.h1.BorderBrush = e.NewValue as System.Windows.Media.Brush;
                if (c.h2 != null)
                    c.h2.BorderBrush = e.NewValue as System.Windows.Media.Brush;
                if (c.h3 != null)
                    c.h3.BorderBrush = e.NewValue as System.Windows.Media.Brush;
            }
        }


        public void Rebuild(TGenericFilterGrid src)
        {
            Rebuild(src, false);
        }

        public void Rebuild(TGenericFilterGrid src, bool fulltext)
        {
            // Clearing first means repeated calls replace the item rows rather than stacking new
            // ones under old ones.
            this.Clear();
            tbItems.Text = src.ItemString;
            tbFilterDescription.Text = src.FilterDescriptionString;
            tbActions.Text = src.ActionString;

            // Item i goes into row i + 1 because row 0 is left in place by Clear and holds the
            // header texts set just above.
            for (int i = 0; i < src.Items.Count; i++)
            {
                // item is declared inside the loop body, so each click handler below captures its
                // own item rather than the last one in the list.
                TGenericFilterGridItem item = src.Items[i];
                this.G.RowDefinitions.Add(
                    new RowDefinition()
                    {
                        Height = GridLength.Auto
                    });
                // item name
                {
                    FilterGridCell cc = new FilterGridCell(Owner);
                    TextBlock tb = new TextBlock()
                    {
                        Text = item.DisplayName
                    };
                    cc.Content = tb;
                    cc.HorizontalContentAlignment = HorizontalAlignment.Left;
                    Grid.SetColumn(cc, 0);
                    Grid.SetRow(cc, i + 1);
                    this.G.Children.Add(cc);
                }
                // filter
                {
                    FilterGridCell cc = new FilterGridCell(Owner);
                    TextBlock tb = new TextBlock();
                    tb.TextWrapping = TextWrapping.Wrap;
                    tb.UseLayoutRounding = false;
                    string txt1 = item.FilterDescription;
                    string txt2;
                    // The displayed text is whatever CutText writes to txt2 for a limit of 100.
                    // When CutText returns true, the full description is also attached as a
                    // tooltip on the cell.
                    if (RadarUtils.CutText(txt1, 100, out txt2))
                    {
                        ToolTipService.SetToolTip(cc, txt1);
                    }
                    tb.Text = txt2;
                    cc.Content = tb;
                    cc.HorizontalContentAlignment = HorizontalAlignment.Left;
                    Grid.SetColumn(cc, 1);
                    Grid.SetRow(cc, i + 1);
                    this.G.Children.Add(cc);
                }
                // edit button
                {
                    FilterGridCell cc = new FilterGridCell(Owner);
                    Image imEdit = new Image();
                    BitmapImage bmilEdit = new BitmapImage();
                    bmilEdit.UriSource = new Uri("../images/filtr_caption.png", UriKind.Relative);
                    imEdit.SetValue(Image.SourceProperty, bmilEdit);
                    imEdit.Stretch = Stretch.None;
                    cc.HorizontalContentAlignment = HorizontalAlignment.Center;
                    cc.Content = imEdit;
                    imEdit.Cursor = Cursors.Hand;
                    imEdit.MouseLeftButtonUp += (a, c) =>
                    {
                        // Measures open the numeric filter dialog. Any other item looks up its
                        // hierarchy in Owner.hierarchies by UniqueName and opens the hierarchy
                        // editor on it.
                        if (item.IsMeasure)
                        {
                            EditMeasureFilterDialog d = new EditMeasureFilterDialog(Owner);
                            d.Show(item);
                        }
                        else
                        {
                            HierarchyEditor ed = new HierarchyEditor(Owner);
                            ed.Show(Owner.hierarchies[item.UniqueName]);
                        }
                    };
                    ToolTipService.SetToolTip(imEdit, src.EditFilterString);
                    Grid.SetColumn(cc, 2);
                    Grid.SetRow(cc, i + 1);
                    this.G.Children.Add(cc);
                }
                // reset button
                {
                    FilterGridCell cc = new FilterGridCell(Owner);
                    Image imReset = new Image();
                    BitmapImage bmilReset = new BitmapImage();
                    bmilReset.UriSource = new Uri("../images/FiltrClear.png", UriKind.Relative);
                    imReset.SetValue(Image.SourceProperty, bmilReset);
                    imReset.Stretch = Stretch.None;
                    imReset.Cursor = Cursors.Hand;
                    cc.HorizontalContentAlignment = HorizontalAlignment.Center;
                    cc.Content = imReset;
                    ToolTipService.SetToolTip(imReset, src.ResetFilterString);
                    // UniqueName is read into un when the row is built, and the reset command uses
                    // that string.
                    string un = item.UniqueName;
                    imReset.MouseLeftButtonUp += (a, c) =>
                    {
                        // Measure filters and other filters use different commands, for example
                        // "resetcmfilter|<name>" versus "resetfilter|<name>".
                        if (item.IsMeasure)
                        {
                            Owner.DoStringAction("resetcmfilter|" + un, null);
                        }
                        else
                        {
                            Owner.DoStringAction("resetfilter|" + un, null);
                        }
                    };
                    Grid.SetColumn(cc, 3);
                    Grid.SetRow(cc, i + 1);
                    this.G.Children.Add(cc);
                }
            }
        }

        public void Clear()
        {
            // Copied to an array first because removing from the live Children collection while
            // enumerating it would invalidate the enumeration.
            UIElement[] arr = this.G.Children.ToArray();
            foreach (UIElement a in arr)
            {
                // The cast requires every child to be a FrameworkElement. Children in row 0 are
                // kept, and everything below is removed.
                FrameworkElement elem = (FrameworkElement)a;
                if (Grid.GetRow(elem) > 0)
                    this.G.Children.Remove(elem);
            }

            // Drops every row definition except the first, so the layout matches the children left
            // after the loop above.
            while (this.G.RowDefinitions.Count > 1)
            {
                this.G.RowDefinitions.RemoveAt(this.G.RowDefinitions.Count - 1);
            }
        }

        #region IDragDropReceiver Members

        void IDragDropReceiver.Drop(IDraggableObject draggedControl)
        {
            // The two checks are independent, so an object carrying both a measure and a hierarchy
            // opens both editors.
            if (draggedControl.Measure != null)
            {
                EditMeasureFilterDialog d = new EditMeasureFilterDialog(Owner);
                d.Show(draggedControl.Measure);
            }
            if (draggedControl.Hierarchy != null)
            {
                HierarchyEditor ed = new HierarchyEditor(Owner);
                ed.Show(draggedControl.Hierarchy);
            }
        }

        Rect IDragDropReceiver.AllowDrop(IDraggableObject draggedControl)
        {
            // The drop area is whatever GetRect returns for this control relative to Owner.
            return this.GetRect(Owner);
        }

        #endregion

        #region IStatusable Members

        string IStatusable.ApplyStatus(IEnumerable<UIElement> list)
        {
            // The same hint text is returned whatever elements are passed in.
            return Owner.GetResStr("hint_DragToFilter");
        }

        #endregion

        /// <summary>
        /// Builds a fresh FilterGrid from Owner.response.FilterGrid instead of copying this
        /// control, so the export follows the last response.
        /// </summary>
        internal FrameworkElement GetExportClone()
        {
            var src = Owner.response.FilterGrid;
            // With no filter items there is nothing to export, and the caller gets null.
            if (src.Items.Count == 0)
            {
                return null;
            }

            var fg = new FilterGrid(Owner);
            fg.Rebuild(src);

            // Column 2 holds the edit icons, so removing it leaves the name, description and reset
            // cells. The array copy allows removal during the loop.
            foreach (var a in fg.G.Children.ToArray())
            {
                FrameworkElement elem = (FrameworkElement)a;
                switch (Grid.GetColumn(elem))
                {
                    case 2:
                        fg.G.Children.Remove(elem);
                        break;
                }
            }
            return fg;
        }
    }
}
