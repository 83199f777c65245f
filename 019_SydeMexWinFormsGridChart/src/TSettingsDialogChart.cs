/*
 * Sets up the chart version of the settings dialog. The constructor removes the formatting tab. It
 * then fills both Options and OptionsMem from the same chart. The Shown handler copies values from
 * Options into the dialog's controls and then hands over to the base handler. It also rebuilds the
 * property tabs from the cell styles of the Rows settings element each time the dialog is shown.
 */
using System;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using SydeMex.Common;
using SydeMex.WinForms.Grid;
using RadarUtils = SydeMex.Common.RadarUtils;

namespace SydeMex.WinForms.GridChart
{
	internal class TSettingsDialogChart : TSettingsDialogBase<TOLAPChart, TSettingsFullChart>
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TSettingsDialogChart(TOLAPChart AGrid)
			: base(AGrid, false)
		{
			// Setting Parent to null takes tpMindFormat off its tab control, so this dialog never
			// shows that page.
			tpMindFormat.Parent = null;
			Options.Assign(AGrid);
			OptionsMem.Assign(AGrid);
		}

		#region Settings Events

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override void TSettingsDialog_Shown(object sender, EventArgs e)
		{
			// The controls are read from Options only; OptionsMem is not touched here.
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
			// The scroll-refresh box shows the stored value but is locked, so the user cannot
			// change it.
			cbRefreshScroll.Enabled = false;
			tbHotKey.Text = Options.OLAPGridSettings.DrillingHotKeys.ToString();
			KeyShortcut ks = new KeyShortcut(Options.OLAPGridSettings.DrillingHotKeys);
			// The KeyShortcut text overwrites the raw value written on the line before, so the box
			// ends up showing the formatted shortcut.
			tbHotKey.Text = ks.ToString();

			tbCurrency.Text = Options.CurrencyFormatString;
			tbEmpty.Text = Options.EmptyCellString;
			// This raises a stored tree width that is below the spin box minimum, and it writes
			// the new value into Options. For example, a minimum of 50 and a stored 30 become 50.
			if (nuTreeWidth.Minimum > Options.OLAPPanelSettings.WidthTree)
				Options.OLAPPanelSettings.WidthTree = (int)nuTreeWidth.Minimum;

			AutoSizeCellsMode = Options.OLAPGridSettings.AutoSizeCellsMode;

			cbPivotStyle.Checked = Options.OLAPPanelSettings.PivotStyle == TrsPivotStyle.GridStyle;

			TabControl.TabPageCollection pages = tcPropertiesALL.TabPages;
			// The pages are cleared first so that showing the dialog again does not add
			// duplicates. Exactly three pages are added: caption, member and member total.
			pages.Clear();
			TOLAPGridBaseSettings props = (TOLAPGridBaseSettings)Options.Properties[TSettingElement.Rows];
			pages.Add(CreateTabPage(RadarUtils.GetResStr("exprt_Caption"), props.CellLevel));
			pages.Add(CreateTabPage(RadarUtils.GetResStr("exprt_Member"), props.CellMember));
			pages.Add(CreateTabPage(RadarUtils.GetResStr("exprt_MemberTotal"), props.CellMemberTotal));

			// The base handler runs last, after every field above has been set from Options.
			base.TSettingsDialog_Shown(sender, e);
		}

		#endregion		
	}
}
