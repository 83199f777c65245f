/*
 * Serializes the grid's paged cell set into one SpreadsheetML (Excel 2003 XML) worksheet and
 * writes it to a stream, a file or a new MemoryStream. All the export entry points lead to
 * ExportToXMLSpreadsheet. It builds the whole XmlDocument in memory: a Styles block with the named
 * base styles, then one Row per paged row and one Cell per merged-cell origin. Each cell's look
 * comes from GetFromEvent, which lets OLAPExport.ExportCell adjust text, font and alignment.
 * Distinct resulting styles are deduplicated into numbered Style entries. A small image list type
 * sits alongside.
 */
using System;
using System.Collections.Generic;
using System.IO;
using SydeMex.CyriTia.Common;
using SydeMex.CyriTia.Common.Excel;
using SydeMex.CyriTia.Enums;
using System.Xml;
using System.Globalization;
using System.Drawing;

namespace SydeMex.CyriTia.Web
{
	/// <summary>
	/// Exporter into SpreadsheetML; Grid, OLAPExport, OLAPGrid, _stream and _ListStreams are
	/// inherited rather than declared here.
	/// </summary>
	internal class TExportToXML : TExportBase
	{
		public TExportToXML(TCustomOLAPGrid AGrid, TOLAPExport OE)
			: base(AGrid, OE)
		{
		}

		/// <summary>
		/// The stream is closed in the finally block whether or not the export throws, and also
		/// when the cell set is null and nothing was written, so callers cannot reuse it
		/// afterwards.
		/// </summary>
		public override void ExportTo(Stream AStream)
		{
			try
			{
				ExportToXMLSpreadsheet(AStream);
			}
			finally
			{
				AStream.Close();
			}
		}

		/// <summary>
		/// FileMode.Create creates the file or truncates an existing one; the inner ExportTo
		/// already closes the FileStream before the using block disposes it.
		/// </summary>
		public override void ExportTo(string AFileName)
		{
			using (FileStream fs = new FileStream(AFileName, FileMode.Create))
			{
				ExportTo(fs);
			}
		}

		/// <summary>
		/// Runs ExportOnReadyData on the supplied cells, then writes into a new MemoryStream that
		/// is left open and returned as the only element of a new list; after Save its Position is
		/// at the end, so a reader has to rewind it first.
		/// </summary>
		public override List<Stream> ExportTo(TCells2Dim ACells2Dim, TComposition AComposition)
		{
			_ListStreams = new List<Stream>();
			ExportOnReadyData(ACells2Dim, AComposition);
			_stream = new MemoryStream();
			ExportToXMLSpreadsheet(_stream);
			_ListStreams.Add(_stream);
			return _ListStreams;
		}

		/// <summary>
		/// An empty sheet name becomes "Cube", and with every style null only the Default style,
		/// built from a fresh ExcelStyle, is emitted.
		/// </summary>
		public void ExportToXMLSpreadsheet(Stream stream)
		{
			this.ExportToXMLSpreadsheet(stream, "", null, null, null, null, null, null);
		}

