/*
 * Edits a TChartSettingsAppearance object through tab pages, each hosting a child setup control
 * for one part of the settings (axes, chart background and layer, cross line, selections, series),
 * plus a general page with colors, fill type, gradient and an optional property grid. Loading
 * pushes the object's parts into the children. Saving first makes every child save, then copies
 * their values back onto the object. Navigation is by name path: SelectSettingsPage strips a
 * prefix and routes the rest to the matching page and child, and SelectedSettingsPagePath builds
 * the same kind of path back. Every edit in a child, the grid or the general controls ends in
 * EditingValueChange.
 */
using System;
using System.Windows.Forms;
using SydeMex.Common;

namespace SydeMex.CommonChart
{
    internal partial class CCSettingsSetupControl : CCSettingsSetupControlBase
    {
        public CCSettingsSetupControl()
        {
            InitializeComponent();
            // Localize runs here and again in the Load handler, so captions are set both right
            // after construction and when the control loads.
            Localize();
        }

        /// <summary>
        /// Most captions come from display names of TChartSettingsAppearance properties, looked up
        /// by property name. The chart background and chart layer tabs and the Advanced button use
        /// resource strings instead.
        /// </summary>
        private void Localize()
        {
            labelBackground.Text = CCSettingsCommonSetupControl<TChartSettingsAppearance>.PropertyDisplayName("Background", null);
            labelBorderColor.Text = CCSettingsCommonSetupControl<TChartSettingsAppearance>.PropertyDisplayName("BorderColor", null);
            labelFillType.Text = CCSettingsCommonSetupControl<TChartSettingsAppearance>.PropertyDisplayName("FillType", null);
            labelGradient.Text = CCSettingsCommonSetupControl<TChartSettingsAppearance>.PropertyDisplayName("Gradient", null);
            tabPageAxisX.Text = CCSettingsCommonSetupControl<TChartSettingsAppearance>.PropertyDisplayName("AxisX", null);
            tabPageAxisY.Text = CCSettingsCommonSetupControl<TChartSettingsAppearance>.PropertyDisplayName("AxisY", null);
            tabPageChartBackground.Text = RadarUtils.GetResStr("property_CCChartSettingsAppearance_ChartBackground");
            tabPageChartLayer.Text = RadarUtils.GetResStr("property_CCChartSettingsAppearance_ChartLayer");
            tabPageCrossApparance.Text = CCSettingsCommonSetupControl<TChartSettingsAppearance>.PropertyDisplayName("CrossAppearance", null);
            tabPageSelection.Text = CCSettingsCommonSetupControl<TChartSettingsAppearance>.PropertyDisplayName("Selection", null);
            tabPageSelectionBars.Text = CCSettingsCommonSetupControl<TChartSettingsAppearance>.PropertyDisplayName("SelectionBars", null);
            tabPageSelectionBubles.Text = CCSettingsCommonSetupControl<TChartSettingsAppearance>.PropertyDisplayName("SelectionBubbles", null);
            tabPageSelectionLines.Text = CCSettingsCommonSetupControl<TChartSettingsAppearance>.PropertyDisplayName("SelectionLines", null);
            tabPageSeries.Text = CCSettingsCommonSetupControl<TChartSettingsAppearance>.PropertyDisplayName("Series", null);
            buttonAdvanced.Text = RadarUtils.GetResStr("label_CCSettingsSetupControl_Advanced");
        }

