/*
 * Restyles a TOLAPGrid control at design time with a color scheme chosen by the format's name. The
 * constructor hands the name to DesignerAutoFormat and then calls ModuleInitializer.Run. Apply
 * later compares that stored Name with five strings returned by StringDecoder.Decode. For each
 * match it writes colors, borders, fonts, alignment and spacing into the grid and its many
 * sub-styles. Color and width text also comes from StringDecoder.Decode and is parsed with
 * ColorTranslator.FromHtml or the Unit constructor. The class keeps no state of its own between
 * calls, and each Apply call touches only the control passed to it.
 */
using System.Drawing;
using System.Drawing.Design;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.Design;
using System.Runtime.CompilerServices;

namespace SydeMex.CyriTia.Web.Design
{
  /// <summary>
  /// Each instance stands for one named scheme. The name given to the constructor is the only input
  /// that decides which block of Apply runs. A designer that offers several schemes would create
  /// one instance per name, because Apply reads this.Name rather than any argument.
  /// </summary>
  internal class OLAPGridAutoFormat : DesignerAutoFormat
  {
    #region Internal methods

    /// <summary>
    /// NoInlining keeps the JIT from folding this constructor into its callers, so it always runs
    /// as its own call.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal OLAPGridAutoFormat(string name)
      : base(name)
    {
      // This runs after base(name) has already stored the name, so Name is readable by the time it
      // executes. It runs on every construction, not once per type.
      ModuleInitializer.Run();
    }

    #endregion

    #region Public methods