		/// <summary>
		/// A null defaultStyle is replaced by a fresh ExcelStyle; any other null style just omits
		/// its named Style entry, so cells of that kind resolve to Default.
		/// </summary>
		public void ExportToXMLSpreadsheet(Stream stream, string sheetName, ExcelStyle defaultStyle, ExcelStyle captionStyle, ExcelStyle memberStyle, ExcelStyle groupStyle, ExcelStyle totalStyle, ExcelStyle dataStyle)
		{
			// With no cell set the method returns before anything is written, leaving the stream
			// empty.
			if (Grid.CellSet == null)
				return;

			XmlDocument xd = new XmlDocument();
			XmlDeclaration decl = xd.CreateXmlDeclaration("1.0", "utf-8", string.Empty);
			xd.AppendChild(decl);

			// The root is created in the spreadsheet namespace under the ss prefix, and the xmlns
			// attributes declare the prefixes used throughout the workbook.
			XmlElement gr = xd.CreateElement("ss:Workbook", "urn:schemas-microsoft-com:office:spreadsheet");
			gr.SetAttribute("xmlns", "urn:schemas-microsoft-com:office:spreadsheet");
			gr.SetAttribute("xmlns:o", "urn:schemas-microsoft-com:office:office");
			gr.SetAttribute("xmlns:x", "urn:schemas-microsoft-com:office:excel");
			gr.SetAttribute("xmlns:ss", "urn:schemas-microsoft-com:office:spreadsheet");
			gr.SetAttribute("xmlns:html", "http://www.w3.org/TR/REC-html40");
			xd.AppendChild(gr);

			//Styles:
			XmlElement xs = xd.CreateElement("ss:Styles", "urn:schemas-microsoft-com:office:spreadsheet");
			gr.AppendChild(xs);

			if (defaultStyle == null)
				defaultStyle = new ExcelStyle();

			// The Default style is always written first; cells without a StyleID and styles
			// without a Parent resolve against it.
			XmlElement st = xd.CreateElement("ss:Style", "urn:schemas-microsoft-com:office:spreadsheet");
			xs.AppendChild(st);
			st.SetAttribute("ID", "urn:schemas-microsoft-com:office:spreadsheet", "Default");
			defaultStyle.FillXMLAttribute(st, xd);

			if (captionStyle != null)
			{
				st = xd.CreateElement("ss:Style", "urn:schemas-microsoft-com:office:spreadsheet");
				xs.AppendChild(st);
				st.SetAttribute("ID", "urn:schemas-microsoft-com:office:spreadsheet", "Caption");
				captionStyle.FillXMLAttribute(st, xd);
			}
			if (memberStyle != null)
			{
				st = xd.CreateElement("ss:Style", "urn:schemas-microsoft-com:office:spreadsheet");
				xs.AppendChild(st);
				st.SetAttribute("ID", "urn:schemas-microsoft-com:office:spreadsheet", "Member");
				memberStyle.FillXMLAttribute(st, xd);
			}
			if (groupStyle != null)
			{
				st = xd.CreateElement("ss:Style", "urn:schemas-microsoft-com:office:spreadsheet");
				xs.AppendChild(st);
				st.SetAttribute("ID", "urn:schemas-microsoft-com:office:spreadsheet", "Group");
				// Group and Total get Member as Parent only when a Member style exists, so
				// anything they leave unset comes from Member.
				if (memberStyle != null)
					st.SetAttribute("Parent", "urn:schemas-microsoft-com:office:spreadsheet", "Member");
				groupStyle.FillXMLAttribute(st, xd);
			}
			if (totalStyle != null)
			{
				st = xd.CreateElement("ss:Style", "urn:schemas-microsoft-com:office:spreadsheet");
				xs.AppendChild(st);
				st.SetAttribute("ID", "urn:schemas-microsoft-com:office:spreadsheet", "Total");
				if (memberStyle != null)
					st.SetAttribute("Parent", "urn:schemas-microsoft-com:office:spreadsheet", "Member");
				totalStyle.FillXMLAttribute(st, xd);
			}
			if (dataStyle != null)
			{
				st = xd.CreateElement("ss:Style", "urn:schemas-microsoft-com:office:spreadsheet");
				xs.AppendChild(st);
				st.SetAttribute("ID", "urn:schemas-microsoft-com:office:spreadsheet", "Data");
				dataStyle.FillXMLAttribute(st, xd);
			}

			XmlElement ws = xd.CreateElement("ss:Worksheet", "urn:schemas-microsoft-com:office:spreadsheet");
			gr.AppendChild(ws);
			ws.SetAttribute("Name", "urn:schemas-microsoft-com:office:spreadsheet", string.IsNullOrEmpty(sheetName) ? "Cube" : sheetName);

			XmlElement tb = xd.CreateElement("ss:Table", "urn:schemas-microsoft-com:office:spreadsheet");
			ws.AppendChild(tb);
			// The expanded counts give the full paged size, including positions covered by merges
			// that get no Cell element of their own.
			tb.SetAttribute("ExpandedColumnCount", "urn:schemas-microsoft-com:office:spreadsheet", Grid.CellSet.PagedColumnCount.ToString());
			tb.SetAttribute("ExpandedRowCount", "urn:schemas-microsoft-com:office:spreadsheet", Grid.CellSet.PagedRowCount.ToString());

			// One Column per paged column with a 1-based Index, e.g. 4 paged columns give Index 1
			// to 4.
			for (int i = 1; i <= Grid.CellSet.PagedColumnCount; i++)
			{
				XmlElement cl = xd.CreateElement("ss:Column", "urn:schemas-microsoft-com:office:spreadsheet");
				tb.AppendChild(cl);
				cl.SetAttribute("Index", "urn:schemas-microsoft-com:office:spreadsheet", i.ToString());
			}

			// defES is an untouched ExcelStyle used as the baseline: cells whose final style
			// equals it get no custom style. The six lists cache custom styles already written,
			// one per prefix: l_1 Default, l_2 Caption, l_3 Member, l_4 Group, l_5 Total, l_6 the
			// data prefix. A style's position in its list is the number appended to its ID.
			ExcelStyle defES = new ExcelStyle();
			List<ExcelStyle> l_1 = new List<ExcelStyle>();
			List<ExcelStyle> l_2 = new List<ExcelStyle>();
			List<ExcelStyle> l_3 = new List<ExcelStyle>();
			List<ExcelStyle> l_4 = new List<ExcelStyle>();
			List<ExcelStyle> l_5 = new List<ExcelStyle>();
			List<ExcelStyle> l_6 = new List<ExcelStyle>();
			for (int r = 0; r < Grid.CellSet.PagedRowCount; r++)
			{
				XmlElement rw = xd.CreateElement("ss:Row", "urn:schemas-microsoft-com:office:spreadsheet");
				tb.AppendChild(rw);
				for (int ce = 0; ce < Grid.CellSet.PagedColumnCount; ce++)
				{
					// A merged cell is reported at every position it covers, so only its top-left
					// origin emits a Cell; e.g. a 2x2 cell starting at column 1, row 0 is written
					// once at ce 1, r 0 and skipped at the other three positions.
					ICell cell = OLAPExport.ICells[ce, r];
					if (cell.PagedStartColumn == ce && cell.PagedStartRow == r)
					{
						XmlElement c = xd.CreateElement("ss:Cell", "urn:schemas-microsoft-com:office:spreadsheet");
						ExportToExcelArgs e = null;
						// Event args are built only when an ExportCell handler is present or the
						// cell is a data cell; other cells skip styling and just get their base
						// StyleID below.
						if (OLAPExport.PresentEventExportCell || cell.CellType == TCellType.Data)
						{
							// Only a data cell whose Data passes RadarUtils.IsNumeric is typed
							// Number; all other cells are String.
							string cellType = "String";
							if (cell.CellType == TCellType.Data)
							{
								IDataCell ic = cell as IDataCell;
								if (RadarUtils.IsNumeric(ic.Data))
									cellType = "Number";
							}
							// The starting style is chosen by cell kind, using each style only if
							// supplied; later checks win, so a member that is both group and total
							// gets totalStyle.
							ExcelStyle style = defaultStyle;
							if (dataStyle != null && cell.CellType == TCellType.Data)
								style = dataStyle;
							if (captionStyle != null && cell.CellType == TCellType.Caption)
								style = captionStyle;
							if (cell.CellType == TCellType.Member)
							{
								IMemberCell mc = cell as IMemberCell;
								if (memberStyle != null)
									style = memberStyle;
								if (mc.IsGroup && groupStyle != null)
									style = groupStyle;
								if (mc.IsTotal && totalStyle != null)
									style = totalStyle;
							}

							// e carries the cell, its spreadsheet type, the starting style and the
							// grid; its CellStyle is what gets adjusted, compared and cached
							// below.
							e = new ExportToExcelArgs(cell, cellType, style, OLAPGrid);


							if (cell.CellType == TCellType.Data)
							{
								// A data cell's measure, when set, supplies the number format.
								TMeasure meas = (cell as IDataCell).Address.Measure;
								if (meas != null)
									e.CellStyle.NumberFormat = meas.DefaultFormat;
							}

							// The handler may change text, font and alignment; its results are
							// then copied onto e.CellStyle.
							TEventExportCellArgs from_e = GetFromEvent(cell, e);

							// Near and Far map to left and right horizontally and to top and
							// bottom vertically; any other value leaves the alignment as it was.
							switch (from_e.AlignText)
							{
								case StringAlignment.Center:
									e.CellStyle.Alignment.Horizontal = XlHAlign.xlHAlignCenter;
									break;
								case StringAlignment.Far:
									e.CellStyle.Alignment.Horizontal = XlHAlign.xlHAlignRight;
									break;
								case StringAlignment.Near:
									e.CellStyle.Alignment.Horizontal = XlHAlign.xlHAlignLeft;
									break;
							}

							switch (from_e.AlingLine)
							{
								case StringAlignment.Center:
									e.CellStyle.Alignment.Vertical = XlVAlign.xlVAlignCenter;
									break;
								case StringAlignment.Far:
									e.CellStyle.Alignment.Vertical = XlVAlign.xlVAlignBottom;
									break;
								case StringAlignment.Near:
									e.CellStyle.Alignment.Vertical = XlVAlign.xlVAlignTop;
									break;
							}

							// Size, name and the bold, italic and strikeout flags are always
							// overwritten from the event font; underline is only ever turned on
							// here, never cleared.
							e.CellStyle.Font.Size = from_e.Font.Size;
							e.CellStyle.Font.FontName = from_e.Font.Name;
							e.CellStyle.Font.Bold = (from_e.Font.Style & FontStyle.Bold) == FontStyle.Bold;
							e.CellStyle.Font.Italic = (from_e.Font.Style & FontStyle.Italic) == FontStyle.Italic;
							e.CellStyle.Font.StrikeThrough = (from_e.Font.Style & FontStyle.Strikeout) == FontStyle.Strikeout;
							if ((from_e.Font.Style & FontStyle.Underline) == FontStyle.Underline)
								e.CellStyle.Font.Underline = XlUnderlineStyle.xlUnderlineStyleSingle;

							// The handler's text replaces e.Text and is what ends up in the Data
							// element.
							e.Text = from_e.Text;

							// A style that differs from the blank baseline is looked up in the
							// list for its prefix. A match reuses that ID; otherwise a new Style
							// named prefix plus list count is appended and cached. E.g. the third
							// distinct caption style, with captionStyle supplied, becomes Caption2
							// with Parent Caption.
							if (!defES.IsEqual(e.CellStyle))
							{
								if (cell.CellType == TCellType.Data)
								{
									bool find = false;
									// Data cells share the Default list when no dataStyle was
									// given, otherwise they use l_6 with a prefix read from the
									// resource string exprt_Data.
									string w = dataStyle == null ? "Default" : RadarUtils.GetResStr("exprt_Data");
									List<ExcelStyle> l = dataStyle == null ? l_1 : l_6;
									for (int i = 0; i < l.Count; i++)
									{
										if (l[i].IsEqual(e.CellStyle))
										{
											c.SetAttribute("StyleID", "urn:schemas-microsoft-com:office:spreadsheet", w + i.ToString());
											find = true;
											break;
										}
									}
									if (!find)
									{
										st = xd.CreateElement("ss:Style", "urn:schemas-microsoft-com:office:spreadsheet");
										xs.AppendChild(st);
										st.SetAttribute("ID", "urn:schemas-microsoft-com:office:spreadsheet", w + l.Count.ToString());
										// Entries in the shared Default list get no Parent;
										// entries in the other lists inherit from the base style
										// named by their prefix.
										if (l != l_1)
											st.SetAttribute("Parent", "urn:schemas-microsoft-com:office:spreadsheet", w);
										e.CellStyle.FillXMLAttribute(st, xd);
										c.SetAttribute("StyleID", "urn:schemas-microsoft-com:office:spreadsheet", w + l.Count.ToString());
										// The new ID uses the count before Add, so every cached
										// style's ID number equals its list position.
										l.Add(e.CellStyle);
									}
								}
								if (cell.CellType == TCellType.Caption)
								{
									bool find = false;
									string w = captionStyle == null ? "Default" : "Caption";
									List<ExcelStyle> l = captionStyle == null ? l_1 : l_2;
									for (int i = 0; i < l.Count; i++)
									{
										if (l[i].IsEqual(e.CellStyle))
										{
											c.SetAttribute("StyleID", "urn:schemas-microsoft-com:office:spreadsheet", w + i.ToString());
											find = true;
											break;
										}
									}
									if (!find)
									{
										st = xd.CreateElement("ss:Style", "urn:schemas-microsoft-com:office:spreadsheet");
										xs.AppendChild(st);
										st.SetAttribute("ID", "urn:schemas-microsoft-com:office:spreadsheet", w + l.Count.ToString());
										if (l != l_1)
											st.SetAttribute("Parent", "urn:schemas-microsoft-com:office:spreadsheet", w);
										e.CellStyle.FillXMLAttribute(st, xd);
										c.SetAttribute("StyleID", "urn:schemas-microsoft-com:office:spreadsheet", w + l.Count.ToString());
										l.Add(e.CellStyle);
									}
								}
								if (cell.CellType == TCellType.Member)
								{
									bool find = false;
									IMemberCell ic = cell as IMemberCell;
									string w = memberStyle == null ? "Default" : "Member";
									List<ExcelStyle> l = memberStyle == null ? l_1 : l_3;
									// Same precedence as the starting style: Group replaces
									// Member, and Total then replaces Group.
									if (ic.IsGroup && groupStyle != null)
									{
										w = "Group";
										l = l_4;
									}
									if (ic.IsTotal && totalStyle != null)
									{
										w = "Total";
										l = l_5;
									}
									for (int i = 0; i < l.Count; i++)
									{
										if (l[i].IsEqual(e.CellStyle))
										{
											c.SetAttribute("StyleID", "urn:schemas-microsoft-com:office:spreadsheet", w + i.ToString());
											find = true;
											break;
										}
									}
									if (!find)
									{
										st = xd.CreateElement("ss:Style", "urn:schemas-microsoft-com:office:spreadsheet");
										xs.AppendChild(st);
										st.SetAttribute("ID", "urn:schemas-microsoft-com:office:spreadsheet", w + l.Count.ToString());
										if (l != l_1)
											st.SetAttribute("Parent", "urn:schemas-microsoft-com:office:spreadsheet", w);
										e.CellStyle.FillXMLAttribute(st, xd);
										c.SetAttribute("StyleID", "urn:schemas-microsoft-com:office:spreadsheet", w + l.Count.ToString());
										l.Add(e.CellStyle);
									}
								}
							}
							else
							{
								// The style matches the blank baseline, so the cell just points at
								// its base style. For members Group takes precedence over Total
								// here, and with no matching supplied style no StyleID is set,
								// leaving Default.
								if (dataStyle != null && cell.CellType == TCellType.Data)
									c.SetAttribute("StyleID", "urn:schemas-microsoft-com:office:spreadsheet", "Data");
								if (captionStyle != null && cell.CellType == TCellType.Caption)
									c.SetAttribute("StyleID", "urn:schemas-microsoft-com:office:spreadsheet", "Caption");
								if (cell.CellType == TCellType.Member)
								{
									IMemberCell ic = cell as IMemberCell;
									if (ic.IsGroup && groupStyle != null)
										c.SetAttribute("StyleID", "urn:schemas-microsoft-com:office:spreadsheet", "Group");
									else if (ic.IsTotal && totalStyle != null)
										c.SetAttribute("StyleID", "urn:schemas-microsoft-com:office:spreadsheet", "Total");
									else if (memberStyle != null)
										c.SetAttribute("StyleID", "urn:schemas-microsoft-com:office:spreadsheet", "Member");
								}
							}
						}
						else
						{
							// Cells without event args get the same base-style assignment, with no
							// custom style.
							if (dataStyle != null && cell.CellType == TCellType.Data)
								c.SetAttribute("StyleID", "urn:schemas-microsoft-com:office:spreadsheet", "Data");
							if (captionStyle != null && cell.CellType == TCellType.Caption)
								c.SetAttribute("StyleID", "urn:schemas-microsoft-com:office:spreadsheet", "Caption");
							if (cell.CellType == TCellType.Member)
							{
								IMemberCell ic = cell as IMemberCell;
								if (ic.IsGroup && groupStyle != null)
									c.SetAttribute("StyleID", "urn:schemas-microsoft-com:office:spreadsheet", "Group");
								else if (ic.IsTotal && totalStyle != null)
									c.SetAttribute("StyleID", "urn:schemas-microsoft-com:office:spreadsheet", "Total");
								else if (memberStyle != null)
									c.SetAttribute("StyleID", "urn:schemas-microsoft-com:office:spreadsheet", "Member");
							}
						}

						rw.AppendChild(c);
						// MergeDown and MergeAcross count the extra cells covered, e.g. RowSpan 3
						// gives MergeDown 2 and ColSpan 1 sets nothing.
						if (cell.RowSpan > 1)
							c.SetAttribute("MergeDown", "urn:schemas-microsoft-com:office:spreadsheet", (cell.RowSpan - 1).ToString());
						if (cell.ColSpan > 1)
							c.SetAttribute("MergeAcross", "urn:schemas-microsoft-com:office:spreadsheet", (cell.ColSpan - 1).ToString());
						// Index is set explicitly because positions covered by merges produce no
						// Cell, so a cell's column cannot be inferred from its order in the row.
						c.SetAttribute("Index", "urn:schemas-microsoft-com:office:spreadsheet", (cell.PagedStartColumn + 1).ToString());
						XmlElement data = xd.CreateElement("ss:Data", "urn:schemas-microsoft-com:office:spreadsheet");
						c.AppendChild(data);
						// Without event args the cell is not a data cell, so the Data element is
						// typed String and filled from cell.Value.
						if (e == null)
						{
							string dt = null;
							if (cell.CellType != TCellType.Data)
							{
								data.SetAttribute("Type", "urn:schemas-microsoft-com:office:spreadsheet", "String");
							}
							else
							{
								IDataCell ic = cell as IDataCell;
								if (RadarUtils.IsNumeric(ic.Data))
								{
									data.SetAttribute("Type", "urn:schemas-microsoft-com:office:spreadsheet", "String");
									dt = Convert.ToDouble(ic.Data).ToString(CultureInfo.InvariantCulture.NumberFormat);
								}
								else
								{
									data.SetAttribute("Type", "urn:schemas-microsoft-com:office:spreadsheet", "String");
								}
							}
							if (dt == null)
								dt = cell.Value;
							XmlText t = xd.CreateTextNode(dt);
							data.AppendChild(t);
						}
						else
						{
							// With event args, the type (Number or String) and the
							// handler-adjusted text both come from e.
							data.SetAttribute("Type", "urn:schemas-microsoft-com:office:spreadsheet", e.CellType);
							XmlText t = xd.CreateTextNode(e.Text);
							data.AppendChild(t);
						}
					}
				}
			}

			// Nothing reaches the stream until the document is complete, so an exception while
			// building writes no partial output.
			xd.Save(stream);
		}