        protected override void InnerLoadEditingValue()
        {
            // The designer fills the combo with placeholder items. They are replaced with the
            // TFillType names on every load, so the list is rebuilt before SelectedIndex is set
            // from FillTypeToComboBoxIndex.
            comboBoxFillType.Items.Clear();
            comboBoxFillType.Items.AddRange(CCSettingsCommonSetupControl<TChartSettingsAppearance>.EnumValueNames<TFillType>());
            // With no object being edited, the list is still filled but every editor keeps its
            // current value.
            if (EditingValue != null)
            {
                buttonBackground.BackColor = EditingValue.Background;
                buttonBorderColor.BackColor = EditingValue.BorderColor;
                comboBoxFillType.SelectedIndex = CCSettingsCommonSetupControl<TChartSettingsAppearance>.FillTypeToComboBoxIndex(EditingValue.FillType);
                controlAxisX.EditingValue = EditingValue.AxisX;
                controlAxisY.EditingValue = EditingValue.AxisY;
                // Both chart controls receive the same Chart object, so edits from either page
                // land on one instance.
                controlBChart.EditingValue = EditingValue.Chart;
                controlLChart.EditingValue = EditingValue.Chart;
                controlCrossApparance.EditingValue = EditingValue.CrossAppearance;
                controlSelection.EditingValue = EditingValue.Selection;
                controlSelectionBars.EditingValue = EditingValue.SelectionBars;
                controlSelectionBubles.EditingValue = EditingValue.SelectionBubbles;
                controlSelectionLines.EditingValue = EditingValue.SelectionLines;
                controlSeries.EditingValue = EditingValue.Series;
                gradientControl.Gradient = EditingValue.Gradient;
                // Assigning only when the object differs keeps the grid from being rebound each
                // time the same object is reloaded, as happens after every grid edit through
                // propertyGrid_PropertyValueChanged.
                if (propertyGrid.SelectedObject != (object)EditingValue)
                    propertyGrid.SelectedObject = EditingValue;
            }
            // The color fix runs even without an object, on whatever colors the buttons currently
            // hold.
            CCSettingsCommonSetupControl<TChartSettingsAppearance>.FixButtonColor(buttonBackground);
            CCSettingsCommonSetupControl<TChartSettingsAppearance>.FixButtonColor(buttonBorderColor);
        }

        protected override void InnerSaveEditingValue()
        {
            if (EditingValue == null)
                return;

            // Each child saves first so that its EditingValue reflects its controls before it is
            // copied back below. Reversing the order would copy values that miss the latest edits.
            controlAxisX.SaveEditingValue();
            controlAxisY.SaveEditingValue();
            controlBChart.SaveEditingValue();
            controlLChart.SaveEditingValue();
            controlCrossApparance.SaveEditingValue();
            controlSelection.SaveEditingValue();
            controlSelectionBars.SaveEditingValue();
            controlSelectionBubles.SaveEditingValue();
            controlSelectionLines.SaveEditingValue();
            controlSeries.SaveEditingValue();

            // The color buttons keep the chosen colors in BackColor, so that property is read back
            // as the value.
            EditingValue.Background = buttonBackground.BackColor;
            EditingValue.BorderColor = buttonBorderColor.BackColor;
            EditingValue.FillType = CCSettingsCommonSetupControl<TChartSettingsAppearance>.FillTypeFromComboBoxIndex(comboBoxFillType.SelectedIndex);
            EditingValue.AxisX = controlAxisX.EditingValue;
            EditingValue.AxisY = controlAxisY.EditingValue;
            EditingValue.CrossAppearance = controlCrossApparance.EditingValue;
            EditingValue.Selection = controlSelection.EditingValue;
            EditingValue.SelectionBars = controlSelectionBars.EditingValue;
            EditingValue.SelectionBubbles = controlSelectionBubles.EditingValue;
            EditingValue.SelectionLines = controlSelectionLines.EditingValue;
            EditingValue.Series = controlSeries.EditingValue;
            EditingValue.Gradient = gradientControl.Gradient;

            // Clearing and then reselecting makes the grid rebind to the object and show the
            // values just saved, even though it is the same instance.
            propertyGrid.SelectedObject = null;
            propertyGrid.SelectedObject = EditingValue;
        }

        protected override TChartSettingsAppearance MakeNewEditingValue()
        {
            return new TChartSettingsAppearance();
        }

        /// <summary>
        /// Makes page the selected tab; null or the already selected page does nothing. At runtime
        /// a page not yet in the control replaces all others, so only one page is present at a
        /// time. In design mode, pages are added alongside the existing ones.
        /// </summary>
        private void ShowPage(TabPage page)
        {
            if (page == null || page == tabControl.SelectedTab)
                return;

            if (!tabControl.TabPages.Contains(page))
            {
                if (Site == null || !Site.DesignMode)
                    tabControl.TabPages.Clear();
                tabControl.TabPages.Add(page);
            }
            tabControl.SelectedTab = page;
        }

