/*
 * Converts the grid's cell set into a one-worksheet Excel XML spreadsheet document and writes it
 * to a stream. The three ExportTo entry points all funnel into ExportToXMLSpreadsheet: the stream
 * overload closes the stream afterwards, the file overload opens a FileStream and delegates, and
 * the ready-data overload first runs ExportOnReadyData and then writes into a new MemoryStream
 * that it returns in a list. The core method emits named base styles, then walks visible rows and
 * columns and writes one cell per merged region. Styled cells go through DoOLAPExportCell so the
 * export options and the ExportCell hook can set text, font and alignment. Each distinct resulting
 * style is written once as a numbered style and reused by later cells that match it.
 */
using System;
using System.Globalization;
using System.IO;
using System.Xml;
using SydeMex.Common;
using SydeMex.Common.Excel;

namespace SydeMex.WinForms
{
    using System.Collections.Generic;
    using System.Drawing;

    /// <inheritdoc />
    internal class TExportToXML: TExportBase
    {
        /// <inheritdoc />
        public TExportToXML(TCustomOLAPControl AGrid, TOLAPExportBase OE) : base(AGrid, OE)
        { }

        /// <inheritdoc />
        public override void ExportTo(Stream AStream)
        {
            // The stream is closed in the finally block whether or not writing succeeds, so
            // callers cannot keep using it after this call.
            try
            {
                ExportToXMLSpreadsheet(AStream);
            }
            finally
            {
                AStream.Close();
            }
        }

        /// <inheritdoc />
        public override void ExportTo(string AFileName)
        {
            // FileMode.Create overwrites an existing file. The nested ExportTo(Stream) already
            // closes the stream, so the Close in the finally block covers the case where the
            // constructor succeeds and writing throws; calling Close twice on a FileStream does no
            // harm.
            FileStream stream1 = null;
            try
            {
                stream1 = new FileStream(AFileName, FileMode.Create);
                ExportTo(stream1);
            }
            finally
            {
                if (stream1 != null)
                    stream1.Close();
            }
        }

        /// <inheritdoc />
        public override List<Stream> ExportTo(TCells2Dim ACells2Dim, TComposition AComposition)
        {
            // A fresh list is created on every call, so streams from an earlier export are not
            // carried into this result.
            _ListStreams = new List<Stream>();

            // This runs before the XML write, which reads CellSet; if CellSet is still null
            // afterwards, the write returns at once and the returned MemoryStream stays empty.
            this.ExportOnReadyData(ACells2Dim, AComposition);

           
            // This stream is not closed here, unlike in ExportTo(Stream), so the caller can still
            // read it from the returned list.
            _stream = new MemoryStream();
            ExportToXMLSpreadsheet(_stream);

            _ListStreams.Add(_stream);
    
            return _ListStreams;
        }





        /// <summary>
        /// Export to excel xml format
        /// </summary>
        /// <param name="stream"></param>
        public void ExportToXMLSpreadsheet(Stream stream)
        {
            // With an empty sheet name the worksheet is named "Cube". With every style null, only
            // the Default style and per-cell numbered styles are emitted.
            ExportToXMLSpreadsheet(stream, "", null, null, null, null, null, null);
        }




