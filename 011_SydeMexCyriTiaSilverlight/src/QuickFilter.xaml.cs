/*
 * Lets the user choose one measure mode, then filter the grid and dim chart points with a range
 * slider. UpdateLayout fills the combo box from the layout. Choosing an item stores the mode key
 * in currentMeasure. UpdateCellset then restores the saved range from Owner.States.QuickFilters
 * and calls the range-changed handler. That handler applies the filter, saves the range, and
 * either dims chart points or shows percentage labels. Only one quick filter is kept at a time.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.DataVisualizationModified.Charting;
using System.Windows.Messaging;
using System.Collections.Generic;
using System.Windows.Media;
using System.Linq;

namespace SydeMex.CyriTia.Silverlight
{
    public partial class QuickFilter : UserControl
    {
        private System.Reflection.FieldInfo fi;
        /// <summary>
        /// Finds the first OLAPControl among the parents and caches it. A null result is not
        /// cached, so the walk is retried on the next read.
        /// </summary>
        public OLAPControl Owner 
        { 
            get 
            {
                if (_page != null)
                    return _page;
                _page = RadarExtensions.WalkToParent(this).FirstOrDefault(item => item is OLAPControl) as OLAPControl; 
                return _page;
            } 
        }
        
        private OLAPControl _page;

        /// <summary>
        /// Holds the UniqueName of a measure mode, not of a measure; null or empty means no filter
        /// is active.
        /// </summary>
        public string currentMeasure = "";

        ClientLayout _layout;

        /// <summary>
        /// A reference marker that identifies the "Clear filter" entry by identity rather than by
        /// text.
        /// </summary>
        object __ITEM2CLEAR = new object();

        public QuickFilter()
        {
            InitializeComponent();

            cbItems.DropDownOpened += new EventHandler(cbItems_DropDownOpened);
        }

        void cbItems_DropDownOpened(object sender, EventArgs e)
        {
            cbItems.UpdateLayout();
        }

        /// <summary>
        /// Rebuilds the combo box. The "Clear filter" entry, in translucent grey, comes first,
        /// followed by one entry per mode of each measure placed in a layout area. The default mode
        /// shows only the measure name. The entry matching currentMeasure is selected again, and
        /// the slider is shown only when such an entry exists.
        /// </summary>
        public void UpdateLayout(ClientLayout layout)
        {
            _layout = layout;
            cbItems.SelectedItem = null;

            cbItems.Items.Clear();

            object selected = null;

            TextBlock item = new TextBlock();
            item.Tag = this.__ITEM2CLEAR;
            item.Text = "Clear filter";
            item.Foreground = new SolidColorBrush(Color.FromArgb(100, 125, 125, 125));
            cbItems.Items.Add(item);

            if (layout.Measures.Count() <= 0 || String.IsNullOrEmpty(currentMeasure))
                pnSlider.Visibility = Visibility.Collapsed;

            foreach (ClientMeasure measure in layout.Measures)
            {
                if (Owner.GetArea(measure.UniqueName) == TLayoutArea.laNone)
                    continue;

                foreach (var mode in measure.Modes)
                {
                    string key = mode.UniqueName;

                    item = new TextBlock();
                    item.Tag = key;
                    item.Text = measure.DisplayName + (mode.IsDefault ? "" : ": " + mode.DisplayName);
                    cbItems.Items.Add(item);
                    if (key == currentMeasure)
                    {
                        selected = item;
                    }
                }
            }

            try
            {
                // Layout errors from the combo box are swallowed so the list rebuild still
                // completes.
                cbItems.UpdateLayout();
            }
            catch { }

            if (selected != null)
            {
                cbItems.SelectedItem = selected;
                pnSlider.Visibility = Visibility.Visible;
            }
            else
                pnSlider.Visibility = Visibility.Collapsed;

            slider.IsHitTestVisible = cbItems.SelectedItem != null;
        }

        /// <summary>
        /// Creates a default QuickFilterData when the measure has no saved entry, copies its range
        /// into the slider, and calls the range handler directly so the filter is applied.
        /// </summary>
        public void UpdateCellset()
        {
            if (String.IsNullOrEmpty(currentMeasure))
                return;

            QuickFilterData qfd;
            if (!Owner.States.QuickFilters.TryGetValue(currentMeasure, out qfd))
            {
                qfd = new QuickFilterData();
                Owner.States.QuickFilters.Add(currentMeasure, qfd);
            }
            var range = qfd.MaxValue;
            
            slider.SelectionStart = qfd.MinValue;
            slider.SelectionEnd = range; 
            
            slider_SelectionRangeChanged(null, null);
        }

        /// <summary>
        /// Slider positions are fractions of the axis range. For a chart axis running from 100 to
        /// 300, a SelectionStart of 0.25 is labelled 0.25 × 200 + 100 = 150. Without a usable axis,
        /// the labels fall back to percentages, so 0.25 shows as "25%".
        /// </summary>
        void slider_SelectionRangeChanged(object sender, RoutedPropertyChangedEventArgs<SelectionRangeChangedEventArgs> e)
        {
            if (String.IsNullOrEmpty(currentMeasure))
                return;

            if (slider == null)
                return;

            Owner.iGrid.DoQuickFilter(currentMeasure, slider.SelectionStart, slider.SelectionEnd);

            QuickFilterData qfd;
            Owner.States.QuickFilters.TryGetValue(currentMeasure, out qfd);
            qfd.MinValue = slider.SelectionStart;
            qfd.MaxValue = slider.SelectionEnd;

            if (Owner.response.IsChart)
            {
                ClientMeasure measure = null;
                // Finds the measure whose modes include the current key. When several match, the
                // last one wins; when none match, the filter selection is cleared.
                foreach (var m in Owner.measures.Values)
                {
                    if (m.Modes != null && m.Modes.Count() > 0)
                        if (m.Modes.Any(item1 => item1.UniqueName == currentMeasure))
                            measure = m;
                }

                if (measure == null)
                {
                    currentMeasure = string.Empty;
                    cbItems.SelectedItem = null;
                    return;
                }

                TLayoutArea area = Owner.GetArea(measure.UniqueName);
                ClientChartAxis chart = measure.GetAxis(_page);
                if (chart != null)
                {
                    double range = chart.Max - chart.Min;

                    if (range > 0)
                    {
                        tbStart.Text = ((slider.SelectionStart) * range + chart.Min).FormatForAxis();
                        tbEnd.Text = ((slider.SelectionEnd) * range + chart.Min).FormatForAxis();
                        foreach (var item in Owner.iGrid.cData.GetDataPoints().Select(item => item.GetHandler()))
                        {
                            if (item != null)
                            {
                                double value = RadarExtensions.GetMeasureValue(item, measure, area);
                                double alpha;
                                if (Double.IsNaN(value))
                                {
                                    alpha = 0;
                                }
                                else
                                {
                                    // Points inside the selection stay opaque, and points outside
                                    // fade by 10 per unit of normalised distance. For example, a
                                    // value of 0.2 with a start of 0.25 gives an alpha of 0.5,
                                    // which becomes byte 128. Points 0.1 or more outside are fully
                                    // transparent, and NaN values are hidden.
                                    value = (value - chart.Min) / range;
                                    alpha = 1;
                                    if (value < slider.SelectionStart)
                                        alpha = Math.Max(0, 1 - (slider.SelectionStart - value) * 10);
                                    if (value > slider.SelectionEnd)
                                        alpha = Math.Max(0, 1 - (value - slider.SelectionEnd) * 10);
                                }
                                item.Background = Color.FromArgb(Convert.ToByte(alpha * 255), item.Background.R,
                                    item.Background.G, item.Background.B);  
                            }
                        }
                        return;
                    }
                }
            }

            tbStart.Text = Convert.ToInt32(slider.SelectionStart * 100).ToString() + "%";
            tbEnd.Text = Convert.ToInt32(slider.SelectionEnd * 100).ToString() + "%";
        }

        private void cbItems_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (cbItems.SelectedItem == null)
            {
                pnSlider.Visibility = Visibility.Collapsed;
                return;
            }

            TextBlock item = (TextBlock)cbItems.SelectedItem;
            object qk = item.Tag;
            string key = qk as string;

            // Clearing removes the grid filter and the stored range, restores full opacity, and
            // then rebuilds the list. Because currentMeasure is now null, UpdateCellset returns at
            // once and no entry is reselected.
            if (item.Tag == this.__ITEM2CLEAR)
            {
                ForgetData();
                ResetFilterSlider();

                currentMeasure = null;

                UpdateCellset();

                slider.IsHitTestVisible = false;
                pnSlider.Visibility = Visibility.Collapsed;

                if (_layout != null)
                    UpdateLayout(_layout);
            }
            else
            {
                // Choosing a new mode drops all stored ranges first, so the new filter starts from
                // a default range.
                Owner.States.QuickFilters.Clear();

                ResetFilterSlider();

                currentMeasure = key;
                UpdateCellset();

                Owner.dgQuickFilter.Visibility = String.IsNullOrEmpty(key) ? System.Windows.Visibility.Collapsed : Visibility.Visible;

                slider.IsHitTestVisible = cbItems.SelectedItem != null;

                pnSlider.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// Must run before currentMeasure is nulled, because both the grid call and the dictionary
        /// removal use its current value.
        /// </summary>
        private void ForgetData()
        {
            Owner.iGrid.ClearQuickFilter(currentMeasure);

            if (!String.IsNullOrEmpty(currentMeasure) &&
                Owner.States.QuickFilters.ContainsKey(currentMeasure))
            {
                Owner.States.QuickFilters.Remove(currentMeasure);
            }
        }

        /// <summary>
        /// Sets every chart point back to alpha 255 while keeping its RGB colour.
        /// </summary>
        private void ResetFilterSlider()
        {
            foreach (var item in Owner.iGrid.cData.GetDataPoints().Select(item => item.GetHandler()))
            {
                if (item != null)
                {
                    item.Background = Color.FromArgb(255, item.Background.R,
                        item.Background.G, item.Background.B);
                }
            }
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            if (Owner != null)
                tbItemToFilter.Text = Owner.GetResStr("rsItemToFilter", "Item to filter");
        }
    }
}