        /// <summary>
        /// Routes a settings path to a page. The prefix is removed only when name starts with it:
        /// prefix "Chart" with name "ChartAxisXLabel" gives "AxisXLabel". That opens the AxisX page
        /// and passes "AxisXLabel" on with prefix "AxisX" for the child to resolve further. An
        /// empty name or "Settings" opens the general page. An unmatched name returns false and
        /// leaves the page unchanged.
        /// </summary>
        public override bool SelectSettingsPage(string preffix, string name)
        {
            // Auto page selection stays disabled for the whole routing. The finally block
            // re-enables it on every return and on exceptions.
            DisableAutoSelectPage();
            try
            {
                if (!string.IsNullOrEmpty(name) && !string.IsNullOrEmpty(preffix) && name.StartsWith(preffix))
                    name = name.Substring(preffix.Length);

                if (string.IsNullOrEmpty(name) || name == "Settings")
                {
                    ShowPage(tabPageGeneral);
                    return true;
                }
                if (name.StartsWith("AxisX"))
                {
                    ShowPage(tabPageAxisX);
                    controlAxisX.SelectSettingsPage("AxisX", name);
                    return true;
                }
                if (name.StartsWith("AxisY"))
                {
                    ShowPage(tabPageAxisY);
                    controlAxisY.SelectSettingsPage("AxisY", name);
                    return true;
                }
                if (name.StartsWith("ChartBackground"))
                {
                    ShowPage(tabPageChartBackground);
                    controlBChart.SelectSettingsPage("ChartBackground", name);
                    return true;
                }
                if (name.StartsWith("ChartLayer"))
                {
                    ShowPage(tabPageChartLayer);
                    controlLChart.SelectSettingsPage("ChartLayer", name);
                    return true;
                }
                if (name.StartsWith("CrossApparance"))
                {
                    ShowPage(tabPageCrossApparance);
                    controlCrossApparance.SelectSettingsPage("CrossApparance", name);
                    return true;
                }
                // The three longer Selection names are tested before plain Selection, because
                // "Selection" is a prefix of each. Moving that test up would send
                // "SelectionBars..." to the general Selection page.
                if (name.StartsWith("SelectionBars"))
                {
                    ShowPage(tabPageSelectionBars);
                    controlSelectionBars.SelectSettingsPage("SelectionBars", name);
                    return true;
                }
                if (name.StartsWith("SelectionBubles"))
                {
                    ShowPage(tabPageSelectionBubles);
                    controlSelectionBubles.SelectSettingsPage("SelectionBubles", name);
                    return true;
                }
                if (name.StartsWith("SelectionLines"))
                {
                    ShowPage(tabPageSelectionLines);
                    controlSelectionLines.SelectSettingsPage("SelectionLines", name);
                    return true;
                }
                if (name.StartsWith("Selection"))
                {
                    ShowPage(tabPageSelection);
                    controlSelection.SelectSettingsPage("Selection", name);
                    return true;
                }
                if (name.StartsWith("Series"))
                {
                    ShowPage(tabPageSeries);
                    controlSeries.SelectSettingsPage("Series", name);
                    return true;
                }
                return false;
            }
            finally
            {
                EnableAutoSelectPage();
            }
        }

        /// <summary>
        /// Inverse of SelectSettingsPage: the selected tab's name followed by its child's own path,
        /// e.g. "AxisY" plus whatever controlAxisY reports. The general page gives "Settings", and
        /// an unknown tab gives an empty string, which SelectSettingsPage also maps to the general
        /// page.
        /// </summary>
        public override string SelectedSettingsPagePath
        {
            get
            {
                if (tabControl.SelectedTab == tabPageGeneral)
                    return "Settings";
                if (tabControl.SelectedTab == tabPageAxisX)
                    return "AxisX" + controlAxisX.SelectedSettingsPagePath;
                if (tabControl.SelectedTab == tabPageAxisY)
                    return "AxisY" + controlAxisY.SelectedSettingsPagePath;
                if (tabControl.SelectedTab == tabPageChartBackground)
                    return "ChartBackground" + controlBChart.SelectedSettingsPagePath;
                if (tabControl.SelectedTab == tabPageChartLayer)
                    return "ChartLayer" + controlLChart.SelectedSettingsPagePath;
                if (tabControl.SelectedTab == tabPageCrossApparance)
                    return "CrossApparance" + controlCrossApparance.SelectedSettingsPagePath;
                if (tabControl.SelectedTab == tabPageSelection)
                    return "Selection" + controlSelection.SelectedSettingsPagePath;
                if (tabControl.SelectedTab == tabPageSelectionBars)
                    return "SelectionBars" + controlSelectionBars.SelectedSettingsPagePath;
                if (tabControl.SelectedTab == tabPageSelectionBubles)
                    return "SelectionBubles" + controlSelectionBubles.SelectedSettingsPagePath;
                if (tabControl.SelectedTab == tabPageSelectionLines)
                    return "SelectionLines" + controlSelectionLines.SelectedSettingsPagePath;
                if (tabControl.SelectedTab == tabPageSeries)
                    return "Series" + controlSeries.SelectedSettingsPagePath;
                return string.Empty;
            }
        }

