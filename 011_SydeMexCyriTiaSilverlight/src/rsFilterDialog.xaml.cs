/*
 * Builds and runs a modal editor for a numeric filter on a measure. The constructor fills the
 * condition combo box with eight comparison conditions and sets localized labels through the
 * owning OLAPControl. Every Show overload ends in the six-argument Show, which loads the values
 * into the controls and opens them inside a new DialogWindow. On OK, the chosen condition, both
 * text values and the aggregation choice are packed into one pipe-delimited command for
 * OLAPControl.DoStringAction; a Reset button sends a reset command instead. Closing with a true
 * DialogResult is cancelled while either text box fails to parse as a double.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace SydeMex.CyriTia.Silverlight
{
    public partial class EditMeasureFilterDialog : UserControl
    {
        private OLAPControl _page;

        /// <summary>
        /// Combo items are added in this order, so an index maps to a condition here (index 4 is
        /// fcGreater). Each condition's name with "rs" in front is the resource key for its
        /// caption.
        /// </summary>
        private static TOLAPFilterCondition[] value_filters = new TOLAPFilterCondition[] { 
            TOLAPFilterCondition.fcEqual, TOLAPFilterCondition.fcNotEqual, 
            TOLAPFilterCondition.fcLess, TOLAPFilterCondition.fcNotLess,
            TOLAPFilterCondition.fcGreater, TOLAPFilterCondition.fcNotGreater,
            TOLAPFilterCondition.fcBetween, TOLAPFilterCondition.fcNotBetween};

        public EditMeasureFilterDialog(OLAPControl page)
        {
            this._page = page;

            InitializeComponent();
            this.lbAnd.Text = _page.GetResStr("rsAnd");
            this.lbPrompt.Text = _page.GetResStr("rsfcPrompt");
            foreach (TOLAPFilterCondition value in value_filters)
            {
                ComboBoxItem item = new ComboBoxItem();
                item.Tag = value;
                item.Content = _page.GetResStr("rs" + value.ToString());
                cbCondition.Items.Add(item);
            }
            // Index 4 of value_filters is fcGreater, the same default condition that
            // Show(ClientMeasure) uses when a measure has no filter.
            cbCondition.SelectedIndex = 4;
            // On non-desktop hosts the panel with the aggregated/fact-table choice is hidden, but
            // rbAggregated is still read when OK is clicked.
            if (_page.IsDesktop)
            {
                lbAggregated.Text = _page.GetResStr("rsAggregatedValues");
                lbFacts.Text = _page.GetResStr("rsFactTableValues");
                lbRestricts.Text = _page.GetResStr("rsRestricts");
            }
            else
            {
                pnRestricts.Visibility = Visibility.Collapsed;
            }
        }

        public void Show(ClientMeasure m)
        {
            if (m.Filter != null)
            {
                Show(m.Filter.Condition, m.Filter.FirstValue, m.Filter.SecondValue, m.Filter.IsAggregatesRestricted, m.UniqueName, m.DisplayName);
            }
            else
            {
                // With no existing filter the dialog opens as greater than 0. Both values are "0",
                // so the number check on closing passes even though the second box starts hidden.
                Show(TOLAPFilterCondition.fcGreater, "0", "0", true, m.UniqueName, m.DisplayName);
            }
        }

        public void Show(TGenericFilterGridItem fd)
        {
            Show(fd.Condition, fd.FirstValue, fd.SecondValue, fd.IsAggregatesRestricted, fd.UniqueName, fd.DisplayName);
        }

        public void Show(TOLAPFilterCondition condition, string FirstValue, string SecondValue, bool IsAggregatesRestricted, string UniqueName, string DisplayName)
        {
            // A new DialogWindow is created for each call, so the handlers attached below belong
            // only to this one showing.
            DialogWindow dw = new DialogWindow(_page);
            cbCondition.SelectedItem = FindComboItem(condition);
            tbFirst.Text = FirstValue;
            tbSecond.Text = SecondValue;
            // Only the unrestricted case sets a radio button; when the flag is true, the radio
            // buttons keep the state they already have.
            if (!IsAggregatesRestricted)
            {
                rbFacts.IsChecked = true;
            }

            Button b = new Button();
            b.Margin = new Thickness(0, 0, 10, 5);
            b.MinWidth = 80;
            b.Content = _page.GetResStr("repResetFilter");
            b.Click += (a, c) =>
                {
                    _page.DoStringAction("resetcmfilter|" + UniqueName, null);
                    dw.Close();
                };
            dw.cntButton.Content = b;

            dw.Show(string.Format(_page.GetResStr("rsfcTitleValue"), DisplayName), this);
            // Called directly with nulls so that the second value box and the "and" label match
            // the preselected condition before the user changes anything.
            cbCondition_SelectionChanged(null, null);
            dw.OkClick += new EventHandler((a, c) =>
                {
                    ComboBoxItem item = (ComboBoxItem)cbCondition.SelectedItem;
                    TOLAPFilterCondition cond = (TOLAPFilterCondition)item.Tag;
                    // Example: UniqueName "[M]", fcBetween, values 1 and 5, with rbAggregated
                    // checked, produces "cmfilter|[M]|fcBetween|1|5|0".
                    string aggregatesRestricted = (rbAggregated.IsChecked == true) ? "0" : "1";
                    _page.DoStringAction("cmfilter|" + UniqueName + '|' + cond.ToString() + '|' + tbFirst.Text + '|' + tbSecond.Text + '|' + aggregatesRestricted, null);
                });
            dw.Closing += (sender, e) =>
                {
                    var f = (ChildWindow)sender;

                    // DialogResult is a nullable bool, and only a true result triggers validation,
                    // so cancelling or closing the window skips it.
                    if (f.DialogResult != null && f.DialogResult.Value)
                    {
                        try
                        {
                            double.Parse(tbFirst.Text);
                        }
                        catch (Exception e1)
                        {
                            e.Cancel = true;
                            MessageBox.Show(e1.Message + ":" + tbFirst.Text);
                        }
                        // Each box is parsed on its own, so two bad values show two message boxes.
                        // The second box is checked even while it is collapsed.
                        try
                        {
                            double.Parse(tbSecond.Text);
                        }
                        catch (Exception e2)
                        {
                            e.Cancel = true;
                            MessageBox.Show(e2.Message + ":" + tbSecond.Text);
                        }
                    }
                };
        }

        /// <summary>
        /// Matches on the Tag set in the constructor and returns null when the condition is not one
        /// of the eight listed.
        /// </summary>
        private ComboBoxItem FindComboItem(TOLAPFilterCondition fc)
        {
            foreach (ComboBoxItem item in cbCondition.Items)
            {
                if ((TOLAPFilterCondition)item.Tag == fc)
                {
                    return item;
                }
            }
            return null;
        }

        private void cbCondition_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBoxItem item = (ComboBoxItem)cbCondition.SelectedItem;
            TOLAPFilterCondition cond = (TOLAPFilterCondition)item.Tag;
            if ((cond == TOLAPFilterCondition.fcBetween) || (cond == TOLAPFilterCondition.fcNotBetween))
            {
                lbAnd.Visibility = System.Windows.Visibility.Visible;
                tbSecond.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                lbAnd.Visibility = System.Windows.Visibility.Collapsed;
                tbSecond.Visibility = System.Windows.Visibility.Collapsed;
            }
        }
    }
}
