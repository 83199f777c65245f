/*
 * Edits the grid control's settings in a dialog and holds them in a settings container. When the
 * dialog is shown, TSettingsDialog copies values from Options into its controls. It then rebuilds
 * the color theme list and the six cell-property tabs. After that, each control handler writes the
 * control's new state straight back into Options.OLAPGridSettings or Options.OLAPPanelSettings
 * before calling the base handler. TSettingsFull is the container type the dialog's base is built
 * with: its constructor registers a pivot element and a grid element, its typed properties cast
 * them back out, and Assign fills both from a grid before the base class does its part.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using SydeMex.Common;

namespace SydeMex.WinForms.Grid
{
    #region TSettingsDialog
    /// <summary>
    /// Grid-specific settings dialog whose control state is kept in step with Options both on show
    /// and on every change.
    /// </summary>
    internal class TSettingsDialog : TSettingsDialogBase<TOLAPControlGeneral, TSettingsFull>
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TSettingsDialog(TOLAPControlGeneral AGrid, Boolean AGradients) : base(AGrid, AGradients)
        {
            // Setting Parent to null removes the chart tab page from its TabControl, so this
            // dialog shows no chart page.
            tpChart.Parent = null;
        }

        #region Event Handlers
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void TSettingsDialog_Shown(object sender, EventArgs e)
        {
            this.ShowAreasOLAPGrid = Options.OLAPPanelSettings.PivotView;
            pnLineColor.BackColor = Options.OLAPGridSettings.LineColor;
            pnGridBGColor.BackColor = Options.OLAPGridSettings.Background;
            cbEditing.Checked = Options.OLAPGridSettings.AllowEditing;
            cbShowDrill.Checked = Options.OLAPGridSettings.ShowDrillButtons;
            cbShowScrollBar.Checked = Options.OLAPGridSettings.AutoScrollBars;
            cbRefreshScroll.Checked = Options.OLAPGridSettings.ScrollAndRefresh;
            cbShowToolbtn.Checked = Options.OLAPPanelSettings.BtnsShow;
            // The toolbar-buttons box shows the stored value but is disabled, so BtnsShow cannot
            // be changed from here.
            cbShowToolbtn.Enabled = false;
            cbRefreshReWidth.Checked = Options.OLAPGridSettings.RefreshOnResize;
            cbPivotColored.Checked = Options.OLAPPanelSettings.AllowPivotColored;
            cbMindMenu.Checked = Options.OLAPGridSettings.ConditionalFormatEnabled;
            cbShowExport.Checked = Options.OLAPGridSettings.ConditionalFormat.ShowExport;
            cbShowLastCommand.Checked = Options.OLAPGridSettings.ConditionalFormat.LastCommands == TShowMode.smShow;
            cbShowColorThemes.Checked = Options.OLAPGridSettings.ConditionalFormat.ColorSchemesMenu == TShowMode.smShow;
            cbShowRemoveMenu.Checked = Options.OLAPGridSettings.ConditionalFormat.RemoveCommands == TShowMode.smShow;
            cbSelectionMode.Checked = Options.OLAPGridSettings.ConditionalFormat.SelectModeMenu == TShowMode.smShow;
            // Any selection mode other than LeftButton or RightButton falls back to the standard
            // radio button.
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

            // Clearing first keeps the list from growing each time the dialog is shown; every
            // scheme in TColorSchemes.Dict gets one item labelled by its ToString.
            cbColorThemes.Items.Clear();
            foreach (TColorSchemes Item in TColorSchemes.Dict.Values)
            {
                TCheckBoxItem<TColorSchemes> checkItem = new TCheckBoxItem<TColorSchemes>(Item.ToString(), Item);
                cbColorThemes.Items.Add(checkItem);
            }
            // Set only after the list is filled, because the setter searches cbColorThemes.Items
            // for the item carrying this scheme.
            this.ColorSchemes = Options.OLAPGridSettings.ConditionalFormat.ColorSchemes;

            tbHotKey.Text = Options.OLAPGridSettings.DrillingHotKeys.ToString();
            // Replaces the text from the previous line with the KeyShortcut form of the same hot
            // keys.
            tbHotKey.Text = new KeyShortcut(Options.OLAPGridSettings.DrillingHotKeys).ToString();

            tbCurrency.Text = Options.CurrencyFormatString;
            tbEmpty.Text = Options.EmptyCellString;
            // Raises a stored tree width below the spinner's minimum up to that minimum; for
            // example, a minimum of 100 and a stored 50 store 100 back into Options.
            if (nuTreeWidth.Minimum > Options.OLAPPanelSettings.WidthTree)
            {
                Options.OLAPPanelSettings.WidthTree = (int)nuTreeWidth.Minimum;
            }
            this.MeasurePos = Options.OLAPGridSettings.MeasurePos;
            this.AutoSizeCellsMode = Options.OLAPGridSettings.AutoSizeCellsMode;
            cbPivotStyle.Checked = Options.OLAPPanelSettings.PivotStyle == TrsPivotStyle.psModern;
            // These controls are shown but disabled; cbPivotStyle is also forced unchecked,
            // overriding the value set just above.
            nuTreeWidth.Enabled = false;
            cbPivotStyle.Checked = false;
            cbPivotStyle.Enabled = false;
            groupBox4.Enabled = false;
            groupBox8.Enabled = false;

            TabControl.TabPageCollection collection = tcPropertiesALL.TabPages;
            // The property tabs are rebuilt from scratch on each show, one per cell kind, in the
            // order caption, member, member total, group, data, data total.
            collection.Clear();
            TOLAPGridBaseSettings gridSettings = (TOLAPGridBaseSettings)Options.Properties[TSettingElement.Grid];
            collection.Add(this.CreateTabPage(RadarUtils.GetResStr("exprt_Caption"), gridSettings.CellLevel));
            collection.Add(this.CreateTabPage(RadarUtils.GetResStr("exprt_Member"), gridSettings.CellMember));
            collection.Add(this.CreateTabPage(RadarUtils.GetResStr("exprt_MemberTotal"), gridSettings.CellMemberTotal));
            collection.Add(this.CreateTabPage(RadarUtils.GetResStr("exprt_Group"), gridSettings.Properties[TGridCells.Group]));
            collection.Add(this.CreateTabPage(RadarUtils.GetResStr("exprt_Data"), gridSettings.Properties[TGridCells.Data]));
            collection.Add(this.CreateTabPage(RadarUtils.GetResStr("exprt_DataTotal"), gridSettings.Properties[TGridCells.DataTotal]));

            base.TSettingsDialog_Shown(sender, e);
        }
        #endregion

        #region Properties
        /// <summary>
        /// Reading returns the stored scheme; writing selects the matching list item, stores the
        /// scheme and reloads the fill, chart and selector editors.
        /// </summary>
        private TColorSchemes ColorSchemes
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return Options.OLAPGridSettings.ConditionalFormat.ColorSchemes;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Detaching the handler keeps the SelectedItem assignment below from raising
                // cbColorThemes_SelectedIndexChanged, which would call this setter again.
                cbColorThemes.SelectedIndexChanged -= this.cbColorThemes_SelectedIndexChanged;
                foreach (object Item in cbColorThemes.Items)
                {
                    TCheckBoxItem<TColorSchemes> obj = Item as TCheckBoxItem<TColorSchemes>;
                    // If several items carry the same scheme the last one ends up selected; if
                    // none matches, the selection is left unchanged.
                    if (obj.Data == value)
                    {
                        cbColorThemes.SelectedItem = obj;
                    }
                }
                cbColorThemes.SelectedIndexChanged += this.cbColorThemes_SelectedIndexChanged;

                // The scheme is stored before the editors reload, so they show whatever Fill,
                // Chart and Selector return after the change.
                Options.OLAPGridSettings.ConditionalFormat.ColorSchemes = value;
                toiFills.LoadFrom(Options.OLAPGridSettings.ConditionalFormat.Fill.ToArray());
                toiCharts.LoadFrom(Options.OLAPGridSettings.ConditionalFormat.Chart.ToArray());
                pnSelector.Gradient = Options.OLAPGridSettings.ConditionalFormat.Selector;
            }
        }
        #endregion

        #region Event handlers
        /// <summary>
        /// Like every handler below, this writes the control's state into Options first and then
        /// runs the base handler.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void cbEditing_CheckedChanged(object sender, EventArgs e)
        {
            Options.OLAPGridSettings.AllowEditing = cbEditing.Checked;
            base.cbEditing_CheckedChanged(sender, e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void cbMindMenu_CheckedChanged(object sender, EventArgs e)
        {
            Options.OLAPGridSettings.ConditionalFormatEnabled = cbMindMenu.Checked;
            base.cbMindMenu_CheckedChanged(sender, e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void cbShowExport_CheckedChanged(object sender, EventArgs e)
        {
            Options.OLAPGridSettings.ConditionalFormat.ShowExport = cbShowExport.Checked;
            base.cbShowExport_CheckedChanged(sender, e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void cbShowLastCommand_CheckedChanged(object sender, EventArgs e)
        {
            // Checked maps to smShow and unchecked to smHide; the Shown handler treats only smShow
            // as checked.
            Options.OLAPGridSettings.ConditionalFormat.LastCommands = cbShowLastCommand.Checked ? TShowMode.smShow : TShowMode.smHide;
            base.cbShowLastCommand_CheckedChanged(sender, e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void cbShowColorThemes_CheckedChanged(object sender, EventArgs e)
        {
            Options.OLAPGridSettings.ConditionalFormat.ColorSchemesMenu = cbShowColorThemes.Checked ? TShowMode.smShow : TShowMode.smHide;
            base.cbShowColorThemes_CheckedChanged(sender, e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void cbShowRemoveMenu_CheckedChanged(object sender, EventArgs e)
        {
            Options.OLAPGridSettings.ConditionalFormat.RemoveCommands = cbShowRemoveMenu.Checked ? TShowMode.smShow : TShowMode.smHide;
            base.cbShowRemoveMenu_CheckedChanged(sender, e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void cbSelectionMode_CheckedChanged(object sender, EventArgs e)
        {
            Options.OLAPGridSettings.ConditionalFormat.SelectModeMenu = cbSelectionMode.Checked ? TShowMode.smShow : TShowMode.smHide;
            base.cbSelectionMode_CheckedChanged(sender, e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void rdStandard_CheckedChanged(object sender, EventArgs e)
        {
            // One handler serves all three radio buttons and picks the mode from the sender; it
            // does not test Checked, so whichever button raises the event last sets the mode.
            if (sender == rdStandard) Options.OLAPGridSettings.ConditionalFormat.SelectionMode = TConditionalSelectionMode.None;
            if (sender == rdLeftButton) Options.OLAPGridSettings.ConditionalFormat.SelectionMode = TConditionalSelectionMode.LeftButton;
            if (sender == rdUseRightButton) Options.OLAPGridSettings.ConditionalFormat.SelectionMode = TConditionalSelectionMode.RightButton;
            base.rdStandard_CheckedChanged(sender, e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void cbColorThemes_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The selected item's Data goes through the ColorSchemes setter, which re-selects it
            // with this handler detached and reloads the editors.
            TCheckBoxItem<TColorSchemes> Item = cbColorThemes.SelectedItem as TCheckBoxItem<TColorSchemes>;
            this.ColorSchemes = Item.Data;
            base.cbColorThemes_SelectedIndexChanged(sender, e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void toiFills_OnChanged(object sender, TEventItemChangeArgs e)
        {
            // A new TGradientsColor is built from the editor's current items and replaces Fill,
            // rather than editing the stored list in place.
            TGradientsColor gcol = new TGradientsColor();
            gcol.AddRange(toiFills.ToArray());
            Options.OLAPGridSettings.ConditionalFormat.Fill = gcol;
            base.toiFills_OnChanged(sender, e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void toiCharts_OnChanged(object sender, TEventItemChangeArgs e)
        {
            // Same pattern as the fills handler, applied to the chart gradient list.
            TGradientsColor gcol = new TGradientsColor();
            gcol.AddRange(toiCharts.ToArray());
            Options.OLAPGridSettings.ConditionalFormat.Chart = gcol;
            base.toiCharts_OnChanged(sender, e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void pnSelector_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // The result is taken only when the editor dialog is closed with OK.
            TGradientColorEditor Editor = new TGradientColorEditor(Options.OLAPGridSettings.ConditionalFormat.Selector);
            if (Editor.ShowDialog() == DialogResult.OK)
            {
                // The panel and Options each get the value of their own GradientColor call.
                Options.OLAPGridSettings.ConditionalFormat.Selector = Editor.GradientColor();
                pnSelector.Gradient = Editor.GradientColor();
            }
            base.pnSelector_MouseDoubleClick(sender, e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void cbMeasurePosition_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Reads the dialog's MeasurePos property, the same one the Shown handler fills from
            // Options.
            Options.OLAPGridSettings.MeasurePos = this.MeasurePos;
            base.cbMeasurePosition_SelectedIndexChanged(sender, e);
        }
        #endregion //Event handlers
    }
    #endregion //TSettingsDialog

    #region TSettings_
    /// <summary>
    /// Settings container for the grid that adds a pivot appearance element and a grid settings
    /// element to the base collection.
    /// </summary>
    internal class TSettingsFull : TSettingsAll<
        TOLAPPivotAppearanceGrid, TOLAPGridSettings, TOLAPControlSettingsGrid>
    {
        #region Constructors & Destructors
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TSettingsFull(TOLAPControlGeneral AGrid)
            : base(AGrid)
        {
            // These two keys are what the typed properties below and the dialog's
            // Properties[TSettingElement.Grid] lookup rely on.
            Properties.Add(TSettingElement.Pivot, new TOLAPPivotAppearanceGrid());
            Properties.Add(TSettingElement.Grid, new TOLAPGridSettings());
        }
        #endregion

        #region Properties
        public override TOLAPPivotAppearanceGrid OLAPPivotAppearance
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return (TOLAPPivotAppearanceGrid)this[TSettingElement.Pivot]; }
        }

        public TOLAPGridSettings OLAPGridSettings
        {
            // The cast holds because the constructor stores a TOLAPGridSettings under this key.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return (TOLAPGridSettings)this[TSettingElement.Grid]; }
        }
        #endregion

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Assign(TOLAPControlGeneral AGrid)
        {
            // Both sources are read from the grid through OLAPToVM_AxisConverter and copied into
            // the registered elements before the base class assigns the rest.
            TOLAPPivotAppearance sets = OLAPToVM_AxisConverter.GetOLAPPivotAppearance(AGrid);
            TOLAPGridBaseSettings gs = OLAPToVM_AxisConverter.GetOLAPGridSettings(AGrid);
            this.OLAPPivotAppearance.Assign(sets, false);
            this.OLAPGridSettings.Assign(gs, false);
            base.Assign(AGrid);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override void LoadTo(TOLAPControlGeneral AGrid)
        {
            // Adds nothing here; loading into the grid is left entirely to the base class.
            base.LoadTo(AGrid);
        }
    }
    #endregion //TSettings_
}