        /// <summary>
        /// Color picking is handled by ColorButtonClick, given the button whose BackColor holds the
        /// color that InnerSaveEditingValue reads.
        /// </summary>
        private void buttonBackground_Click(object sender, EventArgs e)
        {
            ColorButtonClick(buttonBackground);
        }

        private void buttonBorderColor_Click(object sender, EventArgs e)
        {
            ColorButtonClick(buttonBorderColor);
        }

        private void comboBoxFillType_SelectedIndexChanged(object sender, EventArgs e)
        {
            EditingValueChange();
        }

        /// <summary>
        /// A child's change event is only reported as a change of this editor. The child's value is
        /// copied back later in InnerSaveEditingValue.
        /// </summary>
        private void controlAxisX_EditingValueChanged(object sender, EventArgs e)
        {
            EditingValueChange();
        }

        private void controlAxisY_EditingValueChanged(object sender, EventArgs e)
        {
            EditingValueChange();
        }

        private void controlCrossApparance_EditingValueChanged(object sender, EventArgs e)
        {
            EditingValueChange();
        }

        private void controlSelection_EditingValueChanged(object sender, EventArgs e)
        {
            EditingValueChange();
        }

        private void controlSelectionBars_EditingValueChanged(object sender, EventArgs e)
        {
            EditingValueChange();
        }

        private void controlSelectionBubles_EditingValueChanged(object sender, EventArgs e)
        {
            EditingValueChange();
        }

        private void controlSelectionLines_EditingValueChanged(object sender, EventArgs e)
        {
            EditingValueChange();
        }

        private void controlSeries_EditingValueChanged(object sender, EventArgs e)
        {
            EditingValueChange();
        }

        private void propertyGrid_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            // The grid edits the object in place, so reloading first brings the general controls
            // and child editors in line with it before the change is reported.
            LoadEditingValue();
            EditingValueChange();
        }

        private void controlBChart_EditingValueChanged(object sender, EventArgs e)
        {
            EditingValueChange();
        }

        private void controlLChart_EditingValueChanged(object sender, EventArgs e)
        {
            EditingValueChange();
        }

        private void CCSettingsSetupControl_Load(object sender, EventArgs e)
        {
            Localize();
            // Outside the designer, only the general page is kept and the tab headers become
            // top-aligned buttons of 1×1 pixels. Pages are therefore reached through
            // SelectSettingsPage rather than by clicking. In design mode, all pages and the bottom
            // tabs stay as laid out.
            if (Site == null || !Site.DesignMode)
            {
                ShowPage(tabPageGeneral);
                tabControl.Alignment = TabAlignment.Top;
                tabControl.Appearance = TabAppearance.Buttons;
                tabControl.ItemSize = new System.Drawing.Size(1, 1);
            }
        }

        private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Switching pages also counts as a change of the editor.
            EditingValueChange();
        }

        private void gradientControl_GradientChanged(object sender, EventArgs e)
        {
            EditingValueChange();
        }

        private void buttonAdvanced_Click(object sender, EventArgs e)
        {
            // This is one-way: once shown, the property grid stays visible and the button does not
            // come back.
            buttonAdvanced.Visible = false;
            propertyGrid.Visible = true;
        }
    }
}
