/*
 * Provides the OLAP grid's settings dialog and the settings container it edits. TSettingsDialog
 * copies values from Options into its controls when it is shown. Each change handler writes its
 * control's value straight back into Options before calling the base handler, so the options
 * reflect each edit as soon as it is made. TSettingsFull registers the appearance and grid
 * settings objects, exposes them through typed getters, copies them from a grid in Assign and
 * pushes them to a grid in LoadTo, which also applies the measure position.
 */
namespace SydeMex.WinForms.Grid
{
    using System;
    using System.Windows.Forms;

    using SydeMex.Common;

    /// <summary>
    /// Settings dialog specialised for TOLAPGrid, with TSettingsFull as its settings type.
    /// </summary>
    internal class TSettingsDialog : TSettingsDialogBase<TOLAPGrid, TSettingsFull>
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TSettingsDialog(TOLAPGrid AGrid, bool AGradients) : base(AGrid, AGradients)
        {
            // Setting the chart tab page's Parent to null removes it from its tab control, so the
            // dialog shows no chart tab.
            tpChart.Parent = null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void TSettingsDialog_Shown(object sender, EventArgs e)
        {
            // Control states are loaded from Options here rather than in the constructor. The base
            // Shown handler runs last, after all OLAP-specific values are in place.
            ShowAreasOLAPGrid = Options.OLAPPanelSettings.PivotView;

            pnLineColor.BackColor = Options.OLAPGridSettings.LineColor;
            pnGridBGColor.BackColor = Options.OLAPGridSettings.Background;

            cbEditing.Checked = Options.OLAPGridSettings.AllowEditing;
            cbShowDrill.Checked = Options.OLAPGridSettings.ShowDrillButtons;
            cbShowScrollBar.Checked = Options.OLAPGridSettings.AutoScrollBars;
            cbRefreshScroll.Checked = Options.OLAPGridSettings.ScrollAndRefresh;
            cbShowToolbtn.Checked = Options.OLAPPanelSettings.BtnsShow;
            // The toolbar-button check box shows the stored value but cannot be changed by the
            // user.
            cbShowToolbtn.Enabled = false;
            cbRefreshReWidth.Checked = Options.OLAPGridSettings.RefreshOnResize;
            cbPivotColored.Checked = Options.OLAPPanelSettings.AllowPivotColored;

            cbMindMenu.Checked = Options.OLAPGridSettings.ConditionalFormatEnabled;
            cbShowExport.Checked = Options.OLAPGridSettings.ConditionalFormat.ShowExport;

            cbShowLastCommand.Checked = Options.OLAPGridSettings.ConditionalFormat.LastCommands == TShowMode.On;
            cbShowColorThemes.Checked = Options.OLAPGridSettings.ConditionalFormat.ColorSchemesMenu == TShowMode.On;
            cbShowRemoveMenu.Checked = Options.OLAPGridSettings.ConditionalFormat.RemoveCommands == TShowMode.On;
            cbSelectionMode.Checked = Options.OLAPGridSettings.ConditionalFormat.SelectModeMenu == TShowMode.On;

            // Any selection mode other than LeftButton or RightButton, including None, checks the
            // standard radio button.
            switch (Options.OLAPGridSettings.ConditionalFormat.SelectionMode)
            {
                case TConditionalSelectionMode.LeftButton:
                    rdLeftButton.Checked = true;
                    break;

                case TConditionalSelectionMode.RightButton:
                    rdUseRightButton.Checked = true;
                    break;

                default:
                    rdStandard.Checked = true;
                    break;
            }

            // The theme list is rebuilt from TColorSchemes.Dict on each show. Each entry wraps a
            // scheme under its ToString text, which lets the ColorSchemes setter find the item
            // whose Data matches.
            cbColorThemes.Items.Clear();
            foreach (TColorSchemes cs in TColorSchemes.Dict.Values)
            {
                TCheckBoxItem<TColorSchemes> ci = new TCheckBoxItem<TColorSchemes>(cs.ToString(), cs);
                cbColorThemes.Items.Add(ci);
            }

            ColorSchemes = Options.OLAPGridSettings.ConditionalFormat.ColorSchemes;

            tbHotKey.Text = Options.OLAPGridSettings.DrillingHotKeys.ToString();

            // The text box ends up with the KeyShortcut formatting of the hot keys, which replaces
            // the raw ToString text written just before.
            KeyShortcut shortcut = new KeyShortcut(Options.OLAPGridSettings.DrillingHotKeys);
            tbHotKey.Text = shortcut.ToString();

            tbCurrency.Text = Options.CurrencyFormatString;
            tbEmpty.Text = Options.EmptyCellString;

            // A stored tree width below the spinner's Minimum is raised to that Minimum, so the
            // option is never smaller than the control accepts.
            if (nuTreeWidth.Minimum > Options.OLAPPanelSettings.WidthTree)
                Options.OLAPPanelSettings.WidthTree = (int)nuTreeWidth.Minimum;

            MeasurePos = Options.OLAPGridSettings.MeasurePos;
            AutoSizeCellsMode = Options.OLAPGridSettings.AutoSizeCellsMode;

            cbPivotStyle.Checked = Options.OLAPPanelSettings.PivotStyle == TrsPivotStyle.Fluent;
            // Tree width, pivot style and two group boxes are disabled, and the pivot style box
            // ends unchecked whatever style is stored.
            nuTreeWidth.Enabled = false;
            cbPivotStyle.Checked = false;
            cbPivotStyle.Enabled = false;
            groupBox4.Enabled = false;
            groupBox8.Enabled = false;

            TabControl.TabPageCollection tcPages = tcPropertiesALL.TabPages;
            // The cell-style tabs are rebuilt from scratch on each show. Six pages are added in a
            // fixed order, each captioned from a resource string and bound to one cell settings
            // object of the grid settings.
            tcPages.Clear();

            // The cast assumes the Grid entry is a TOLAPGridBaseSettings and throws
            // InvalidCastException otherwise.
            TOLAPGridBaseSettings oGridSettings = (TOLAPGridBaseSettings)Options.Properties[TSettingElement.Grid];
            tcPages.Add(CreateTabPage(RadarUtils.GetResStr("exprt_Caption"), oGridSettings.CellLevel));
            tcPages.Add(CreateTabPage(RadarUtils.GetResStr("exprt_Member"), oGridSettings.CellMember));
            tcPages.Add(CreateTabPage(RadarUtils.GetResStr("exprt_MemberTotal"), oGridSettings.CellMemberTotal));
            tcPages.Add(CreateTabPage(RadarUtils.GetResStr("exprt_Group"), oGridSettings.Properties[TGridCells.Group]));
            tcPages.Add(CreateTabPage(RadarUtils.GetResStr("exprt_Data"), oGridSettings.Properties[TGridCells.Data]));
            tcPages.Add(CreateTabPage(RadarUtils.GetResStr("exprt_DataTotal"), oGridSettings.Properties[TGridCells.DataTotal]));

            TOLAPPanelSettings oPivotSettings = (TOLAPPanelSettings)Options.Properties[TSettingElement.Pivot];

            base.TSettingsDialog_Shown(sender, e);
        }

        /// <summary>
        /// Reads the scheme from the conditional-format options. Assigning it also syncs the combo
        /// box and the fill, chart and selector editors.
        /// </summary>
        private TColorSchemes ColorSchemes
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return Options.OLAPGridSettings.ConditionalFormat.ColorSchemes; }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                TCheckBoxItem<TColorSchemes> item;
                // The handler is detached while SelectedItem is set. Otherwise it would call this
                // setter again and repeat the whole update.
                cbColorThemes.SelectedIndexChanged -= cbColorThemes_SelectedIndexChanged;
                foreach (var t in cbColorThemes.Items)
                {
                    item = t as TCheckBoxItem<TColorSchemes>;
                    // If no item matches, the combo selection is left as it was, but the value is
                    // still stored below.
                    if (item.Data == value)
                        cbColorThemes.SelectedItem = item;
                }

