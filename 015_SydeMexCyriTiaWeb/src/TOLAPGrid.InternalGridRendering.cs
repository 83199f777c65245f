/*
 * Renders the grid's current cell set as an HTML table. RenderInternalGrid exits early with a
 * short message when there is no cube or no cell set. Otherwise it writes an outer table whose
 * attributes differ for IE and other browsers, then walks every visible row and column of CellSet.
 * For each cell that starts at that position it builds a TableItemStyle from the grid's style
 * properties, and for some positions lets the fRenderCell handler adjust it. It then writes a td
 * holding level, member, data or error content, with drill, filter, sort and KPI images whose
 * clicks call OLAPGridCallback with a numeric code.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Runtime.InteropServices;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Windows.Forms;
using System.Web.Security;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls.WebParts;
using System.Security.Permissions;
using System.Drawing;
using System.Drawing.Design;
using System.Security;
using System.Web.Caching;
using System.Web.Compilation;
using System.Web.Hosting;
using SydeMex.CyriTia.Common;
using SydeMex.CyriTia.Web.Design;

namespace SydeMex.CyriTia.Web 
{
	/// <summary>
	/// The class for displaying and manipulating the cube structure and the data of the current OLAP slice
	/// </summary>
	public partial class TOLAPGrid : TOLAPGridGeneric, IWebPart, IWebActionable, IPostBackEventHandler, ICallbackEventHandler
	{
		/// <summary>
		/// Writes the cell set into writer. Begin and end tags must stay balanced when a branch is
		/// edited, or later cells land inside the wrong element. NoInlining keeps the JIT from
		/// inlining this method into its callers.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.NoInlining )]

		private void RenderInternalGrid( HtmlTextWriter writer )
		{
			// Without a cube there is nothing to lay out, so the designer gets a placeholder and a
			// live page gets a plain text note.
			if ( Cube == null )
			{
				if ( DesignMode )
					RenderDesignInternalGrid( writer );
				else
					writer.Write( "No Cube" );
				return;
			}

			// With a cube but no cell set, the message is written only when the cube is inactive;
			// an active cube with no cell set renders nothing.
			if ( CellSet == null ) 
			{
				if ( !Cube.Active )
					writer.Write( RadarUtils.GetResStr( "No Data In The Cube", fPreferredLang ) );
				return;
			}

			// Attributes added to writer are held until the next RenderBeginTag, so these style,
			// behaviour and size attributes all land on the outer table opened below.
			internalGridStyle.AddAttributesToRender( writer );
			writer.AddStyleAttribute( HtmlTextWriterStyle.VerticalAlign, "top" );
			if ( !DesignMode )
			{
				// IE gets an HTC behaviour loaded from the assembly's embedded web resource; other
				// browsers get the namespace and data-binding attributes instead.
				if ( IsIE ) 
					writer.AddAttribute( "behaviour", "url(" + Page.ClientScript.GetWebResourceUrl( typeof(TOLAPGrid), "SydeMex.CyriTia.Web.Grid.GridScripts.htc" ) + ")" ) ;
				else
				{
					writer.AddAttribute( "xmlns", "urn:schemas-microsoft-com:datatype" );
					writer.AddAttribute( "data-binding", "cubedataisland" );
				}
			}
			writer.AddAttribute( HtmlTextWriterAttribute.Width, "100%" );
			// Only non-IE output carries the fixed row count and the _mtable id on the outer
			// table.
			if ( !IsIE )
			{	
				writer.AddAttribute( "fixedrows", FCellSet.FixedRows.ToString() );
				writer.AddAttribute( HtmlTextWriterAttribute.Id, UniqueID + "_mtable" );
			}
			writer.RenderBeginTag( HtmlTextWriterTag.Table );

			// The empty colgroup carries the fixed column count and the _ctahead id; it has no col
			// children.
			writer.AddAttribute( "fixedcols", FCellSet.FixedColumns.ToString() );
			writer.AddAttribute( HtmlTextWriterAttribute.Id, UniqueID + "_ctahead" );
			writer.RenderBeginTag( HtmlTextWriterTag.Colgroup );
			writer.RenderEndTag();

			// Image URLs are resolved once before the loop and reused for every cell; IE6 gets GIF
			// funnels and other browsers get PNG.
			string filterImage = ImageUrl( IsIE6 ? "BlueFunnel.gif" : "BlueFunnel.png" );
			string noFilterImage = ImageUrl( IsIE6 ? "GrayFunnel.gif" : "GrayFunnel.png" );
			string expandImage = ImageUrl( "irArrowRight7.gif" );
			string collapseImage = ImageUrl( "Switch.gif" );
			string nextImage = ImageUrl( "Remove.gif" );
			string prevImage = ImageUrl( "treeview_sc.gif" );

			// In IE the fixed header rows go into a thead, which is closed when the loop reaches
			// the first non-fixed row.
			if ( IsIE ) 
			{
				writer.AddAttribute( HtmlTextWriterAttribute.Id, UniqueID + "_thead" );
				writer.RenderBeginTag( HtmlTextWriterTag.Thead );
			}
			// One flag per column, flipped each time a cell starts in that column, picks between a
			// style and its Alternate. The array is recreated at the first non-fixed row, so body
			// striping restarts there. Example: three consecutive body cells in column 4 get true,
			// false, true, giving DataCellStyle, DataCellStyleAlternate, DataCellStyle.
			bool[] overColors = new bool[CellSet.ColumnCount];
			for ( int i = 0; i < CellSet.RowCount; i++ ) 
			{
				// The header-to-body switch happens here, before the visibility check, so it still
				// occurs when row FFixedRows itself is hidden.
				if ( i == FCellSet.FFixedRows )
				{
					if ( IsIE )
					{
						writer.RenderEndTag();
					}
					overColors = new bool[CellSet.ColumnCount];
				}

				// Hidden rows and columns are skipped entirely and do not flip overColors.
				if ( !CellSet.IsRowVisible( i ) )
					continue;

				writer.RenderBeginTag( HtmlTextWriterTag.Tr );

				for ( int c = 0; c < CellSet.ColumnCount; c++ ) 
				{
					if ( !CellSet.IsColumnVisible( c ) )
						continue;

					ICell cell = CellSet.Cells( c, i );
					// Member cells are deduplicated through their node's Rendered flag, which this
					// method sets and does not clear, so only the first grid position reached for
					// a node writes a td. Any other cell is written only at its top-left position
					// (StartColumn, StartRow); the other positions it spans are covered by colspan
					// and rowspan.
					if ( cell is T_MemberCell )
					{
						if ( ( cell as T_MemberCell ).FNode.Rendered )
							continue;
						( cell as T_MemberCell ).FNode.Rendered = true;
					} 
					else if ( cell.StartColumn != c || cell.StartRow != i )
						continue;

					// The flag is toggled before the style is chosen, so the first cell in a
					// column takes the non-Alternate style.
					overColors[c] = !overColors[c];
					
					// Styles are layered onto a fresh style through CopyFrom; for data cells, the
					// per-cell font and colour overrides below are applied after the base style.
					TableItemStyle ts = new TableItemStyle2();

					if ( cell is ILevelCell )
						ts.CopyFrom( LevelCellStyle );

					if ( cell is IMemberCell )
					{
						IMemberCell mc = ( IMemberCell )cell;
						// Row-area totals use one fixed style, while totals in other areas
						// alternate between the vertical total style and its Alternate. Pager,
						// group and ordinary members are checked after totals, so a pager that is
						// also a total takes the total style.
						if ( mc.IsTotal )
						{
							if ( mc.Area == TLayoutArea.laRow )
								ts.CopyFrom( MemberTotalCellStyle );
							else if ( overColors[c] )
								ts.CopyFrom( MemberVerticalTotalCellStyle );
							else
								ts.CopyFrom( MemberVerticalTotalCellStyleAlternate );
						}
						else if ( mc.IsPager ) 
						{
							if ( overColors[c] )
								ts.CopyFrom( MemberCellStyle );
							else
								ts.CopyFrom( MemberCellStyleAlternate );
						}
						else if ( mc.Member != null && mc.Member.MemberType == TMemberType.mtGroup )
							ts.CopyFrom( MemberGroupCellStyle );						
						else if ( overColors[c] )	
							ts.CopyFrom( MemberCellStyle );
						else
							ts.CopyFrom( MemberCellStyleAlternate );
					}

					if ( cell is IDataCell ) 
					{
						IDataCell dc = ( IDataCell )cell;
						// A cell that totals in both directions gets the grand total style.
						// Vertical-only totals alternate, horizontal-only totals use
						// DataTotalCellStyle, and non-totals alternate.
						if ( dc.IsTotal )
						{
							if ( dc.IsTotalVertical )
							{
								if ( dc.IsTotalHorizontal )
									ts.CopyFrom( DataGrandTotalCellStyle );
								else if ( overColors[c] )
									ts.CopyFrom( DataVerticalTotalCellStyle );
								else
									ts.CopyFrom( DataVerticalTotalCellStyleAlternate );
							}
							else
								ts.CopyFrom( DataTotalCellStyle );
						}
						else
						{
							if ( overColors[c] )
								ts.CopyFrom( DataCellStyle );
							else
								ts.CopyFrom( DataCellStyleAlternate );
						}
						// Per-cell formatting overrides the base style: font name and size only
						// when set, and colours only when not Color.Empty. Font style bits only
						// switch flags on. Example: Bold|Italic sets Bold and Italic and leaves
						// Underline and Strikeout as the base style had them.
						if ( !string.IsNullOrEmpty( dc.FontFamily ) )
							ts.Font.Name = dc.FontFamily;
						if ( dc.FontSize != null ) 
							ts.Font.Size = new FontUnit( ( double )dc.FontSize);
						if ( dc.FontStyle != null ) 
						{
							if ( ( dc.FontStyle & FontStyle.Bold ) == FontStyle.Bold ) 
								ts.Font.Bold = true;
							if ( ( dc.FontStyle & FontStyle.Italic ) == FontStyle.Italic) 
								ts.Font.Italic = true;
							if ( ( dc.FontStyle & FontStyle.Underline ) == FontStyle.Underline) 
								ts.Font.Underline = true;
							if ( ( dc.FontStyle & FontStyle.Strikeout ) == FontStyle.Strikeout) 
								ts.Font.Strikeout = true;
						}
						if ( dc.ForeColor != Color.Empty )
							ts.ForeColor = dc.ForeColor;
						if ( dc.BackColor != Color.Empty )
							ts.BackColor = dc.BackColor;
					}
				
					// Error cells use the plain data style regardless of position.
					if ( cell is T_ErrorCell )
						ts.CopyFrom( DataCellStyle );

					// Spans are written only above 1, since 1 is the HTML default.
					if ( cell.ColSpan > 1 )
						writer.AddAttribute( HtmlTextWriterAttribute.Colspan, cell.ColSpan.ToString() );
					if ( cell.RowSpan > 1 )
						writer.AddAttribute( HtmlTextWriterAttribute.Rowspan, cell.RowSpan.ToString() );
					// e stays null unless the event fires; later output uses e.Text and e.Tooltip
					// when e is set and cell.Value otherwise.
					RenderCellEventArgs e = null;
					
					// The event is raised for cells more than two columns right of, or more than
					// two rows below, the fixed-area edge, or where c <= FFixedColumns and i <=
					// FFixedRows. Example with FFixedColumns 2 and FFixedRows 1: (c 5, i 2) fires
					// since 5-2=3 > 2; (c 1, i 0) fires from the second test; (c 3, i 2) does not,
					// since 1 and 1 are not above 2 and c exceeds 2.
					if ( ( c - CellSet.FFixedColumns > 2 || i - CellSet.FFixedRows > 2 ) || ( c <= CellSet.FFixedColumns && i <= CellSet.FFixedRows ) )
					{
						if ( fRenderCell != null )
						{
							e = new RenderCellEventArgs(cell, ts );
							fRenderCell( this, e);
						}
					}
					// Handlers may have changed ts, so its attributes are added only after the
					// event.
					ts.AddAttributesToRender( writer );

					if ( !DesignMode )
					{
						// svpos is the cell's flat index, row times ColumnCount plus column; with
						// 10 columns, row 2 column 3 gives 23. The same index is passed to
						// WritePagerText for pager cells.
						writer.AddAttribute( "svpos", ( FCellSet.ColumnCount * i + c ).ToString() );
						
						if ( cell is IMemberCell ) 
						{
							IMemberCell mc = ( IMemberCell )cell;
							// Only leaf column headers (no children, not pagers) in standard mode
							// are clickable; the click sends the client-side cellIndex and the
							// server column c.
							if ( ( mc.Area == TLayoutArea.laColumn ) && ( mc.ChildrenCount == 0 ) && !mc.IsPager && fMode == OLAPGridMode.gmStandard )
							{
								writer.AddAttribute( HtmlTextWriterAttribute.Onclick, "OLAPGridCallback(this.cellIndex," + c.ToString() + ")" );
								writer.AddStyleAttribute( HtmlTextWriterStyle.Cursor, "pointer" );
							}
						}
						// a commented cell shows its comment as its tooltip, and a red corner as its mark
						string comment = cell is IDataCell ? ( ( IDataCell )cell ).Comment : cell is IMemberCell ? ( ( IMemberCell )cell ).Comment : "";
						if ( !string.IsNullOrEmpty( comment ) )
						{
							writer.AddAttribute( HtmlTextWriterAttribute.Title, comment );
							writer.AddStyleAttribute( "background", "linear-gradient(225deg, red 6px, transparent 6px)" );
						}
					}
							

					writer.RenderBeginTag( HtmlTextWriterTag.Td );

//-------------------Start of closing Image with Level name

					if ( cell is ILevelCell )
					{
						ILevelCell lc = cell as ILevelCell;
						// A measures level shows only its caption; other levels get a nested
						// one-row table holding the caption and a funnel image.
						if ( lc.Level.LevelType == THierarchyDataType.htMeasures )
							writer.Write( e == null ? cell.Value : e.Text );
						else
						{
							writer.AddAttribute( HtmlTextWriterAttribute.Border, "0" );
							writer.AddAttribute( HtmlTextWriterAttribute.Cellpadding, "0" );
							writer.AddAttribute( HtmlTextWriterAttribute.Cellspacing, "0" );
							writer.RenderBeginTag( HtmlTextWriterTag.Table );
							writer.RenderBeginTag( HtmlTextWriterTag.Tr );
							writer.AddAttribute( HtmlTextWriterAttribute.Width, "100%" );
							writer.RenderBeginTag( HtmlTextWriterTag.Td );
							writer.Write( e == null ? cell.Value : e.Text );
							writer.RenderEndTag();
							writer.RenderBeginTag( HtmlTextWriterTag.Td );

							writer.AddAttribute( HtmlTextWriterAttribute.Width, "16" );
							writer.AddAttribute( HtmlTextWriterAttribute.Height, "14" );
							// The funnel is blue when the hierarchy has a member filter or a level
							// filter, and gray otherwise.
							string src = lc.Level.FHierarchy.Filtered || lc.Level.FHierarchy.FilteredByLevelFilters ? filterImage : noFilterImage;
							writer.AddAttribute( HtmlTextWriterAttribute.Src, src );
							// The funnel is clickable only when the hierarchy allows both
							// filtering and the hierarchy editor. IE sends code 300 and other
							// browsers code 1300, each with the hierarchy's unique name.
							if ( lc.Level.FHierarchy.AllowFilter && lc.Level.FHierarchy.AllowHierarchyEditor ) 
							{
								if ( IsIE )
									writer.AddAttribute( HtmlTextWriterAttribute.Onclick, "OLAPGridCallback(300, '" + lc.Level.FHierarchy.UniqueName + "')" );
								else
								{
									writer.AddAttribute( HtmlTextWriterAttribute.Onclick, "OLAPGridCallback(1300,'" + lc.Level.FHierarchy.UniqueName + "')" );
									writer.AddStyleAttribute( HtmlTextWriterStyle.MarginRight, "3px" );
								}
								writer.AddStyleAttribute( HtmlTextWriterStyle.Cursor, "pointer" );
								if ( !IsIE )
									writer.AddAttribute( HtmlTextWriterAttribute.Src, "javascript:void(0)" );
								writer.AddAttribute( HtmlTextWriterAttribute.Alt, RadarUtils.GetResStr( "LevelPage_FilterLevel_Filt1", fPreferredLang ) );
							}
							writer.RenderBeginTag( HtmlTextWriterTag.Img );
							// Closes, in order, the img, the image td, the row and the nested
							// table.
							writer.RenderEndTag();
							writer.RenderEndTag();
							writer.RenderEndTag();
							writer.RenderEndTag();
					}
				
					}
//-------------------End of closing Image with Level name
//-------------------Start of closing Image for member expanding//collapsing

					if ( cell is IMemberCell )
					{
						IMemberCell mc = cell as IMemberCell;
						TPossibleDrillActions pda = mc.PossibleDrillActions;
						// Non-pager members with an indent are pushed right by 18 px per level
						// inside a div, so Indent 3 gives margin-left 54px. The div is closed
						// after the member table.
						if ( !mc.IsPager && mc.Indent > 0 ) 
						{
							writer.AddStyleAttribute( HtmlTextWriterStyle.MarginLeft, ( mc.Indent * 18 ).ToString() + "px" );
							writer.RenderBeginTag( HtmlTextWriterTag.Div );
						}
						writer.AddAttribute( HtmlTextWriterAttribute.Border, "0" );
						writer.AddAttribute( HtmlTextWriterAttribute.Cellpadding, "0" );
						writer.AddAttribute( HtmlTextWriterAttribute.Cellspacing, "0" );
						writer.RenderBeginTag( HtmlTextWriterTag.Table );
						writer.RenderBeginTag( HtmlTextWriterTag.Tr );
						// In the row area all icons share one td (full width in standard mode),
						// closed after the measure icon; in other areas each icon gets its own td.
						if ( mc.Area == TLayoutArea.laRow )
						{
							if ( fMode == OLAPGridMode.gmStandard )
								writer.AddStyleAttribute( HtmlTextWriterStyle.Width, "100%" );
							writer.RenderBeginTag( HtmlTextWriterTag.Td );
						}
						// Drill icons appear only when AllowDrilling is set. Each flag in
						// PossibleDrillActions adds one icon, so several can show together. Click
						// codes are 2300 for parent-child expand, 3300 for collapsed, 4300 for
						// next level and 5300 for next hierarchy, each sent with the member's
						// unique name; the IE and non-IE strings differ only in spacing.
						if ( AllowDrilling )
						{
							if ( ( pda & TPossibleDrillActions.esParentChild ) == TPossibleDrillActions.esParentChild ) 
							{
								if ( mc.Area != TLayoutArea.laRow )
									writer.RenderBeginTag( HtmlTextWriterTag.Td );
								writer.AddAttribute( HtmlTextWriterAttribute.Width, "16" );
								writer.AddAttribute( HtmlTextWriterAttribute.Height, "16" );
								writer.AddAttribute( HtmlTextWriterAttribute.Src, expandImage );
								writer.AddStyleAttribute( HtmlTextWriterStyle.Cursor, "pointer" );
								if ( IsIE )
									writer.AddAttribute( HtmlTextWriterAttribute.Onclick, "OLAPGridCallback(2300, '" + mc.UniqueName + "' )" );
								else
									writer.AddAttribute( HtmlTextWriterAttribute.Onclick, "OLAPGridCallback(2300,'" + mc.UniqueName + "')" );
								writer.RenderBeginTag( HtmlTextWriterTag.Img );
								writer.RenderEndTag();
								if ( mc.Area != TLayoutArea.laRow )
									writer.RenderEndTag();
							}
							if ( ( pda & TPossibleDrillActions.esCollapsed ) == TPossibleDrillActions.esCollapsed ) 
							{
								if ( mc.Area != TLayoutArea.laRow )
									writer.RenderBeginTag( HtmlTextWriterTag.Td );
								writer.AddAttribute( HtmlTextWriterAttribute.Width, "16" );
								writer.AddAttribute( HtmlTextWriterAttribute.Height, "16" );
								writer.AddAttribute( HtmlTextWriterAttribute.Src, collapseImage );
								writer.AddStyleAttribute( HtmlTextWriterStyle.Cursor, "pointer" );
								if ( IsIE )
									writer.AddAttribute( HtmlTextWriterAttribute.Onclick, "OLAPGridCallback(3300, '" + mc.UniqueName + "' )" );
								else
									writer.AddAttribute( HtmlTextWriterAttribute.Onclick, "OLAPGridCallback(3300,'" + mc.UniqueName + "')" );
								writer.RenderBeginTag( HtmlTextWriterTag.Img );
								writer.RenderEndTag();
								if ( mc.Area != TLayoutArea.laRow )
									writer.RenderEndTag();
							}
							if ( ( pda & TPossibleDrillActions.esNextLevel ) == TPossibleDrillActions.esNextLevel ) 
							{
								if ( mc.Area != TLayoutArea.laRow )
									writer.RenderBeginTag( HtmlTextWriterTag.Td );
								writer.AddAttribute( HtmlTextWriterAttribute.Width, "16" );
								writer.AddAttribute( HtmlTextWriterAttribute.Height, "16" );
								writer.AddAttribute( HtmlTextWriterAttribute.Src, nextImage );
								writer.AddStyleAttribute( HtmlTextWriterStyle.Cursor, "pointer" );
								if ( IsIE )
									writer.AddAttribute( HtmlTextWriterAttribute.Onclick, "OLAPGridCallback(4300, '" + mc.UniqueName + "' )" );
								else
									writer.AddAttribute( HtmlTextWriterAttribute.Onclick, "OLAPGridCallback(4300,'" + mc.UniqueName + "')" );
								writer.RenderBeginTag( HtmlTextWriterTag.Img );
								writer.RenderEndTag();
								if ( mc.Area != TLayoutArea.laRow )
									writer.RenderEndTag();
							}
							if ( ( pda & TPossibleDrillActions.esNextHierarchy ) == TPossibleDrillActions.esNextHierarchy )
							{
								if ( mc.Area != TLayoutArea.laRow )
									writer.RenderBeginTag( HtmlTextWriterTag.Td );
								writer.AddAttribute( HtmlTextWriterAttribute.Width, "16" );
								writer.AddAttribute( HtmlTextWriterAttribute.Height, "16" );
								writer.AddAttribute( HtmlTextWriterAttribute.Src, prevImage );
								writer.AddStyleAttribute( HtmlTextWriterStyle.Cursor, "pointer" );
								if ( IsIE )
									writer.AddAttribute( HtmlTextWriterAttribute.Onclick, "OLAPGridCallback(5300, '" + mc.UniqueName + "' )" );
								else
									writer.AddAttribute( HtmlTextWriterAttribute.Onclick, "OLAPGridCallback(5300,'" + mc.UniqueName + "')" );
								writer.RenderBeginTag( HtmlTextWriterTag.Img );
								writer.RenderEndTag();
								if ( mc.Area != TLayoutArea.laRow )
									writer.RenderEndTag();
							}
						}

						// Measure members get an icon chosen by whether the matching measure in
						// Measures is a KPI.
						if ( mc.Member != null && mc.Member.MemberType == TMemberType.mtMeasure )
						{
							if ( mc.Area != TLayoutArea.laRow )
								writer.RenderBeginTag( HtmlTextWriterTag.Td );
							TMeasure meas = Measures[mc.Member.UniqueName];
							string prefix = meas.IsKPI ? "KPI" : "Measure";
							writer.AddAttribute( HtmlTextWriterAttribute.Src, ImageUrl( prefix + "Image.png" ) );
							writer.AddAttribute( HtmlTextWriterAttribute.Width, "16" );
							writer.AddAttribute( HtmlTextWriterAttribute.Height, "16" );
							writer.RenderBeginTag( HtmlTextWriterTag.Img );
							writer.RenderEndTag();
							if ( mc.Area != TLayoutArea.laRow )
								writer.RenderEndTag();
						}
						// Ends the shared row-area td opened above.
						if ( mc.Area == TLayoutArea.laRow )
							writer.RenderEndTag();

//-------------------End of closing Image for member expanding//collapsing

//-------------------Start of closing Image with Member name

						if ( !ts.Wrap )
							writer.AddAttribute( HtmlTextWriterAttribute.Nowrap, "" );
						// The name td gets nowrap when the style disables wrapping, because that
						// attribute is added just before this td opens.
						writer.RenderBeginTag( HtmlTextWriterTag.Td );

						// Pager cells write their own text using the svpos index. Other members
						// write the event text or their value, wrapped in a titled span when the
						// event set a tooltip, or else when the cell has a description.
						if ( mc.IsPager )
							WritePagerText( writer, mc, ( FCellSet.ColumnCount * i + c ).ToString() );
						else
						{
							string value = e == null ? cell.Value : e.Text;
							if ( e != null && !string.IsNullOrEmpty( e.Tooltip ) ) 
							{
								writer.AddAttribute( HtmlTextWriterAttribute.Title, e.Tooltip );
								writer.RenderBeginTag( HtmlTextWriterTag.Span );
								writer.Write( value );
								writer.RenderEndTag();
							} 
							else if ( !string.IsNullOrEmpty( cell.Description ) ) 
							{
								writer.AddAttribute( HtmlTextWriterAttribute.Title, cell.Description );
								writer.RenderBeginTag( HtmlTextWriterTag.Span );
								writer.Write( value );
								writer.RenderEndTag();
							}
							else
								writer.Write( value );
						}

//-------------------End of closing Image with Member name
//-------------------Start of sorting image in member cell 
						
						if ( mc.Area == TLayoutArea.laColumn && mc.ChildrenCount == 0 && FCellSet.FValueSortedColumn == c )
						{
							// A right-aligned arrow marks the leaf column header of the column the
							// values are sorted by: up for ascending, down otherwise. The arrow
							// images come from the TreeView control's embedded resources.
							writer.AddStyleAttribute( HtmlTextWriterStyle.TextAlign, "right" );

							writer.RenderBeginTag( HtmlTextWriterTag.Div );
							string name = FCellSet.FValueSortingDirection == TValueSortingDirection.sdAscending ? "TreeLineUp.gif" : "TreeLineDown.gif";
							
							writer.AddAttribute( HtmlTextWriterAttribute.Width, "16" );
							writer.AddAttribute( HtmlTextWriterAttribute.Height, "16" );
							writer.AddAttribute( HtmlTextWriterAttribute.Src, ResolveUrl( Page.ClientScript.GetWebResourceUrl( typeof( System.Web.UI.WebControls.TreeView ), name ) ) );
							writer.RenderBeginTag( HtmlTextWriterTag.Img );
							
							// Ends the img, then the div.
							writer.RenderEndTag();
							writer.RenderEndTag();
						}

//-------------------End of sorting image in member cell 
						writer.RenderEndTag();
						// With the line before it, these close the name td, the member row and the
						// member table; the indent div, if opened, closes last.
						writer.RenderEndTag();
						writer.RenderEndTag();
						if ( !mc.IsPager && mc.Indent > 0 ) 
						{
							writer.RenderEndTag();
						}
					}

//-------------------Start of output of data cell

					if ( cell is IDataCell || cell is T_ErrorCell ) 
					{
						// Data cells may show a KPI status image instead of text; error cells only
						// show text.
						if ( cell is IDataCell )
						{
							IDataCell dc = cell as IDataCell;
							ICubeAddress ca = dc.Address;
							// A KPI image replaces the text only for a KPI measure shown in status
							// mode, with a non-negative image index and numeric data.
							if ( ca != null && ca.Measure != null && ca.Measure.IsKPI && ca.MeasureMode.Mode == TMeasureShowModeType.smKPIStatus && ca.Measure.CubeMeasure.KPIStatusImageIndex >= 0 && RadarUtils.IsNumeric( dc.Data ) )
							{
								double v = Convert.ToDouble( dc.Data );
								int imageIndex = ca.Measure.CubeMeasure.KPIStatusImageIndex;
								string src = "";
								// Indexes 0, 1, 4, 5, 6 and 7 use three states split at -0.33 and
								// 0.33, with both bounds counting as Across. For example, 0.5
								// gives Up and 0.33 gives Across.
								if ( imageIndex == 0 )
								{
									if ( v < -0.33 )
										src = "KPI1Image_Down.png";
									else if ( v > 0.33 )
										src = "KPI1Image_Up.png";
									else
										src = "KPI1Image_Across.png";
								} 
								if ( imageIndex == 1 )
								{
									if ( v < -0.33 )
										src = "KPI2Image_Down.png";
									else if ( v > 0.33 )
										src = "KPI2Image_Up.png";
									else
										src = "KPI2Image_Across.png";
								} 
								// Indexes 2 and 3 use five states with bounds -0.6, -0.2, 0.2 and
								// 0.6, and each bound falls into the higher state. For example,
								// -0.2 gives Across and 0.4 gives Up1.
								if ( imageIndex == 2 )
								{
									if ( v < -0.6 )
										src = "KPI3Image_Down2.png";
									else if ( v < -0.2 )
										src = "KPI3Image_Down1.png";
									else if ( v < 0.2 )
										src = "KPI3Image_Across.png";
									else if ( v < 0.6 )
										src = "KPI3Image_Up1.png";
									else
										src = "KPI3Image_Up2.png";
								} 
								if ( imageIndex == 3 )
								{
									if ( v < -0.6 )
										src = "KPI4Image_Down2.gif";
									else if ( v < -0.2 )
										src = "KPI4Image_Down1.gif";
									else if ( v < 0.2 )
										src = "KPI4Image_Across.gif";
									else if ( v < 0.6 )
										src = "KPI4Image_Up1.gif";
									else
										src = "KPI4Image_Up2.gif";
								} 
								if ( imageIndex == 4  )
								{
									if ( v < -0.33 )
										src = "KPI5Image_Down.gif";
									else if ( v > 0.33 )
										src = "KPI5Image_Up.gif";
									else
										src = "KPI5Image_Across.gif";
								} 
								if ( imageIndex == 5 )
								{
									if ( v < -0.33 )
										src = "KPI6Image_Down.gif";
									else if ( v > 0.33 )
										src = "KPI6Image_Up.gif";
									else
										src = "KPI6Image_Across.gif";
								} 
								if ( imageIndex == 6 )
								{
									if ( v < -0.33 )
										src = "KPI7Image_Down.gif";
									else if ( v > 0.33 )
										src = "KPI7Image_Up.gif";
									else
										src = "KPI7Image_Across.gif";
								} 
								if ( imageIndex == 7 )
								{
									if ( v < -0.33 )
										src = "KPI8Image_Down.gif";
									else if ( v > 0.33 )
										src = "KPI8Image_Up.gif";
									else
										src = "KPI8Image_Across.gif";
								} 
								writer.AddAttribute( HtmlTextWriterAttribute.Src, ImageUrl( src ) );
								// The alt text is the value with up to four decimals and no
								// leading zero, so 0.123456 gives ".1235" and 0 gives an empty
								// string.
								writer.AddAttribute( HtmlTextWriterAttribute.Alt, v.ToString("#.####") );
								writer.RenderBeginTag( HtmlTextWriterTag.Img );
								writer.RenderEndTag();
							}
							else
							{
								// Non-KPI data falls back to text, titled by the event tooltip or
								// else by the cell description.
								string value = e == null ? cell.Value : e.Text;
								if ( e != null && !string.IsNullOrEmpty( e.Tooltip ) ) 
								{
									writer.AddAttribute( HtmlTextWriterAttribute.Title, e.Tooltip );
									writer.RenderBeginTag( HtmlTextWriterTag.Span );
									writer.Write( value );
									writer.RenderEndTag();
								} 
								else if ( !string.IsNullOrEmpty( cell.Description ) ) 
								{
									writer.AddAttribute( HtmlTextWriterAttribute.Title, cell.Description );
									writer.RenderBeginTag( HtmlTextWriterTag.Span );
									writer.Write( value );
									writer.RenderEndTag();
								}
								else
									writer.Write( value );
							}
						}
						else
						{
							// Error cells take a title only from the event tooltip, not from
							// Description.
							string value = e == null ? cell.Value : e.Text;
							if ( e != null && !string.IsNullOrEmpty( e.Tooltip ) ) 
							{
								writer.AddAttribute( HtmlTextWriterAttribute.Title, e.Tooltip );
								writer.RenderBeginTag( HtmlTextWriterTag.Span );
								writer.Write( value );
								writer.RenderEndTag();
							} 
							else
								writer.Write( value );
						}
					}

//-------------------End of output of data cell

					writer.RenderEndTag();
				}
				// Ends the row's tr.
				writer.RenderEndTag();
			}

			// When every row is fixed, the loop never reaches the header-to-body switch, so the IE
			// thead is closed here instead.
			if ( FCellSet.RowCount == FCellSet.FFixedRows && IsIE )
				writer.RenderEndTag();

			// Ends the outer table.
			writer.RenderEndTag();
		}

	}
}
