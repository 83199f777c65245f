/*
 * A Silverlight dialog that edits one level filter (on captions, values or dates) and sends the
 * result to the owning OLAPControl as a text command. Show copies a ClientLevelFilter into the
 * controls, collapses the panels that do not apply, and opens a DialogWindow with this control as
 * content. The Closing handler validates input and cancels the close while a field is invalid; the
 * OkClick handler turns the inputs into a pipe-separated "cfilter" command. Show must run before
 * the handlers or Condition, since they all read the _filter it stores. Two modes share the
 * dialog: top/bottom-N (fcFirstTen) uses the spFirstTen panel, and every other condition uses
 * spNotFirstTen.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Linq;
using System.Globalization;


namespace SydeMex.CyriTia.Silverlight
{
    public partial class EditHierarchyFilterDialog : UserControl
    {

        /// <summary>
        /// Conditions offered for caption filters; only these add the text-matching tests (starts
        /// with, ends with, contains). Show turns each name into a resource key by prefixing "rs",
        /// so fcEqual is shown from "rsfcEqual".
        /// </summary>
        private static TOLAPFilterCondition[] caption_filters = { TOLAPFilterCondition.fcEqual, TOLAPFilterCondition.fcNotEqual, 
                                                                  TOLAPFilterCondition.fcStartsWith, TOLAPFilterCondition.fcNotStartsWith,
                                                                  TOLAPFilterCondition.fcEndsWith, TOLAPFilterCondition.fcNotEndsWith,
                                                                  TOLAPFilterCondition.fcContains, TOLAPFilterCondition.fcNotContains,
                                                                  TOLAPFilterCondition.fcLess, TOLAPFilterCondition.fcNotLess,
                                                                  TOLAPFilterCondition.fcGreater, TOLAPFilterCondition.fcNotGreater,
                                                                  TOLAPFilterCondition.fcBetween, TOLAPFilterCondition.fcNotBetween
                                                                };

        /// <summary>
        /// Date filters get only ordering comparisons, the same eight entries as value_filters.
        /// </summary>
        private static TOLAPFilterCondition[] time_filters = { TOLAPFilterCondition.fcEqual, TOLAPFilterCondition.fcNotEqual,
                                                               TOLAPFilterCondition.fcLess, TOLAPFilterCondition.fcNotLess,
                                                               TOLAPFilterCondition.fcGreater, TOLAPFilterCondition.fcNotGreater,
                                                               TOLAPFilterCondition.fcBetween, TOLAPFilterCondition.fcNotBetween
                                                             };

        private static TOLAPFilterCondition[] value_filters = { TOLAPFilterCondition.fcEqual, TOLAPFilterCondition.fcNotEqual, 
                                                                TOLAPFilterCondition.fcLess, TOLAPFilterCondition.fcNotLess,
                                                                TOLAPFilterCondition.fcGreater, TOLAPFilterCondition.fcNotGreater,
                                                                TOLAPFilterCondition.fcBetween, TOLAPFilterCondition.fcNotBetween
                                                              };

        /// <summary>
        /// Host control that supplies localized strings, the measure list, the command sink
        /// DoStringAction and the hierarchy editor closed after OK.
        /// </summary>
        private OLAPControl _page;

        /// <summary>
        /// Filter being edited, set by Show; Condition and both dialog handlers read its FilterType
        /// and Condition.
        /// </summary>
        private ClientLevelFilter _filter;

        /// <summary>
        /// Hierarchy or level unique name, sent as the second field of the "cfilter" command.
        /// </summary>
        private string _uniqueName;


        /// <summary>
        /// Only fills the labels whose text does not depend on the filter; everything else waits
        /// for Show.
        /// </summary>
        public EditHierarchyFilterDialog(OLAPControl page)
        {
            _page = page;
            InitializeComponent();
            lbPrompt.Text = _page.GetResStr("rsfcPrompt");
            lbAnd.Text = _page.GetResStr("rsAnd");
        }

        public void Show(ClientLevelFilter cl, string uniqueName, string displayName)
        {
            _filter = cl;
            _uniqueName = uniqueName;
            string title = string.Empty;
            // Picks the resource key for the title; the localized text is a format string whose
            // {0} receives displayName.
            switch (cl.FilterType)
            {
                case TOLAPFilterType.ftOnCaption:
                    title = "rsfcTitleCaption";
                    break;
                case TOLAPFilterType.ftOnValue:
                    title = "rsfcTitleValue";
                    break;
                case TOLAPFilterType.ftOnDate:
                    title = "rsfcFiltersOnDate";
                    break;
            }
            title = String.Format(_page.GetResStr(title), displayName);
            lbAnd.Text = _page.GetResStr("rsAnd");
            // Top/bottom-N mode. Item tags are short codes that d_OkClick joins as
            // "<top/bottom>.<unit>", so Bottom by sum becomes "[1].[2]".
            if (cl.Condition == TOLAPFilterCondition.fcFirstTen)
            {
                TextBlock tbb;

                tbb = new TextBlock();
                tbb.Text = _page.GetResStr("rsTop");
                tbb.Tag = "[0]";
                cbTopBottom.Items.Add(tbb);

                tbb = new TextBlock();
                tbb.Text = _page.GetResStr("rsBottom");
                tbb.Tag = "[1]";
                cbTopBottom.Items.Add(tbb);
                // Reads the first code of SecondValue back: "[1].[0]" selects Bottom (index 1),
                // while empty or any other prefix selects Top.
                cbTopBottom.SelectedIndex = (!String.IsNullOrEmpty(cl.SecondValue) && cl.SecondValue.StartsWith("[1].")) ? 1 : 0;

                // An empty stored count defaults to 10.
                tbFirstCount.Text = String.IsNullOrEmpty(cl.FirstValue) ? "10" : cl.FirstValue;

                tbb = new TextBlock();
                tbb.Text = _page.GetResStr("rsItems");
                tbb.Tag = "[0]";
                cbCondition2.Items.Add(tbb);

                tbb = new TextBlock();
                tbb.Text = _page.GetResStr("rsPercentFromItemsCount");
                tbb.Tag = "[1]";
                cbCondition2.Items.Add(tbb);

                tbb = new TextBlock();
                tbb.Text = _page.GetResStr("rsSumma");
                tbb.Tag = "[2]";
                cbCondition2.Items.Add(tbb);

                cbCondition2.SelectedIndex = 0;

                // The unit comes from the suffix: ".[1]" selects percent of item count, ".[2]"
                // selects sum, and anything else keeps items (index 0).
                if (!String.IsNullOrEmpty(cl.SecondValue))
                {
                    if (cl.SecondValue.EndsWith(".[1]"))
                    {
                        cbCondition2.SelectedIndex = 1;
                    }
                    else if (cl.SecondValue.EndsWith(".[2]"))
                    {
                        cbCondition2.SelectedIndex = 2;
                    }
                }
                lbIn.Text = _page.GetResStr("rsIn");
            }
            else
            {
                // Collapse the top-N panel so only the standard condition controls remain.
                spFirstTen.Visibility = System.Windows.Visibility.Collapsed;
            }

            if (cl.FilterType == TOLAPFilterType.ftOnValue)
            {
                int i = 0;
                // Measures are listed sorted by display name; i counts items in that same order,
                // so it equals the combo index of the item just added. If no measure matches
                // MeasureName nothing is selected, and d_ValidateClose then refuses OK until one
                // is chosen.
                foreach (var cm in _page.measures.Values.OrderBy(cm => cm.DisplayName))
                {
                    var tb = new TextBlock();
                    tb.Text = cm.DisplayName;
                    tb.Tag = cm.UniqueName;
                    cbMeasures.Items.Add(tb);
                    if (cl.MeasureName == cm.UniqueName)
                    {
                        cbMeasures.SelectedIndex = i;
                    }
                    i++;
                }

            }
            else
            {
                cbMeasures.Visibility = System.Windows.Visibility.Collapsed;
            }

            // Standard mode: fill the condition list for the filter type and load the one or two
            // operand values.
            if (cl.Condition != TOLAPFilterCondition.fcFirstTen)
            {
                TOLAPFilterCondition[] fcs;
                switch (cl.FilterType)
                {
                    case TOLAPFilterType.ftOnCaption:
                        fcs = caption_filters;
                        break;
                    case TOLAPFilterType.ftOnDate:
                        fcs = time_filters;
                        break;
                    default:
                        fcs = value_filters;
                        break;
                }
                // Each item's Tag holds the enum value itself, which the Condition property casts
                // back.
                foreach (TOLAPFilterCondition fc in fcs)
                {
                    TextBlock tb = new TextBlock();
                    tb.Tag = fc;
                    tb.Text = _page.GetResStr("rs" + fc.ToString());
                    cbCondition.Items.Add(tb);
                    if (cl.Condition == fc)
                    {
                        cbCondition.SelectedItem = tb;
                    }
                }

                if (cl.FilterType == TOLAPFilterType.ftOnDate)
                {
                    try
                    {
                        // Dates are stored as invariant-culture strings, the same form d_OkClick
                        // writes, so a saved value reloads unchanged. An unparseable or missing
                        // value falls back to the current date.
                        tbFirstDate.SelectedDate = DateTime.Parse(cl.FirstValue, CultureInfo.InvariantCulture);
                    }
                    catch
                    {
                        tbFirstDate.SelectedDate = DateTime.Now;
                    }
                    // Date filters use the date pickers; the plain text boxes are hidden, and the
                    // reverse holds for caption and value filters.
                    tbFirst.Visibility = System.Windows.Visibility.Collapsed;
                }
                else
                {
                    tbFirst.Text = cl.FirstValue;
                    tbFirstDate.Visibility = System.Windows.Visibility.Collapsed;
                }


                // A second operand is shown only for between and not-between; any other condition
                // hides the "and" label and both second-value controls.
                if (cl.Condition == TOLAPFilterCondition.fcNotBetween || cl.Condition == TOLAPFilterCondition.fcBetween)
                {

                    if (cl.FilterType == TOLAPFilterType.ftOnDate)
                    {
                        try
                        {
                            tbSecondDate.SelectedDate = DateTime.Parse(cl.SecondValue, CultureInfo.InvariantCulture);
                        }
                        catch
                        {
                            tbSecondDate.SelectedDate = DateTime.Now;
                        }
                        tbSecond.Visibility = System.Windows.Visibility.Collapsed;
                    }
                    else
                    {
                        tbSecond.Text = cl.SecondValue;
                        tbSecondDate.Visibility = System.Windows.Visibility.Collapsed;
                    }
                }
                else
                {
                    lbAnd.Visibility = System.Windows.Visibility.Collapsed;
                    tbSecond.Visibility = System.Windows.Visibility.Collapsed;
                    tbSecondDate.Visibility = System.Windows.Visibility.Collapsed;
                }

            }
            else
            {
                // In top-N mode the whole standard panel is hidden, so cbCondition stays empty and
                // Condition never reads it.
                spNotFirstTen.Visibility = System.Windows.Visibility.Collapsed;
            }

            // Handlers are attached to the dialog after it is shown; validation runs in Closing
            // and the command is sent from OkClick.
            DialogWindow d = new DialogWindow(_page);
            d.Show(title, this);
            d.Closing += new EventHandler<System.ComponentModel.CancelEventArgs>(d_ValidateClose);
            d.OkClick += new EventHandler(d_OkClick);
        }

        /// <summary>
        /// Collects the inputs in the form Show reads back and sends them as one command.
        /// </summary>
        void d_OkClick(object sender, EventArgs e)
        {
            // SecondValue stays empty unless a branch sets it, e.g. for a date filter whose second
            // picker has no date.
            string FirstValue, SecondValue = "";
            string MeasureName = "";
            if (_filter.FilterType == TOLAPFilterType.ftOnValue)
            {
                // The measure item's Tag is the measure unique name; validation has already
                // required a selection for value filters.
                MeasureName = ((TextBlock)cbMeasures.SelectedItem).Tag.ToString();
            }

            if (Condition == TOLAPFilterCondition.fcFirstTen)
            {
                FirstValue = tbFirstCount.Text;
                // Joins the two short codes, e.g. Top with percent gives "[0].[1]", the string
                // whose prefix and suffix Show tests.
                SecondValue = ((TextBlock)cbTopBottom.SelectedItem).Tag.ToString() + "." + ((TextBlock)cbCondition2.SelectedItem).Tag.ToString();
            }
            else if (_filter.FilterType == TOLAPFilterType.ftOnDate)
            {
                // SelectedDate is known to be set here because d_ValidateClose rejects an empty
                // first date.
                FirstValue = tbFirstDate.SelectedDate.Value.ToString(CultureInfo.InvariantCulture);
                if (tbSecondDate.SelectedDate != null)
                {
                    SecondValue = tbSecondDate.SelectedDate.Value.ToString(CultureInfo.InvariantCulture);
                }
            }
            else
            {
                // Caption and value operands are sent as typed; tbSecond's text is included even
                // when it is hidden.
                FirstValue = tbFirst.Text;
                SecondValue = tbSecond.Text;
            }

            // Field order: "cfilter", unique name, filter type name, condition name, first value,
            // measure, second value. A caption equal filter on "abc" gives
            // "cfilter|<uniqueName>|ftOnCaption|fcEqual|abc||".
            _page.DoStringAction("cfilter|" + _uniqueName + "|"
                                        + _filter.FilterType.ToString() + "|"
                                        + Condition.ToString() + "|"
                                        + FirstValue + "|"
                                        + MeasureName + "|"
                                        + SecondValue);

            // Once the filter is sent, the hierarchy editor is closed if one is open.
            if (_page.hierarchyEditor != null)
            {
                _page.hierarchyEditor.Close();
            }
        }

        /// <summary>
        /// Blocks closing on OK while an input is invalid, marking the field and focusing it.
        /// </summary>
        void d_ValidateClose(object sender, System.ComponentModel.CancelEventArgs e)
        {
            var win = (ChildWindow)sender;
            // Cancel or no result closes without any checks.
            if (win.DialogResult == null || win.DialogResult == false) return;
            // The close is cancelled up front; every failed check returns with it still cancelled,
            // and only the final line allows the close.
            e.Cancel = true;
            SolidColorBrush br;
            // Invalid fields get a translucent red background (alpha 50 of 255).
            Color color = Colors.Red;
            color.A = 50;
            br = new SolidColorBrush(color);
            if (_filter.FilterType == TOLAPFilterType.ftOnValue && cbMeasures.SelectedItem == null)
            {
                MessageBox.Show("Measure must be defined.");
                cbMeasures.Focus();
                return;
            }
            if (Condition == TOLAPFilterCondition.fcFirstTen)
            {
                int cnt;
                // The count must be a positive whole number, so "0", "-3" and "abc" are all
                // rejected.
                bool valid = int.TryParse(tbFirstCount.Text, out cnt);
                valid = valid && (cnt > 0);
                if (!valid)
                {
                    tbFirstCount.Background = br;
                    tbFirstCount.Focus();
                    return;
                }
            }
            else
            {
                // Date filters need a picked date; caption filters accept any text, and value
                // filters must parse as a double in the current culture.
                if (_filter.FilterType == TOLAPFilterType.ftOnDate)
                {
                    if (tbFirstDate.SelectedDate == null)
                    {
                        tbFirstDate.Background = br;
                        tbFirstDate.Focus();
                        return;
                    }
                }
                else
                {
                    if (_filter.FilterType == TOLAPFilterType.ftOnValue)
                    {
                        double num;
                        if (!double.TryParse(tbFirst.Text, out num))
                        {
                            tbFirst.Background = br;
                            tbFirst.Focus();
                            return;
                        }
                    }
                }
                // For between and not-between the second operand follows the same rules as the
                // first.
                if (Condition == TOLAPFilterCondition.fcNotBetween || Condition == TOLAPFilterCondition.fcBetween)
                {
                    if (_filter.FilterType == TOLAPFilterType.ftOnDate)
                    {
                        if (tbSecondDate.SelectedDate == null)
                        {
                            tbSecondDate.Background = br;
                            tbSecondDate.Focus();
                            return;
                        }
                    }
                    else
                    {
                        if (_filter.FilterType == TOLAPFilterType.ftOnValue)
                        {
                            double num;
                            if (!double.TryParse(tbSecond.Text, out num))
                            {
                                tbSecond.Background = br;
                                tbSecond.Focus();
                                return;
                            }
                        }
                    }

                }
            }
            e.Cancel = false;
        }

        /// <summary>
        /// Effective condition: in top-N mode it comes from the filter itself, otherwise from the
        /// Tag of the selected cbCondition item.
        /// </summary>
        public TOLAPFilterCondition Condition
        {
            get
            {
                if (_filter.Condition == TOLAPFilterCondition.fcFirstTen) return TOLAPFilterCondition.fcFirstTen;
                var tb = ((TextBlock)cbCondition.SelectedItem);
                return (TOLAPFilterCondition)tb.Tag;
            }
        }

        /// <summary>
        /// Shows or hides the "and" label and the second operand as the condition changes, touching
        /// only the date picker or the text box that matches the filter type. The other of the two
        /// was already collapsed by Show.
        /// </summary>
        private void cbCondition_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (Condition == TOLAPFilterCondition.fcBetween || Condition == TOLAPFilterCondition.fcNotBetween)
            {
                lbAnd.Visibility = System.Windows.Visibility.Visible;
                if (_filter.FilterType == TOLAPFilterType.ftOnDate)
                {
                    tbSecondDate.Visibility = System.Windows.Visibility.Visible;
                }
                else
                {
                    tbSecond.Visibility = System.Windows.Visibility.Visible;
                }
            }
            else
            {
                lbAnd.Visibility = System.Windows.Visibility.Collapsed;
                if (_filter.FilterType == TOLAPFilterType.ftOnDate)
                {
                    tbSecondDate.Visibility = System.Windows.Visibility.Collapsed;
                }
                else
                {
                    tbSecond.Visibility = System.Windows.Visibility.Collapsed;
                }
            }
        }
    }
}
