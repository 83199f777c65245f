/*
 * Builds the whole settings form in code in its constructor: four tabs laid out as top-down flow
 * panels, filled through small static factory helpers, plus an OK/Cancel strip at the bottom.
 * Control events either write straight into Options, through GridSettings and OLAPPanelSettings,
 * or call empty virtual handlers that derived dialogs override. Options reaches the grid only when
 * the form closes with OK, so Cancel drops every edit. Every control field is created here, so a
 * derived dialog can fill them only after this constructor has run.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SydeMex.Common;

namespace SydeMex.WinForms
{
    /// <summary>
    /// The settings dialog of a grid or chart control. Options is a copy of the control's settings
    /// that the dialog's controls edit (OptionsMem keeps them as they were); OK writes Options to
    /// the control. The tabs: general (editing, drill buttons, scroll bars, toolbar, pivot
    /// panels, hot keys, texts), conditional format (menus, selection mode, colour themes, fill
    /// and chart gradients, selector), chart, and the cell styles (filled by the derived dialog
    /// through CreateTabPage). The derived dialogs fill the controls in TSettingsDialog_Shown and
    /// keep Options in step in the handlers they override.
    /// </summary>
    internal class TSettingsDialogBase<TGrid, TSettingsFull> : TSettingsDialogBase
        where TGrid : TOLAPControlGeneral
        where TSettingsFull : TSettingsAll
    {
        protected readonly TGrid Grid;
        protected readonly TSettingsFull Options;
        protected readonly TSettingsFull OptionsMem;

        protected readonly TabControl tcMain;
        protected readonly TabPage tpGeneral, tpMindFormat, tpChart, tpCells;
        protected readonly CheckBox cbEditing, cbShowDrill, cbShowScrollBar, cbRefreshScroll, cbShowToolbtn, cbRefreshReWidth, cbPivotColored, cbPivotStyle;
        protected readonly CheckBox cbMindMenu, cbShowExport, cbShowLastCommand, cbShowColorThemes, cbShowRemoveMenu, cbSelectionMode;
        protected readonly RadioButton rdStandard, rdLeftButton, rdUseRightButton;
        protected readonly ComboBox cbColorThemes, cbMeasurePosition, cbAutoSizeCells, cbShowAreas;
        protected readonly TextBox tbHotKey, tbCurrency, tbEmpty;
        protected readonly NumericUpDown nuTreeWidth;
        protected readonly Panel pnLineColor, pnGridBGColor;
        protected readonly TGradPanel pnSelector;
        protected readonly TOIListEditor<TGradientColor> toiFills, toiCharts;
        protected readonly GroupBox groupBox4, groupBox8;
        protected readonly TabControl tcPropertiesALL;

        /// <summary>
        /// AGradients only switches the fill, chart and selector gradient editors on or off. AGrid
        /// is used at once through its factory, so it must not be null.
        /// </summary>
        public TSettingsDialogBase(TGrid AGrid, bool AGradients)
        {
            Grid = AGrid;
            // Both objects come from the grid's factory, and the cast throws InvalidCastException
            // unless the factory returns a TSettingsFull. The handlers in this class write only to
            // Options.
            Options = (TSettingsFull)AGrid.InstanceFabrica.GetSettingsAll();
            OptionsMem = (TSettingsFull)AGrid.InstanceFabrica.GetSettingsAll();
            Options.Assign(AGrid);
            OptionsMem.Assign(AGrid);

            Text = "Settings";
            ClientSize = new Size(460, 420);
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            ShowInTaskbar = false;

            // Every page has the same layout: a scrolling page holding one top-down flow panel,
            // with each label placed directly above the control it names.
            tcMain = new TabControl { Dock = DockStyle.Fill };
            tpGeneral = NewPage(tcMain, "General");
            tpMindFormat = NewPage(tcMain, "Conditional format");
            tpChart = NewPage(tcMain, "Chart");
            tpCells = NewPage(tcMain, "Cells");

            FlowLayoutPanel general = NewFlow(tpGeneral);
            cbEditing = NewCheck(general, "Allow editing");
            cbShowDrill = NewCheck(general, "Drill buttons");
            cbShowScrollBar = NewCheck(general, "Scroll bars when needed");
            cbRefreshScroll = NewCheck(general, "Refresh while scrolling");
            cbRefreshReWidth = NewCheck(general, "Refresh on resize");
            cbShowToolbtn = NewCheck(general, "Panel buttons");
            cbPivotColored = NewCheck(general, "Coloured pivot panels");
            // Each of these combos lists every value of its enum, and the typed properties further
            // down cast the selection back to that enum.
            cbShowAreas = NewCombo(general, "Pivot areas shown", typeof(TrsShowAreasOLAPGrid));
            cbMeasurePosition = NewCombo(general, "Measures' position", typeof(TrsMeasurePos));
            cbAutoSizeCells = NewCombo(general, "Cell sizes fit their contents", typeof(TAutoSizeCellsMode));
            groupBox4 = new GroupBox { Text = "Pivot panels", Width = 400, Height = 70 };
            FlowLayoutPanel pivot = NewFlow(groupBox4);
            cbPivotStyle = NewCheck(pivot, "Modern pivot style");
            // The tree width is held to the range 50..1000. A derived dialog that loads a stored
            // width outside this range into Value gets an ArgumentOutOfRangeException.
            nuTreeWidth = new NumericUpDown { Minimum = 50, Maximum = 1000 };
            pivot.Controls.Add(NewLabel("Tree width"));
            pivot.Controls.Add(nuTreeWidth);
            general.Controls.Add(groupBox4);
            tbHotKey = NewText(general, "Drilling hot keys");
            // The box is read-only so typed characters never land in it, but KeyDown still fires,
            // and tbHotKey_KeyDown sets the shown text.
            tbHotKey.ReadOnly = true;
            tbCurrency = NewText(general, "Currency format");
            tbEmpty = NewText(general, "Empty cell text");
            pnLineColor = NewColor(general, "Line colour");
            pnGridBGColor = NewColor(general, "Background");

            FlowLayoutPanel mind = NewFlow(tpMindFormat);
            cbMindMenu = NewCheck(mind, "Conditional format menu");
            cbShowExport = NewCheck(mind, "Export in the menu");
            cbShowLastCommand = NewCheck(mind, "Last commands in the menu");
            cbShowColorThemes = NewCheck(mind, "Colour themes in the menu");
            cbShowRemoveMenu = NewCheck(mind, "Remove commands in the menu");
            cbSelectionMode = NewCheck(mind, "Selection mode in the menu");
            groupBox8 = new GroupBox { Text = "Selection mode", Width = 400, Height = 50 };
            FlowLayoutPanel selection = NewFlow(groupBox8);
            // All three buttons sit in the same flow panel, so checking one clears the other two.
            rdStandard = NewRadio(selection, "Standard");
            rdLeftButton = NewRadio(selection, "Left button");
            rdUseRightButton = NewRadio(selection, "Right button");
            mind.Controls.Add(groupBox8);
            mind.Controls.Add(NewLabel("Colour theme"));
            // No items are added here; the theme list is left for the derived dialog to fill.
            cbColorThemes = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 200 };
            mind.Controls.Add(cbColorThemes);
            toiFills = new TOIListEditor<TGradientColor> { Size = new Size(400, 70) };
            toiCharts = new TOIListEditor<TGradientColor> { Size = new Size(400, 70) };
            pnSelector = new TGradPanel { Size = new Size(400, 30) };
            mind.Controls.Add(NewLabel("Fill gradients"));
            mind.Controls.Add(toiFills);
            mind.Controls.Add(NewLabel("Chart gradients"));
            mind.Controls.Add(toiCharts);
            mind.Controls.Add(NewLabel("Selector gradient"));
            mind.Controls.Add(pnSelector);
            // When AGradients is false, the three gradient editors are shown but cannot be used,
            // so their change handlers get no user edits.
            toiFills.Enabled = toiCharts.Enabled = pnSelector.Enabled = AGradients;

            // The Cells tab holds a nested tab control, and derived dialogs add one page per cell
            // kind through CreateTabPage.
            tcPropertiesALL = new TabControl { Dock = DockStyle.Fill };
            tpCells.Controls.Add(tcPropertiesALL);

            Panel buttons = new Panel { Dock = DockStyle.Bottom, Height = 40 };
            // Each button's DialogResult closes the modal form on its own, and the FormClosed
            // handler below reads which button ended it.
            Button btnOK = new Button { Text = RadarUtils.GetResStr("rsOk"), DialogResult = DialogResult.OK, Anchor = AnchorStyles.Top | AnchorStyles.Right, Size = new Size(75, 23) };
            Button btnCancel = new Button { Text = RadarUtils.GetResStr("rsCancel"), DialogResult = DialogResult.Cancel, Anchor = AnchorStyles.Top | AnchorStyles.Right, Size = new Size(75, 23) };
            // Positions are worked out from ClientSize at this point: 460 - 75 - 8 puts Cancel at
            // x 377, and 377 - 75 - 6 puts OK at x 296. The right anchor then keeps both buttons
            // the same distance from the right edge when the form is resized.
            btnCancel.Location = new Point(ClientSize.Width - btnCancel.Width - 8, 8);
            btnOK.Location = new Point(btnCancel.Left - btnOK.Width - 6, 8);
            buttons.Controls.Add(btnOK);
            buttons.Controls.Add(btnCancel);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            // The Fill tab control is added before the Bottom strip. Docking lays out the
            // later-added control first, so the strip claims the bottom and the tabs fill the rest
            // instead of running under the buttons.
            Controls.Add(tcMain);
            Controls.Add(buttons);

            // Shown fires once, when the form first appears after construction. The derived dialog
            // fills the controls there, and each value it changes raises the change handlers
            // below, which write that same value back to Options.
            Shown += (sender, e) => TSettingsDialog_Shown(sender, e);
            // Options is written to the grid only when the form ends with OK. Cancel, Escape or
            // the window's close box end it with another result and leave the grid as it was.
            FormClosed += (sender, e) => { if (DialogResult == DialogResult.OK) Options.LoadTo(Grid); };
            // These lambdas call the protected virtual handlers, so a derived dialog's overrides
            // run; the base versions do nothing.
            cbEditing.CheckedChanged += (sender, e) => cbEditing_CheckedChanged(sender, e);
            cbMindMenu.CheckedChanged += (sender, e) => cbMindMenu_CheckedChanged(sender, e);
            cbShowExport.CheckedChanged += (sender, e) => cbShowExport_CheckedChanged(sender, e);
            cbShowLastCommand.CheckedChanged += (sender, e) => cbShowLastCommand_CheckedChanged(sender, e);
            cbShowColorThemes.CheckedChanged += (sender, e) => cbShowColorThemes_CheckedChanged(sender, e);
            cbShowRemoveMenu.CheckedChanged += (sender, e) => cbShowRemoveMenu_CheckedChanged(sender, e);
            cbSelectionMode.CheckedChanged += (sender, e) => cbSelectionMode_CheckedChanged(sender, e);
            // All three radio buttons share one handler. Switching from one to another raises
            // CheckedChanged on both the button being cleared and the button being checked, so the
            // handler runs twice per switch, once with each as the sender.
            rdStandard.CheckedChanged += (sender, e) => rdStandard_CheckedChanged(sender, e);
            rdLeftButton.CheckedChanged += (sender, e) => rdStandard_CheckedChanged(sender, e);
            rdUseRightButton.CheckedChanged += (sender, e) => rdStandard_CheckedChanged(sender, e);
            // This handler is bound as a method group rather than through a lambda, but the
            // virtual call still reaches a derived override.
            cbColorThemes.SelectedIndexChanged += cbColorThemes_SelectedIndexChanged;
            cbMeasurePosition.SelectedIndexChanged += (sender, e) => cbMeasurePosition_SelectedIndexChanged(sender, e);
            toiFills.OnChanged += (sender, e) => toiFills_OnChanged(sender, e);
            toiCharts.OnChanged += (sender, e) => toiCharts_OnChanged(sender, e);
            pnSelector.MouseDoubleClick += (sender, e) => pnSelector_MouseDoubleClick(sender, e);

            // The settings that both the grid and the chart hold are kept here.
            cbShowDrill.CheckedChanged += delegate { GridSettings.ShowDrillButtons = cbShowDrill.Checked; };
            cbShowScrollBar.CheckedChanged += delegate { GridSettings.AutoScrollBars = cbShowScrollBar.Checked; };
            cbRefreshScroll.CheckedChanged += delegate { GridSettings.ScrollAndRefresh = cbRefreshScroll.Checked; };
            cbRefreshReWidth.CheckedChanged += delegate { GridSettings.RefreshOnResize = cbRefreshReWidth.Checked; };
            cbShowToolbtn.CheckedChanged += delegate { Options.OLAPPanelSettings.BtnsShow = cbShowToolbtn.Checked; };
            cbPivotColored.CheckedChanged += delegate { Options.OLAPPanelSettings.AllowPivotColored = cbPivotColored.Checked; };
            // A checked box maps to psModern and an unchecked one to psStandart.
            cbPivotStyle.CheckedChanged += delegate { Options.OLAPPanelSettings.PivotStyle = cbPivotStyle.Checked ? TrsPivotStyle.psModern : TrsPivotStyle.psStandart; };
            nuTreeWidth.ValueChanged += delegate { Options.OLAPPanelSettings.WidthTree = (int)nuTreeWidth.Value; };
            // ShowAreasOLAPGrid and AutoSizeCellsMode unbox SelectedItem, so these handlers need a
            // selection: a null SelectedItem cannot be unboxed to the enum.
            cbShowAreas.SelectedIndexChanged += delegate { Options.OLAPPanelSettings.PivotView = ShowAreasOLAPGrid; };
            cbAutoSizeCells.SelectedIndexChanged += delegate { GridSettings.AutoSizeCellsMode = AutoSizeCellsMode; };
            tbCurrency.TextChanged += delegate { Options.CurrencyFormatString = tbCurrency.Text; };
            tbEmpty.TextChanged += delegate { Options.EmptyCellString = tbEmpty.Text; };
            tbHotKey.KeyDown += tbHotKey_KeyDown;
            // The colour that DialogAll.ShowDialog returns, seeded with the current value, is
            // stored in GridSettings and on the swatch in one step. After a click the swatch
            // matches the setting, but its first colour has to be set by the derived dialog.
            pnLineColor.Click += delegate { pnLineColor.BackColor = GridSettings.LineColor = DialogAll.ShowDialog(GridSettings.LineColor); };
            pnGridBGColor.Click += delegate { pnGridBGColor.BackColor = GridSettings.Background = DialogAll.ShowDialog(GridSettings.Background); };
        }

        /// <summary>The grid settings of Options, as the grid and the chart both hold them.</summary>
        private TOLAPGridBaseSettings GridSettings
        {
            // The entry is looked up on every use rather than cached, so it always reads the Grid
            // entry of Options as it currently is. The cast throws if that entry is not a
            // TOLAPGridBaseSettings.
            get { return (TOLAPGridBaseSettings)Options.Properties[TSettingElement.Grid]; }
        }

        protected TrsShowAreasOLAPGrid ShowAreasOLAPGrid
        {
            // The combo holds boxed enum values, so this cast unboxes the selection back to the
            // enum.
            get { return (TrsShowAreasOLAPGrid)cbShowAreas.SelectedItem; }
            set { cbShowAreas.SelectedItem = value; }
        }

        protected TrsMeasurePos MeasurePos
        {
            get { return (TrsMeasurePos)cbMeasurePosition.SelectedItem; }
            set { cbMeasurePosition.SelectedItem = value; }
        }

        protected TAutoSizeCellsMode AutoSizeCellsMode
        {
            get { return (TAutoSizeCellsMode)cbAutoSizeCells.SelectedItem; }
            set { cbAutoSizeCells.SelectedItem = value; }
        }

        /// <summary>A page of the cell styles tab that edits one kind of cell's settings.</summary>
        protected TabPage CreateTabPage(string ACaption, object ASettings)
        {
            TabPage page = new TabPage(ACaption);
            // The PropertyGrid edits ASettings in place. When that object belongs to Options, its
            // edits reach the grid only on OK, along with the rest.
            page.Controls.Add(new PropertyGrid { Dock = DockStyle.Fill, SelectedObject = ASettings, ToolbarVisible = false });
            return page;
        }

        /// <summary>
        /// These defaults are empty, so a derived dialog overrides only the events it needs; the
        /// constructor has already wired all of them.
        /// </summary>
        protected virtual void TSettingsDialog_Shown(object sender, EventArgs e) { }
        protected virtual void cbColorThemes_SelectedIndexChanged(object sender, EventArgs e) { }
        protected virtual void cbEditing_CheckedChanged(object sender, EventArgs e) { }
        protected virtual void cbMeasurePosition_SelectedIndexChanged(object sender, EventArgs e) { }
        protected virtual void cbMindMenu_CheckedChanged(object sender, EventArgs e) { }
        protected virtual void cbSelectionMode_CheckedChanged(object sender, EventArgs e) { }
        protected virtual void cbShowColorThemes_CheckedChanged(object sender, EventArgs e) { }
        protected virtual void cbShowExport_CheckedChanged(object sender, EventArgs e) { }
        protected virtual void cbShowLastCommand_CheckedChanged(object sender, EventArgs e) { }
        protected virtual void cbShowRemoveMenu_CheckedChanged(object sender, EventArgs e) { }
        protected virtual void pnSelector_MouseDoubleClick(object sender, MouseEventArgs e) { }
        protected virtual void rdStandard_CheckedChanged(object sender, EventArgs e) { }
        protected virtual void toiCharts_OnChanged(object sender, TEventItemChangeArgs e) { }
        protected virtual void toiFills_OnChanged(object sender, TEventItemChangeArgs e) { }

        private void tbHotKey_KeyDown(object sender, KeyEventArgs e)
        {
            // Suppressing the key press keeps the character out of the box, so the text is set
            // only from the shortcut below.
            e.SuppressKeyPress = true;
            // KeyData carries the key together with its modifiers; for example, Ctrl+D gives
            // Keys.Control | Keys.D. A modifier pressed alone is stored too, so Ctrl by itself
            // gives Keys.ControlKey | Keys.Control.
            GridSettings.DrillingHotKeys = e.KeyData;
            tbHotKey.Text = new KeyShortcut(e.KeyData).ToString();
        }

        private static TabPage NewPage(TabControl ATabs, string AText)
        {
            // A page scrolls when its content is taller than the tab.
            TabPage page = new TabPage(AText) { AutoScroll = true };
            ATabs.TabPages.Add(page);
            return page;
        }

        private static FlowLayoutPanel NewFlow(Control AParent)
        {
            // The panel runs top-down without wrapping, so controls stay in one column and the
            // panel scrolls instead of starting a second column.
            FlowLayoutPanel flow = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, WrapContents = false, AutoScroll = true };
            AParent.Controls.Add(flow);
            return flow;
        }

        private static Label NewLabel(string AText)
        {
            return new Label { Text = AText, AutoSize = true };
        }

        private static CheckBox NewCheck(Control AParent, string AText)
        {
            CheckBox cb = new CheckBox { Text = AText, AutoSize = true };
            AParent.Controls.Add(cb);
            return cb;
        }

        private static RadioButton NewRadio(Control AParent, string AText)
        {
            RadioButton rb = new RadioButton { Text = AText, AutoSize = true };
            AParent.Controls.Add(rb);
            return rb;
        }

        private static ComboBox NewCombo(Control AParent, string AText, Type AEnum)
        {
            AParent.Controls.Add(NewLabel(AText));
            ComboBox cb = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 250 };
            // Enum.GetValues returns the values sorted by their numeric value, and each item is
            // shown by its name.
            foreach (object v in Enum.GetValues(AEnum))
                cb.Items.Add(v);
            AParent.Controls.Add(cb);
            return cb;
        }

        private static TextBox NewText(Control AParent, string AText)
        {
            AParent.Controls.Add(NewLabel(AText));
            TextBox tb = new TextBox { Width = 250 };
            AParent.Controls.Add(tb);
            return tb;
        }

        private static Panel NewColor(Control AParent, string AText)
        {
            AParent.Controls.Add(NewLabel(AText));
            // The bordered swatch with a hand cursor marks the panel as clickable; the
            // constructor's click handlers set its colour.
            Panel pn = new Panel { Size = new Size(60, 20), BorderStyle = BorderStyle.FixedSingle, Cursor = Cursors.Hand };
            AParent.Controls.Add(pn);
            return pn;
        }
    }
}