    /// <summary>
    /// NoInlining keeps this method as a separate call frame. The designer hands in the control to
    /// restyle. The method returns nothing and reports no error for an unknown name: if Name equals
    /// none of the five decoded strings, every if test fails and the control is left exactly as it
    /// was.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void Apply(Control control)
    {
      // The as-cast yields null rather than throwing when the control is not a TOLAPGrid. With
      // null, a name that matches no block still returns quietly. A name that does match fails
      // with a NullReferenceException on the first assignment inside that block.
      TOLAPGrid cg = control as TOLAPGrid;
      // String == is an ordinal, case-sensitive comparison, so the name must match the decoded
      // text exactly, including spaces and letter case. The five tests are separate if statements,
      // not else-if. If two decoded names were equal, both blocks would run in turn, and the later
      // block's values would remain for every property both set. The decode call runs again on
      // every Apply.
      if (this.Name == StringDecoder.Decode(19046)) {
        // Grid-level colors come first, followed by the inner grid style. ColorTranslator.FromHtml
        // throws on text it cannot parse as an HTML color. Such a failure stops Apply partway and
        // leaves every earlier assignment in this block in place.
        cg.BackColor = ColorTranslator.FromHtml(StringDecoder.Decode(19068));
        // Outer cell spacing is 1, while the inner grid below uses padding 2 and spacing 0. The
        // two settings belong to different style objects and do not override each other.
        cg.CellSpacing = 1;
        cg.InternalGridStyle.CellPadding = 2;
        cg.ForeColor = ColorTranslator.FromHtml(StringDecoder.Decode(19086));
        cg.InternalGridStyle.CellPadding = 2;
        cg.InternalGridStyle.CellSpacing = 0;
        // Left alignment and vertical grid lines apply to the inner grid as a whole. The data cell
        // style below then sets its own right alignment, so numbers line up on the right inside a
        // left-aligned table.
        cg.InternalGridStyle.HorizontalAlign = HorizontalAlign.Left;
        cg.InternalGridStyle.GridLines = GridLines.Vertical;
        cg.InternalGridStyle.BackColor = ColorTranslator.FromHtml(StringDecoder.Decode(19104));
        // Data cells get a solid white border whose width is parsed from decoded text. The Unit
        // constructor reads a bare number as pixels and throws on text it cannot parse.
        cg.DataCellStyle.HorizontalAlign = HorizontalAlign.Right;
        cg.DataCellStyle.BorderColor = Color.White;
        cg.DataCellStyle.BorderStyle = BorderStyle.Solid;
        cg.DataCellStyle.BorderWidth = new Unit(StringDecoder.Decode(19122));
        cg.DataCellStyle.BackColor = ColorTranslator.FromHtml(StringDecoder.Decode(19132));
        cg.DataCellStyle.ForeColor = ColorTranslator.FromHtml(StringDecoder.Decode(19150));
        // The pivot panel is drawn bold on white text with an outset border. Its padding of 2
        // matches the inner grid's padding.
        cg.PivotPanelStyle.Font.Bold = true;
        cg.PivotPanelStyle.ForeColor = Color.White;
        cg.PivotPanelStyle.BorderColor = ColorTranslator.FromHtml(StringDecoder.Decode(19168));
        cg.PivotPanelStyle.BorderStyle = BorderStyle.Outset;
        cg.PivotPanelStyle.BorderWidth = new Unit(StringDecoder.Decode(19186));
        cg.PivotPanelStyle.CellPadding = 2;
        cg.PivotPanelStyle.BackColor = ColorTranslator.FromHtml(StringDecoder.Decode(19196));
        // The pivot area uses an inset border, the visual opposite of the panel's outset border,
        // with its own background and border colors.
        cg.PivotAreaStyle.BackColor = ColorTranslator.FromHtml(StringDecoder.Decode(19214));
        cg.PivotAreaStyle.BorderColor = ColorTranslator.FromHtml(StringDecoder.Decode(19232));
        cg.PivotAreaStyle.BorderStyle = BorderStyle.Inset;
        cg.PivotAreaStyle.BorderWidth = new Unit(StringDecoder.Decode(19250));
        // CubeStructureStyle holds nested styles. Leaf nodes are set bold while the control style
        // is explicitly set not bold, so only leaves stand out. Both values are written so that a
        // bold setting left by an earlier format does not carry over.
        cg.CubeStructureStyle.LeafNodeStyle.Font.Bold = true;
        cg.CubeStructureStyle.LeafNodeStyle.ForeColor = ColorTranslator.FromHtml(StringDecoder.Decode(19260));
        cg.CubeStructureStyle.ControlStyle.Font.Bold = false;
        cg.CubeStructureStyle.ControlStyle.ForeColor = ColorTranslator.FromHtml(StringDecoder.Decode(19278));
        // Member cells use white text and a solid white border over a decoded background, the same
        // border pattern as the data cells.
        cg.MemberCellStyle.BackColor = ColorTranslator.FromHtml(StringDecoder.Decode(19296));
        cg.MemberCellStyle.ForeColor = Color.White;
        cg.MemberCellStyle.BorderColor = Color.White;
        cg.MemberCellStyle.BorderStyle = BorderStyle.Solid;
        cg.MemberCellStyle.BorderWidth = new Unit(StringDecoder.Decode(19314));
        // Level cells share the member cells' white border and white text and are also bold.
        cg.LevelCellStyle.BackColor = ColorTranslator.FromHtml(StringDecoder.Decode(19324));
        cg.LevelCellStyle.Font.Bold = true;
        cg.LevelCellStyle.ForeColor = Color.White;
        cg.LevelCellStyle.BorderColor = Color.White;
        cg.LevelCellStyle.BorderStyle = BorderStyle.Solid;
        cg.LevelCellStyle.BorderWidth = new Unit(StringDecoder.Decode(19342));
        // In this first scheme the group style gets only a background and italic, non-bold text.
        // Its ForeColor is never written here, so it keeps whatever value the grid already had,
        // such as one left by a previously applied scheme.
        cg.MemberGroupCellStyle.BackColor = ColorTranslator.FromHtml(StringDecoder.Decode(19352));
        cg.MemberGroupCellStyle.Font.Bold = false;
        cg.MemberGroupCellStyle.Font.Italic = true;
        // Total cells are forced bold and non-italic, overriding any italic they might inherit. As
        // with the group style above, this block writes no ForeColor for totals.
        cg.MemberTotalCellStyle.Font.Bold = true;
        cg.MemberTotalCellStyle.Font.Italic = false;
        cg.MemberTotalCellStyle.BackColor = ColorTranslator.FromHtml(StringDecoder.Decode(19370));
        // The popup menu gets an outset border like the pivot panel. The hover style at the end of
        // this block sets only a background, so hover keeps the menu's text color.
        cg.PopupMenuStyle.BackColor = ColorTranslator.FromHtml(StringDecoder.Decode(19388));
        cg.PopupMenuStyle.BorderColor = ColorTranslator.FromHtml(StringDecoder.Decode(19406));
        cg.PopupMenuStyle.BorderStyle = BorderStyle.Outset;
        cg.PopupMenuStyle.BorderWidth = new Unit(StringDecoder.Decode(19424));
        // Data totals are bold white text on a decoded background. The grand total and vertical
        // total styles further down each get their own colors.
        cg.DataTotalCellStyle.Font.Bold = true;
        cg.DataTotalCellStyle.BackColor = ColorTranslator.FromHtml(StringDecoder.Decode(19434));
        cg.DataTotalCellStyle.ForeColor = Color.White;
        // Alternate-row styles set colors only. Alignment and borders are left to whatever the
        // grid uses for alternate cells.
        cg.DataCellStyleAlternate.BackColor = ColorTranslator.FromHtml(StringDecoder.Decode(19452));
        cg.DataCellStyleAlternate.ForeColor = ColorTranslator.FromHtml(StringDecoder.Decode(19470));
        // Only the background of the alternate member cell is written in this scheme, so its text
        // color is left unchanged.
        cg.MemberCellStyleAlternate.BackColor = ColorTranslator.FromHtml(StringDecoder.Decode(19488));
        cg.DataVerticalTotalCellStyleAlternate.BackColor = ColorTranslator.FromHtml(StringDecoder.Decode(19506));
        cg.DataVerticalTotalCellStyleAlternate.ForeColor = ColorTranslator.FromHtml(StringDecoder.Decode(19524));
        cg.DataGrandTotalCellStyle.BackColor = ColorTranslator.FromHtml(StringDecoder.Decode(19542));
        cg.DataGrandTotalCellStyle.Font.Bold = true;
        cg.DataGrandTotalCellStyle.ForeColor = Color.White;
        // Vertical totals receive both colors from decoded text instead of Color.White, unlike the
        // data totals above.
        cg.DataVerticalTotalCellStyle.BackColor = ColorTranslator.FromHtml(StringDecoder.Decode(19560));
        cg.DataVerticalTotalCellStyle.ForeColor = ColorTranslator.FromHtml(StringDecoder.Decode(19578));
        cg.MemberVerticalTotalCellStyleAlternate.BackColor = ColorTranslator.FromHtml(StringDecoder.Decode(19596));
        cg.MemberVerticalTotalCellStyle.BackColor = ColorTranslator.FromHtml(StringDecoder.Decode(19614));
        // This is the last assignment of the first scheme. Control then falls through to the
        // remaining name tests, which fail unless a later decoded name equals this one too.
        cg.PopupMenuHoverStyle.BackColor = ColorTranslator.FromHtml(StringDecoder.Decode(19632));
      }
      // The second scheme writes the same properties as the first, plus three extra white
      // ForeColor values. After this block, group, total and alternate member cells always have
      // white text regardless of their earlier state.
      if (this.Name == StringDecoder.Decode(19650)) {
        cg.BackColor = ColorTranslator.FromHtml(StringDecoder.Decode(19672));
        cg.CellSpacing = 1;
        cg.InternalGridStyle.CellPadding = 2;
        cg.ForeColor = ColorTranslator.FromHtml(StringDecoder.Decode(19690));
        cg.InternalGridStyle.CellPadding = 2;
        cg.InternalGridStyle.CellSpacing = 0;
        cg.InternalGridStyle.HorizontalAlign = HorizontalAlign.Left;
        cg.InternalGridStyle.GridLines = GridLines.Vertical;
        cg.InternalGridStyle.BackColor = ColorTranslator.FromHtml(StringDecoder.Decode(19708));
        cg.DataCellStyle.HorizontalAlign = HorizontalAlign.Right;
        cg.DataCellStyle.BorderColor = Color.White;
        cg.DataCellStyle.BorderStyle = BorderStyle.Solid;
        cg.DataCellStyle.BorderWidth = new Unit(StringDecoder.Decode(19726));
        cg.DataCellStyle.BackColor = ColorTranslator.FromHtml(StringDecoder.Decode(19736));
        cg.DataCellStyle.ForeColor = ColorTranslator.FromHtml(StringDecoder.Decode(19754));
        cg.PivotPanelStyle.Font.Bold = true;
        cg.PivotPanelStyle.ForeColor = Color.White;
        cg.PivotPanelStyle.BorderColor = ColorTranslator.FromHtml(StringDecoder.Decode(19772));
        cg.PivotPanelStyle.BorderStyle = BorderStyle.Outset;
        cg.PivotPanelStyle.BorderWidth = new Unit(StringDecoder.Decode(19790));
        cg.PivotPanelStyle.CellPadding = 2;
        cg.PivotPanelStyle.BackColor = ColorTranslator.FromHtml(StringDecoder.Decode(19800));
        cg.PivotAreaStyle.BackColor = ColorTranslator.FromHtml(StringDecoder.Decode(19818));
        cg.PivotAreaStyle.BorderColor = ColorTranslator.FromHtml(StringDecoder.Decode(19836));
        cg.PivotAreaStyle.BorderStyle = BorderStyle.Inset;
        cg.PivotAreaStyle.BorderWidth = new Unit(StringDecoder.Decode(19854));
        cg.CubeStructureStyle.LeafNodeStyle.Font.Bold = true;
        cg.CubeStructureStyle.LeafNodeStyle.ForeColor = ColorTranslator.FromHtml(StringDecoder.Decode(19864));
        cg.CubeStructureStyle.ControlStyle.Font.Bold = false;
        cg.CubeStructureStyle.ControlStyle.ForeColor = ColorTranslator.FromHtml(StringDecoder.Decode(19882));
        cg.MemberCellStyle.BackColor = ColorTranslator.FromHtml(StringDecoder.Decode(19900));
        cg.MemberCellStyle.ForeColor = Color.White;
        cg.MemberCellStyle.BorderColor = Color.White;
        cg.MemberCellStyle.BorderStyle = BorderStyle.Solid;
        cg.MemberCellStyle.BorderWidth = new Unit(StringDecoder.Decode(19918));
        cg.LevelCellStyle.BackColor = ColorTranslator.FromHtml(StringDecoder.Decode(19928));
        cg.LevelCellStyle.Font.Bold = true;
        cg.LevelCellStyle.ForeColor = Color.White;
        cg.LevelCellStyle.BorderColor = Color.White;
        cg.LevelCellStyle.BorderStyle = BorderStyle.Solid;
        cg.LevelCellStyle.BorderWidth = new Unit(StringDecoder.Decode(19946));
        cg.MemberGroupCellStyle.BackColor = ColorTranslator.FromHtml(StringDecoder.Decode(19956));
        // This is the first of three ForeColor assignments the first scheme omits. Here the group
        // style's text color is fixed to white.
        cg.MemberGroupCellStyle.ForeColor = Color.White;
        cg.MemberGroupCellStyle.Font.Bold = false;
        cg.MemberGroupCellStyle.Font.Italic = true;
        cg.MemberTotalCellStyle.Font.Bold = true;
        cg.MemberTotalCellStyle.Font.Italic = false;
        // This is the second added white ForeColor, for member total cells.
        cg.MemberTotalCellStyle.ForeColor = Color.White;
        cg.MemberTotalCellStyle.BackColor = ColorTranslator.FromHtml(StringDecoder.Decode(19974));
        cg.PopupMenuStyle.BackColor = ColorTranslator.FromHtml(StringDecoder.Decode(19992));
        cg.PopupMenuStyle.BorderColor = ColorTranslator.FromHtml(StringDecoder.Decode(20010));
        cg.PopupMenuStyle.BorderStyle = BorderStyle.Outset;
        cg.PopupMenuStyle.BorderWidth = new Unit(StringDecoder.Decode(20028));
        cg.DataTotalCellStyle.Font.Bold = true;
        cg.DataTotalCellStyle.BackColor = ColorTranslator.FromHtml(StringDecoder.Decode(20038));
        cg.DataTotalCellStyle.ForeColor = Color.White;
        cg.DataCellStyleAlternate.BackColor = ColorTranslator.FromHtml(StringDecoder.Decode(20056));
        cg.DataCellStyleAlternate.ForeColor = ColorTranslator.FromHtml(StringDecoder.Decode(20074));
        cg.MemberCellStyleAlternate.BackColor = ColorTranslator.FromHtml(StringDecoder.Decode(20092));
        // This is the third added white ForeColor, for the alternate member cell. It pairs the
        // white text with the decoded background just above.
        cg.MemberCellStyleAlternate.ForeColor = Color.White;
        cg.DataVerticalTotalCellStyleAlternate.BackColor = ColorTranslator.FromHtml(StringDecoder.Decode(20110));
        cg.DataVerticalTotalCellStyleAlternate.ForeColor = ColorTranslator.FromHtml(StringDecoder.Decode(20128));
        cg.DataGrandTotalCellStyle.BackColor = ColorTranslator.FromHtml(StringDecoder.Decode(20146));
        cg.DataGrandTotalCellStyle.Font.Bold = true;
        cg.DataGrandTotalCellStyle.ForeColor = Color.White;
        // This scheme sets ForeColor before BackColor for vertical totals. The two properties are
        // independent, so the order changes nothing.
        cg.DataVerticalTotalCellStyle.ForeColor = ColorTranslator.FromHtml(StringDecoder.Decode(20164));
        cg.DataVerticalTotalCellStyle.BackColor = ColorTranslator.FromHtml(StringDecoder.Decode(20182));
        cg.MemberVerticalTotalCellStyleAlternate.BackColor = ColorTranslator.FromHtml(StringDecoder.Decode(20200));
        cg.MemberVerticalTotalCellStyle.BackColor = ColorTranslator.FromHtml(StringDecoder.Decode(20218));
        // This is the final hover background of the second scheme. Like every color here, it is
        // parsed from decoded text.
        cg.PopupMenuHoverStyle.BackColor = ColorTranslator.FromHtml(StringDecoder.Decode(20236));
      }
      // The third scheme has the same set and order of assignments as the second. Only the decoded
      // color and width strings differ.
      if (this.Name == StringDecoder.Decode(20254)) {
        cg.BackColor = ColorTranslator.FromHtml(StringDecoder.Decode(20280));
        cg.CellSpacing = 1;
        cg.InternalGridStyle.CellPadding = 2;
        cg.ForeColor = ColorTranslator.FromHtml(StringDecoder.Decode(20298));
        cg.InternalGridStyle.CellPadding = 2;
        cg.InternalGridStyle.CellSpacing = 0;
        cg.InternalGridStyle.HorizontalAlign = HorizontalAlign.Left;
        cg.InternalGridStyle.GridLines = GridLines.Vertical;
        cg.InternalGridStyle.BackColor = ColorTranslator.FromHtml(StringDecoder.Decode(20316));
        cg.DataCellStyle.HorizontalAlign = HorizontalAlign.Right;
        cg.DataCellStyle.BorderColor = Color.White;
        cg.DataCellStyle.BorderStyle = BorderStyle.Solid;
        cg.DataCellStyle.BorderWidth = new Unit(StringDecoder.Decode(20334));
        cg.DataCellStyle.BackColor = ColorTranslator.FromHtml(StringDecoder.Decode(20344));
        cg.DataCellStyle.ForeColor = ColorTranslator.FromHtml(StringDecoder.Decode(20362));
        cg.PivotPanelStyle.Font.Bold = true;
        cg.PivotPanelStyle.ForeColor = Color.White;
        cg.PivotPanelStyle.BorderColor = ColorTranslator.FromHtml(StringDecoder.Decode(20380));
        cg.PivotPanelStyle.BorderStyle = BorderStyle.Outset;
        cg.PivotPanelStyle.BorderWidth = new Unit(StringDecoder.Decode(20398));
        cg.PivotPanelStyle.CellPadding = 2;
        cg.PivotPanelStyle.BackColor = ColorTranslator.FromHtml(StringDecoder.Decode(20408));
        cg.PivotAreaStyle.BackColor = ColorTranslator.FromHtml(StringDecoder.Decode(20426));
        cg.PivotAreaStyle.BorderColor = ColorTranslator.FromHtml(StringDecoder.Decode(20444));
        cg.PivotAreaStyle.BorderStyle = BorderStyle.Inset;
        cg.PivotAreaStyle.BorderWidth = new Unit(StringDecoder.Decode(20462));
        cg.CubeStructureStyle.LeafNodeStyle.Font.Bold = true;
        // Leaf and control fore colors in the cube structure come from this scheme's own decoded
        // values, so each scheme can color the tree differently.
        cg.CubeStructureStyle.LeafNodeStyle.ForeColor = ColorTranslator.FromHtml(StringDecoder.Decode(20472));
        cg.CubeStructureStyle.ControlStyle.Font.Bold = false;
        cg.CubeStructureStyle.ControlStyle.ForeColor = ColorTranslator.FromHtml(StringDecoder.Decode(20490));
        cg.MemberCellStyle.BackColor = ColorTranslator.FromHtml(StringDecoder.Decode(20508));
        cg.MemberCellStyle.ForeColor = Color.White;
        cg.MemberCellStyle.BorderColor = Color.White;
        cg.MemberCellStyle.BorderStyle = BorderStyle.Solid;
        cg.MemberCellStyle.BorderWidth = new Unit(StringDecoder.Decode(20526));
        cg.LevelCellStyle.BackColor = ColorTranslator.FromHtml(StringDecoder.Decode(20536));
        cg.LevelCellStyle.Font.Bold = true;
        cg.LevelCellStyle.ForeColor = Color.White;
        cg.LevelCellStyle.BorderColor = Color.White;
        cg.LevelCellStyle.BorderStyle = BorderStyle.Solid;
        cg.LevelCellStyle.BorderWidth = new Unit(StringDecoder.Decode(20554));
        cg.MemberGroupCellStyle.BackColor = ColorTranslator.FromHtml(StringDecoder.Decode(20564));
        cg.MemberGroupCellStyle.ForeColor = Color.White;
        cg.MemberGroupCellStyle.Font.Bold = false;
        cg.MemberGroupCellStyle.Font.Italic = true;
        cg.MemberTotalCellStyle.Font.Bold = true;
        cg.MemberTotalCellStyle.Font.Italic = false;
        cg.MemberTotalCellStyle.ForeColor = Color.White;
        // As in the second scheme, totals get white bold non-italic text over this scheme's total
        // background.
        cg.MemberTotalCellStyle.BackColor = ColorTranslator.FromHtml(StringDecoder.Decode(20582));
        cg.PopupMenuStyle.BackColor = ColorTranslator.FromHtml(StringDecoder.Decode(20600));
        cg.PopupMenuStyle.BorderColor = ColorTranslator.FromHtml(StringDecoder.Decode(20618));
        cg.PopupMenuStyle.BorderStyle = BorderStyle.Outset;
        cg.PopupMenuStyle.BorderWidth = new Unit(StringDecoder.Decode(20636));
        cg.DataTotalCellStyle.Font.Bold = true;
        cg.DataTotalCellStyle.BackColor = ColorTranslator.FromHtml(StringDecoder.Decode(20646));
        cg.DataTotalCellStyle.ForeColor = Color.White;
        cg.DataCellStyleAlternate.BackColor = ColorTranslator.FromHtml(StringDecoder.Decode(20664));
        cg.DataCellStyleAlternate.ForeColor = ColorTranslator.FromHtml(StringDecoder.Decode(20682));
        cg.MemberCellStyleAlternate.BackColor = ColorTranslator.FromHtml(StringDecoder.Decode(20700));
        cg.MemberCellStyleAlternate.ForeColor = Color.White;
        cg.DataVerticalTotalCellStyleAlternate.BackColor = ColorTranslator.FromHtml(StringDecoder.Decode(20718));
        cg.DataVerticalTotalCellStyleAlternate.ForeColor = ColorTranslator.FromHtml(StringDecoder.Decode(20736));
        cg.DataGrandTotalCellStyle.BackColor = ColorTranslator.FromHtml(StringDecoder.Decode(20754));
        cg.DataGrandTotalCellStyle.Font.Bold = true;
        cg.DataGrandTotalCellStyle.ForeColor = Color.White;
        cg.DataVerticalTotalCellStyle.ForeColor = ColorTranslator.FromHtml(StringDecoder.Decode(20772));
        cg.DataVerticalTotalCellStyle.BackColor = ColorTranslator.FromHtml(StringDecoder.Decode(20790));
        cg.MemberVerticalTotalCellStyleAlternate.BackColor = ColorTranslator.FromHtml(StringDecoder.Decode(20808));
        cg.MemberVerticalTotalCellStyle.BackColor = ColorTranslator.FromHtml(StringDecoder.Decode(20826));
        // This is the last assignment of the third scheme.
        cg.PopupMenuHoverStyle.BackColor = ColorTranslator.FromHtml(StringDecoder.Decode(20844));
      }
      // The fourth scheme matches the second, except that it writes the member cell border once
      // near the start and again after the cube structure settings.
      if (this.Name == StringDecoder.Decode(20862)) {
        cg.BackColor = ColorTranslator.FromHtml(StringDecoder.Decode(20878));
        cg.CellSpacing = 1;
        cg.InternalGridStyle.CellPadding = 2;
        cg.ForeColor = ColorTranslator.FromHtml(StringDecoder.Decode(20896));
        cg.InternalGridStyle.CellPadding = 2;
        cg.InternalGridStyle.CellSpacing = 0;
        // This is the early member-cell border write. The solid white border, and the width from
        // the later decoded string, are written again below. Those later values are what the grid
        // keeps when Apply returns.
        cg.MemberCellStyle.BorderColor = Color.White;
        cg.MemberCellStyle.BorderStyle = BorderStyle.Solid;
        cg.MemberCellStyle.BorderWidth = new Unit(StringDecoder.Decode(20914));
        cg.InternalGridStyle.HorizontalAlign = HorizontalAlign.Left;
        cg.InternalGridStyle.GridLines = GridLines.Vertical;
        cg.InternalGridStyle.BackColor = ColorTranslator.FromHtml(StringDecoder.Decode(20924));
        cg.DataCellStyle.HorizontalAlign = HorizontalAlign.Right;
        cg.DataCellStyle.BorderColor = Color.White;
        cg.DataCellStyle.BorderStyle = BorderStyle.Solid;
        cg.DataCellStyle.BorderWidth = new Unit(StringDecoder.Decode(20942));
        cg.DataCellStyle.BackColor = ColorTranslator.FromHtml(StringDecoder.Decode(20952));
        cg.DataCellStyle.ForeColor = ColorTranslator.FromHtml(StringDecoder.Decode(20970));
        cg.PivotPanelStyle.Font.Bold = true;
        cg.PivotPanelStyle.ForeColor = Color.White;
        cg.PivotPanelStyle.BorderColor = ColorTranslator.FromHtml(StringDecoder.Decode(20988));
        cg.PivotPanelStyle.BorderStyle = BorderStyle.Outset;
        cg.PivotPanelStyle.BorderWidth = new Unit(StringDecoder.Decode(21006));
        cg.PivotPanelStyle.CellPadding = 2;
        cg.PivotPanelStyle.BackColor = ColorTranslator.FromHtml(StringDecoder.Decode(21016));
        cg.PivotAreaStyle.BackColor = ColorTranslator.FromHtml(StringDecoder.Decode(21034));
        cg.PivotAreaStyle.BorderColor = ColorTranslator.FromHtml(StringDecoder.Decode(21052));
        cg.PivotAreaStyle.BorderStyle = BorderStyle.Inset;
        cg.PivotAreaStyle.BorderWidth = new Unit(StringDecoder.Decode(21070));
        cg.CubeStructureStyle.LeafNodeStyle.Font.Bold = true;
        cg.CubeStructureStyle.LeafNodeStyle.ForeColor = ColorTranslator.FromHtml(StringDecoder.Decode(21080));
        cg.CubeStructureStyle.ControlStyle.Font.Bold = false;
        cg.CubeStructureStyle.ControlStyle.ForeColor = ColorTranslator.FromHtml(StringDecoder.Decode(21098));
        // Member cell colors and the second border write follow here, in the same position as in
        // the other schemes.
        cg.MemberCellStyle.BackColor = ColorTranslator.FromHtml(StringDecoder.Decode(21116));
        cg.MemberCellStyle.ForeColor = Color.White;
        cg.MemberCellStyle.BorderColor = Color.White;
        cg.MemberCellStyle.BorderStyle = BorderStyle.Solid;
        // This width replaces the one set near the start of this block, because it is assigned
        // later on the same style.
        cg.MemberCellStyle.BorderWidth = new Unit(StringDecoder.Decode(21134));
        cg.LevelCellStyle.BackColor = ColorTranslator.FromHtml(StringDecoder.Decode(21144));
        cg.LevelCellStyle.Font.Bold = true;
        cg.LevelCellStyle.ForeColor = Color.White;
        cg.LevelCellStyle.BorderColor = Color.White;
        cg.LevelCellStyle.BorderStyle = BorderStyle.Solid;
        cg.LevelCellStyle.BorderWidth = new Unit(StringDecoder.Decode(21162));
        cg.MemberGroupCellStyle.BackColor = ColorTranslator.FromHtml(StringDecoder.Decode(21172));
        cg.MemberGroupCellStyle.ForeColor = Color.White;
        cg.MemberGroupCellStyle.Font.Bold = false;
        cg.MemberGroupCellStyle.Font.Italic = true;
        cg.MemberTotalCellStyle.Font.Bold = true;
        cg.MemberTotalCellStyle.Font.Italic = false;
        cg.MemberTotalCellStyle.ForeColor = Color.White;
        cg.MemberTotalCellStyle.BackColor = ColorTranslator.FromHtml(StringDecoder.Decode(21190));
        cg.PopupMenuStyle.BackColor = ColorTranslator.FromHtml(StringDecoder.Decode(21208));
        cg.PopupMenuStyle.BorderColor = ColorTranslator.FromHtml(StringDecoder.Decode(21226));
        cg.PopupMenuStyle.BorderStyle = BorderStyle.Outset;
        cg.PopupMenuStyle.BorderWidth = new Unit(StringDecoder.Decode(21244));
        cg.DataTotalCellStyle.Font.Bold = true;
        cg.DataTotalCellStyle.BackColor = ColorTranslator.FromHtml(StringDecoder.Decode(21254));
        cg.DataTotalCellStyle.ForeColor = Color.White;
        cg.DataCellStyleAlternate.BackColor = ColorTranslator.FromHtml(StringDecoder.Decode(21272));
        cg.DataCellStyleAlternate.ForeColor = ColorTranslator.FromHtml(StringDecoder.Decode(21290));
        cg.MemberCellStyleAlternate.BackColor = ColorTranslator.FromHtml(StringDecoder.Decode(21308));
        cg.MemberCellStyleAlternate.ForeColor = Color.White;
        cg.DataVerticalTotalCellStyleAlternate.BackColor = ColorTranslator.FromHtml(StringDecoder.Decode(21326));
        cg.DataVerticalTotalCellStyleAlternate.ForeColor = ColorTranslator.FromHtml(StringDecoder.Decode(21344));
        cg.DataGrandTotalCellStyle.BackColor = ColorTranslator.FromHtml(StringDecoder.Decode(21362));
        cg.DataGrandTotalCellStyle.Font.Bold = true;
        cg.DataGrandTotalCellStyle.ForeColor = Color.White;
        cg.DataVerticalTotalCellStyle.ForeColor = ColorTranslator.FromHtml(StringDecoder.Decode(21380));
        cg.DataVerticalTotalCellStyle.BackColor = ColorTranslator.FromHtml(StringDecoder.Decode(21398));
        cg.MemberVerticalTotalCellStyleAlternate.BackColor = ColorTranslator.FromHtml(StringDecoder.Decode(21416));
        cg.MemberVerticalTotalCellStyle.BackColor = ColorTranslator.FromHtml(StringDecoder.Decode(21434));
        // This is the last assignment of the fourth scheme.
        cg.PopupMenuHoverStyle.BackColor = ColorTranslator.FromHtml(StringDecoder.Decode(21452));
      }
      // The fifth scheme writes the same properties as the second, with its own decoded strings.
      if (this.Name == StringDecoder.Decode(21470)) {
        cg.BackColor = ColorTranslator.FromHtml(StringDecoder.Decode(21506));
        cg.CellSpacing = 1;
        cg.InternalGridStyle.CellPadding = 2;
        cg.ForeColor = ColorTranslator.FromHtml(StringDecoder.Decode(21524));
        cg.InternalGridStyle.CellPadding = 2;
        cg.InternalGridStyle.CellSpacing = 0;
        cg.InternalGridStyle.HorizontalAlign = HorizontalAlign.Left;
        cg.InternalGridStyle.GridLines = GridLines.Vertical;
        cg.InternalGridStyle.BackColor = ColorTranslator.FromHtml(StringDecoder.Decode(21542));
        // The data cell border is set before the right alignment here. The alignment and border
        // properties are independent, so the result is the same as in the other orders.
        cg.DataCellStyle.BorderColor = Color.White;
        cg.DataCellStyle.BorderStyle = BorderStyle.Solid;
        cg.DataCellStyle.BorderWidth = new Unit(StringDecoder.Decode(21560));
        cg.DataCellStyle.HorizontalAlign = HorizontalAlign.Right;
        cg.DataCellStyle.BackColor = ColorTranslator.FromHtml(StringDecoder.Decode(21570));
        cg.DataCellStyle.ForeColor = ColorTranslator.FromHtml(StringDecoder.Decode(21588));
        cg.PivotPanelStyle.Font.Bold = true;
        cg.PivotPanelStyle.ForeColor = Color.White;
        cg.PivotPanelStyle.BorderColor = ColorTranslator.FromHtml(StringDecoder.Decode(21606));
        cg.PivotPanelStyle.BorderStyle = BorderStyle.Outset;
        cg.PivotPanelStyle.BorderWidth = new Unit(StringDecoder.Decode(21624));
        cg.PivotPanelStyle.CellPadding = 2;
        cg.PivotPanelStyle.BackColor = ColorTranslator.FromHtml(StringDecoder.Decode(21634));
        cg.PivotAreaStyle.BackColor = ColorTranslator.FromHtml(StringDecoder.Decode(21652));
        cg.PivotAreaStyle.BorderColor = ColorTranslator.FromHtml(StringDecoder.Decode(21670));
        cg.PivotAreaStyle.BorderStyle = BorderStyle.Inset;
        cg.PivotAreaStyle.BorderWidth = new Unit(StringDecoder.Decode(21688));
        cg.CubeStructureStyle.LeafNodeStyle.Font.Bold = true;
        cg.CubeStructureStyle.LeafNodeStyle.ForeColor = ColorTranslator.FromHtml(StringDecoder.Decode(21698));
        cg.CubeStructureStyle.ControlStyle.Font.Bold = false;
        cg.CubeStructureStyle.ControlStyle.ForeColor = ColorTranslator.FromHtml(StringDecoder.Decode(21716));
        // Member, level, group and total cells below repeat the white text and border pattern of
        // the second scheme.
        cg.MemberCellStyle.BackColor = ColorTranslator.FromHtml(StringDecoder.Decode(21734));
        cg.MemberCellStyle.ForeColor = Color.White;
        cg.MemberCellStyle.BorderColor = Color.White;
        cg.MemberCellStyle.BorderStyle = BorderStyle.Solid;
        cg.MemberCellStyle.BorderWidth = new Unit(StringDecoder.Decode(21752));
        cg.LevelCellStyle.BackColor = ColorTranslator.FromHtml(StringDecoder.Decode(21762));
        cg.LevelCellStyle.Font.Bold = true;
        cg.LevelCellStyle.ForeColor = Color.White;
        cg.LevelCellStyle.BorderColor = Color.White;
        cg.LevelCellStyle.BorderStyle = BorderStyle.Solid;
        cg.LevelCellStyle.BorderWidth = new Unit(StringDecoder.Decode(21780));
        cg.MemberGroupCellStyle.BackColor = ColorTranslator.FromHtml(StringDecoder.Decode(21790));
        cg.MemberGroupCellStyle.ForeColor = Color.White;
        cg.MemberGroupCellStyle.Font.Bold = false;
        cg.MemberGroupCellStyle.Font.Italic = true;
        cg.MemberTotalCellStyle.Font.Bold = true;
        cg.MemberTotalCellStyle.Font.Italic = false;
        cg.MemberTotalCellStyle.ForeColor = Color.White;
        cg.MemberTotalCellStyle.BackColor = ColorTranslator.FromHtml(StringDecoder.Decode(21808));
        cg.PopupMenuStyle.BackColor = ColorTranslator.FromHtml(StringDecoder.Decode(21826));
        cg.PopupMenuStyle.BorderColor = ColorTranslator.FromHtml(StringDecoder.Decode(21844));
        cg.PopupMenuStyle.BorderStyle = BorderStyle.Outset;
        cg.PopupMenuStyle.BorderWidth = new Unit(StringDecoder.Decode(21862));
        cg.DataTotalCellStyle.Font.Bold = true;
        cg.DataTotalCellStyle.BackColor = ColorTranslator.FromHtml(StringDecoder.Decode(21872));
        cg.DataTotalCellStyle.ForeColor = Color.White;
        cg.DataCellStyleAlternate.BackColor = ColorTranslator.FromHtml(StringDecoder.Decode(21890));
        cg.DataCellStyleAlternate.ForeColor = ColorTranslator.FromHtml(StringDecoder.Decode(21908));
        cg.MemberCellStyleAlternate.BackColor = ColorTranslator.FromHtml(StringDecoder.Decode(21926));
        cg.MemberCellStyleAlternate.ForeColor = Color.White;
        // Alternate vertical totals take both colors from decoded text, like the non-alternate
        // vertical totals set just after the grand total.
        cg.DataVerticalTotalCellStyleAlternate.BackColor = ColorTranslator.FromHtml(StringDecoder.Decode(21944));
        cg.DataVerticalTotalCellStyleAlternate.ForeColor = ColorTranslator.FromHtml(StringDecoder.Decode(21962));
        cg.DataGrandTotalCellStyle.BackColor = ColorTranslator.FromHtml(StringDecoder.Decode(21980));
        cg.DataGrandTotalCellStyle.Font.Bold = true;
        cg.DataGrandTotalCellStyle.ForeColor = Color.White;
        cg.DataVerticalTotalCellStyle.ForeColor = ColorTranslator.FromHtml(StringDecoder.Decode(21998));
        cg.DataVerticalTotalCellStyle.BackColor = ColorTranslator.FromHtml(StringDecoder.Decode(22016));
        cg.MemberVerticalTotalCellStyleAlternate.BackColor = ColorTranslator.FromHtml(StringDecoder.Decode(22034));
        cg.MemberVerticalTotalCellStyle.BackColor = ColorTranslator.FromHtml(StringDecoder.Decode(22052));
        // This is the last assignment of the fifth scheme. Apply then returns, having written only
        // the properties in whichever blocks matched.
        cg.PopupMenuHoverStyle.BackColor = ColorTranslator.FromHtml(StringDecoder.Decode(22070));
      }
    }
    #endregion
  }
}