		/// <summary>
		/// Picks the options view for the cell kind: group, member-total or plain member view for
		/// members; total or plain data view for data cells; the caption view for captions; and the
		/// member view for anything else. A clone of it goes to OLAPExport.ExportCell with e's
		/// current text, and the args return carrying whatever the handler set.
		/// </summary>
		private TEventExportCellArgs GetFromEvent(ICell c, ExportToExcelArgs e)
		{
			TCellView cv = null;
			IMemberCell mc = c as IMemberCell;
			switch (c.CellType)
			{
				case TCellType.Member:
					if (mc.IsGroup)
						cv = OLAPExport.Options.CellGroupView.Clone();
					else if (mc.IsTotal)
						cv = OLAPExport.Options.CellMemberTotalView.Clone();
					else
						cv = OLAPExport.Options.CellMemberView.Clone();
					break;
				case TCellType.Data:
					IDataCell dc = c as IDataCell;
					if (dc.IsTotal)
						cv = OLAPExport.Options.CellDataTotalView.Clone();
					else
						cv = OLAPExport.Options.CellDataView.Clone();
					break;
				case TCellType.Caption:
					cv = OLAPExport.Options.CellCaptionView.Clone();
					break;
				default:
					cv = OLAPExport.Options.CellMemberView.Clone();
					break;
			}
			TEventExportCellArgs ex_e = new TEventExportCellArgs(cv, c, OLAPExport.ConvertType);
			ex_e.Text = e.Text;
			OLAPExport.ExportCell(ex_e);
			return ex_e;
		}

	}
  
	/// <summary>
	/// Keeps images in insertion order and exposes them only through Add, Count, Clear and
	/// non-generic enumeration over the underlying list.
	/// </summary>
	internal class TEMFCollection : System.Collections.IEnumerable
	{
		private List<Image> _List;
		public TEMFCollection()
		{
			_List = new List<Image>();
		}

		public void Add(Image AImage)
		{
			_List.Add(AImage);
		}

		public int Count
		{
			get
			{
				return _List.Count;
			}
		}

		public void Clear()
		{
			_List.Clear();
		}

		public System.Collections.IEnumerator GetEnumerator()
		{
			return _List.GetEnumerator();
		}

	}
	
}
