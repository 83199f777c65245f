/*
 * Loads a chart control's settings into the shared settings dialog and fills its controls from
 * them. The constructor removes the format tab page and copies the chart's settings into both
 * Options and OptionsMem. When the dialog is shown, checkboxes, color panels and text boxes are
 * set from Options, and the appearance tabs are rebuilt before the base Shown handler runs.
 */
using System;
using System.Windows.Forms;
using SydeMex.Common;

namespace SydeMex.WinForms.GridChart
{
	class TSettingsDialogChart : TSettingsDialogBase<TOLAPChartObsolete, TSettingsFullChart>
	{
		public TSettingsDialogChart(TOLAPChartObsolete AGrid) : base(AGrid, false)
		{
			// Setting Parent to null takes this page out of its tab control, so it does not appear
			// for charts.
			tpMindFormat.Parent = null;
			this.Options.Assign(AGrid);
			this.OptionsMem.Assign(AGrid);
		}

		protected override void TSettingsDialog_Shown(object sender, EventArgs e)
		{
			ShowAreasOLAPGrid = Options.OLAPPanelSettings.PivotView;
			pnLineColor.BackColor = Options.OLAPGridSettings.LineColor;
			pnGridBGColor.BackColor = Options.OLAPGridSettings.Background;
            cbEditing.Checked = false;
			cbShowDrill.Checked = Options.OLAPGridSettings.ShowDrillButtons;
			cbShowScrollBar.Checked = Options.OLAPGridSettings.AutoScrollBars;
			cbRefreshScroll.Checked = Options.OLAPGridSettings.ScrollAndRefresh;
			cbShowToolbtn.Checked = Options.OLAPPanelSettings.BtnsShow;
			cbRefreshReWidth.Checked = Options.OLAPGridSettings.RefreshOnResize;
			cbPivotColored.Checked = Options.OLAPPanelSettings.AllowPivotColored;
			cbRefreshScroll.Enabled = false;
			tbHotKey.Text = Options.OLAPGridSettings.DrillingHotKeys.ToString();

			tbHotKey.Text = new KeyShortcut(Options.OLAPGridSettings.DrillingHotKeys).ToString();
			tbCurrency.Text = Options.CurrencyFormatString;
			tbEmpty.Text = Options.EmptyCellString;

			// Raises a stored tree width below the spinner's minimum up to that minimum, e.g. a
			// width of 50 with a minimum of 100 becomes 100.
			if (nuTreeWidth.Minimum > Options.OLAPPanelSettings.WidthTree)
				Options.OLAPPanelSettings.WidthTree = (int) nuTreeWidth.Minimum;

			AutoSizeCellsMode = Options.OLAPGridSettings.AutoSizeCellsMode;
			cbPivotStyle.Checked = Options.OLAPPanelSettings.PivotStyle == TrsPivotStyle.psModern;

			TabControl.TabPageCollection tabs = tcPropertiesALL.TabPages;
			// The tab pages are cleared and rebuilt from the grid settings' level, member and
			// member-total cell styles before the base handler is called.
			tabs.Clear();
			TOLAPGridBaseSettings tempGr = (TOLAPGridBaseSettings)Options.Properties[TSettingElement.Grid];

			tabs.Add(CreateTabPage(RadarUtils.GetResStr("exprt_Caption"), tempGr.CellLevel));
			tabs.Add(CreateTabPage(RadarUtils.GetResStr("exprt_Member"), tempGr.CellMember));
			tabs.Add(CreateTabPage(RadarUtils.GetResStr("exprt_MemberTotal"), tempGr.CellMemberTotal));
			base.TSettingsDialog_Shown(sender, e);
		}
	}
}