                cbColorThemes.SelectedIndexChanged += cbColorThemes_SelectedIndexChanged;

                Options.OLAPGridSettings.ConditionalFormat.ColorSchemes = value;
                // The editors are loaded from the options after the scheme is stored, so they show
                // the fill, chart and selector gradients as they are after the change.
                toiFills.LoadFrom(Options.OLAPGridSettings.ConditionalFormat.Fill.ToArray());
                toiCharts.LoadFrom(Options.OLAPGridSettings.ConditionalFormat.Chart.ToArray());
                pnSelector.Gradient = Options.OLAPGridSettings.ConditionalFormat.Selector;
            }
        }           

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void cbEditing_CheckedChanged(object sender, EventArgs e)
        {
            Options.OLAPGridSettings.AllowEditing = cbEditing.Checked;
            base.cbEditing_CheckedChanged(sender, e);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void cbMindMenu_CheckedChanged(object sender, EventArgs e)
        {
            Options.OLAPGridSettings.ConditionalFormatEnabled = cbMindMenu.Checked;
            base.cbMindMenu_CheckedChanged(sender, e);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void cbShowExport_CheckedChanged(object sender, EventArgs e)
        {
            Options.OLAPGridSettings.ConditionalFormat.ShowExport = cbShowExport.Checked;
            base.cbShowExport_CheckedChanged(sender, e);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void cbShowLastCommand_CheckedChanged(object sender, EventArgs e)
        {
            Options.OLAPGridSettings.ConditionalFormat.LastCommands = cbShowLastCommand.Checked ? TShowMode.On : TShowMode.Off;
            base.cbShowLastCommand_CheckedChanged(sender, e);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void cbShowColorThemes_CheckedChanged(object sender, EventArgs e)
        {
            Options.OLAPGridSettings.ConditionalFormat.ColorSchemesMenu = cbShowColorThemes.Checked ? TShowMode.On : TShowMode.Off;
            base.cbShowColorThemes_CheckedChanged(sender, e);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void cbShowRemoveMenu_CheckedChanged(object sender, EventArgs e)
        {
            Options.OLAPGridSettings.ConditionalFormat.RemoveCommands = cbShowRemoveMenu.Checked ? TShowMode.On : TShowMode.Off;
            base.cbShowRemoveMenu_CheckedChanged(sender, e);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void cbSelectionMode_CheckedChanged(object sender, EventArgs e)
        {
            Options.OLAPGridSettings.ConditionalFormat.SelectModeMenu = cbSelectionMode.Checked ? TShowMode.On : TShowMode.Off;
            base.cbSelectionMode_CheckedChanged(sender, e);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void rdStandard_CheckedChanged(object sender, EventArgs e)
        {
            // One handler serves the three selection-mode radio buttons; the sender decides which
            // mode is written.
            if (ReferenceEquals(sender, rdStandard))
                Options.OLAPGridSettings.ConditionalFormat.SelectionMode = TConditionalSelectionMode.None;
            if (ReferenceEquals(sender, rdLeftButton))
                Options.OLAPGridSettings.ConditionalFormat.SelectionMode = TConditionalSelectionMode.LeftButton;
            if (ReferenceEquals(sender, rdUseRightButton))
                Options.OLAPGridSettings.ConditionalFormat.SelectionMode = TConditionalSelectionMode.RightButton;

            base.rdStandard_CheckedChanged(sender, e);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void cbColorThemes_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The selected item's scheme goes through the ColorSchemes setter, which stores it and
            // refreshes the gradient editors.
            var item = cbColorThemes.SelectedItem as TCheckBoxItem<TColorSchemes>;
            ColorSchemes = item.Data;
            base.cbColorThemes_SelectedIndexChanged(sender, e);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void toiFills_OnChanged(object sender, TEventItemChangeArgs e)
        {
            // A new TGradientsColor is built from the editor's current items and replaces Fill as
            // a whole.
            var gr = new TGradientsColor();
            gr.AddRange(toiFills.ToArray());
            Options.OLAPGridSettings.ConditionalFormat.Fill = gr;
            base.toiFills_OnChanged(sender, e);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void toiCharts_OnChanged(object sender, TEventItemChangeArgs e)
        {
            // As for fills, the chart gradients are replaced by a fresh list holding the editor's
            // items.
            var gr = new TGradientsColor();
            gr.AddRange(toiCharts.ToArray());
            Options.OLAPGridSettings.ConditionalFormat.Chart = gr;
            base.toiCharts_OnChanged(sender, e);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void pnSelector_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // The editor starts from the current selector gradient. Only on OK is the result
            // stored in the options and shown on the panel; the base handler runs either way.
            var result = new TGradientColorEditor(Options.OLAPGridSettings.ConditionalFormat.Selector);
            if (result.ShowDialog() == DialogResult.OK)
            {
                Options.OLAPGridSettings.ConditionalFormat.Selector = result.GradientColor();
                pnSelector.Gradient = result.GradientColor();
            }
            base.pnSelector_MouseDoubleClick(sender, e);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void cbMeasurePosition_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The dialog's MeasurePos property value is copied into the grid options.
            Options.OLAPGridSettings.MeasurePos = MeasurePos;
            base.cbMeasurePosition_SelectedIndexChanged(sender, e);
        }
    }

    /// <summary>
    /// Settings container for the OLAP grid; its constructor adds Appearance and Grid entries to
    /// Properties.
    /// </summary>
    internal class TSettingsFull : TSettingsAll<TOLAPPivotAppearanceGrid, TOLAPGridSettings, TOLAPControlSettingsGrid>
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TSettingsFull(TOLAPControlGeneral AGrid) : base(AGrid)
        {
            // Both entries are added here because the typed getters below cast this[...] for these
            // keys.
            Properties.Add(TSettingElement.Appearance, new TOLAPPivotAppearanceGrid());
            Properties.Add(TSettingElement.Grid, new TOLAPGridSettings());
        }

        public override TOLAPPivotAppearanceGrid OLAPPivotAppearance
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // The cast throws InvalidCastException if the Appearance entry holds another type.
                return (TOLAPPivotAppearanceGrid)this[TSettingElement.Appearance];
            }
        }

        public TOLAPGridSettings OLAPGridSettings
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return (TOLAPGridSettings)this[TSettingElement.Grid];
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void Assign(TOLAPControlGeneral AGrid)
        {
            // AGrid must be a TOLAPGrid, or the cast throws InvalidCastException. The grid's
            // appearance and grid settings are copied in, with false as the second argument,
            // before the base Assign runs.
            TOLAPGrid grid = (TOLAPGrid)AGrid;
            OLAPPivotAppearance.Assign(grid.OLAPPivotAppearance, false);
            OLAPGridSettings.Assign(grid.OLAPGridSettings, false);

            base.Assign(AGrid);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal override void LoadTo(TOLAPControlGeneral AGrid)
        {
            base.LoadTo(AGrid);
            // After the base load, the measure position is applied to the grid through
            // TCommonWF.SetMeasurePos.
            TCommonWF.SetMeasurePos(AGrid, OLAPGridSettings.MeasurePos);
        }
    }
}
