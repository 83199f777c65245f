/*
 * Fills a chart's settings object with one fixed color scheme and returns it. The single method
 * asks GetSettings for the object, then builds one style object and one fresh TLines3D per visual
 * element. It sets the same core list of properties on each (colors, gradient stops, light and
 * shadow bands, paddings, font), then attaches it to one of four groups: OLAPControlSettings,
 * OLAPDockSettings, OLAPGridSettings or OLAPPivotAppearance. Five hover and drag styles are not
 * replaced; the code edits the objects those groups already hold. SetSelectAndFocused runs on the
 * finished object before the same reference is returned.
 */
using System.Drawing;
using System.Runtime.CompilerServices;

using SydeMex.Common;

namespace SydeMex.WinForms.GridChart
{
	internal partial class TSkinFactoryChart : TSkinFactoryBase<TOLAPChartbase, TSettingsFullChart>
	{
		/// <summary>
		/// NoInlining tells the JIT to keep this method as its own call rather than copying its
		/// body into callers. The method does no branching or looping: it runs one straight
		/// sequence of assignments, one block per element, then hands off to SetSelectAndFocused
		/// and returns. Editing the skin means changing literals inside the matching block. Each
		/// block creates its own objects, so a block can be moved or removed without touching the
		/// others, provided the assignment onto settings stays with it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private TSettingsAll CreateDarkBlueSkin(TOLAPChartbase chart)
		{
			// Every block below writes into this object or into objects reached through it, and
			// the method returns this same reference. The result is therefore whatever GetSettings
			// produced for this chart, overwritten member by member with the values below. The
			// chart argument is used only here.
			TSettingsFullChart settings = GetSettings(chart);
			// Each element gets its own style object and its own TLines3D, created up front and
			// filled further down. Because no TLines3D instance is handed to two elements, later
			// changes made through one element's Lines3D cannot show up on another. Keep that
			// pairing when adding an element: declare a new TLines3D for it rather than reusing
			// one from a neighbouring block.
			TSettings hideButton = new TSettings();
			TLines3D hideButtonLines = new TLines3D();
			TSettings showButton = new TSettings();
			TLines3D showButtonLines = new TLines3D();
			TSettings control = new TSettings();
			TLines3D controlLines = new TLines3D();
			TSettings menuButton = new TSettings();
			TLines3D menuButtonLines = new TLines3D();
			TSettings menuDropDown = new TSettings();
			TLines3D menuDropDownLines = new TLines3D();
			TSettings menuItem = new TSettings();
			TLines3D menuItemLines = new TLines3D();
			TSettings menuItemImage = new TSettings();
			TLines3D menuItemImageLines = new TLines3D();
			TSettings menuStrip = new TSettings();
			TLines3D menuStripLines = new TLines3D();
			TSettings trackBar = new TSettings();
			TLines3D trackBarLines = new TLines3D();
			TSettings trackBarSlider = new TSettings();
			TLines3D trackBarSliderLines = new TLines3D();
			// This TLines3D has no style object beside it because its element,
			// ViewToolItemUnderMouse, is not rebuilt. The existing object on OLAPControlSettings
			// is edited in place and only its Lines3D is swapped for this fresh instance.
			TLines3D toolItemUnderMouseLines = new TLines3D();
			TSettings zoomFrame = new TSettings();
			TLines3D zoomFrameLines = new TLines3D();
			TSettings zoomLabel = new TSettings();
			TLines3D zoomLabelLines = new TLines3D();
			TSettings zoomMarker = new TSettings();
			TLines3D zoomMarkerLines = new TLines3D();
			TSettings zoomMin = new TSettings();
			TLines3D zoomMinLines = new TLines3D();
			TSettings zoomNormal = new TSettings();
			TLines3D zoomNormalLines = new TLines3D();
			TSettings zoomPanel = new TSettings();
			TLines3D zoomPanelLines = new TLines3D();
			TSettings zoomSpace = new TSettings();
			TLines3D zoomSpaceLines = new TLines3D();
			// The document and caption types declared from here on are not plain TSettings. Of the
			// members set below, the caption type is the only one given TopPadding, LeftPadding,
			// RightPadding and BottomPadding. AlignLine, AlignText and AllowHyphernation also
			// appear on some plain TSettings blocks further down, so those members are not tied to
			// these types.
			TDockPanelDocSettings docActive = new TDockPanelDocSettings();
			TLines3D docActiveLines = new TLines3D();
			TDockPanelDocSettings docInactive = new TDockPanelDocSettings();
			TLines3D docInactiveLines = new TLines3D();
			TSettings floatWindow = new TSettings();
			TLines3D floatWindowLines = new TLines3D();
			TSettings mainBack = new TSettings();
			TLines3D mainBackLines = new TLines3D();
			// Like toolItemUnderMouseLines, this line object has no style object of its own; it is
			// attached to the MouseOverView object that OLAPDockSettings already holds.
			TLines3D mouseOverViewLines = new TLines3D();
			TDockPanelCaptionSettings captionActive = new TDockPanelCaptionSettings();
			TLines3D captionActiveLines = new TLines3D();
			TDockPanelCaptionSettings captionInactive = new TDockPanelCaptionSettings();
			TLines3D captionInactiveLines = new TLines3D();
			TDockPanelStripSettings paneStrip = new TDockPanelStripSettings();
			TLines3D paneStripLines = new TLines3D();
			TSettings splitter = new TSettings();
			TLines3D splitterLines = new TLines3D();
			TDockPanelTabSettings tabActive = new TDockPanelTabSettings();
			TLines3D tabActiveLines = new TLines3D();
			TDockPanelTabSettings tabInactive = new TDockPanelTabSettings();
			TLines3D tabInactiveLines = new TLines3D();
			// The object built for ToolButton is a TDockPanelHideButtonSettings rather than a
			// TSettings. Its block sets only the common members plus top-corner radii.
			TDockPanelHideButtonSettings toolButton = new TDockPanelHideButtonSettings();
			TLines3D toolButtonLines = new TLines3D();
			TSettings cellLevel = new TSettings();
			TLines3D cellLevelLines = new TLines3D();
			TSettings cellMember = new TSettings();
			TLines3D cellMemberLines = new TLines3D();
			TSettings cellMemberTotal = new TSettings();
			TLines3D cellMemberTotalLines = new TLines3D();
			// The three TSettingsSelect objects are, together with the five in-place hover and
			// drag objects, the only places in this method where SelectMode is set. Plain
			// TSettings blocks never touch it.
			TSettingsSelect mouseOver = new TSettingsSelect();
			TLines3D mouseOverLines = new TLines3D();
			TSettingsSelect mouseOverLevel = new TSettingsSelect();
			TLines3D mouseOverLevelLines = new TLines3D();
			TSettingsSelect mouseOverMember = new TSettingsSelect();
			TLines3D mouseOverMemberLines = new TLines3D();
			TSettings modContainer = new TSettings();
			TLines3D modContainerLines = new TLines3D();
			TSettings modContainers = new TSettings();
			TLines3D modContainersLines = new TLines3D();
			TSettings modCustom = new TSettings();
			TLines3D modCustomLines = new TLines3D();
			TSettings modItem = new TSettings();
			TLines3D modItemLines = new TLines3D();
			TSettings hierarchyItem = new TSettings();
			TLines3D hierarchyItemLines = new TLines3D();
			TSettings pivotList = new TSettings();
			TLines3D pivotListLines = new TLines3D();
			TSettings pivotMeasure = new TSettings();
			TLines3D pivotMeasureLines = new TLines3D();
			TSettings measureGroup = new TSettings();
			TLines3D measureGroupLines = new TLines3D();
			TSettings groupCreator = new TSettings();
			TLines3D groupCreatorLines = new TLines3D();
			TSettings measureItem = new TSettings();
			TLines3D measureItemLines = new TLines3D();
			// These three line objects go to ViewDestinationDrag, ViewNearMouse and
			// ViewSeriesUnderMouse, which are edited in place on OLAPPivotAppearance rather than
			// replaced.
			TLines3D destinationDragLines = new TLines3D();
			TLines3D nearMouseLines = new TLines3D();
			TLines3D seriesUnderMouseLines = new TLines3D();

			// Start of the first block; the others follow the same list of properties.
			// Color.FromArgb with four arguments takes alpha first, so (0, 236, 233, 216) has
			// alpha 0 and is fully transparent whatever its RGB. The three-argument form used
			// elsewhere always gives alpha 255. Both the background and the border of this button
			// are therefore invisible colors that still carry RGB values.
			hideButton.Background = Color.FromArgb(0, 236, 233, 216);
			hideButton.BorderColor = Color.FromArgb(0, 212, 208, 200);
			// Padding's four arguments run left, top, right, bottom. All zero here, so no side is
			// reduced. Blocks further down use uneven values such as (2, 4, 2, 0), read in that
			// order.
			hideButton.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
			hideButton.FillType = TFillType.gtUsual;
			// The fifth Font argument is the GDI character set byte, and the size 8.25 is in
			// points because GraphicsUnit.Point is passed. A new Font is built for every block, so
			// no two elements share one Font instance, even where the arguments match.
			hideButton.Font = new Font("Microsoft Sans Serif", 8.25f,
				FontStyle.Regular, GraphicsUnit.Point, 204);
			hideButton.ForeColor = Color.FromArgb(0, 0, 0);
			// Both gradient stops are transparent white, and Positions pairs them with fractions 0
			// and 1. Every gradient in this method matches Colors and Positions one to one, with
			// the first position 0 and the last 1. A stop added to Colors needs a matching entry
			// in Positions.
			hideButton.Gradient.Colors = new Color[] {
				Color.FromArgb(0, 255, 255, 255), Color.FromArgb(0, 255, 255, 255)};
			hideButton.Gradient.Positions = new float[] { 0f, 1f };
			// The inner light and outer light bands both run between two fully transparent black
			// stops with no offset. Most blocks keep these bands invisible; the ones that give
			// them real alpha values are noted where they occur.
			hideButton.InnerLight.Colors = new Color[] {
				Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
			hideButton.InnerLight.Offset = new System.Drawing.Point(0, 0);
			hideButton.InnerLight.Positions = new float[] { 0f, 1f };
			// Attaches this element's own TLines3D, created empty at the top of the method. None
			// of its members are set here.
			hideButton.Lines3D = hideButtonLines;
			hideButton.Outer = Color.FromArgb(0, 255, 255, 255);
			hideButton.OutingLight.Colors = new Color[] {
				Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
			hideButton.OutingLight.Offset = new System.Drawing.Point(0, 0);
			hideButton.OutingLight.Positions = new float[] { 0f, 1f };
			// Shadow stops are Color.Empty, not transparent black; Color.Empty is a distinct value
			// that reports IsEmpty. All blocks use it except PivotList further down, which gives
			// its shadow two transparent black stops.
			hideButton.Shadow.Colors = new Color[] {
				System.Drawing.Color.Empty, System.Drawing.Color.Empty};
			hideButton.Shadow.Offset = new System.Drawing.Point(0, 0);
			hideButton.Shadow.Positions = new float[] { 0f, 1f };
			// Padding order is again left, top, right, bottom, so the gap is 2 on every side. Only
			// the two pane captions and the hierarchy and measure items below use an uneven gap.
			hideButton.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
			// Assigning the finished object replaces whatever AdditionalButtonHide referred to
			// before. That is why the object is fully configured first: the group receives it only
			// once all of its members hold this skin's values.
			settings.OLAPControlSettings.AdditionalButtonHide = hideButton;

			// The show button receives exactly the same values as the hide button, but as a
			// separate object with its own Font, gradient arrays and TLines3D. Later changes to
			// one of the two therefore do not carry over to the other.
			showButton.Background = Color.FromArgb(0, 236, 233, 216);
			showButton.BorderColor = Color.FromArgb(0, 212, 208, 200);
			showButton.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
			showButton.FillType = TFillType.gtUsual;
			showButton.Font = new Font("Microsoft Sans Serif", 8.25f,
				FontStyle.Regular, GraphicsUnit.Point, 204);
			showButton.ForeColor = Color.FromArgb(0, 0, 0);
			showButton.Gradient.Colors = new Color[] {
				Color.FromArgb(0, 255, 255, 255), Color.FromArgb(0, 255, 255, 255)};
			showButton.Gradient.Positions = new float[] { 0f, 1f };
			showButton.InnerLight.Colors = new Color[] {
				Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
			showButton.InnerLight.Offset = new System.Drawing.Point(0, 0);
			showButton.InnerLight.Positions = new float[] { 0f, 1f };
			showButton.Lines3D = showButtonLines;
			showButton.Outer = Color.FromArgb(0, 255, 255, 255);
			showButton.OutingLight.Colors = new Color[] {
				Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
			showButton.OutingLight.Offset = new System.Drawing.Point(0, 0);
			showButton.OutingLight.Positions = new float[] { 0f, 1f };
			showButton.Shadow.Colors = new Color[] {
				System.Drawing.Color.Empty, System.Drawing.Color.Empty};
			showButton.Shadow.Offset = new System.Drawing.Point(0, 0);
			showButton.Shadow.Positions = new float[] { 0f, 1f };
			showButton.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
			settings.OLAPControlSettings.AdditionalButtonShow = showButton;

			// The Control style uses the same RGB values as the two buttons above, but through the
			// three-argument FromArgb. Its background and border therefore have alpha 255 and
			// paint solid, while the buttons' copies of those colors do not show.
			control.Background = Color.FromArgb(236, 233, 216);
			control.BorderColor = Color.FromArgb(212, 208, 200);
			control.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
			control.FillType = TFillType.gtUsual;
			control.Font = new Font("Microsoft Sans Serif", 8.25f,
				FontStyle.Regular, GraphicsUnit.Point, 204);
			control.ForeColor = Color.FromArgb(0, 0, 0);
			control.Gradient.Colors = new Color[] {
				Color.FromArgb(0, 255, 255, 255), Color.FromArgb(0, 255, 255, 255)};
			control.Gradient.Positions = new float[] { 0f, 1f };
			control.InnerLight.Colors = new Color[] {
				Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
			control.InnerLight.Offset = new System.Drawing.Point(0, 0);
			control.InnerLight.Positions = new float[] { 0f, 1f };
			control.Lines3D = controlLines;
			control.Outer = Color.FromArgb(0, 255, 255, 255);
			control.OutingLight.Colors = new Color[] {
				Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
			control.OutingLight.Offset = new System.Drawing.Point(0, 0);
			control.OutingLight.Positions = new float[] { 0f, 1f };
			control.Shadow.Colors = new Color[] {
				System.Drawing.Color.Empty, System.Drawing.Color.Empty};
			control.Shadow.Offset = new System.Drawing.Point(0, 0);
			control.Shadow.Positions = new float[] { 0f, 1f };
			control.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
			settings.OLAPControlSettings.Control = control;

			// For the menu tool button, background and border are both alpha-0 black, so neither
			// paints. The text color is solid black.
			menuButton.Background = Color.FromArgb(0, 0, 0, 0);
			menuButton.BorderColor = Color.FromArgb(0, 0, 0, 0);
			menuButton.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
			menuButton.FillType = TFillType.gtUsual;
			menuButton.Font = new Font("Microsoft Sans Serif", 8.25f,
				FontStyle.Regular, GraphicsUnit.Point, 204);
			menuButton.ForeColor = Color.FromArgb(0, 0, 0);
			menuButton.Gradient.Colors = new Color[] {
				Color.FromArgb(0, 255, 255, 255), Color.FromArgb(0, 255, 255, 255)};
			menuButton.Gradient.Positions = new float[] { 0f, 1f };
			menuButton.InnerLight.Colors = new Color[] {
				Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
			menuButton.InnerLight.Offset = new System.Drawing.Point(0, 0);
			menuButton.InnerLight.Positions = new float[] { 0f, 1f };
			menuButton.Lines3D = menuButtonLines;
			menuButton.Outer = Color.FromArgb(0, 255, 255, 255);
			menuButton.OutingLight.Colors = new Color[] {
				Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
			menuButton.OutingLight.Offset = new System.Drawing.Point(0, 0);
			menuButton.OutingLight.Positions = new float[] { 0f, 1f };
			menuButton.Shadow.Colors = new Color[] {
				System.Drawing.Color.Empty, System.Drawing.Color.Empty};
			menuButton.Shadow.Offset = new System.Drawing.Point(0, 0);
			menuButton.Shadow.Positions = new float[] { 0f, 1f };
			menuButton.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
			settings.OLAPControlSettings.MenuToolButton = menuButton;

			// The drop-down is the first block here with a visible gradient: FillType is
			// gtToBottom and both stops are built with the three-argument FromArgb, so they have
			// full alpha. The background keeps the shared light RGB, and the border takes a blue
			// that the menu strip also uses.
			menuDropDown.Background = Color.FromArgb(236, 233, 216);
			menuDropDown.BorderColor = Color.FromArgb(117, 164, 240);
			menuDropDown.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
			menuDropDown.FillType = TFillType.gtToBottom;
			menuDropDown.Font = new Font("Microsoft Sans Serif", 8.25f,
				FontStyle.Regular, GraphicsUnit.Point, 204);
			menuDropDown.ForeColor = Color.FromArgb(0, 0, 0);
			// Two solid stops at fractions 0 and 1: a light blue-grey at the start blending into a
			// stronger blue at the end.
			menuDropDown.Gradient.Colors = new Color[] {
				Color.FromArgb(228, 233, 241), Color.FromArgb(165, 204, 255)};
			menuDropDown.Gradient.Positions = new float[] { 0f, 1f };
			menuDropDown.InnerLight.Colors = new Color[] {
				Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
			menuDropDown.InnerLight.Offset = new System.Drawing.Point(0, 0);
			menuDropDown.InnerLight.Positions = new float[] { 0f, 1f };
			menuDropDown.Lines3D = menuDropDownLines;
			menuDropDown.Outer = Color.FromArgb(0, 255, 255, 255);
			menuDropDown.OutingLight.Colors = new Color[] {
				Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
			menuDropDown.OutingLight.Offset = new System.Drawing.Point(0, 0);
			menuDropDown.OutingLight.Positions = new float[] { 0f, 1f };
			menuDropDown.Shadow.Colors = new Color[] {
				System.Drawing.Color.Empty, System.Drawing.Color.Empty};
			menuDropDown.Shadow.Offset = new System.Drawing.Point(0, 0);
			menuDropDown.Shadow.Positions = new float[] { 0f, 1f };
			menuDropDown.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
			settings.OLAPControlSettings.MenuToolDropDown = menuDropDown;

			// The menu item repeats the hide button's values exactly: transparent background and
			// border, black text, transparent bands.
			menuItem.Background = Color.FromArgb(0, 236, 233, 216);
			menuItem.BorderColor = Color.FromArgb(0, 212, 208, 200);
			menuItem.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
			menuItem.FillType = TFillType.gtUsual;
			menuItem.Font = new Font("Microsoft Sans Serif", 8.25f,
				FontStyle.Regular, GraphicsUnit.Point, 204);
			menuItem.ForeColor = Color.FromArgb(0, 0, 0);
			menuItem.Gradient.Colors = new Color[] {
				Color.FromArgb(0, 255, 255, 255), Color.FromArgb(0, 255, 255, 255)};
			menuItem.Gradient.Positions = new float[] { 0f, 1f };
			menuItem.InnerLight.Colors = new Color[] {
				Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
			menuItem.InnerLight.Offset = new System.Drawing.Point(0, 0);
			menuItem.InnerLight.Positions = new float[] { 0f, 1f };
			menuItem.Lines3D = menuItemLines;
			menuItem.Outer = Color.FromArgb(0, 255, 255, 255);
			menuItem.OutingLight.Colors = new Color[] {
				Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
			menuItem.OutingLight.Offset = new System.Drawing.Point(0, 0);
			menuItem.OutingLight.Positions = new float[] { 0f, 1f };
			menuItem.Shadow.Colors = new Color[] {
				System.Drawing.Color.Empty, System.Drawing.Color.Empty};
			menuItem.Shadow.Offset = new System.Drawing.Point(0, 0);
			menuItem.Shadow.Positions = new float[] { 0f, 1f };
			menuItem.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
			settings.OLAPControlSettings.MenuToolItem = menuItem;

			// For images in menu items, the border is solid (three-argument FromArgb) while the
			// background and the text color are both alpha 0. The text color itself never shows.
			menuItemImage.Background = Color.FromArgb(0, 255, 255, 255);
			menuItemImage.BorderColor = Color.FromArgb(126, 169, 241);
			menuItemImage.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
			menuItemImage.FillType = TFillType.gtUsual;
			menuItemImage.Font = new Font("Microsoft Sans Serif", 8.25f,
				FontStyle.Regular, GraphicsUnit.Point, 204);
			menuItemImage.ForeColor = Color.FromArgb(0, 255, 255, 255);
			menuItemImage.Gradient.Colors = new Color[] {
				Color.FromArgb(0, 255, 255, 255), Color.FromArgb(0, 255, 255, 255)};
			menuItemImage.Gradient.Positions = new float[] { 0f, 1f };
			menuItemImage.InnerLight.Colors = new Color[] {
				Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
			menuItemImage.InnerLight.Offset = new System.Drawing.Point(0, 0);
			menuItemImage.InnerLight.Positions = new float[] { 0f, 1f };
			menuItemImage.Lines3D = menuItemImageLines;
			menuItemImage.Outer = Color.FromArgb(0, 255, 255, 255);
			menuItemImage.OutingLight.Colors = new Color[] {
				Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
			menuItemImage.OutingLight.Offset = new System.Drawing.Point(0, 0);
			menuItemImage.OutingLight.Positions = new float[] { 0f, 1f };
			menuItemImage.Shadow.Colors = new Color[] {
				System.Drawing.Color.Empty, System.Drawing.Color.Empty};
			menuItemImage.Shadow.Offset = new System.Drawing.Point(0, 0);
			menuItemImage.Shadow.Positions = new float[] { 0f, 1f };
			menuItemImage.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
			settings.OLAPControlSettings.MenuToolItemForImage = menuItemImage;

			// The menu strip keeps the drop-down's background and border but replaces the two-stop
			// gradient with a four-stop one, and rounds a single corner further down.
			menuStrip.Background = Color.FromArgb(236, 233, 216);
			menuStrip.BorderColor = Color.FromArgb(117, 164, 240);
			menuStrip.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
			menuStrip.FillType = TFillType.gtToBottom;
			menuStrip.Font = new Font("Microsoft Sans Serif", 8.25f,
				FontStyle.Regular, GraphicsUnit.Point, 204);
			menuStrip.ForeColor = Color.FromArgb(0, 0, 0);
			// Four solid stops: very light, mid blue, the same blue as the strip's border, and a
			// lighter blue at the end.
			menuStrip.Gradient.Colors = new Color[] {
				Color.FromArgb(241, 247, 254), Color.FromArgb(148, 184, 243),
				Color.FromArgb(117, 164, 240), Color.FromArgb(179, 204, 247)};
			// The second and third stops lie only 0.0021367 apart, so the color changes almost at
			// once from the second to the third stop near the middle. On a strip 100 pixels tall,
			// the stops land at about 47.86 and 48.08 pixels, so that change spans roughly a fifth
			// of a pixel.
			menuStrip.Gradient.Positions = new float[] {
				0f, 0.4786325f, 0.4807692f, 1f};
			menuStrip.InnerLight.Colors = new Color[] {
				Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
			menuStrip.InnerLight.Offset = new System.Drawing.Point(0, 0);
			menuStrip.InnerLight.Positions = new float[] { 0f, 1f };
			menuStrip.Lines3D = menuStripLines;
			menuStrip.Outer = Color.FromArgb(0, 255, 255, 255);
			menuStrip.OutingLight.Colors = new Color[] {
				Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
			menuStrip.OutingLight.Offset = new System.Drawing.Point(0, 0);
			menuStrip.OutingLight.Positions = new float[] { 0f, 1f };
			// Only the right-bottom radius is set, to 7; the other three corners keep whatever
			// value the Radiuses object already had.
			menuStrip.Radiuses.RightBottom = 7;
			menuStrip.Shadow.Colors = new Color[] {
				System.Drawing.Color.Empty, System.Drawing.Color.Empty};
			menuStrip.Shadow.Offset = new System.Drawing.Point(0, 0);
			menuStrip.Shadow.Positions = new float[] { 0f, 1f };
			menuStrip.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
			settings.OLAPControlSettings.MenuToolStrip = menuStrip;

			// The track bar uses the same solid background and border as the Control block, with
			// transparent gradient stops and FillType gtUsual.
			trackBar.Background = Color.FromArgb(236, 233, 216);
			trackBar.BorderColor = Color.FromArgb(212, 208, 200);
			trackBar.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
			trackBar.FillType = TFillType.gtUsual;
			trackBar.Font = new Font("Microsoft Sans Serif", 8.25f,
				FontStyle.Regular, GraphicsUnit.Point, 204);
			trackBar.ForeColor = Color.FromArgb(0, 0, 0);
			trackBar.Gradient.Colors = new Color[] {
				Color.FromArgb(0, 255, 255, 255), Color.FromArgb(0, 255, 255, 255)};
			trackBar.Gradient.Positions = new float[] { 0f, 1f };
			trackBar.InnerLight.Colors = new Color[] {
				Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
			trackBar.InnerLight.Offset = new System.Drawing.Point(0, 0);
			trackBar.InnerLight.Positions = new float[] { 0f, 1f };
			trackBar.Lines3D = trackBarLines;
			trackBar.Outer = Color.FromArgb(0, 255, 255, 255);
			trackBar.OutingLight.Colors = new Color[] {
				Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
			trackBar.OutingLight.Offset = new System.Drawing.Point(0, 0);
			trackBar.OutingLight.Positions = new float[] { 0f, 1f };
			trackBar.Shadow.Colors = new Color[] {
				System.Drawing.Color.Empty, System.Drawing.Color.Empty};
			trackBar.Shadow.Offset = new System.Drawing.Point(0, 0);
			trackBar.Shadow.Positions = new float[] { 0f, 1f };
			trackBar.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
			settings.OLAPControlSettings.TrackBar = trackBar;

			// The slider is the second track-bar element. Its border is solid dark blue, and that
			// same color is the end stop of its gtToBottom gradient, so the gradient's last stop
			// and the border match.
			trackBarSlider.Background = Color.FromArgb(236, 233, 216);
			trackBarSlider.BorderColor = Color.FromArgb(0, 0, 139);
			trackBarSlider.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
			trackBarSlider.FillType = TFillType.gtToBottom;
			trackBarSlider.Font = new Font("Microsoft Sans Serif", 8.25f,
				FontStyle.Regular, GraphicsUnit.Point, 204);
			trackBarSlider.ForeColor = Color.FromArgb(0, 0, 0);
			// The start stop is a light blue and the end stop the dark blue used for the border,
			// both at full alpha.
			trackBarSlider.Gradient.Colors = new Color[] {
				Color.FromArgb(173, 216, 230), Color.FromArgb(0, 0, 139)};
			trackBarSlider.Gradient.Positions = new float[] { 0f, 1f };
			trackBarSlider.InnerLight.Colors = new Color[] {
				Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
			trackBarSlider.InnerLight.Offset = new System.Drawing.Point(0, 0);
			trackBarSlider.InnerLight.Positions = new float[] { 0f, 1f };
			trackBarSlider.Lines3D = trackBarSliderLines;
			trackBarSlider.Outer = Color.FromArgb(0, 255, 255, 255);
			trackBarSlider.OutingLight.Colors = new Color[] {
				Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
			trackBarSlider.OutingLight.Offset = new System.Drawing.Point(0, 0);
			trackBarSlider.OutingLight.Positions = new float[] { 0f, 1f };
			trackBarSlider.Shadow.Colors = new Color[] {
				System.Drawing.Color.Empty, System.Drawing.Color.Empty};
			trackBarSlider.Shadow.Offset = new System.Drawing.Point(0, 0);
			trackBarSlider.Shadow.Positions = new float[] { 0f, 1f };
			trackBarSlider.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
			settings.OLAPControlSettings.TrackBarSlider = trackBarSlider;

			// No new object is built for ViewToolItemUnderMouse. Each line here dereferences the
			// object OLAPControlSettings already holds, so that property must not be null when
			// this method runs, or the first line throws NullReferenceException. Members not set
			// below keep the values the existing object had before.
			settings.OLAPControlSettings.ViewToolItemUnderMouse.Background = Color.FromArgb(105, 105, 105);
			settings.OLAPControlSettings.ViewToolItemUnderMouse.BorderColor = Color.FromArgb(196, 173, 124);
			settings.OLAPControlSettings.ViewToolItemUnderMouse.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
			settings.OLAPControlSettings.ViewToolItemUnderMouse.FillType = TFillType.gtToBottom;
			settings.OLAPControlSettings.ViewToolItemUnderMouse.Font = new Font("Microsoft Sans Serif", 8.25f,
				FontStyle.Regular, GraphicsUnit.Point, 204);
			// The text color is alpha-0 white, so the hovered item's text color has no visible
			// effect here; the visible parts are the solid background, border and gradient.
			settings.OLAPControlSettings.ViewToolItemUnderMouse.ForeColor = Color.FromArgb(0, 255, 255, 255);
			// Four solid warm stops, unlike the blue and grey ones used elsewhere in this skin.
			settings.OLAPControlSettings.ViewToolItemUnderMouse.Gradient.Colors = new Color[] {
				Color.FromArgb(255, 242, 219), Color.FromArgb(255, 206, 147),
				Color.FromArgb(255, 174, 85), Color.FromArgb(255, 215, 155)};
			// Both middle stops sit at the same fraction, 0.4935897, so the color switches from
			// the second stop straight to the third at that point with no blend between them. On
			// an item 20 pixels tall, that point lies about 9.87 pixels from the start.
			settings.OLAPControlSettings.ViewToolItemUnderMouse.Gradient.Positions = new float[] {
				0f, 0.4935897f, 0.4935897f, 1f};
			settings.OLAPControlSettings.ViewToolItemUnderMouse.InnerLight.Colors = new Color[] {
				Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
			settings.OLAPControlSettings.ViewToolItemUnderMouse.InnerLight.Offset = new System.Drawing.Point(0, 0);
			settings.OLAPControlSettings.ViewToolItemUnderMouse.InnerLight.Positions = new float[] { 0f, 1f };
			// Only the Lines3D reference is swapped for a fresh, empty object. This happens inside
			// the in-place edit, so the existing settings object keeps its identity.
			settings.OLAPControlSettings.ViewToolItemUnderMouse.Lines3D = toolItemUnderMouseLines;
			settings.OLAPControlSettings.ViewToolItemUnderMouse.Outer = Color.FromArgb(0, 255, 255, 255);
			settings.OLAPControlSettings.ViewToolItemUnderMouse.OutingLight.Colors = new Color[] {
				Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
			settings.OLAPControlSettings.ViewToolItemUnderMouse.OutingLight.Offset = new System.Drawing.Point(0, 0);
			settings.OLAPControlSettings.ViewToolItemUnderMouse.OutingLight.Positions = new float[] { 0f, 1f };
			// UseSize is one of the two SelectMode values this method sets; the other is None,
			// used on MouseOver, MouseOverView and ViewSeriesUnderMouse.
			settings.OLAPControlSettings.ViewToolItemUnderMouse.SelectMode = TSelectMode.UseSize;
			settings.OLAPControlSettings.ViewToolItemUnderMouse.Shadow.Colors = new Color[] {
				System.Drawing.Color.Empty, System.Drawing.Color.Empty};
			settings.OLAPControlSettings.ViewToolItemUnderMouse.Shadow.Offset = new System.Drawing.Point(0, 0);
			settings.OLAPControlSettings.ViewToolItemUnderMouse.Shadow.Positions = new float[] { 0f, 1f };
			settings.OLAPControlSettings.ViewToolItemUnderMouse.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);

			// The zoom frame has a solid, very light lavender background and a solid grey border.
			// Its gradient stays transparent.
			zoomFrame.Background = Color.FromArgb(239, 239, 255);
			zoomFrame.BorderColor = Color.FromArgb(169, 169, 169);
			zoomFrame.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
			zoomFrame.FillType = TFillType.gtUsual;
			zoomFrame.Font = new Font("Microsoft Sans Serif", 8.25f,
				FontStyle.Regular, GraphicsUnit.Point, 204);
			zoomFrame.ForeColor = Color.FromArgb(0, 0, 0);
			zoomFrame.Gradient.Colors = new Color[] {
				Color.FromArgb(0, 255, 255, 255), Color.FromArgb(0, 255, 255, 255)};
			zoomFrame.Gradient.Positions = new float[] { 0f, 1f };
			zoomFrame.InnerLight.Colors = new Color[] {
				Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
			zoomFrame.InnerLight.Offset = new System.Drawing.Point(0, 0);
			zoomFrame.InnerLight.Positions = new float[] { 0f, 1f };
			zoomFrame.Lines3D = zoomFrameLines;
			zoomFrame.Outer = Color.FromArgb(0, 255, 255, 255);
			// The outer light starts at alpha 30, about 12 percent of full (30 / 255 ≈ 0.118),
			// black, and fades to fully transparent. It is shifted by one pixel right and down and
			// is one pixel wide. The zoom label below repeats this band exactly.
			zoomFrame.OutingLight.Colors = new Color[] {
				Color.FromArgb(30, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
			zoomFrame.OutingLight.Offset = new System.Drawing.Point(1, 1);
			zoomFrame.OutingLight.Positions = new float[] { 0f, 1f };
			zoomFrame.OutingLight.WidthPixel = 1;
			zoomFrame.Shadow.Colors = new Color[] {
				System.Drawing.Color.Empty, System.Drawing.Color.Empty};
			zoomFrame.Shadow.Offset = new System.Drawing.Point(0, 0);
			zoomFrame.Shadow.Positions = new float[] { 0f, 1f };
			zoomFrame.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
			settings.OLAPControlSettings.ZoomFrame = zoomFrame;

			// The zoom label keeps the shared light background and takes a light blue border. Its
			// gtToBottom gradient uses four pale stops.
			zoomLabel.Background = Color.FromArgb(236, 233, 216);
			zoomLabel.BorderColor = Color.FromArgb(173, 195, 255);
			zoomLabel.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
			zoomLabel.FillType = TFillType.gtToBottom;
			zoomLabel.Font = new Font("Microsoft Sans Serif", 8.25f,
				FontStyle.Regular, GraphicsUnit.Point, 204);
			zoomLabel.ForeColor = Color.FromArgb(0, 0, 0);
			zoomLabel.Gradient.Colors = new Color[] {
				Color.FromArgb(247, 247, 255),
				Color.FromArgb(239, 239, 255),
				Color.FromArgb(206, 219, 255),
				Color.FromArgb(247, 247, 255)};
			// The middle stops lie 0.0021367 apart, so the change from the second color to the
			// third is almost immediate. On a label 30 pixels tall, the stops fall at about 13.97
			// and 14.04 pixels.
			zoomLabel.Gradient.Positions = new float[] {
				0f, 0.465812f, 0.4679487f, 1f};
			zoomLabel.InnerLight.Colors = new Color[] {
				Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
			zoomLabel.InnerLight.Offset = new System.Drawing.Point(0, 0);
			zoomLabel.InnerLight.Positions = new float[] { 0f, 1f };
			zoomLabel.Lines3D = zoomLabelLines;
			zoomLabel.Outer = Color.FromArgb(0, 255, 255, 255);
			zoomLabel.OutingLight.Colors = new Color[] {
				Color.FromArgb(30, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
			zoomLabel.OutingLight.Offset = new System.Drawing.Point(1, 1);
			zoomLabel.OutingLight.Positions = new float[] { 0f, 1f };
			zoomLabel.OutingLight.WidthPixel = 1;
			zoomLabel.Shadow.Colors = new Color[] {
				System.Drawing.Color.Empty, System.Drawing.Color.Empty};
			zoomLabel.Shadow.Offset = new System.Drawing.Point(0, 0);
			zoomLabel.Shadow.Positions = new float[] { 0f, 1f };
			zoomLabel.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
			settings.OLAPControlSettings.ZoomLabel = zoomLabel;

			// The zoom marker is the only block in this method using gtCenterToEdge. Its two solid
			// stops go from light grey to white, and its border is mid grey.
			zoomMarker.Background = Color.FromArgb(220, 220, 220);
			zoomMarker.BorderColor = Color.FromArgb(128, 128, 128);
			zoomMarker.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
			zoomMarker.FillType = TFillType.gtCenterToEdge;
			zoomMarker.Font = new Font("Microsoft Sans Serif", 8.25f,
				FontStyle.Regular, GraphicsUnit.Point, 204);
			zoomMarker.ForeColor = Color.FromArgb(0, 0, 0);
			zoomMarker.Gradient.Colors = new Color[] {
				Color.FromArgb(224, 224, 224), Color.FromArgb(255, 255, 255)};
			zoomMarker.Gradient.Positions = new float[] { 0f, 1f };
			zoomMarker.InnerLight.Colors = new Color[] {
				Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
			zoomMarker.InnerLight.Offset = new System.Drawing.Point(0, 0);
			zoomMarker.InnerLight.Positions = new float[] { 0f, 1f };
			zoomMarker.Lines3D = zoomMarkerLines;
			zoomMarker.Outer = Color.FromArgb(0, 255, 255, 255);
			zoomMarker.OutingLight.Colors = new Color[] {
				Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
			zoomMarker.OutingLight.Offset = new System.Drawing.Point(0, 0);
			zoomMarker.OutingLight.Positions = new float[] { 0f, 1f };
			zoomMarker.Shadow.Colors = new Color[] {
				System.Drawing.Color.Empty, System.Drawing.Color.Empty};
			zoomMarker.Shadow.Offset = new System.Drawing.Point(0, 0);
			zoomMarker.Shadow.Positions = new float[] { 0f, 1f };
			zoomMarker.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
			settings.OLAPControlSettings.ZoomMarker = zoomMarker;

			// The background is solid dark grey, but the border has the same RGB with alpha 0, so
			// only the fill shows.
			zoomMin.Background = Color.FromArgb(80, 80, 80);
			zoomMin.BorderColor = Color.FromArgb(0, 80, 80, 80);
			zoomMin.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
			zoomMin.FillType = TFillType.gtUsual;
			zoomMin.Font = new Font("Microsoft Sans Serif", 8.25f,
				FontStyle.Regular, GraphicsUnit.Point, 204);
			zoomMin.ForeColor = Color.FromArgb(0, 0, 0);
			// Three solid greys, darker at both ends and lighter at the middle stop near 0.48.
			// This is the only three-stop gradient in the method; the darker grey at each end is
			// the same color.
			zoomMin.Gradient.Colors = new Color[] {
				Color.FromArgb(73, 73, 73), Color.FromArgb(146, 146, 146),
				Color.FromArgb(73, 73, 73)};
			zoomMin.Gradient.Positions = new float[] {
				0f, 0.4786325f, 1f};
			zoomMin.InnerLight.Colors = new Color[] {
				Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
			zoomMin.InnerLight.Offset = new System.Drawing.Point(0, 0);
			zoomMin.InnerLight.Positions = new float[] { 0f, 1f };
			zoomMin.Lines3D = zoomMinLines;
			zoomMin.Outer = Color.FromArgb(0, 255, 255, 255);
			zoomMin.OutingLight.Colors = new Color[] {
				Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
			// The outer light is offset by one pixel on each axis, but both of its colors have
			// alpha 0 here.
			zoomMin.OutingLight.Offset = new System.Drawing.Point(1, 1);
			zoomMin.OutingLight.Positions = new float[] { 0f, 1f };
			zoomMin.Shadow.Colors = new Color[] {
				System.Drawing.Color.Empty, System.Drawing.Color.Empty};
			zoomMin.Shadow.Offset = new System.Drawing.Point(0, 0);
			zoomMin.Shadow.Positions = new float[] { 0f, 1f };
			zoomMin.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
			settings.OLAPControlSettings.ZoomMin = zoomMin;

			// The background alpha is 100 of 255, about 39 percent, so the dark grey is partly
			// see-through. The border has alpha 0 and does not show. The gradient stays
			// transparent.
			zoomNormal.Background = Color.FromArgb(100, 80, 80, 80);
			zoomNormal.BorderColor = Color.FromArgb(0, 120, 120, 120);
			zoomNormal.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
			zoomNormal.FillType = TFillType.gtUsual;
			zoomNormal.Font = new Font("Microsoft Sans Serif", 8.25f,
				FontStyle.Regular, GraphicsUnit.Point, 204);
			zoomNormal.ForeColor = Color.FromArgb(0, 0, 0);
			zoomNormal.Gradient.Colors = new Color[] {
				Color.FromArgb(0, 255, 255, 255), Color.FromArgb(0, 255, 255, 255)};
			zoomNormal.Gradient.Positions = new float[] { 0f, 1f };
			zoomNormal.InnerLight.Colors = new Color[] {
				Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
			zoomNormal.InnerLight.Offset = new System.Drawing.Point(0, 0);
			zoomNormal.InnerLight.Positions = new float[] { 0f, 1f };
			zoomNormal.Lines3D = zoomNormalLines;
			zoomNormal.Outer = Color.FromArgb(0, 255, 255, 255);
			zoomNormal.OutingLight.Colors = new Color[] {
				Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
			zoomNormal.OutingLight.Offset = new System.Drawing.Point(1, 1);
			zoomNormal.OutingLight.Positions = new float[] { 0f, 1f };
			zoomNormal.Shadow.Colors = new Color[] {
				System.Drawing.Color.Empty, System.Drawing.Color.Empty};
			zoomNormal.Shadow.Offset = new System.Drawing.Point(0, 0);
			zoomNormal.Shadow.Positions = new float[] { 0f, 1f };
			zoomNormal.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
			settings.OLAPControlSettings.ZoomNormal = zoomNormal;

			// Every color on the zoom panel is alpha 0 except the black text color, so the panel
			// itself paints nothing visible from these values.
			zoomPanel.Background = Color.FromArgb(0, 255, 255, 255);
			zoomPanel.BorderColor = Color.FromArgb(0, 255, 255, 255);
			zoomPanel.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
			zoomPanel.FillType = TFillType.gtUsual;
			zoomPanel.Font = new Font("Microsoft Sans Serif", 8.25f,
				FontStyle.Regular, GraphicsUnit.Point, 204);
			zoomPanel.ForeColor = Color.FromArgb(0, 0, 0);
			zoomPanel.Gradient.Colors = new Color[] {
				Color.FromArgb(0, 255, 255, 255), Color.FromArgb(0, 255, 255, 255)};
			zoomPanel.Gradient.Positions = new float[] { 0f, 1f };
			zoomPanel.InnerLight.Colors = new Color[] {
				Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
			zoomPanel.InnerLight.Offset = new System.Drawing.Point(0, 0);
			zoomPanel.InnerLight.Positions = new float[] { 0f, 1f };
			zoomPanel.Lines3D = zoomPanelLines;
			zoomPanel.Outer = Color.FromArgb(0, 255, 255, 255);
			zoomPanel.OutingLight.Colors = new Color[] {
				Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
			zoomPanel.OutingLight.Offset = new System.Drawing.Point(0, 0);
			zoomPanel.OutingLight.Positions = new float[] { 0f, 1f };
			zoomPanel.Shadow.Colors = new Color[] {
				System.Drawing.Color.Empty, System.Drawing.Color.Empty};
			zoomPanel.Shadow.Offset = new System.Drawing.Point(0, 0);
			zoomPanel.Shadow.Positions = new float[] { 0f, 1f };
			zoomPanel.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
			settings.OLAPControlSettings.ZoomPanel = zoomPanel;

			// The background is white at alpha 150, about 59 percent (150 / 255 ≈ 0.588), over a
			// solid border that reuses the Control block's border color.
			zoomSpace.Background = Color.FromArgb(150, 255, 255, 255);
			zoomSpace.BorderColor = Color.FromArgb(212, 208, 200);
			zoomSpace.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
			zoomSpace.FillType = TFillType.gtUsual;
			zoomSpace.Font = new Font("Microsoft Sans Serif", 8.25f,
				FontStyle.Regular, GraphicsUnit.Point, 204);
			zoomSpace.ForeColor = Color.FromArgb(0, 0, 0);
			zoomSpace.Gradient.Colors = new Color[] {
				Color.FromArgb(0, 255, 255, 255), Color.FromArgb(0, 255, 255, 255)};
			zoomSpace.Gradient.Positions = new float[] { 0f, 1f };
			zoomSpace.InnerLight.Colors = new Color[] {
				Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
			zoomSpace.InnerLight.Offset = new System.Drawing.Point(0, 0);
			zoomSpace.InnerLight.Positions = new float[] { 0f, 1f };
			zoomSpace.Lines3D = zoomSpaceLines;
			zoomSpace.Outer = Color.FromArgb(0, 255, 255, 255);
			zoomSpace.OutingLight.Colors = new Color[] {
				Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
			zoomSpace.OutingLight.Offset = new System.Drawing.Point(0, 0);
			zoomSpace.OutingLight.Positions = new float[] { 0f, 1f };
			zoomSpace.Shadow.Colors = new Color[] {
				System.Drawing.Color.Empty, System.Drawing.Color.Empty};
			zoomSpace.Shadow.Offset = new System.Drawing.Point(0, 0);
			zoomSpace.Shadow.Positions = new float[] { 0f, 1f };
			zoomSpace.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
			settings.OLAPControlSettings.ZoomSpace = zoomSpace;

			// The active document style is the first in this method to set AlignLine, AlignText
			// and AllowHyphernation: both alignments are centered and hyphenation is off. Its
			// Decreases of (2, 4, 2, 0) reduces left by 2, top by 4, right by 2 and leaves the
			// bottom untouched.
			docActive.AlignLine = System.Drawing.StringAlignment.Center;
			docActive.AlignText = System.Drawing.StringAlignment.Center;
			docActive.AllowHyphernation = false;
			// This dark blue reappears as the background of the inactive document, the main back,
			// the pane strip and the inactive tab, and as the end stop of the active tab's
			// gradient.
			docActive.Background = Color.FromArgb(53, 67, 116);
			docActive.BorderColor = Color.FromArgb(212, 208, 200);
			docActive.Decreases = new System.Windows.Forms.Padding(2, 4, 2, 0);
			docActive.FillType = TFillType.gtUsual;
			docActive.Font = new Font("Microsoft Sans Serif", 8.25f,
				FontStyle.Regular, GraphicsUnit.Point, 204);
			docActive.ForeColor = Color.FromArgb(0, 0, 0);
			// The light-blue-to-grey pair used here is repeated, unchanged, by the inactive
			// document, float window, main back, pane strip, splitter, inactive tab and grid
			// member cells.
			docActive.Gradient.Colors = new Color[] {
				Color.FromArgb(141, 207, 251), Color.FromArgb(215, 219, 223)};
			docActive.Gradient.Positions = new float[] { 0f, 1f };
			docActive.InnerLight.Colors = new Color[] {
				Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
			docActive.InnerLight.Offset = new System.Drawing.Point(0, 0);
			docActive.InnerLight.Positions = new float[] { 0f, 1f };
			docActive.Lines3D = docActiveLines;
			docActive.Outer = Color.FromArgb(0, 255, 255, 255);
			docActive.OutingLight.Colors = new Color[] {
				Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
			docActive.OutingLight.Offset = new System.Drawing.Point(0, 0);
			docActive.OutingLight.Positions = new float[] { 0f, 1f };
			docActive.Shadow.Colors = new Color[] {
				System.Drawing.Color.Empty, System.Drawing.Color.Empty};
			docActive.Shadow.Offset = new System.Drawing.Point(0, 0);
			docActive.Shadow.Positions = new float[] { 0f, 1f };
			docActive.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
			settings.OLAPDockSettings.DocActive = docActive;

			// The inactive document receives values identical to the active one, property by
			// property. As a separate object it can still be changed on its own through
			// OLAPDockSettings.DocInactive.
			docInactive.AlignLine = System.Drawing.StringAlignment.Center;
			docInactive.AlignText = System.Drawing.StringAlignment.Center;
			docInactive.AllowHyphernation = false;
			docInactive.Background = Color.FromArgb(53, 67, 116);
			docInactive.BorderColor = Color.FromArgb(212, 208, 200);
			docInactive.Decreases = new System.Windows.Forms.Padding(2, 4, 2, 0);
			docInactive.FillType = TFillType.gtUsual;
			docInactive.Font = new Font("Microsoft Sans Serif", 8.25f,
				FontStyle.Regular, GraphicsUnit.Point, 204);
			docInactive.ForeColor = Color.FromArgb(0, 0, 0);
			docInactive.Gradient.Colors = new Color[] {
				Color.FromArgb(141, 207, 251), Color.FromArgb(215, 219, 223)};
			docInactive.Gradient.Positions = new float[] { 0f, 1f };
			docInactive.InnerLight.Colors = new Color[] {
				Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
			docInactive.InnerLight.Offset = new System.Drawing.Point(0, 0);
			docInactive.InnerLight.Positions = new float[] { 0f, 1f };
			docInactive.Lines3D = docInactiveLines;
			docInactive.Outer = Color.FromArgb(0, 255, 255, 255);
			docInactive.OutingLight.Colors = new Color[] {
				Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
			docInactive.OutingLight.Offset = new System.Drawing.Point(0, 0);
			docInactive.OutingLight.Positions = new float[] { 0f, 1f };
			docInactive.Shadow.Colors = new Color[] {
				System.Drawing.Color.Empty, System.Drawing.Color.Empty};
			docInactive.Shadow.Offset = new System.Drawing.Point(0, 0);
			docInactive.Shadow.Positions = new float[] { 0f, 1f };
			docInactive.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
			settings.OLAPDockSettings.DocInactive = docInactive;

			// The float window keeps the shared solid background and border but switches FillType
			// to gtToBottom, with the shared light-blue-to-grey gradient.
			floatWindow.Background = Color.FromArgb(236, 233, 216);
			floatWindow.BorderColor = Color.FromArgb(212, 208, 200);
			floatWindow.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
			floatWindow.FillType = TFillType.gtToBottom;
			floatWindow.Font = new Font("Microsoft Sans Serif", 8.25f,
				FontStyle.Regular, GraphicsUnit.Point, 204);
			floatWindow.ForeColor = Color.FromArgb(0, 0, 0);
			floatWindow.Gradient.Colors = new Color[] {
				Color.FromArgb(141, 207, 251), Color.FromArgb(215, 219, 223)};
			floatWindow.Gradient.Positions = new float[] { 0f, 1f };
			floatWindow.InnerLight.Colors = new Color[] {
				Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
			floatWindow.InnerLight.Offset = new System.Drawing.Point(0, 0);
			floatWindow.InnerLight.Positions = new float[] { 0f, 1f };
			floatWindow.Lines3D = floatWindowLines;
			floatWindow.Outer = Color.FromArgb(0, 255, 255, 255);
			floatWindow.OutingLight.Colors = new Color[] {
				Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
			floatWindow.OutingLight.Offset = new System.Drawing.Point(0, 0);
			floatWindow.OutingLight.Positions = new float[] { 0f, 1f };
			floatWindow.Shadow.Colors = new Color[] {
				System.Drawing.Color.Empty, System.Drawing.Color.Empty};
			floatWindow.Shadow.Offset = new System.Drawing.Point(0, 0);
			floatWindow.Shadow.Positions = new float[] { 0f, 1f };
			floatWindow.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
			settings.OLAPDockSettings.FloatWindow = floatWindow;

			// The main back's background and border are the same solid dark blue, so the border
			// blends into the fill.
			mainBack.Background = Color.FromArgb(53, 67, 116);
			mainBack.BorderColor = Color.FromArgb(53, 67, 116);
			mainBack.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
			mainBack.FillType = TFillType.gtUsual;
			mainBack.Font = new Font("Microsoft Sans Serif", 8.25f,
				FontStyle.Regular, GraphicsUnit.Point, 204);
			mainBack.ForeColor = Color.FromArgb(0, 0, 0);
			mainBack.Gradient.Colors = new Color[] {
				Color.FromArgb(141, 207, 251), Color.FromArgb(215, 219, 223)};
			mainBack.Gradient.Positions = new float[] { 0f, 1f };
			mainBack.InnerLight.Colors = new Color[] {
				Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
			mainBack.InnerLight.Offset = new System.Drawing.Point(0, 0);
			mainBack.InnerLight.Positions = new float[] { 0f, 1f };
			mainBack.Lines3D = mainBackLines;
			mainBack.Outer = Color.FromArgb(0, 255, 255, 255);
			mainBack.OutingLight.Colors = new Color[] {
				Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
			mainBack.OutingLight.Offset = new System.Drawing.Point(0, 0);
			mainBack.OutingLight.Positions = new float[] { 0f, 1f };
			mainBack.Shadow.Colors = new Color[] {
				System.Drawing.Color.Empty, System.Drawing.Color.Empty};
			mainBack.Shadow.Offset = new System.Drawing.Point(0, 0);
			mainBack.Shadow.Positions = new float[] { 0f, 1f };
			mainBack.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
			settings.OLAPDockSettings.MainBack = mainBack;

			// MouseOverView is edited in place on OLAPDockSettings, like ViewToolItemUnderMouse
			// above, so it must already exist. Its SelectMode is set to None.
			settings.OLAPDockSettings.MouseOverView.Background = Color.FromArgb(236, 233, 216);
			settings.OLAPDockSettings.MouseOverView.BorderColor = Color.FromArgb(212, 208, 200);
			settings.OLAPDockSettings.MouseOverView.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
			settings.OLAPDockSettings.MouseOverView.FillType = TFillType.gtUsual;
			settings.OLAPDockSettings.MouseOverView.Font = new Font("Microsoft Sans Serif", 8.25f,
				FontStyle.Regular, GraphicsUnit.Point, 204);
			settings.OLAPDockSettings.MouseOverView.ForeColor = Color.FromArgb(0, 0, 0);
			settings.OLAPDockSettings.MouseOverView.Gradient.Colors = new Color[] {
				Color.FromArgb(0, 255, 255, 255), Color.FromArgb(0, 255, 255, 255)};
			settings.OLAPDockSettings.MouseOverView.Gradient.Positions = new float[] { 0f, 1f };
			settings.OLAPDockSettings.MouseOverView.InnerLight.Colors = new Color[] {
				Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
			settings.OLAPDockSettings.MouseOverView.InnerLight.Offset = new System.Drawing.Point(0, 0);
			settings.OLAPDockSettings.MouseOverView.InnerLight.Positions = new float[] { 0f, 1f };
			settings.OLAPDockSettings.MouseOverView.Lines3D = mouseOverViewLines;
			settings.OLAPDockSettings.MouseOverView.Outer = Color.FromArgb(0, 255, 255, 255);
			settings.OLAPDockSettings.MouseOverView.OutingLight.Colors = new Color[] {
				Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
			settings.OLAPDockSettings.MouseOverView.OutingLight.Offset = new System.Drawing.Point(0, 0);
			settings.OLAPDockSettings.MouseOverView.OutingLight.Positions = new float[] { 0f, 1f };
			settings.OLAPDockSettings.MouseOverView.SelectMode = TSelectMode.None;
			settings.OLAPDockSettings.MouseOverView.Shadow.Colors = new Color[] {
				System.Drawing.Color.Empty, System.Drawing.Color.Empty};
			settings.OLAPDockSettings.MouseOverView.Shadow.Offset = new System.Drawing.Point(0, 0);
			settings.OLAPDockSettings.MouseOverView.Shadow.Positions = new float[] { 0f, 1f };
			settings.OLAPDockSettings.MouseOverView.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);

			// The active pane caption is the first caption-type block: besides the common members
			// it sets four side paddings (top 2, left 3, right 3, bottom 0). Its Decreases of (0,
			// 0, 1, 1) reduces only the right and bottom by one each. Its border is a solid brown.
			captionActive.Background = Color.FromArgb(192, 192, 192);
			captionActive.BorderColor = Color.FromArgb(205, 133, 63);
			captionActive.BottomPadding = 0;
			captionActive.Decreases = new System.Windows.Forms.Padding(0, 0, 1, 1);
			captionActive.FillType = TFillType.gtToBottom;
			captionActive.Font = new Font("Microsoft Sans Serif", 8.25f,
				FontStyle.Regular, GraphicsUnit.Point, 204);
			captionActive.ForeColor = Color.FromArgb(0, 0, 64);
			// Four solid warm stops, from a pale yellow through two oranges and back to a lighter
			// orange.
			captionActive.Gradient.Colors = new Color[] {
				Color.FromArgb(252, 240, 199), Color.FromArgb(241, 190, 130),
				Color.FromArgb(236, 169, 82), Color.FromArgb(247, 186, 125)};
			// The second stop sits at 0.482906 and the third exactly at 0.5, 0.017094 apart. On a
			// caption 18 pixels tall, that change spans about 0.31 pixels, from 8.69 to 9.0.
			captionActive.Gradient.Positions = new float[] {
				0f, 0.482906f, 0.5f, 1f};
			// The inner light starts as grey at alpha 150, about 59 percent, and fades to
			// transparent. WidthPixel is not set, so the band keeps the width the object already
			// had.
			captionActive.InnerLight.Colors = new Color[] {
				Color.FromArgb(150, 146, 146, 146), Color.FromArgb(0, 0, 0, 0)};
			captionActive.InnerLight.Offset = new System.Drawing.Point(0, 0);
			captionActive.InnerLight.Positions = new float[] { 0f, 1f };
			captionActive.LeftPadding = 3;
			captionActive.Lines3D = captionActiveLines;
			captionActive.Outer = Color.FromArgb(0, 255, 255, 255);
			captionActive.OutingLight.Colors = new Color[] {
				Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
			captionActive.OutingLight.Offset = new System.Drawing.Point(0, 0);
			captionActive.OutingLight.Positions = new float[] { 0f, 1f };
			captionActive.RightPadding = 3;
			captionActive.Shadow.Colors = new Color[] {
				System.Drawing.Color.Empty, System.Drawing.Color.Empty};
			captionActive.Shadow.Offset = new System.Drawing.Point(0, 0);
			captionActive.Shadow.Positions = new float[] { 0f, 1f };
			// Text gap is 3 left, 2 top, 3 right and 0 bottom. The inactive caption repeats this
			// gap, along with the same four padding values.
			captionActive.TextGap = new System.Windows.Forms.Padding(3, 2, 3, 0);
			captionActive.TopPadding = 2;
			settings.OLAPDockSettings.PaneCaptionActive = captionActive;

			// The inactive caption uses a solid grey border, no decreases, and a four-stop blue
			// gradient instead of the active caption's warm one.
			captionInactive.Background = Color.FromArgb(235, 235, 235);
			captionInactive.BorderColor = Color.FromArgb(128, 128, 128);
			captionInactive.BottomPadding = 0;
			captionInactive.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
			captionInactive.FillType = TFillType.gtToBottom;
			captionInactive.Font = new Font("Microsoft Sans Serif", 8.25f,
				FontStyle.Regular, GraphicsUnit.Point, 204);
			captionInactive.ForeColor = Color.FromArgb(0, 0, 0);
			captionInactive.Gradient.Colors = new Color[] {
				Color.FromArgb(195, 207, 255), Color.FromArgb(108, 120, 168),
				Color.FromArgb(85, 96, 140), Color.FromArgb(117, 129, 178)};
			// The middle stops lie 0.0021368 apart. On an 18-pixel caption, that is about 0.04
			// pixels, so the change between those two blues looks like a hard edge.
			captionInactive.Gradient.Positions = new float[] {
				0f, 0.4935897f, 0.4957265f, 1f};
			// This inner light is the same grey as the active caption's but at alpha 75, half of
			// 150. Unlike the active caption, it sets WidthPixel, to 7.
			captionInactive.InnerLight.Colors = new Color[] {
				Color.FromArgb(75, 146, 146, 146), Color.FromArgb(0, 0, 0, 0)};
			captionInactive.InnerLight.Offset = new System.Drawing.Point(0, 0);
			captionInactive.InnerLight.Positions = new float[] { 0f, 1f };
			captionInactive.InnerLight.WidthPixel = 7;
			captionInactive.LeftPadding = 3;
			captionInactive.Lines3D = captionInactiveLines;
			captionInactive.Outer = Color.FromArgb(0, 255, 255, 255);
			captionInactive.OutingLight.Colors = new Color[] {
				Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
			captionInactive.OutingLight.Offset = new System.Drawing.Point(0, 0);
			captionInactive.OutingLight.Positions = new float[] { 0f, 1f };
			captionInactive.RightPadding = 3;
			captionInactive.Shadow.Colors = new Color[] {
				System.Drawing.Color.Empty, System.Drawing.Color.Empty};
			captionInactive.Shadow.Offset = new System.Drawing.Point(0, 0);
			captionInactive.Shadow.Positions = new float[] { 0f, 1f };
			captionInactive.TextGap = new System.Windows.Forms.Padding(3, 2, 3, 0);
			captionInactive.TopPadding = 2;
			settings.OLAPDockSettings.PaneCaptionInactive = captionInactive;

			// The pane strip sets both alignments but not AllowHyphernation, so that member keeps
			// the value the new TDockPanelStripSettings started with.
			paneStrip.AlignLine = System.Drawing.StringAlignment.Center;
			paneStrip.AlignText = System.Drawing.StringAlignment.Center;
			paneStrip.Background = Color.FromArgb(53, 67, 116);
			paneStrip.BorderColor = Color.FromArgb(212, 208, 200);
			paneStrip.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
			paneStrip.FillType = TFillType.gtUsual;
			paneStrip.Font = new Font("Microsoft Sans Serif", 8.25f,
				FontStyle.Regular, GraphicsUnit.Point, 204);
			paneStrip.ForeColor = Color.FromArgb(0, 0, 0);
			paneStrip.Gradient.Colors = new Color[] {
				Color.FromArgb(141, 207, 251), Color.FromArgb(215, 219, 223)};
			paneStrip.Gradient.Positions = new float[] { 0f, 1f };
			paneStrip.InnerLight.Colors = new Color[] {
				Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
			paneStrip.InnerLight.Offset = new System.Drawing.Point(0, 0);
			paneStrip.InnerLight.Positions = new float[] { 0f, 1f };
			paneStrip.Lines3D = paneStripLines;
			paneStrip.Outer = Color.FromArgb(0, 255, 255, 255);
			paneStrip.OutingLight.Colors = new Color[] {
				Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
			paneStrip.OutingLight.Offset = new System.Drawing.Point(0, 0);
			paneStrip.OutingLight.Positions = new float[] { 0f, 1f };
			paneStrip.Shadow.Colors = new Color[] {
				System.Drawing.Color.Empty, System.Drawing.Color.Empty};
			paneStrip.Shadow.Offset = new System.Drawing.Point(0, 0);
			paneStrip.Shadow.Positions = new float[] { 0f, 1f };
			paneStrip.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
			settings.OLAPDockSettings.PaneStrip = paneStrip;

			// The splitter background is a darker blue than the shared dark blue. The same RGB is
			// used again for the pivot list background and for the text color of grid level cells.
			splitter.Background = Color.FromArgb(23, 37, 86);
			splitter.BorderColor = Color.FromArgb(212, 208, 200);
			splitter.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
			splitter.FillType = TFillType.gtUsual;
			splitter.Font = new Font("Microsoft Sans Serif", 8.25f,
				FontStyle.Regular, GraphicsUnit.Point, 204);
			splitter.ForeColor = Color.FromArgb(0, 0, 0);
			splitter.Gradient.Colors = new Color[] {
				Color.FromArgb(141, 207, 251), Color.FromArgb(215, 219, 223)};
			splitter.Gradient.Positions = new float[] { 0f, 1f };
			splitter.InnerLight.Colors = new Color[] {
				Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
			splitter.InnerLight.Offset = new System.Drawing.Point(0, 0);
			splitter.InnerLight.Positions = new float[] { 0f, 1f };
			splitter.Lines3D = splitterLines;
			splitter.Outer = Color.FromArgb(0, 255, 255, 255);
			splitter.OutingLight.Colors = new Color[] {
				Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
			splitter.OutingLight.Offset = new System.Drawing.Point(0, 0);
			splitter.OutingLight.Positions = new float[] { 0f, 1f };
			splitter.Shadow.Colors = new Color[] {
				System.Drawing.Color.Empty, System.Drawing.Color.Empty};
			splitter.Shadow.Offset = new System.Drawing.Point(0, 0);
			splitter.Shadow.Positions = new float[] { 0f, 1f };
			splitter.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
			settings.OLAPDockSettings.Splitter = splitter;

			// The active tab's border has alpha 0, so it does not paint. Decreases of (1, 0, 1, 3)
			// takes 1 from each side and 3 from the bottom. Its gradient runs top to bottom and
			// its two bottom corners are rounded further down.
			tabActive.AlignLine = System.Drawing.StringAlignment.Center;
			tabActive.AlignText = System.Drawing.StringAlignment.Center;
			tabActive.AllowHyphernation = false;
			tabActive.Background = Color.FromArgb(236, 233, 216);
			tabActive.BorderColor = Color.FromArgb(0, 0, 0, 53);
			tabActive.Decreases = new System.Windows.Forms.Padding(1, 0, 1, 3);
			tabActive.FillType = TFillType.gtToBottom;
			tabActive.Font = new Font("Microsoft Sans Serif", 8.25f,
				FontStyle.Regular, GraphicsUnit.Point, 204);
			tabActive.ForeColor = Color.FromArgb(0, 0, 0);
			// The gradient goes from a light blue at fraction 0 to the shared dark blue at
			// fraction 1.
			tabActive.Gradient.Colors = new Color[] {
				Color.FromArgb(216, 228, 248), Color.FromArgb(53, 67, 116)};
			tabActive.Gradient.Positions = new float[] { 0f, 1f };
			tabActive.InnerLight.Colors = new Color[] {
				Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
			tabActive.InnerLight.Offset = new System.Drawing.Point(0, 0);
			tabActive.InnerLight.Positions = new float[] { 0f, 1f };
			tabActive.Lines3D = tabActiveLines;
			tabActive.Outer = Color.FromArgb(0, 255, 255, 255);
			tabActive.OutingLight.Colors = new Color[] {
				Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
			tabActive.OutingLight.Offset = new System.Drawing.Point(0, 0);
			tabActive.OutingLight.Positions = new float[] { 0f, 1f };
			// Only the two bottom corners get a radius of 4. The top corners keep whatever values
			// Radiuses had.
			tabActive.Radiuses.LeftBottom = 4;
			tabActive.Radiuses.RightBottom = 4;
			tabActive.Shadow.Colors = new Color[] {
				System.Drawing.Color.Empty, System.Drawing.Color.Empty};
			tabActive.Shadow.Offset = new System.Drawing.Point(0, 0);
			tabActive.Shadow.Positions = new float[] { 0f, 1f };
			tabActive.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
			settings.OLAPDockSettings.TabActive = tabActive;

			// The inactive tab has a solid dark-blue background with white text, an alpha-0 border
			// and gtUsual fill. Compared with the active tab's (1, 0, 1, 3), its Decreases of (1,
			// 2, 1, 5) takes 2 more pixels from both the top and the bottom.
			tabInactive.AlignLine = System.Drawing.StringAlignment.Center;
			tabInactive.AlignText = System.Drawing.StringAlignment.Center;
			tabInactive.AllowHyphernation = false;
			tabInactive.Background = Color.FromArgb(53, 67, 116);
			tabInactive.BorderColor = Color.FromArgb(0, 255, 255, 255);
			tabInactive.Decreases = new System.Windows.Forms.Padding(1, 2, 1, 5);
			tabInactive.FillType = TFillType.gtUsual;
			tabInactive.Font = new Font("Microsoft Sans Serif", 8.25f,
				FontStyle.Regular, GraphicsUnit.Point, 204);
			tabInactive.ForeColor = Color.FromArgb(255, 255, 255);
			tabInactive.Gradient.Colors = new Color[] {
				Color.FromArgb(141, 207, 251), Color.FromArgb(215, 219, 223)};
			tabInactive.Gradient.Positions = new float[] { 0f, 1f };
			tabInactive.InnerLight.Colors = new Color[] {
				Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
			tabInactive.InnerLight.Offset = new System.Drawing.Point(0, 0);
			tabInactive.InnerLight.Positions = new float[] { 0f, 1f };
			tabInactive.Lines3D = tabInactiveLines;
			tabInactive.Outer = Color.FromArgb(0, 255, 255, 255);
			tabInactive.OutingLight.Colors = new Color[] {
				Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
			tabInactive.OutingLight.Offset = new System.Drawing.Point(0, 0);
			tabInactive.OutingLight.Positions = new float[] { 0f, 1f };
			tabInactive.Shadow.Colors = new Color[] {
				System.Drawing.Color.Empty, System.Drawing.Color.Empty};
			tabInactive.Shadow.Offset = new System.Drawing.Point(0, 0);
			tabInactive.Shadow.Positions = new float[] { 0f, 1f };
			tabInactive.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
			settings.OLAPDockSettings.TabInactive = tabInactive;

			// The tool button is the only dock element with rounded top corners (radius 3) and the
			// only one whose font differs from the shared 8.25-point regular one.
			toolButton.Background = Color.FromArgb(236, 233, 216);
			toolButton.BorderColor = Color.FromArgb(128, 128, 128);
			toolButton.Decreases = new System.Windows.Forms.Padding(1, 1, 1, 2);
			toolButton.FillType = TFillType.gtToBottom;
			// This Font overload takes no character-set argument, and its size is 11 in
			// GraphicsUnit.World units rather than points, so the rendered height depends on the
			// Graphics transform rather than on a point size.
			toolButton.Font = new System.Drawing.Font("Tahoma", 11f,
				System.Drawing.FontStyle.Regular,
				System.Drawing.GraphicsUnit.World);
			toolButton.ForeColor = Color.FromArgb(0, 0, 0);
			toolButton.Gradient.Colors = new Color[] {
				Color.FromArgb(119, 136, 153), Color.FromArgb(220, 220, 220)};
			toolButton.Gradient.Positions = new float[] { 0f, 1f };
			toolButton.InnerLight.Colors = new Color[] {
				Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
			toolButton.InnerLight.Offset = new System.Drawing.Point(0, 0);
			toolButton.InnerLight.Positions = new float[] { 0f, 1f };
			toolButton.Lines3D = toolButtonLines;
			toolButton.Outer = Color.FromArgb(0, 255, 255, 255);
			toolButton.OutingLight.Colors = new Color[] {
				Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
			toolButton.OutingLight.Offset = new System.Drawing.Point(0, 0);
			toolButton.OutingLight.Positions = new float[] { 0f, 1f };
			toolButton.Radiuses.LeftTop = 3;
			toolButton.Radiuses.RightTop = 3;
			toolButton.Shadow.Colors = new Color[] {
				System.Drawing.Color.Empty, System.Drawing.Color.Empty};
			toolButton.Shadow.Offset = new System.Drawing.Point(0, 0);
			toolButton.Shadow.Positions = new float[] { 0f, 1f };
			toolButton.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
			settings.OLAPDockSettings.ToolButton = toolButton;

			// The next four lines are plain values on OLAPGridSettings rather than style objects.
			// The grid border has alpha 0, so only the solid background shows.
			settings.OLAPGridSettings.AutoScrollBars = true;
			settings.OLAPGridSettings.AutoSizeCellsMode = TAutoSizeCellsMode.asNone;
			settings.OLAPGridSettings.Background = Color.FromArgb(151, 170, 200);
			settings.OLAPGridSettings.BorderColor = Color.FromArgb(0, 255, 255, 255);

			// The level cell has a Decreases of 1 on every side and a gtToBottom gradient from a
			// slate color to white.
			cellLevel.Background = Color.FromArgb(70, 130, 180);
			cellLevel.BorderColor = Color.FromArgb(100, 115, 170);
			cellLevel.Decreases = new System.Windows.Forms.Padding(1, 1, 1, 1);
			cellLevel.FillType = TFillType.gtToBottom;
			// This overload also omits the character set; with no unit given, the 9 is in points.
			// Bold here makes level cells the only bold text in this skin.
			cellLevel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9f,
				System.Drawing.FontStyle.Bold);
			cellLevel.ForeColor = Color.FromArgb(23, 37, 86);
			cellLevel.Gradient.Colors = new Color[] {
				Color.FromArgb(100, 110, 140), Color.FromArgb(255, 255, 255)};
			cellLevel.Gradient.Positions = new float[] { 0f, 1f };
			cellLevel.InnerLight.Colors = new Color[] {
				Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
			cellLevel.InnerLight.Offset = new System.Drawing.Point(0, 0);
			cellLevel.InnerLight.Positions = new float[] { 0f, 1f };
			cellLevel.Lines3D = cellLevelLines;
			cellLevel.Outer = Color.FromArgb(0, 255, 255, 255);
			cellLevel.OutingLight.Colors = new Color[] {
				Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
			cellLevel.OutingLight.Offset = new System.Drawing.Point(0, 0);
			cellLevel.OutingLight.Positions = new float[] { 0f, 1f };
			cellLevel.Shadow.Colors = new Color[] {
				System.Drawing.Color.Empty, System.Drawing.Color.Empty};
			cellLevel.Shadow.Offset = new System.Drawing.Point(0, 0);
			cellLevel.Shadow.Positions = new float[] { 0f, 1f };
			cellLevel.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
			settings.OLAPGridSettings.CellLevel = cellLevel;

			// Member cells get a solid dark background with a light steel-blue text color. The
			// gradient pair is the shared light-blue-to-grey one, under FillType gtUsual.
			cellMember.Background = Color.FromArgb(70, 80, 120);
			cellMember.BorderColor = Color.FromArgb(100, 110, 140);
			cellMember.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
			cellMember.FillType = TFillType.gtUsual;
			cellMember.Font = new Font("Microsoft Sans Serif", 8.25f,
				FontStyle.Regular, GraphicsUnit.Point, 204);
			cellMember.ForeColor = Color.FromArgb(176, 196, 222);
			cellMember.Gradient.Colors = new Color[] {
				Color.FromArgb(141, 207, 251), Color.FromArgb(215, 219, 223)};
			cellMember.Gradient.Positions = new float[] { 0f, 1f };
			cellMember.InnerLight.Colors = new Color[] {
				Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
			cellMember.InnerLight.Offset = new System.Drawing.Point(0, 0);
			cellMember.InnerLight.Positions = new float[] { 0f, 1f };
			cellMember.Lines3D = cellMemberLines;
			cellMember.Outer = Color.FromArgb(0, 255, 255, 255);
			cellMember.OutingLight.Colors = new Color[] {
				Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
			cellMember.OutingLight.Offset = new System.Drawing.Point(0, 0);
			cellMember.OutingLight.Positions = new float[] { 0f, 1f };
			cellMember.Shadow.Colors = new Color[] {
				System.Drawing.Color.Empty, System.Drawing.Color.Empty};
			cellMember.Shadow.Offset = new System.Drawing.Point(0, 0);
			cellMember.Shadow.Positions = new float[] { 0f, 1f };
			cellMember.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
			settings.OLAPGridSettings.CellMember = cellMember;

			// AlignText Far sets total cells apart from the other cell styles, none of which set
			// AlignText.
			cellMemberTotal.AlignText = System.Drawing.StringAlignment.Far;
			cellMemberTotal.Background = Color.FromArgb(255, 255, 255);
			cellMemberTotal.BorderColor = Color.FromArgb(100, 110, 140);
			cellMemberTotal.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
			cellMemberTotal.FillType = TFillType.gtToBottom;
			cellMemberTotal.Font = new Font("Microsoft Sans Serif", 8.25f,
				FontStyle.Regular, GraphicsUnit.Point, 204);
			cellMemberTotal.ForeColor = Color.FromArgb(0, 0, 0);
			// The gradient runs from solid white to the same slate color used for the member-cell
			// borders.
			cellMemberTotal.Gradient.Colors = new Color[] {
				Color.FromArgb(255, 255, 255), Color.FromArgb(100, 110, 140)};
			cellMemberTotal.Gradient.Positions = new float[] { 0f, 1f };
			cellMemberTotal.InnerLight.Colors = new Color[] {
				Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
			cellMemberTotal.InnerLight.Offset = new System.Drawing.Point(0, 0);
			cellMemberTotal.InnerLight.Positions = new float[] { 0f, 1f };
			cellMemberTotal.Lines3D = cellMemberTotalLines;
			cellMemberTotal.Outer = Color.FromArgb(0, 255, 255, 255);
			cellMemberTotal.OutingLight.Colors = new Color[] {
				Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
			cellMemberTotal.OutingLight.Offset = new System.Drawing.Point(0, 0);
			cellMemberTotal.OutingLight.Positions = new float[] { 0f, 1f };
			cellMemberTotal.Shadow.Colors = new Color[] {
				System.Drawing.Color.Empty, System.Drawing.Color.Empty};
			cellMemberTotal.Shadow.Offset = new System.Drawing.Point(0, 0);
			cellMemberTotal.Shadow.Positions = new float[] { 0f, 1f };
			cellMemberTotal.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
			settings.OLAPGridSettings.CellMemberTotal = cellMemberTotal;

			// Grid-wide drag and line colors are solid. DrillingHotKeys is set to Keys.None,
			// meaning no modifier key bits are included.
			settings.OLAPGridSettings.DragColor = Color.FromArgb(0, 84, 227);
			settings.OLAPGridSettings.DrillingHotKeys = System.Windows.Forms.Keys.None;
			settings.OLAPGridSettings.LineColor = Color.FromArgb(172, 168, 153);

			// The generic mouse-over style has every color at alpha 0, including the text, and
			// SelectMode None.
			mouseOver.Background = Color.FromArgb(0, 255, 255, 255);
			mouseOver.BorderColor = Color.FromArgb(0, 255, 255, 255);
			mouseOver.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
			mouseOver.FillType = TFillType.gtUsual;
			mouseOver.Font = new Font("Microsoft Sans Serif", 8.25f,
				FontStyle.Regular, GraphicsUnit.Point, 204);
			mouseOver.ForeColor = Color.FromArgb(0, 255, 255, 255);
			mouseOver.Gradient.Colors = new Color[] {
				Color.FromArgb(0, 255, 255, 255), Color.FromArgb(0, 255, 255, 255)};
			mouseOver.Gradient.Positions = new float[] { 0f, 1f };
			mouseOver.InnerLight.Colors = new Color[] {
				Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
			mouseOver.InnerLight.Offset = new System.Drawing.Point(0, 0);
			mouseOver.InnerLight.Positions = new float[] { 0f, 1f };
			mouseOver.Lines3D = mouseOverLines;
			mouseOver.Outer = Color.FromArgb(0, 255, 255, 255);
			mouseOver.OutingLight.Colors = new Color[] {
				Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
			mouseOver.OutingLight.Offset = new System.Drawing.Point(0, 0);
			mouseOver.OutingLight.Positions = new float[] { 0f, 1f };
			mouseOver.SelectMode = TSelectMode.None;
			mouseOver.Shadow.Colors = new Color[] {
				System.Drawing.Color.Empty, System.Drawing.Color.Empty};
			mouseOver.Shadow.Offset = new System.Drawing.Point(0, 0);
			mouseOver.Shadow.Positions = new float[] { 0f, 1f };
			mouseOver.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
			settings.OLAPGridSettings.MouseOver = mouseOver;

			// Mouse-over on level cells combines a solid peach background with a near-white border
			// and text color. Decreases of (0, 0, 1, 1) reduces only the right and bottom.
			mouseOverLevel.AllowHyphernation = false;
			mouseOverLevel.Background = Color.FromArgb(255, 224, 192);
			mouseOverLevel.BorderColor = Color.FromArgb(235, 236, 253);
			mouseOverLevel.Decreases = new System.Windows.Forms.Padding(0, 0, 1, 1);
			mouseOverLevel.FillType = TFillType.gtUsual;
			mouseOverLevel.Font = new Font("Microsoft Sans Serif", 8.25f,
				FontStyle.Regular, GraphicsUnit.Point, 204);
			mouseOverLevel.ForeColor = Color.FromArgb(235, 236, 253);
			mouseOverLevel.Gradient.Colors = new Color[] {
				Color.FromArgb(0, 255, 255, 255), Color.FromArgb(0, 255, 255, 255)};
			mouseOverLevel.Gradient.Positions = new float[] { 0f, 1f };
			// The inner light starts as a dark blue at alpha 100, about 39 percent, over a
			// 16-pixel band, the widest inner light set in this method.
			mouseOverLevel.InnerLight.Colors = new Color[] {
				Color.FromArgb(100, 38, 48, 83), Color.FromArgb(0, 0, 0, 0)};
			mouseOverLevel.InnerLight.Offset = new System.Drawing.Point(0, 0);
			mouseOverLevel.InnerLight.Positions = new float[] { 0f, 1f };
			mouseOverLevel.InnerLight.WidthPixel = 16;
			mouseOverLevel.Lines3D = mouseOverLevelLines;
			mouseOverLevel.Outer = Color.FromArgb(0, 255, 255, 255);
			// The outer light starts as white at alpha 150, about 59 percent, and is two pixels
			// wide.
			mouseOverLevel.OutingLight.Colors = new Color[] {
				Color.FromArgb(150, 255, 255, 255), Color.FromArgb(0, 0, 0, 0)};
			mouseOverLevel.OutingLight.Offset = new System.Drawing.Point(0, 0);
			mouseOverLevel.OutingLight.Positions = new float[] { 0f, 1f };
			mouseOverLevel.OutingLight.WidthPixel = 2;
			mouseOverLevel.SelectMode = TSelectMode.UseSize;
			mouseOverLevel.Shadow.Colors = new Color[] {
				System.Drawing.Color.Empty, System.Drawing.Color.Empty};
			mouseOverLevel.Shadow.Offset = new System.Drawing.Point(0, 0);
			mouseOverLevel.Shadow.Positions = new float[] { 0f, 1f };
			mouseOverLevel.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
			settings.OLAPGridSettings.MouseOverCellLevel = mouseOverLevel;

			// Mouse-over on member cells uses black at alpha 75, about 29 percent (75 / 255 ≈
			// 0.294), as its background, over a solid grey border. Decreases of (0, 1, 1, 1)
			// leaves only the left side untouched.
			mouseOverMember.Background = Color.FromArgb(75, 0, 0, 0);
			mouseOverMember.BorderColor = Color.FromArgb(128, 128, 128);
			mouseOverMember.Decreases = new System.Windows.Forms.Padding(0, 1, 1, 1);
			mouseOverMember.FillType = TFillType.gtUsual;
			mouseOverMember.Font = new Font("Microsoft Sans Serif", 8.25f,
				FontStyle.Regular, GraphicsUnit.Point, 204);
			mouseOverMember.ForeColor = Color.FromArgb(0, 255, 255, 255);
			mouseOverMember.Gradient.Colors = new Color[] {
				Color.FromArgb(0, 255, 255, 255), Color.FromArgb(0, 255, 255, 255)};
			mouseOverMember.Gradient.Positions = new float[] { 0f, 1f };
			mouseOverMember.InnerLight.Colors = new Color[] {
				Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
			mouseOverMember.InnerLight.Offset = new System.Drawing.Point(0, 0);
			mouseOverMember.InnerLight.Positions = new float[] { 0f, 1f };
			mouseOverMember.Lines3D = mouseOverMemberLines;
			mouseOverMember.Outer = Color.FromArgb(0, 255, 255, 255);
			mouseOverMember.OutingLight.Colors = new Color[] {
				Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
			mouseOverMember.OutingLight.Offset = new System.Drawing.Point(0, 0);
			mouseOverMember.OutingLight.Positions = new float[] { 0f, 1f };
			mouseOverMember.SelectMode = TSelectMode.UseSize;
			mouseOverMember.Shadow.Colors = new Color[] {
				System.Drawing.Color.Empty, System.Drawing.Color.Empty};
			mouseOverMember.Shadow.Offset = new System.Drawing.Point(0, 0);
			mouseOverMember.Shadow.Positions = new float[] { 0f, 1f };
			mouseOverMember.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
			settings.OLAPGridSettings.MouseOverCellMember = mouseOverMember;

			// Smooth scrolling is switched off for the grid. This is the last grid-level value
			// before the pivot-area blocks.
			settings.OLAPGridSettings.SmoothScroll = false;

			// The modifier container is solid white with a solid blue border. Decreases of (5, 1,
			// 5, 1) takes 5 from the left and right and 1 from the top and bottom.
			modContainer.Background = Color.FromArgb(255, 255, 255);
			modContainer.BorderColor = Color.FromArgb(153, 175, 223);
			modContainer.Decreases = new System.Windows.Forms.Padding(5, 1, 5, 1);
			modContainer.FillType = TFillType.gtUsual;
			modContainer.Font = new Font("Microsoft Sans Serif", 8.25f,
				FontStyle.Regular, GraphicsUnit.Point, 204);
			modContainer.ForeColor = Color.FromArgb(0, 0, 0);
			modContainer.Gradient.Colors = new Color[] {
				Color.FromArgb(0, 255, 255, 255), Color.FromArgb(0, 255, 255, 255)};
			modContainer.Gradient.Positions = new float[] { 0f, 1f };
			// This inner light fades from grey at alpha 100 to transparent white rather than to
			// transparent black, and sets WidthPixel to 4.
			modContainer.InnerLight.Colors = new Color[] {
				Color.FromArgb(100, 146, 146, 146), Color.FromArgb(0, 255, 255, 255)};
			modContainer.InnerLight.Offset = new System.Drawing.Point(0, 0);
			modContainer.InnerLight.Positions = new float[] { 0f, 1f };
			modContainer.InnerLight.WidthPixel = 4;
			modContainer.Lines3D = modContainerLines;
			modContainer.Outer = Color.FromArgb(0, 255, 255, 255);
			modContainer.OutingLight.Colors = new Color[] {
				Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
			modContainer.OutingLight.Offset = new System.Drawing.Point(0, 0);
			modContainer.OutingLight.Positions = new float[] { 0f, 1f };
			modContainer.Shadow.Colors = new Color[] {
				System.Drawing.Color.Empty, System.Drawing.Color.Empty};
			modContainer.Shadow.Offset = new System.Drawing.Point(0, 0);
			modContainer.Shadow.Positions = new float[] { 0f, 1f };
			modContainer.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
			settings.OLAPPivotAppearance.ModificatorContainer = modContainer;

			// The container area's solid background uses the same RGB as the grid background set
			// on OLAPGridSettings, and its border has alpha 0.
			modContainers.Background = Color.FromArgb(151, 170, 200);
			modContainers.BorderColor = Color.FromArgb(0, 255, 255, 255);
			modContainers.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
			modContainers.FillType = TFillType.gtUsual;
			modContainers.Font = new Font("Microsoft Sans Serif", 8.25f,
				FontStyle.Regular, GraphicsUnit.Point, 204);
			modContainers.ForeColor = Color.FromArgb(0, 0, 0);
			modContainers.Gradient.Colors = new Color[] {
				Color.FromArgb(0, 255, 255, 255), Color.FromArgb(0, 255, 255, 255)};
			modContainers.Gradient.Positions = new float[] { 0f, 1f };
			modContainers.InnerLight.Colors = new Color[] {
				Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
			modContainers.InnerLight.Offset = new System.Drawing.Point(0, 0);
			modContainers.InnerLight.Positions = new float[] { 0f, 1f };
			modContainers.Lines3D = modContainersLines;
			modContainers.Outer = Color.FromArgb(0, 255, 255, 255);
			modContainers.OutingLight.Colors = new Color[] {
				Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
			modContainers.OutingLight.Offset = new System.Drawing.Point(0, 0);
			modContainers.OutingLight.Positions = new float[] { 0f, 1f };
			modContainers.Shadow.Colors = new Color[] {
				System.Drawing.Color.Empty, System.Drawing.Color.Empty};
			modContainers.Shadow.Offset = new System.Drawing.Point(0, 0);
			modContainers.Shadow.Positions = new float[] { 0f, 1f };
			modContainers.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
			settings.OLAPPivotAppearance.ModificatorContainers = modContainers;

			// The custom modifier has a transparent background and a solid light grey border. Its
			// gradient starts solid and ends at alpha 0, so it fades out across the element.
			modCustom.AlignLine = System.Drawing.StringAlignment.Center;
			modCustom.AllowHyphernation = false;
			modCustom.Background = Color.FromArgb(0, 255, 255, 255);
			modCustom.BorderColor = Color.FromArgb(220, 220, 220);
			modCustom.Decreases = new System.Windows.Forms.Padding(1, 1, 1, 1);
			modCustom.FillType = TFillType.gtUsual;
			modCustom.Font = new Font("Microsoft Sans Serif", 8.25f,
				FontStyle.Regular, GraphicsUnit.Point, 204);
			modCustom.ForeColor = Color.FromArgb(0, 0, 0);
			modCustom.Gradient.Colors = new Color[] {
				Color.FromArgb(147, 187, 231), Color.FromArgb(0, 255, 255, 255)};
			modCustom.Gradient.Positions = new float[] { 0f, 1f };
			modCustom.InnerLight.Colors = new Color[] {
				Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
			modCustom.InnerLight.Offset = new System.Drawing.Point(0, 0);
			modCustom.InnerLight.Positions = new float[] { 0f, 1f };
			modCustom.Lines3D = modCustomLines;
			modCustom.Outer = Color.FromArgb(0, 255, 255, 255);
			modCustom.OutingLight.Colors = new Color[] {
				Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
			modCustom.OutingLight.Offset = new System.Drawing.Point(0, 0);
			modCustom.OutingLight.Positions = new float[] { 0f, 1f };
			modCustom.Shadow.Colors = new Color[] {
				System.Drawing.Color.Empty, System.Drawing.Color.Empty};
			modCustom.Shadow.Offset = new System.Drawing.Point(0, 0);
			modCustom.Shadow.Positions = new float[] { 0f, 1f };
			modCustom.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
			settings.OLAPPivotAppearance.ModificatorCustom = modCustom;

			// Every color on the modifier item, including the text, has alpha 0. Its Decreases is
			// 2 on every side.
			modItem.Background = Color.FromArgb(0, 255, 255, 255);
			modItem.BorderColor = Color.FromArgb(0, 255, 255, 255);
			modItem.Decreases = new System.Windows.Forms.Padding(2, 2, 2, 2);
			modItem.FillType = TFillType.gtUsual;
			modItem.Font = new Font("Microsoft Sans Serif", 8.25f,
				FontStyle.Regular, GraphicsUnit.Point, 204);
			modItem.ForeColor = Color.FromArgb(0, 255, 255, 255);
			modItem.Gradient.Colors = new Color[] {
				Color.FromArgb(0, 255, 255, 255), Color.FromArgb(0, 255, 255, 255)};
			modItem.Gradient.Positions = new float[] { 0f, 1f };
			modItem.InnerLight.Colors = new Color[] {
				Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
			modItem.InnerLight.Offset = new System.Drawing.Point(0, 0);
			modItem.InnerLight.Positions = new float[] { 0f, 1f };
			modItem.Lines3D = modItemLines;
			modItem.Outer = Color.FromArgb(0, 255, 255, 255);
			modItem.OutingLight.Colors = new Color[] {
				Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
			modItem.OutingLight.Offset = new System.Drawing.Point(0, 0);
			modItem.OutingLight.Positions = new float[] { 0f, 1f };
			modItem.Shadow.Colors = new Color[] {
				System.Drawing.Color.Empty, System.Drawing.Color.Empty};
			modItem.Shadow.Offset = new System.Drawing.Point(0, 0);
			modItem.Shadow.Positions = new float[] { 0f, 1f };
			modItem.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
			settings.OLAPPivotAppearance.ModificatorItem = modItem;

			// The hierarchy item turns hyphenation off and uses TextGap (5, 5, 2, 2): 5 on the
			// left and top, 2 on the right and bottom.
			hierarchyItem.AllowHyphernation = false;
			hierarchyItem.Background = Color.FromArgb(151, 170, 200);
			hierarchyItem.BorderColor = Color.FromArgb(66, 80, 127);
			hierarchyItem.Decreases = new System.Windows.Forms.Padding(1, 1, 1, 1);
			hierarchyItem.FillType = TFillType.gtToBottom;
			hierarchyItem.Font = new Font("Microsoft Sans Serif", 8.25f,
				FontStyle.Regular, GraphicsUnit.Point, 204);
			hierarchyItem.ForeColor = Color.FromArgb(0, 0, 0);
			hierarchyItem.Gradient.Colors = new Color[] {
				Color.FromArgb(119, 136, 153), Color.FromArgb(220, 220, 220)};
			hierarchyItem.Gradient.Positions = new float[] { 0f, 1f };
			hierarchyItem.InnerLight.Colors = new Color[] {
				Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
			hierarchyItem.InnerLight.Offset = new System.Drawing.Point(0, 0);
			hierarchyItem.InnerLight.Positions = new float[] { 0f, 1f };
			hierarchyItem.Lines3D = hierarchyItemLines;
			hierarchyItem.Outer = Color.FromArgb(0, 255, 255, 255);
			hierarchyItem.OutingLight.Colors = new Color[] {
				Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
			hierarchyItem.OutingLight.Offset = new System.Drawing.Point(0, 0);
			hierarchyItem.OutingLight.Positions = new float[] { 0f, 1f };
			hierarchyItem.Shadow.Colors = new Color[] {
				System.Drawing.Color.Empty, System.Drawing.Color.Empty};
			hierarchyItem.Shadow.Offset = new System.Drawing.Point(0, 0);
			hierarchyItem.Shadow.Positions = new float[] { 0f, 1f };
			hierarchyItem.TextGap = new System.Windows.Forms.Padding(5, 5, 2, 2);
			settings.OLAPPivotAppearance.PivotHierarchyItem = hierarchyItem;

			// The pivot list is the only block whose Shadow uses transparent black instead of
			// Color.Empty. Its background is the darker splitter blue, and its text is solid grey.
			pivotList.AlignLine = System.Drawing.StringAlignment.Center;
			pivotList.AlignText = System.Drawing.StringAlignment.Center;
			pivotList.Background = Color.FromArgb(23, 37, 86);
			pivotList.BorderColor = Color.FromArgb(212, 208, 200);
			pivotList.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
			pivotList.FillType = TFillType.gtUsual;
			pivotList.Font = new Font("Microsoft Sans Serif", 8.25f,
				FontStyle.Regular, GraphicsUnit.Point, 204);
			pivotList.ForeColor = Color.FromArgb(128, 128, 128);
			pivotList.Gradient.Colors = new Color[] {
				Color.FromArgb(0, 255, 255, 255), Color.FromArgb(0, 255, 255, 255)};
			pivotList.Gradient.Positions = new float[] { 0f, 1f };
			pivotList.InnerLight.Colors = new Color[] {
				Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
			pivotList.InnerLight.Offset = new System.Drawing.Point(0, 0);
			pivotList.InnerLight.Positions = new float[] { 0f, 1f };
			pivotList.Lines3D = pivotListLines;
			pivotList.Outer = Color.FromArgb(0, 255, 255, 255);
			pivotList.OutingLight.Colors = new Color[] {
				Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
			pivotList.OutingLight.Offset = new System.Drawing.Point(0, 0);
			pivotList.OutingLight.Positions = new float[] { 0f, 1f };
			pivotList.Shadow.Colors = new Color[] {
				Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
			pivotList.Shadow.Offset = new System.Drawing.Point(0, 0);
			pivotList.Shadow.Positions = new float[] { 0f, 1f };
			pivotList.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
			settings.OLAPPivotAppearance.PivotList = pivotList;

			// The measure uses an underlined font, built without a character-set argument, so its
			// size is in points. It places its image on top of the text through ipTopOnText.
			pivotMeasure.AllowHyphernation = false;
			pivotMeasure.Background = Color.FromArgb(233, 235, 255);
			pivotMeasure.BorderColor = Color.FromArgb(106, 140, 203);
			pivotMeasure.Decreases = new System.Windows.Forms.Padding(3, 3, 3, 0);
			pivotMeasure.FillType = TFillType.gtToBottom;
			pivotMeasure.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f,
				System.Drawing.FontStyle.Underline);
			pivotMeasure.ForeColor = Color.FromArgb(16, 30, 61);
			pivotMeasure.Gradient.Colors = new Color[] {
				Color.FromArgb(119, 136, 153), Color.FromArgb(220, 220, 220)};
			pivotMeasure.Gradient.Positions = new float[] { 0f, 1f };
			pivotMeasure.ImagePosition = TImagePosition.ipTopOnText;
			// The inner light starts as white at alpha 100, is offset two pixels on each axis and
			// is three pixels wide.
			pivotMeasure.InnerLight.Colors = new Color[] {
				Color.FromArgb(100, 255, 255, 255), Color.FromArgb(0, 0, 0, 0)};
			pivotMeasure.InnerLight.Offset = new System.Drawing.Point(2, 2);
			pivotMeasure.InnerLight.Positions = new float[] { 0f, 1f };
			pivotMeasure.InnerLight.WidthPixel = 3;
			pivotMeasure.Lines3D = pivotMeasureLines;
			// Outer here carries different RGB values from the other blocks, but its alpha is 0,
			// like every Outer set in this method.
			pivotMeasure.Outer = Color.FromArgb(0, 153, 191, 233);
			// The outer light starts as black at alpha 40, about 16 percent, and is four pixels
			// wide.
			pivotMeasure.OutingLight.Colors = new Color[] {
				Color.FromArgb(40, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
			pivotMeasure.OutingLight.Offset = new System.Drawing.Point(0, 0);
			pivotMeasure.OutingLight.Positions = new float[] { 0f, 1f };
			pivotMeasure.OutingLight.WidthPixel = 4;
			pivotMeasure.Shadow.Colors = new Color[] {
				System.Drawing.Color.Empty, System.Drawing.Color.Empty};
			pivotMeasure.Shadow.Offset = new System.Drawing.Point(0, 0);
			pivotMeasure.Shadow.Positions = new float[] { 0f, 1f };
			pivotMeasure.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
			settings.OLAPPivotAppearance.PivotMeasure = pivotMeasure;

			// The measure group places its image under the text through ipUnderText. Its Decreases
			// of (1, 1, 1, 2) takes one more pixel from the bottom than from the other sides.
			measureGroup.Background = Color.FromArgb(151, 170, 200);
			measureGroup.BorderColor = Color.FromArgb(170, 180, 195);
			measureGroup.Decreases = new System.Windows.Forms.Padding(1, 1, 1, 2);
			measureGroup.FillType = TFillType.gtUsual;
			measureGroup.Font = new Font("Microsoft Sans Serif", 8.25f,
				FontStyle.Regular, GraphicsUnit.Point, 204);
			measureGroup.ForeColor = Color.FromArgb(0, 0, 0);
			measureGroup.Gradient.Colors = new Color[] {
				Color.FromArgb(215, 225, 247), Color.FromArgb(235, 241, 252)};
			measureGroup.Gradient.Positions = new float[] { 0f, 1f };
			measureGroup.ImagePosition = TImagePosition.ipUnderText;
			measureGroup.InnerLight.Colors = new Color[] {
				Color.FromArgb(0, 255, 255, 255), Color.FromArgb(0, 0, 0, 0)};
			measureGroup.InnerLight.Offset = new System.Drawing.Point(0, 0);
			measureGroup.InnerLight.Positions = new float[] { 0f, 1f };
			measureGroup.Lines3D = measureGroupLines;
			measureGroup.Outer = Color.FromArgb(0, 255, 255, 255);
			measureGroup.OutingLight.Colors = new Color[] {
				Color.FromArgb(0, 146, 146, 146), Color.FromArgb(0, 0, 0, 0)};
			measureGroup.OutingLight.Offset = new System.Drawing.Point(0, 0);
			measureGroup.OutingLight.Positions = new float[] { 0f, 1f };
			measureGroup.OutingLight.WidthPixel = 4;
			measureGroup.Shadow.Colors = new Color[] {
				System.Drawing.Color.Empty, System.Drawing.Color.Empty};
			measureGroup.Shadow.Offset = new System.Drawing.Point(0, 0);
			measureGroup.Shadow.Positions = new float[] { 0f, 1f };
			measureGroup.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
			settings.OLAPPivotAppearance.PivotMeasureGroup = measureGroup;

			// The group creator centers its text, turns hyphenation off and rounds its two bottom
			// corners with a radius of 4, like the active tab. Its text is a solid slate grey.
			groupCreator.AlignLine = System.Drawing.StringAlignment.Center;
			groupCreator.AlignText = System.Drawing.StringAlignment.Center;
			groupCreator.AllowHyphernation = false;
			groupCreator.Background = Color.FromArgb(227, 234, 251);
			groupCreator.BorderColor = Color.FromArgb(212, 208, 200);
			groupCreator.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
			groupCreator.FillType = TFillType.gtUsual;
			groupCreator.Font = new Font("Microsoft Sans Serif", 8.25f,
				FontStyle.Regular, GraphicsUnit.Point, 204);
			groupCreator.ForeColor = Color.FromArgb(112, 128, 144);
			groupCreator.Gradient.Colors = new Color[] {
				Color.FromArgb(0, 255, 255, 255), Color.FromArgb(0, 255, 255, 255)};
			groupCreator.Gradient.Positions = new float[] { 0f, 1f };
			groupCreator.InnerLight.Colors = new Color[] {
				Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
			groupCreator.InnerLight.Offset = new System.Drawing.Point(0, 0);
			groupCreator.InnerLight.Positions = new float[] { 0f, 1f };
			groupCreator.Lines3D = groupCreatorLines;
			groupCreator.Outer = Color.FromArgb(0, 255, 255, 255);
			groupCreator.OutingLight.Colors = new Color[] {
				Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
			groupCreator.OutingLight.Offset = new System.Drawing.Point(0, 0);
			groupCreator.OutingLight.Positions = new float[] { 0f, 1f };
			groupCreator.Radiuses.LeftBottom = 4;
			groupCreator.Radiuses.RightBottom = 4;
			groupCreator.Shadow.Colors = new Color[] {
				System.Drawing.Color.Empty, System.Drawing.Color.Empty};
			groupCreator.Shadow.Offset = new System.Drawing.Point(0, 0);
			groupCreator.Shadow.Positions = new float[] { 0f, 1f };
			groupCreator.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
			settings.OLAPPivotAppearance.PivotMeasureGroupCreator = groupCreator;

			// The measure item rounds its bottom corners with a radius of 7 and repeats the
			// hierarchy item's TextGap (5, 5, 2, 2) and gradient.
			measureItem.AllowHyphernation = false;
			measureItem.Background = Color.FromArgb(236, 233, 216);
			measureItem.BorderColor = Color.FromArgb(66, 80, 127);
			measureItem.Decreases = new System.Windows.Forms.Padding(1, 1, 1, 1);
			measureItem.FillType = TFillType.gtToBottom;
			measureItem.Font = new Font("Microsoft Sans Serif", 8.25f,
				FontStyle.Regular, GraphicsUnit.Point, 204);
			measureItem.ForeColor = Color.FromArgb(0, 0, 0);
			measureItem.Gradient.Colors = new Color[] {
				Color.FromArgb(119, 136, 153), Color.FromArgb(220, 220, 220)};
			measureItem.Gradient.Positions = new float[] { 0f, 1f };
			measureItem.InnerLight.Colors = new Color[] {
				Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
			measureItem.InnerLight.Offset = new System.Drawing.Point(0, 0);
			measureItem.InnerLight.Positions = new float[] { 0f, 1f };
			measureItem.Lines3D = measureItemLines;
			measureItem.Outer = Color.FromArgb(0, 255, 255, 255);
			measureItem.OutingLight.Colors = new Color[] {
				Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
			measureItem.OutingLight.Offset = new System.Drawing.Point(0, 0);
			measureItem.OutingLight.Positions = new float[] { 0f, 1f };
			measureItem.Radiuses.LeftBottom = 7;
			measureItem.Radiuses.RightBottom = 7;
			measureItem.Shadow.Colors = new Color[] {
				System.Drawing.Color.Empty, System.Drawing.Color.Empty};
			measureItem.Shadow.Offset = new System.Drawing.Point(0, 0);
			measureItem.Shadow.Positions = new float[] { 0f, 1f };
			measureItem.TextGap = new System.Windows.Forms.Padding(5, 5, 2, 2);
			settings.OLAPPivotAppearance.PivotMeasureItem = measureItem;

			// Two plain flags on OLAPPivotAppearance, placed between the style blocks:
			// ShowDragDropTarget is set to true and TreeQuickSearch to false.
			settings.OLAPPivotAppearance.ShowDragDropTarget = true;
			settings.OLAPPivotAppearance.TreeQuickSearch = false;

			// ViewDestinationDrag is edited in place, so OLAPPivotAppearance must already hold it.
			// Background and border share one solid blue, and the gradient uses two solid blues.
			settings.OLAPPivotAppearance.ViewDestinationDrag.Background = Color.FromArgb(73, 87, 136);
			settings.OLAPPivotAppearance.ViewDestinationDrag.BorderColor = Color.FromArgb(73, 87, 136);
			settings.OLAPPivotAppearance.ViewDestinationDrag.Decreases = new System.Windows.Forms.Padding(1, 1, 1, 1);
			settings.OLAPPivotAppearance.ViewDestinationDrag.FillType = TFillType.gtUsual;
			settings.OLAPPivotAppearance.ViewDestinationDrag.Font = new Font("Microsoft Sans Serif", 8.25f,
				FontStyle.Regular, GraphicsUnit.Point, 204);
			settings.OLAPPivotAppearance.ViewDestinationDrag.ForeColor = Color.FromArgb(0, 0, 0);
			settings.OLAPPivotAppearance.ViewDestinationDrag.Gradient.Colors = new Color[] {
				Color.FromArgb(61, 149, 255), Color.FromArgb(157, 185, 235)};
			settings.OLAPPivotAppearance.ViewDestinationDrag.Gradient.Positions = new float[] { 0f, 1f };
			// The inner light fades from white at alpha 70, about 27 percent, to transparent
			// white, over a band seven pixels wide.
			settings.OLAPPivotAppearance.ViewDestinationDrag.InnerLight.Colors = new Color[] {
				Color.FromArgb(70, 255, 255, 255), Color.FromArgb(0, 255, 255, 255)};
			settings.OLAPPivotAppearance.ViewDestinationDrag.InnerLight.Offset = new System.Drawing.Point(0, 0);
			settings.OLAPPivotAppearance.ViewDestinationDrag.InnerLight.Positions = new float[] { 0f, 1f };
			settings.OLAPPivotAppearance.ViewDestinationDrag.InnerLight.WidthPixel = 7;
			settings.OLAPPivotAppearance.ViewDestinationDrag.Lines3D = destinationDragLines;
			settings.OLAPPivotAppearance.ViewDestinationDrag.Outer = Color.FromArgb(0, 255, 255, 255);
			settings.OLAPPivotAppearance.ViewDestinationDrag.OutingLight.Colors = new Color[] {
				Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
			settings.OLAPPivotAppearance.ViewDestinationDrag.OutingLight.Offset = new System.Drawing.Point(0, 0);
			settings.OLAPPivotAppearance.ViewDestinationDrag.OutingLight.Positions = new float[] { 0f, 1f };
			settings.OLAPPivotAppearance.ViewDestinationDrag.SelectMode = TSelectMode.UseSize;
			settings.OLAPPivotAppearance.ViewDestinationDrag.Shadow.Colors = new Color[] {
				System.Drawing.Color.Empty, System.Drawing.Color.Empty};
			settings.OLAPPivotAppearance.ViewDestinationDrag.Shadow.Offset = new System.Drawing.Point(0, 0);
			settings.OLAPPivotAppearance.ViewDestinationDrag.Shadow.Positions = new float[] { 0f, 1f };
			settings.OLAPPivotAppearance.ViewDestinationDrag.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);

			// ViewNearMouse is also edited in place. Its background and border are the same solid
			// peach, and its text is solid navy.
			settings.OLAPPivotAppearance.ViewNearMouse.Background = Color.FromArgb(255, 224, 192);
			settings.OLAPPivotAppearance.ViewNearMouse.BorderColor = Color.FromArgb(255, 224, 192);
			settings.OLAPPivotAppearance.ViewNearMouse.Decreases = new System.Windows.Forms.Padding(1, 1, 1, 1);
			settings.OLAPPivotAppearance.ViewNearMouse.FillType = TFillType.gtUsual;
			settings.OLAPPivotAppearance.ViewNearMouse.Font = new Font("Microsoft Sans Serif", 8.25f,
				FontStyle.Regular, GraphicsUnit.Point, 204);
			settings.OLAPPivotAppearance.ViewNearMouse.ForeColor = Color.FromArgb(0, 0, 128);
			settings.OLAPPivotAppearance.ViewNearMouse.Gradient.Colors = new Color[] {
				Color.FromArgb(61, 149, 255), Color.FromArgb(157, 185, 235)};
			settings.OLAPPivotAppearance.ViewNearMouse.Gradient.Positions = new float[] { 0f, 1f };
			// Grey at alpha 140, about 55 percent, fades over a 12-pixel inner band.
			settings.OLAPPivotAppearance.ViewNearMouse.InnerLight.Colors = new Color[] {
				Color.FromArgb(140, 146, 146, 146), Color.FromArgb(0, 0, 0, 0)};
			settings.OLAPPivotAppearance.ViewNearMouse.InnerLight.Offset = new System.Drawing.Point(0, 0);
			settings.OLAPPivotAppearance.ViewNearMouse.InnerLight.Positions = new float[] { 0f, 1f };
			settings.OLAPPivotAppearance.ViewNearMouse.InnerLight.WidthPixel = 12;
			settings.OLAPPivotAppearance.ViewNearMouse.Lines3D = nearMouseLines;
			settings.OLAPPivotAppearance.ViewNearMouse.Outer = Color.FromArgb(0, 255, 255, 255);
			// The outer light starts at a solid grey, built with the three-argument FromArgb, and
			// fades to transparent over a single pixel.
			settings.OLAPPivotAppearance.ViewNearMouse.OutingLight.Colors = new Color[] {
				Color.FromArgb(73, 73, 73), Color.FromArgb(0, 0, 0, 0)};
			settings.OLAPPivotAppearance.ViewNearMouse.OutingLight.Offset = new System.Drawing.Point(0, 0);
			settings.OLAPPivotAppearance.ViewNearMouse.OutingLight.Positions = new float[] { 0f, 1f };
			settings.OLAPPivotAppearance.ViewNearMouse.OutingLight.WidthPixel = 1;
			// All four corners get radius 7; this is the only element in this method rounded on
			// every corner.
			settings.OLAPPivotAppearance.ViewNearMouse.Radiuses.LeftBottom = 7;
			settings.OLAPPivotAppearance.ViewNearMouse.Radiuses.LeftTop = 7;
			settings.OLAPPivotAppearance.ViewNearMouse.Radiuses.RightBottom = 7;
			settings.OLAPPivotAppearance.ViewNearMouse.Radiuses.RightTop = 7;
			settings.OLAPPivotAppearance.ViewNearMouse.SelectMode = TSelectMode.UseSize;
			settings.OLAPPivotAppearance.ViewNearMouse.Shadow.Colors = new Color[] {
				System.Drawing.Color.Empty, System.Drawing.Color.Empty};
			settings.OLAPPivotAppearance.ViewNearMouse.Shadow.Offset = new System.Drawing.Point(0, 0);
			settings.OLAPPivotAppearance.ViewNearMouse.Shadow.Positions = new float[] { 0f, 1f };
			settings.OLAPPivotAppearance.ViewNearMouse.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);

			// ViewSeriesUnderMouse, also edited in place, gets alpha 0 on every color, including
			// the text, and SelectMode None.
			settings.OLAPPivotAppearance.ViewSeriesUnderMouse.Background = Color.FromArgb(0, 255, 255, 255);
			settings.OLAPPivotAppearance.ViewSeriesUnderMouse.BorderColor = Color.FromArgb(0, 255, 255, 255);
			settings.OLAPPivotAppearance.ViewSeriesUnderMouse.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
			settings.OLAPPivotAppearance.ViewSeriesUnderMouse.FillType = TFillType.gtUsual;
			settings.OLAPPivotAppearance.ViewSeriesUnderMouse.Font = new Font("Microsoft Sans Serif", 8.25f,
				FontStyle.Regular, GraphicsUnit.Point, 204);
			settings.OLAPPivotAppearance.ViewSeriesUnderMouse.ForeColor = Color.FromArgb(0, 255, 255, 255);
			settings.OLAPPivotAppearance.ViewSeriesUnderMouse.Gradient.Colors = new Color[] {
				Color.FromArgb(0, 255, 255, 255), Color.FromArgb(0, 255, 255, 255)};
			settings.OLAPPivotAppearance.ViewSeriesUnderMouse.Gradient.Positions = new float[] { 0f, 1f };
			settings.OLAPPivotAppearance.ViewSeriesUnderMouse.InnerLight.Colors = new Color[] {
				Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
			settings.OLAPPivotAppearance.ViewSeriesUnderMouse.InnerLight.Offset = new System.Drawing.Point(0, 0);
			settings.OLAPPivotAppearance.ViewSeriesUnderMouse.InnerLight.Positions = new float[] { 0f, 1f };
			settings.OLAPPivotAppearance.ViewSeriesUnderMouse.Lines3D = seriesUnderMouseLines;
			settings.OLAPPivotAppearance.ViewSeriesUnderMouse.Outer = Color.FromArgb(0, 255, 255, 255);
			settings.OLAPPivotAppearance.ViewSeriesUnderMouse.OutingLight.Colors = new Color[] {
				Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
			settings.OLAPPivotAppearance.ViewSeriesUnderMouse.OutingLight.Offset = new System.Drawing.Point(0, 0);
			settings.OLAPPivotAppearance.ViewSeriesUnderMouse.OutingLight.Positions = new float[] { 0f, 1f };
			settings.OLAPPivotAppearance.ViewSeriesUnderMouse.SelectMode = TSelectMode.None;
			settings.OLAPPivotAppearance.ViewSeriesUnderMouse.Shadow.Colors = new Color[] {
				System.Drawing.Color.Empty, System.Drawing.Color.Empty};
			settings.OLAPPivotAppearance.ViewSeriesUnderMouse.Shadow.Offset = new System.Drawing.Point(0, 0);
			settings.OLAPPivotAppearance.ViewSeriesUnderMouse.Shadow.Positions = new float[] { 0f, 1f };
			settings.OLAPPivotAppearance.ViewSeriesUnderMouse.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);

			// Called only after every group has been written, so whatever this call reads from or
			// adjusts on settings works on this skin's final values. Moving it earlier would let
			// later blocks overwrite anything it sets.
			SetSelectAndFocused(settings);
			// Returns the same object GetSettings produced; the return type is TSettingsAll, and
			// the TSettingsFullChart reference converts to it without a cast.
			return settings;
		}
	}
}
