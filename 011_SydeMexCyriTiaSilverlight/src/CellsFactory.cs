/*
 * Builds the on-screen cell control for each cell of a cell set and lays out a background image
 * beside its text. CreateCell first picks a KPI trend or status icon from the cell's numeric value
 * and stores its path in BackImageUrl. It then chooses a Cell subclass from the cell type. For
 * every type except charts it sets the content, which is either plain text or an image-and-text
 * StackPanel. The image's SizeChanged handler later resizes that panel and its cell, then asks the
 * grid to lay out again.
 */
using System.Windows.Controls;
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace SydeMex.CyriTia.Silverlight {
    internal class CellsFactory {
        private RCellset cellset;
        private TInternalGrid fGrid;
        
        public CellsFactory(RCellset cs, TInternalGrid grid) {
            cellset = cs;
            fGrid = grid;
        }

        /// <summary>
        /// Runs in a fixed order: pick a KPI icon, create the cell control, build its content, then
        /// notify the grid. The local file stays empty unless a KPI icon was chosen, and later
        /// steps read it to tell KPI cells apart.
        /// </summary>
        public Cell CreateCell(RCell c) {
        	Cell result;

            string file = "";

            // Only KPI measures shown in trend mode with numeric data get a trend icon; the index
            // must be above zero to enter this block.
            if ((c.Measure != null) && c.Measure.IsKPI && 
                (c.MeasureMode == "smKPITrend") && 
                (c.KPITrendImageIndex > 0) && RadarUtils.IsNumeric(c.Data)) 
            {
                double val = Convert.ToDouble(c.Data);

                int idx = c.KPITrendImageIndex;

                if (idx == 0) file = "ArrowStandard.png";
                if (idx == 1) file = "ArrowAsc.png";
                if (idx == 2) file = "ArrowDesc.png";
                // Index 3 splits the value into three bands at -0.33 and 0.33; for example, 0.5
                // gives "k_f_g.png" and 0.1 gives "k_f_n.png".
                if (idx == 3) 
                    if (val < -0.33) file = "k_f_b.png";
                    else
                        if (val > 0.33) file = "k_f_g.png";
                        else file = "k_f_n.png";

                c.BackImageUrl = "/SydeMex.CyriTia.Silverlight;component/Images/" + file;
            }

            // The status block is separate from the trend block; because the two MeasureMode
            // values differ, at most one of them runs for a cell.
            if ((c.Measure != null) && c.Measure.IsKPI &&
                (c.MeasureMode == "smKPIStatus") &&
                (c.KPIStatusImageIndex > 0) && RadarUtils.IsNumeric(c.Data)) {
                double val = Convert.ToDouble(c.Data);

                int idx = c.KPIStatusImageIndex;

                if (idx == 0)
                    if (val < -0.33) file = "k_traf_b.png";
                    else
                        if (val > 0.33) file = "k_traf_g.png";
                        else file = "k_traf_n.png";

                if (idx == 1)
                    if (val < -0.33) file = "k_rs_b.png";
                    else
                        if (val > 0.33) file = "k_rs_g.png";
                        else file = "k_rs_n.png";

                // Indexes 2 and 3 use five bands with edges at -0.6, -0.2, 0.2 and 0.6; for
                // example, 0.4 falls through to the fourth branch, "k_g_ng.png".
                if (idx == 2)
                    if (val < -0.6) file = "k_g_b.png";
                    else
                    if (val < -0.2) file = "k_g_bn.png";
                    else
                    if (val < 0.2) file = "k_g_n.png";
                    else
                    if (val < 0.6) file = "k_g_ng.png";
                    else file = "k_g_g.png";

                if (idx == 3)
                    if (val < -0.6) file = "k_rg_b.png";
                    else
                    if (val < -0.2) file = "k_rg_bn.png";
                    else
                    if (val < 0.2) file = "k_rg_n.png";
                    else
                    if (val < 0.6) file = "k_rg_ng.png";
                    else file = "k_rh_g.png";

                if (idx == 4)
                    if (val < -0.33) file = "k_t_b.png";
                    else
                        if (val > 0.33) file = "k_t_g.png";
                        else file = "k_t_n.png";

                if (idx == 5)
                    if (val < -0.33) file = "k_c_b.png";
                    else
                        if (val > 0.33) file = "k_c_g.png";
                        else file = "k_c_n.png";

                if (idx == 6)
                    if (val < -0.33) file = "k_f_b.png";
                    else
                        if (val > 0.33) file = "k_f_g.png";
                        else file = "k_f_n.png";

                if (idx == 7)
                    if (val < -0.33) file = "k_a_b.png";
                    else
                        if (val > 0.33) file = "k_a_g.png";
                        else file = "k_a_n.png";

                c.BackImageUrl = "/SydeMex.CyriTia.Silverlight;component/Images/" + file;
            }

            // Maps the cell type to a control class; ctNone cells are drawn as total member cells.
            switch (c.CellType) {
                case TCellType.ctLevel:
                    result = new LevelCell(c, fGrid);
                    break;
                case TCellType.ctChart:
                    result = new ChartCell(c, fGrid);
                    break;
                case TCellType.ctNone:
                    result = new TotalMemberCell(c, fGrid);
                    break;
                case TCellType.ctMember:
                    // Totals are checked before paging, so a total member cell never becomes a
                    // PagerCell, even when CurrentPage is above zero.
                    if (c.IsTotal)
                        result = new TotalMemberCell(c, fGrid);
                    else if (c.MemberData.CurrentPage > 0)
                        result = new PagerCell(c, fGrid);
                    else result = new MemberCell(c, fGrid);
                    break;
                default:
                    if (c.IsTotal)
                        result = new TotalGridCell(c, fGrid);
                    else result = new GridCell(c, fGrid);
                    break;
                }

                // Chart cells get no content here. Any other cell with a BackImageUrl, whether it
                // came from a KPI icon or was already set, gets an image-and-text panel.
                if (c.CellType != TCellType.ctChart)
                {
                    if (!String.IsNullOrEmpty(c.BackImageUrl))
                    {

                        Image img = GetImageFromUrl(c.BackImageUrl);

                        // The handler image_SizeChanged reads the owning cell back from this Tag.
                        img.Tag = result;

                        img.HorizontalAlignment = HorizontalAlignment.Center;
                        img.VerticalAlignment = VerticalAlignment.Center;

                        StackPanel p = new StackPanel();
                        TextBlock tb = new TextBlock();

                        // A KPI icon replaces the cell text, so the TextBlock stays empty; other
                        // background images are shown next to the text.
                        if (file == "") tb.Text = c.Text;

                        tb.HorizontalAlignment = HorizontalAlignment.Center;
                        tb.VerticalAlignment = VerticalAlignment.Center;

                        // The image goes on the side named by ImagePosition, and the 5-pixel text
                        // margin faces the image; image_SizeChanged adds that same 5 pixels back
                        // when it sizes the panel.
                        switch (c.ImagePosition)
                        {
                            case ImagePosition.ipBottomOnText:
                                p.Orientation = Orientation.Vertical;
                                p.Children.Add(tb);
                                tb.Margin = new Thickness(0, 5, 0, 0);
                                p.Children.Add(img);
                                break;
                            case ImagePosition.ipLeftOnText:
                                p.Orientation = Orientation.Horizontal;
                                p.Children.Add(img);
                                p.Children.Add(tb);
                                tb.Margin = new Thickness(5, 0, 0, 0);
                                break;
                            case ImagePosition.ipRightOnText:
                                p.Orientation = Orientation.Horizontal;
                                p.Children.Add(tb);
                                p.Children.Add(img);
                                tb.Margin = new Thickness(0, 0, 5, 0);
                                break;
                            case ImagePosition.ipTopOnText:
                                p.Orientation = Orientation.Vertical;
                                p.Children.Add(img);
                                p.Children.Add(tb);
                                tb.Margin = new Thickness(0, 0, 0, 5);
                                break;
                        }

                        result.Content = p;

                        // The image's real size is known only after it loads, so the final panel
                        // and cell sizing is done in this handler.
                        img.SizeChanged += image_SizeChanged;
                    }
                    else result.Content = c.Text;
                }

                // Cells that show a KPI icon skip the grid's OnDrawCell callback.
                if (file == "")
                    fGrid.OnDrawCell(result);

                return result;
        }

        /// <summary>
        /// Sizes the panel to fit its image and text, widens or heightens the owning cell when
        /// needed, and then relayouts the grid. The imsizechanged flag tells the grid that an image
        /// resized.
        /// </summary>
        private void image_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            fGrid.imsizechanged = true;

            Image img = (Image)sender;
            Cell cell = (Cell)img.Tag;
            StackPanel panel = (StackPanel)cell.Content;
            // Depending on ImagePosition, the TextBlock is either the first or the second child.
            TextBlock tb = (panel.Children[0] is TextBlock) ? (TextBlock)panel.Children[0] :
                (TextBlock)panel.Children[1];
            // A vertical stack adds the heights plus the 5-pixel margin and takes the larger
            // width; a horizontal stack does the reverse.
            if (panel.Orientation == Orientation.Vertical)
            {
                panel.Height = img.ActualHeight + tb.ActualHeight + 5;
                panel.Width = Math.Max(img.ActualWidth, tb.ActualWidth);
            }
            else
            {
                panel.Height = Math.Max(img.ActualHeight, tb.ActualHeight);
                panel.Width = img.ActualWidth + tb.ActualWidth + 5;
            }

            // The cell is resized when its actual width is more than 5 pixels off its set Width,
            // or narrower than the panel. For example, an actual width of 80, text width 40 and
            // panel width 60 give a new Width of 100.
            if (Math.Abs(cell.ActualWidth - cell.Width) > 5 || 
                (cell.ActualWidth < panel.ActualWidth))
                cell.Width = cell.ActualWidth - tb.ActualWidth+panel.Width;

            if (Math.Abs(cell.Height - cell.ActualHeight) > 5 ||
                (cell.ActualHeight < panel.ActualHeight))
                cell.Height = cell.ActualHeight - tb.ActualHeight+panel.Height;

            fGrid.PerfomLayout(false);
        }

        private Image GetImageFromUrl(string p) {
            Image img = new Image();
            BitmapImage bi = new System.Windows.Media.Imaging.BitmapImage();
            bi = new System.Windows.Media.Imaging.BitmapImage(new Uri(p, UriKind.RelativeOrAbsolute));
            img.Source = bi;
            // Stretch.None keeps the bitmap at its natural pixel size, which is the size
            // image_SizeChanged measures.
            img.Stretch = Stretch.None;
            return img;
        }
    }
}