        /// <summary>
        /// Each non-null style argument becomes a named base style (Caption, Member, Group, Total,
        /// Data). Cells of a category whose style is null fall back to the Default style and to the
        /// shared "Default" numbering.
        /// </summary>
        public void ExportToXMLSpreadsheet(Stream stream, string sheetName, ExcelStyle defaultStyle, ExcelStyle captionStyle, ExcelStyle memberStyle, ExcelStyle groupStyle, ExcelStyle totalStyle, ExcelStyle dataStyle)
        {
            // When there is no cell set, nothing is written and the stream is left untouched.
            if (CellSet == null)
                return;

            var xsd = new XmlDocument();
            var xmlDeclaration = xsd.CreateXmlDeclaration("1.0", "utf-8", String.Empty);
            xsd.AppendChild(xmlDeclaration);

            // The root element lives in the spreadsheet namespace, and the explicit xmlns
            // attributes declare the default, o, x, ss and html prefixes on it.
            XmlElement root = xsd.CreateElement("ss:Workbook", "urn:schemas-microsoft-com:office:spreadsheet");
            root.SetAttribute("xmlns", "urn:schemas-microsoft-com:office:spreadsheet");
            root.SetAttribute("xmlns:o", "urn:schemas-microsoft-com:office:office");
            root.SetAttribute("xmlns:x", "urn:schemas-microsoft-com:office:excel");
            root.SetAttribute("xmlns:ss", "urn:schemas-microsoft-com:office:spreadsheet");
            root.SetAttribute("xmlns:html", "http://www.w3.org/TR/REC-html40");

            xsd.AppendChild(root);

            var styles = xsd.CreateElement("ss:Styles", "urn:schemas-microsoft-com:office:spreadsheet");
            root.AppendChild(styles);

            // The Default style is always emitted, using a plain ExcelStyle when none is given,
            // because numbered styles without a category fall back on it.
            if (defaultStyle == null)
                defaultStyle = new ExcelStyle();

            XmlElement style = xsd.CreateElement("ss:Style", "urn:schemas-microsoft-com:office:spreadsheet");
            styles.AppendChild(style);
            // Passing the namespace URI makes this an ss:ID attribute, which the format requires
            // for style identifiers.
            style.SetAttribute("ID", "urn:schemas-microsoft-com:office:spreadsheet", "Default");
            defaultStyle.FillXMLAttribute(style, xsd);

            if(captionStyle != null)
            {
                style = xsd.CreateElement("ss:Style", "urn:schemas-microsoft-com:office:spreadsheet");
                styles.AppendChild(style);
                style.SetAttribute("ID", "urn:schemas-microsoft-com:office:spreadsheet", "Caption");
                captionStyle.FillXMLAttribute(style, xsd);
            }

            if (memberStyle != null)
            {
                style = xsd.CreateElement("ss:Style", "urn:schemas-microsoft-com:office:spreadsheet");
                styles.AppendChild(style);
                style.SetAttribute("ID", "urn:schemas-microsoft-com:office:spreadsheet", "Member");
                memberStyle.FillXMLAttribute(style, xsd);
            }

            if (groupStyle != null)
            {
                style = xsd.CreateElement("ss:Style", "urn:schemas-microsoft-com:office:spreadsheet");
                styles.AppendChild(style);
                style.SetAttribute("ID", "urn:schemas-microsoft-com:office:spreadsheet", "Group");
                // Group inherits from Member only when a Member base style exists, so its own
                // attributes need to override only the differences.
                if (memberStyle != null)
                    style.SetAttribute("Parent", "urn:schemas-microsoft-com:office:spreadsheet", "Member");

                groupStyle.FillXMLAttribute(style, xsd);
            }

            if (totalStyle != null)
            {
                style = xsd.CreateElement("ss:Style", "urn:schemas-microsoft-com:office:spreadsheet");
                styles.AppendChild(style);
                style.SetAttribute("ID", "urn:schemas-microsoft-com:office:spreadsheet", "Total");
                // Total also inherits from Member when a Member base style exists.
                if (memberStyle != null)
                    style.SetAttribute("Parent", "urn:schemas-microsoft-com:office:spreadsheet", "Member");
                totalStyle.FillXMLAttribute(style, xsd);
            }

            if (dataStyle != null)
            {
                style = xsd.CreateElement("ss:Style", "urn:schemas-microsoft-com:office:spreadsheet");
                styles.AppendChild(style);
                style.SetAttribute("ID", "urn:schemas-microsoft-com:office:spreadsheet", "Data");
                dataStyle.FillXMLAttribute(style, xsd);
            }

            var worksheet = xsd.CreateElement("ss:Worksheet", "urn:schemas-microsoft-com:office:spreadsheet");
            root.AppendChild(worksheet);
            // A null or empty sheet name becomes "Cube".
            worksheet.SetAttribute("Name", "urn:schemas-microsoft-com:office:spreadsheet", String.IsNullOrEmpty(sheetName) ? "Cube" : sheetName);

            var table = xsd.CreateElement("ss:Table", "urn:schemas-microsoft-com:office:spreadsheet");
            worksheet.AppendChild(table);
            table.SetAttribute("ExpandedColumnCount", "urn:schemas-microsoft-com:office:spreadsheet", CellSet.ColumnCount.ToString());
            table.SetAttribute("ExpandedRowCount", "urn:schemas-microsoft-com:office:spreadsheet", CellSet.RowCount.ToString());

            // One ss:Column is written per cell-set column, with a 1-based Index.
            for (int i = 1; i <= CellSet.ColumnCount; i++)
            {
                var column = xsd.CreateElement("ss:Column", "urn:schemas-microsoft-com:office:spreadsheet");
                table.AppendChild(column);
                column.SetAttribute("Index", "urn:schemas-microsoft-com:office:spreadsheet", i.ToString());
            }
            // This style is compared with each cell's computed style at 324. A cell whose style
            // equals this freshly constructed ExcelStyle gets only its category's base StyleID and
            // no numbered style.
            var LastStyle = new ExcelStyle();
            // Each list holds the styles already emitted for one category, and a style's position
            // k gives its ID as prefix plus k. AllStyles is shared by every category that has no
            // base style and uses the prefix "Default".
            var AllStyles = new List<ExcelStyle>();
            var AllCaptionStyles = new List<ExcelStyle>();
            var AllMemberStyles = new List<ExcelStyle>();
            var AllGroupStyles = new List<ExcelStyle>();
            var AllTotalStyles = new List<ExcelStyle>();
            var AllDataStyles = new List<ExcelStyle>();

            // A hidden row produces no ss:Row element at all.
            for (int i = 0; i < Grid.CellSet.RowCount; i++)
            {
                if (! IsRowVisible(i))
                    continue;

                var eRow = xsd.CreateElement("ss:Row", "urn:schemas-microsoft-com:office:spreadsheet");
                table.AppendChild(eRow);

                for (int j = 0; j < Grid.CellSet.ColumnCount; j++)
                {
                    // ICells is indexed column first, then row.
                    var cell = OLAPExport.ICells[j, i];

                    // Only the top-left cell of a merged region is written; the other positions it
                    // covers are expressed through MergeDown and MergeAcross below.
                    if (cell.StartColumn != j || cell.StartRow != i)
                        continue;

                    if (! IsColumnVisible(j) )
                        continue;

                    var eCell = xsd.CreateElement("ss:Cell", "urn:schemas-microsoft-com:office:spreadsheet");

                    ExportToExcelArgs  e = null;
                    
                    // Full per-cell styling runs for data cells always, and for other cells only
                    // when an export-cell handler is present. Otherwise the cell gets just its
                    // base StyleID and its raw value.
                    if (OLAPExport.PresentEventExportCell || cell.CellType == TCellType.ctData)
                    {
                        // Only data cells holding a numeric value are typed Number; everything
                        // else, headers included, is written as String.
                        string mType = "String";
                        if (cell.CellType == TCellType.ctData && RadarUtils.IsNumeric(((IDataCell)cell).Data))
                            mType = "Number";
                        // Later checks override earlier ones. For member cells Total beats Group
                        // and Group beats Member: a member that is both a group and a total, with
                        // both styles given, gets totalStyle.
                        ExcelStyle mStyle = defaultStyle;
                        if (dataStyle != null && cell.CellType == TCellType.ctData)
                            mStyle = dataStyle;
                        if (captionStyle != null && cell.CellType == TCellType.ctLevel)
                            mStyle = captionStyle;
                        if (cell.CellType == TCellType.ctMember)
                        {
                            var imc = cell as IMemberCell;
                            if (memberStyle != null)
                                mStyle = memberStyle;
                            if (imc.IsGroup && groupStyle != null)
                                mStyle = groupStyle;
                            if (imc.IsTotal && totalStyle != null) 
                                mStyle = totalStyle;
                        }
                        e = new ExportToExcelArgs(cell, mType, mStyle, OLAPGrid);
                        
                        // The measure's default format replaces whatever number format the chosen
                        // base style carried.
                        if (cell is IDataCell dc && dc.Address != null)
                        {
                            var mMeasure = dc.Address.Measure;
                            if (mMeasure != null)
                                e.CellStyle.NumberFormat = mMeasure.DefaultFormat;
                        }
                            

                        // The options view and the ExportCell hook decide the final text, font and
                        // alignment, which are copied into e.CellStyle below.
                        TEventExportCellArgs A = DoOLAPExportCell(cell, e);

                        // Near and any unlisted value map to Left, Center maps to Center and Far
                        // maps to Right.
                        switch (A.AlignText)
                        {
                            case StringAlignment.Center:
                                e.CellStyle.Alignment.Horizontal = XlHAlign.Center;
                                break;
                            case StringAlignment.Far:
                                e.CellStyle.Alignment.Horizontal = XlHAlign.Right;
                                break;
                            default:        //case StringAlignment.Near:
                                e.CellStyle.Alignment.Horizontal = XlHAlign.Left;
                                break;
                        }
                        
                        // Far maps to Bottom, Center maps to Center, and anything else maps to
                        // Top.
                        switch (A.AlingLine)
                        {
                            case StringAlignment.Center:
                                    e.CellStyle.Alignment.Vertical = XlVAlign.Center;
                                    break;
                            case StringAlignment.Far:
                                e.CellStyle.Alignment.Vertical = XlVAlign.Bottom;
                                break;
                            default:
                                e.CellStyle.Alignment.Vertical = XlVAlign.Top;
                                break;
                        }

                        // Bold, italic and strikeout are set from the FontStyle bits either way.
                        // Underline is only set when the bit is present; otherwise the value
                        // already in the style is kept.
                        e.CellStyle.Font.Size = A.Font.Size;
                        e.CellStyle.Font.FontName = A.Font.Name;
                        e.CellStyle.Font.Bold = (A.Font.Style & FontStyle.Bold) == FontStyle.Bold;
                        e.CellStyle.Font.Italic = (A.Font.Style & FontStyle.Italic) == FontStyle.Italic;
                        e.CellStyle.Font.StrikeThrough = (A.Font.Style & FontStyle.Strikeout) == FontStyle.Strikeout;
                        if ((A.Font.Style & FontStyle.Underline) == FontStyle.Underline)
                            e.CellStyle.Font.Underline = XlUnderlineStyle.Single;

                        // DoOLAPExportCell seeded A.Text from e.Text before the hook ran, so this
                        // takes the hook's text, or the original text when the hook left it
                        // unchanged.
                        e.Text = A.Text;

                        // Only styles that differ from the baseline get a numbered style; the
                        // search below reuses an earlier identical style before creating a new
                        // one.
                        if (!LastStyle.IsEqual(e.CellStyle))
                        {
                            if (cell.CellType == TCellType.ctData)
                            {
                                bool xExist = false;
                                // The prefix is "Default" when no data style is given, and
                                // otherwise the resource string exprt_Data. For example, with no
                                // data style the first distinct data style becomes Default0, the
                                // next one Default1, and later matching cells reuse those IDs.
                                string styleName = dataStyle == null ? "Default" : RadarUtils.GetResStr("exprt_Data");
                                List<ExcelStyle> li = dataStyle == null ? AllStyles : AllDataStyles;
                                for (int k = 0; k < li.Count; k++)
                                {
                                    if (li[k].IsEqual(e.CellStyle))
                                    {
                                        eCell.SetAttribute("StyleID", "urn:schemas-microsoft-com:office:spreadsheet", styleName + k.ToString());
                                        xExist = true;
                                        break;
                                    }
                                }
                                if (!xExist)
                                {
                                    style = xsd.CreateElement("ss:Style", "urn:schemas-microsoft-com:office:spreadsheet");
                                    styles.AppendChild(style);
                                    // The suffix is li.Count taken before the Add below, so the
                                    // new style's index in the list matches its number: with two
                                    // styles already cached, this one becomes prefix plus 2 at
                                    // index 2.
                                    style.SetAttribute("ID", "urn:schemas-microsoft-com:office:spreadsheet", styleName + li.Count.ToString());
                                    // A numbered style names its category's base style as Parent
                                    // only when that base style exists; styles in the shared
                                    // AllStyles list have no parent.
                                    if (li != AllStyles)
                                        style.SetAttribute("Parent", "urn:schemas-microsoft-com:office:spreadsheet", styleName);
                                    e.CellStyle.FillXMLAttribute(style, xsd);
                                    eCell.SetAttribute("StyleID", "urn:schemas-microsoft-com:office:spreadsheet", styleName + li.Count.ToString());
                                    li.Add(e.CellStyle);
                                }
                            }

                            if (cell.CellType == TCellType.ctLevel)
                            {
                                bool xExist = false;
                                // Caption cells follow the same scheme, using the prefix "Caption"
                                // and the AllCaptionStyles list when a caption style is given.
                                string styleName = captionStyle == null ? "Default" : "Caption";
                                List<ExcelStyle> li = captionStyle == null ? AllStyles : AllCaptionStyles;
                                for (int k = 0; k < li.Count; k++)
                                {
                                    if (li[k].IsEqual(e.CellStyle))
                                    {
                                        eCell.SetAttribute("StyleID", "urn:schemas-microsoft-com:office:spreadsheet", styleName + k.ToString());
                                        xExist = true;
                                        break;
                                    }
                                }
                                if (!xExist)
                                {
                                    style = xsd.CreateElement("ss:Style", "urn:schemas-microsoft-com:office:spreadsheet");
                                    styles.AppendChild(style);
                                    style.SetAttribute("ID", "urn:schemas-microsoft-com:office:spreadsheet", styleName + li.Count.ToString());
                                    if (li != AllStyles)
                                        style.SetAttribute("Parent", "urn:schemas-microsoft-com:office:spreadsheet", "Caption");
                                    e.CellStyle.FillXMLAttribute(style, xsd);
                                    eCell.SetAttribute("StyleID", "urn:schemas-microsoft-com:office:spreadsheet", styleName + li.Count.ToString());
                                    li.Add(e.CellStyle);
                                }
                            }

                            if (cell.CellType == TCellType.ctMember)
                            {
                                bool xExist = false;
                                IMemberCell fC = cell as IMemberCell;
                                string styleName = memberStyle == null ? "Default" : "Member";
                                List<ExcelStyle> li = memberStyle == null ? AllStyles : AllMemberStyles;
                                // Total is checked after Group, so a member that is both a group
                                // and a total is filed under Total, which matches the precedence
                                // used at 266.
                                if (fC.IsGroup && groupStyle != null)
                                {
                                    styleName = "Group";
                                    li = AllGroupStyles;
                                }
                                if (fC.IsTotal && totalStyle != null)
                                {
                                    styleName = "Total";
                                    li = AllTotalStyles;
                                }
                                for (int k = 0; k < li.Count; k++)
                                {
                                    if (li[k].IsEqual(e.CellStyle))
                                    {
                                        eCell.SetAttribute("StyleID", "urn:schemas-microsoft-com:office:spreadsheet", styleName + k.ToString());
                                        xExist = true;
                                        break;
                                    }
                                }
                                if (!xExist)
                                {
                                    style = xsd.CreateElement("ss:Style", "urn:schemas-microsoft-com:office:spreadsheet");
                                    styles.AppendChild(style);
                                    style.SetAttribute("ID", "urn:schemas-microsoft-com:office:spreadsheet", styleName + li.Count.ToString());
                                    if (li != AllStyles)
                                        style.SetAttribute("Parent", "urn:schemas-microsoft-com:office:spreadsheet", styleName);
                                    e.CellStyle.FillXMLAttribute(style, xsd);
                                    eCell.SetAttribute("StyleID", "urn:schemas-microsoft-com:office:spreadsheet", styleName + li.Count.ToString());
                                    li.Add(e.CellStyle);
                                }
                            }

                        }
                        else
                        {
                            // The style matched the baseline, so only the category's base style is
                            // referenced. With no base style, no StyleID is set and the Default
                            // style applies.
                            if (dataStyle != null && cell.CellType == TCellType.ctData)
                                eCell.SetAttribute("StyleID", "urn:schemas-microsoft-com:office:spreadsheet", "Data");

                            if (captionStyle != null && cell.CellType == TCellType.ctLevel)
                                eCell.SetAttribute("StyleID", "urn:schemas-microsoft-com:office:spreadsheet", "Caption");

                            if (cell.CellType == TCellType.ctMember)
                            {
                                var imc = cell as IMemberCell;
                                // For members the order is Group, then Total, then Member, and
                                // only the first base style that exists is used.
                                if (imc.IsGroup && groupStyle != null)
                                    eCell.SetAttribute("StyleID", "urn:schemas-microsoft-com:office:spreadsheet", "Group");
                                else if (imc.IsTotal && totalStyle != null)
                                    eCell.SetAttribute("StyleID", "urn:schemas-microsoft-com:office:spreadsheet", "Total");
                                else if (memberStyle != null)
                                    eCell.SetAttribute("StyleID", "urn:schemas-microsoft-com:office:spreadsheet", "Member");
                            }
                        }
                    }
                    else
                    {
                        // On the unstyled path the cell only references its category's base style,
                        // chosen with the same rules as the baseline branch above.
                        if (dataStyle != null && cell.CellType == TCellType.ctData)
                            eCell.SetAttribute("StyleID", "urn:schemas-microsoft-com:office:spreadsheet", "Data");

                        if (captionStyle != null && cell.CellType == TCellType.ctLevel)
                            eCell.SetAttribute("StyleID", "urn:schemas-microsoft-com:office:spreadsheet", "Caption");

                        if (cell.CellType == TCellType.ctMember)
                        {
                            var imc = cell as IMemberCell;
                            if (imc.IsGroup && groupStyle != null)
                                eCell.SetAttribute("StyleID", "urn:schemas-microsoft-com:office:spreadsheet", "Group");
                            else if (imc.IsTotal && totalStyle != null)
                                eCell.SetAttribute("StyleID", "urn:schemas-microsoft-com:office:spreadsheet", "Total");
                            else if (memberStyle != null)
                                eCell.SetAttribute("StyleID", "urn:schemas-microsoft-com:office:spreadsheet", "Member");
                        }
                    }

                    eRow.AppendChild(eCell);

                    // A span of n cells becomes n-1 extra cells: RowSpan 3 writes MergeDown 2.
                    if (cell.RowSpan > 1)
                        eCell.SetAttribute("MergeDown", "urn:schemas-microsoft-com:office:spreadsheet", (cell.RowSpan - 1).ToString());

                    if (cell.ColSpan > 1)
                        eCell.SetAttribute("MergeAcross", "urn:schemas-microsoft-com:office:spreadsheet", (cell.ColSpan - 1).ToString());

                    // An explicit 1-based Index is needed because covered and hidden columns are
                    // skipped, so cells are not always consecutive within a row.
                    eCell.SetAttribute("Index", "urn:schemas-microsoft-com:office:spreadsheet", (cell.StartColumn + 1).ToString());

                    var eData = xsd.CreateElement("ss:Data", "urn:schemas-microsoft-com:office:spreadsheet");
                    eCell.AppendChild(eData);


                    // e is null only on the unstyled path, where the raw cell value is written as
                    // a String.
                    if (e == null)
                    {
                        string s = null;
                        if (cell.CellType != TCellType.ctData)
                        {
                            eData.SetAttribute("Type", "urn:schemas-microsoft-com:office:spreadsheet", "String");
                        }
                        else
                        {
                            var dc = cell as IDataCell;
                            if (RadarUtils.IsNumeric(dc.Data))
                            {
                                eData.SetAttribute("Type", "urn:schemas-microsoft-com:office:spreadsheet", "String");
                                s = Convert.ToDouble(dc.Data).ToString(CultureInfo.InvariantCulture.NumberFormat);
                            }
                            else
                            {
                                eData.SetAttribute("Type", "urn:schemas-microsoft-com:office:spreadsheet", "String");
                            }
                        }

                        if(s == null)
                            s = cell.Value;
                        var eValue = xsd.CreateTextNode(s);
                        eData.AppendChild(eValue);
                    }
                    else
                    {
                        // On the styled path, the Number or String type and the text come from the
                        // export arguments.
                        eData.SetAttribute("Type", "urn:schemas-microsoft-com:office:spreadsheet", e.CellType);
                        var eValue = xsd.CreateTextNode(e.Text);
                        eData.AppendChild(eValue);
                    }
                }
            }
            // The whole document is built in memory and serialized only here.
            xsd.Save(stream);
        }

        /// <summary>
        /// Picks the cell view from the export options by cell type: group, total or plain for
        /// members, total or plain for data, and caption for levels. It then wraps a clone of that
        /// view, the cell and the convert type in event args and passes them to
        /// OLAPExport.ExportCell. Any other cell type uses the member view.
        /// </summary>
        private TEventExportCellArgs DoOLAPExportCell(ICell ACell, ExportToExcelArgs AArgs)
        {
            TCellView cellView = null;
            var memberCell = ACell as IMemberCell;
            switch (ACell.CellType)
            {
                case TCellType.ctMember:
                    if (memberCell.IsGroup)
                        cellView = OLAPExport.Options.CellGroupView.Clone();
                    else if (memberCell.IsTotal)
                        cellView = OLAPExport.Options.CellMemberTotalView.Clone();
                    else
                        cellView = OLAPExport.Options.CellMemberView.Clone();
                    break;
                case TCellType.ctData:
                    if (((IDataCell)ACell).IsTotal)
                        cellView = OLAPExport.Options.CellDataTotalView.Clone();
                    else
                        cellView = OLAPExport.Options.CellDataView.Clone();
                    break;
                case TCellType.ctLevel:
                    cellView = OLAPExport.Options.CellCaptionView.Clone();
                    break;
                default:
                    cellView = OLAPExport.Options.CellMemberView.Clone();
                    break;
            }

            // Text is filled in before the hook runs, so a handler that does not set it keeps the
            // existing text.
            var args = new TEventExportCellArgs(cellView, ACell, OLAPExport.ConvertType);
            args.Text = AArgs.Text;
            // The handler may change the text, font and alignment in args; the caller reads them
            // back from the returned object.
            OLAPExport.ExportCell(args);
            return args;
        }
    }
}
