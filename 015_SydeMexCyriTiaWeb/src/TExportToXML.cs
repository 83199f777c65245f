/*
 * Writes the grid's current paged cell set as a single-worksheet XML spreadsheet workbook. The
 * file-name and stream overloads lead into ExportToXMLSpreadsheet and close the stream afterwards.
 * The TCells2Dim overload first loads ready data through the base class, then returns an in-memory
 * stream that stays open. ExportToXMLSpreadsheet builds the whole XmlDocument in memory: a Styles
 * block, then a Table with one Row per paged row and one Cell per merged-cell origin. Where a
 * cell's look comes from GetFromEvent, equal looks are shared through numbered styles; all other
 * cells point at named base styles. Nothing reaches the stream until the final Save.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Xml;
using SydeMex.CyriTia.Common;
using SydeMex.CyriTia.Common.Excel;

namespace SydeMex.CyriTia.Web
{
    /// <summary>
    /// Writes SpreadsheetML using the Grid, OLAPExport and OLAPGrid members it gets from
    /// TExportBase; it holds no state of its own apart from the _ListStreams and _stream fields it
    /// fills.
    /// </summary>
    internal class TExportToXML : TExportBase
    {
        public TExportToXML(TCustomOLAPGrid AGrid, TOLAPExport OE)
            : base(AGrid, OE)
        {
        }
        
        /// <summary>
        /// The stream is closed in the finally block, so it is closed whether or not the export
        /// throws. The caller cannot write to it or reposition it after this call. If the cell set
        /// is null, nothing is written, but the stream is still closed.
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
        /// FileMode.Create makes a new file or truncates an existing one. If the cell set is null,
        /// the result is an empty file.
        /// </summary>
        public override void ExportTo(String AFileName)
        {
            FileStream stream = null;
            try
            {
                stream = new FileStream(AFileName, FileMode.Create);
                // The stream overload already closes the stream. The finally block below also
                // covers the case where the FileStream constructor succeeded but the export threw.
                ExportTo(stream);
            }
            finally
            {
                if (stream != null) stream.Close();
            }
        }

        /// <summary>
        /// Replaces _ListStreams with a new list on every call, so streams returned by an earlier
        /// call are no longer held here. ExportOnReadyData must run first because it prepares the
        /// data the grid exports from. The export goes into a new MemoryStream that is not closed,
        /// unlike the stream overload, so the caller can read it. Nothing here rewinds it after
        /// writing. The list always holds exactly one stream.
        /// </summary>
        public override List<Stream> ExportTo(TCells2Dim ACells2Dim, TComposition AComposition)
        {
            _ListStreams = new List<Stream>();
            ExportOnReadyData(ACells2Dim, AComposition);
            this._stream = new MemoryStream();
            ExportToXMLSpreadsheet(this._stream);
            _ListStreams.Add(this._stream);
            return _ListStreams;
        }

        /// <summary>
        /// Uses no custom styles and an empty sheet name, which becomes "Sheet 1". Every cell
        /// without a generated style then falls back to the Default style.
        /// </summary>
        public void ExportToXMLSpreadsheet(Stream stream)
        {
            ExportToXMLSpreadsheet(stream, "", null, null, null, null, null,null);
        }

        /// <summary>
        /// Each non-null ExcelStyle argument adds a named base style with a fixed ID: Caption,
        /// Members, MemberGroup, MemberTotal or Data. Cells of that kind then refer to that ID. A
        /// null argument means cells of that kind get no StyleID, or get numbered "S" styles, and
        /// so fall back to Default.
        /// </summary>
        public void ExportToXMLSpreadsheet(Stream stream, String sheetName, ExcelStyle defaultStyle, ExcelStyle captionStyle, ExcelStyle memberStyle, ExcelStyle groupStyle, ExcelStyle totalStyle, ExcelStyle dataStyle)
        {
            // Without a cell set there are no dimensions to export, so the method returns before
            // writing even the XML declaration.
            if (Grid.CellSet == null)
            {
                return;
            }

            XmlDocument document = new XmlDocument();
            // An empty standalone argument leaves the standalone attribute out of the declaration.
            XmlDeclaration xmldecl = document.CreateXmlDeclaration("1.0", "UTF-8", String.Empty);
            document.AppendChild(xmldecl);

            // The root is Workbook in the spreadsheet namespace, which is also set as default, and the
            // o, html, ss and x prefixes declared as attributes.
            XmlElement root = document.CreateElement("Workbook", "urn:schemas-microsoft-com:office:spreadsheet");
            root.SetAttribute("xmlns", "urn:schemas-microsoft-com:office:spreadsheet");
            root.SetAttribute("xmlns:o", "urn:schemas-microsoft-com:office:office");
            root.SetAttribute("xmlns:html", "http://www.w3.org/TR/REC-html40");
            root.SetAttribute("xmlns:ss", "urn:schemas-microsoft-com:office:spreadsheet");
            root.SetAttribute("xmlns:x", "urn:schemas-microsoft-com:office:excel"); 
            document.AppendChild(root);

            // Every style ID used later by a Cell or a Parent attribute must be defined inside
            // this Styles element. This is why new per-cell styles are appended to it while the
            // rows are being built.
            XmlElement styles = document.CreateElement("Styles", "urn:schemas-microsoft-com:office:spreadsheet");
            root.AppendChild(styles);
            // The Default style is always written, even when the caller passes none: a new
            // ExcelStyle is used in that case.
            if (defaultStyle == null)
                defaultStyle = new ExcelStyle();
         
            XmlElement style = document.CreateElement("Style", "urn:schemas-microsoft-com:office:spreadsheet");
            styles.AppendChild(style);
            style.SetAttribute("ID", "urn:schemas-microsoft-com:office:spreadsheet", "Default" );
            defaultStyle.FillXMLAttribute(style, document);

            if (captionStyle != null)
            {
                 style = document.CreateElement("Style", "urn:schemas-microsoft-com:office:spreadsheet");
                 styles.AppendChild(style);
                 style.SetAttribute("ID", "urn:schemas-microsoft-com:office:spreadsheet", "Caption");
                 captionStyle.FillXMLAttribute(style, document);
            }
            if (memberStyle != null)
            {
                style = document.CreateElement("Style", "urn:schemas-microsoft-com:office:spreadsheet");
                styles.AppendChild(style);
                style.SetAttribute("ID", "urn:schemas-microsoft-com:office:spreadsheet", "Members");
                memberStyle.FillXMLAttribute(style, document);
            }
            if (groupStyle != null)
            {
                style = document.CreateElement("Style", "urn:schemas-microsoft-com:office:spreadsheet");
                styles.AppendChild(style);
                style.SetAttribute("ID", "urn:schemas-microsoft-com:office:spreadsheet", "MemberGroup");
                // Group and total styles inherit from Members only when memberStyle was given.
                // Otherwise they stand alone, because a Parent that names a missing style would
                // point nowhere.
                if (memberStyle != null)
                {
                    style.SetAttribute("Parent", "urn:schemas-microsoft-com:office:spreadsheet", "Members");
                }
                groupStyle.FillXMLAttribute(style, document);
            }
            if (totalStyle != null)
            {
                style = document.CreateElement("Style", "urn:schemas-microsoft-com:office:spreadsheet");
                styles.AppendChild(style);
                style.SetAttribute("ID", "urn:schemas-microsoft-com:office:spreadsheet", "MemberTotal");
                if (memberStyle != null)
                {
                    style.SetAttribute("Parent", "urn:schemas-microsoft-com:office:spreadsheet", "Members");
                }
                totalStyle.FillXMLAttribute(style, document);
            }
            if (dataStyle != null)
            {
                style = document.CreateElement("Style", "urn:schemas-microsoft-com:office:spreadsheet");
                styles.AppendChild(style);
                style.SetAttribute("ID", "urn:schemas-microsoft-com:office:spreadsheet", "Data");
                dataStyle.FillXMLAttribute(style, document);
            }
            XmlElement worksheet = document.CreateElement("Worksheet", "urn:schemas-microsoft-com:office:spreadsheet");
            root.AppendChild(worksheet);
            worksheet.SetAttribute("Name", "urn:schemas-microsoft-com:office:spreadsheet", String.IsNullOrEmpty(sheetName) ? "Sheet 1" : sheetName );

            XmlElement table = document.CreateElement("Table", "urn:schemas-microsoft-com:office:spreadsheet");
             worksheet.AppendChild(table);
            // ExpandedColumnCount and ExpandedRowCount declare the table's full size. This
            // includes positions covered by merged cells, which get no Cell element of their own.
            table.SetAttribute("ExpandedColumnCount", "urn:schemas-microsoft-com:office:spreadsheet", Grid.CellSet.PagedColumnCount.ToString());
            table.SetAttribute("ExpandedRowCount", "urn:schemas-microsoft-com:office:spreadsheet", Grid.CellSet.PagedRowCount.ToString());

            // Column Index is 1-based, so a grid with 3 paged columns writes Index values 1, 2 and
            // 3.
            for (int col = 1; col <= Grid.CellSet.PagedColumnCount; col++)
            {
                XmlElement column = document.CreateElement("Column", "urn:schemas-microsoft-com:office:spreadsheet");
                table.AppendChild(column);
                column.SetAttribute("Index", "urn:schemas-microsoft-com:office:spreadsheet", col.ToString());
            }
            // A newly constructed ExcelStyle serves as the reference look. A cell whose finished
            // style equals it needs no generated style and only gets its base style ID.
            ExcelStyle tempStyle = new ExcelStyle();

            // These are per-category caches of styles already written, used so that equal cell
            // styles share one Style element. The position in a list is the numeric suffix of the
            // style ID. Data, caption and member cells without a base style all share
            // StylesDefault. That keeps the numbers of their "S" IDs from colliding.
            List<ExcelStyle> StylesDefault = new List<ExcelStyle>();
            List<ExcelStyle> StylesCaption = new List<ExcelStyle>();
            List<ExcelStyle> StylesMember = new List<ExcelStyle>();
            List<ExcelStyle> StylesGroup = new List<ExcelStyle>();
            List<ExcelStyle> StylesTotal = new List<ExcelStyle>();
            List<ExcelStyle> StylesData = new List<ExcelStyle>();

             
            //Export Cells
            for (int row = 0; row < Grid.CellSet.PagedRowCount ; row++)
            {
                // A Row element is added for every paged row, even when all its positions are
                // covered by merged cells from rows above.
                XmlElement tablerow = document.CreateElement("Row", "urn:schemas-microsoft-com:office:spreadsheet");
                table.AppendChild(tablerow);

                for (int column = 0; column < Grid.CellSet.PagedColumnCount; column++)
                {
                    // ICells is indexed as [column, row], the reverse of the loop nesting.
                    ICell cell = OLAPExport.ICells[column, row];
                    // A merged cell appears at every position it covers. It is written only at its
                    // top-left position; the other positions are skipped, and MergeDown and
                    // MergeAcross express the span instead.
                    if (cell.PagedStartColumn == column && cell.PagedStartRow == row)
                    {
                        

                        XmlElement editobject = document.CreateElement("Cell", "urn:schemas-microsoft-com:office:spreadsheet");

                        ExportToExcelArgs args = null;  
                        // The full styling path runs for data cells always, and for other cells
                        // only when an export-cell handler is present. Otherwise args stays null,
                        // and the cell gets only its base style ID and raw Value.
                        if (OLAPExport.PresentEventExportCell || cell.CellType == TCellType.ctData)
                        {
                            // The Data type is "Number" only for data cells whose Data passes
                            // RadarUtils.IsNumeric. Everything else is written as "String".
                            String celltype = "String";
                            if (cell.CellType == TCellType.ctData)
                            {
                                IDataCell dcell = cell as IDataCell;
                                if (RadarUtils.IsNumeric(dcell.Data))
                                {
                                    celltype = "Number";
                                }
                            }
                            // Picks the starting style by cell kind. For members, later checks
                            // override earlier ones. For example, with all three styles given, a
                            // member that is both group and total starts from totalStyle, because
                            // the total check comes last.
                            ExcelStyle defStyle = defaultStyle;
                            if (dataStyle != null && cell.CellType == TCellType.ctData)
                            {
                                defStyle = dataStyle;
                            }
                            if (captionStyle != null && cell.CellType == TCellType.ctLevel)
                            {
                                defStyle = captionStyle;
                            }
                            if (cell.CellType == TCellType.ctMember)
                            {
                                IMemberCell mcell = cell as IMemberCell;
                                if (memberStyle != null)
                                {
                                    defStyle = memberStyle;
                                }
                                if (mcell.IsGroup && groupStyle != null)
                                {
                                    defStyle = groupStyle;
                                }
                                if (mcell.IsTotal && totalStyle != null)
                                {
                                    defStyle = totalStyle;
                                }
                            }
                            args = new ExportToExcelArgs(cell, celltype, defStyle, OLAPGrid);
                            if (cell.CellType == TCellType.ctData)
                            {
                                // A data cell takes the NumberFormat of its measure's
                                // DefaultFormat. If the address has no measure, the format from
                                // the starting style is kept.
                                TMeasure m = (cell as IDataCell).Address.Measure;
                                if (m != null)
                                {
                                    args.CellStyle.NumberFormat = m.DefaultFormat;
                                }
                            }
                            // The event result supplies alignment, font and text. These are copied
                            // into args.CellStyle and args.Text, which decide the cell's style ID
                            // and content below.
                            TEventExportCellArgs re = GetFromEvent(cell, args); 
                            // StringAlignment maps to the sheet's terms: Near becomes Left, Center
                            // stays Center and Far becomes Right.
                            switch (re.AlignText)
                            {
                                case StringAlignment.Center: args.CellStyle.Alignment.Horizontal = XlHAlign.Center; break;
                                case StringAlignment.Far: args.CellStyle.Alignment.Horizontal = XlHAlign.Right; break;
                                case StringAlignment.Near: args.CellStyle.Alignment.Horizontal = XlHAlign.Left; break;
                                default: break;
                            }
                            // Vertically, Near becomes Top, Center stays Center and Far becomes
                            // Bottom.
                            switch (re.AlingLine)
                            {
                                case StringAlignment.Center: args.CellStyle.Alignment.Vertical = XlVAlign.Center;break;
                                case StringAlignment.Far: args.CellStyle.Alignment.Vertical = XlVAlign.Bottom; break;
                                case StringAlignment.Near: args.CellStyle.Alignment.Vertical = XlVAlign.Top; break;
                                default: break;
                            }
                            // Bold, italic and strikeout are each set from their FontStyle flag,
                            // true or false. Underline is set to Single only when its flag is
                            // present. Otherwise it keeps whatever value the style already had.
                            args.CellStyle.Font.Size = re.Font.Size;
                            args.CellStyle.Font.FontName = re.Font.Name;
                            args.CellStyle.Font.Bold = (re.Font.Style & FontStyle.Bold) == FontStyle.Bold;
                            args.CellStyle.Font.Italic = (re.Font.Style & FontStyle.Italic) == FontStyle.Italic;
                            args.CellStyle.Font.StrikeThrough = (re.Font.Style & FontStyle.Strikeout) == FontStyle.Strikeout;
                            if ((re.Font.Style & FontStyle.Underline) == FontStyle.Underline)
                            {
                                args.CellStyle.Font.Underline = XlUnderlineStyle.Single;
                            }

                            if (TCommon.InLine(cell.StartColumn, cell.CellSet.FixedColumns, cell.CellSet.FixedColumns + 3)
                                &&
                                TCommon.InLine(cell.StartRow, cell.CellSet.FixedRows, cell.CellSet.FixedRows + 3))
                            {
                                args.Text = "Chart";
                            }
                            else
                            {
                                args.Text = re.Text;
                            }

                            // A style is looked up or created only when the finished style differs
                            // from a plain ExcelStyle. A cell of any other type than data, level
                            // or member gets no StyleID on this path.
                            if (!tempStyle.IsEqual(args.CellStyle))
                            {
                                if (cell.CellType == TCellType.ctData)
                                {
                                    bool stylepresent = false;
                                    // The ID prefix and cache depend on whether dataStyle was
                                    // given. For example, with no dataStyle, the first distinct
                                    // data look becomes "S0" and the second "S1". A later cell
                                    // that matches the first reuses "S0".
                                    String namestyle = dataStyle == null ? "S" : RadarUtils.GetResStr("S");
                                    List<ExcelStyle> listStyles = dataStyle == null ? StylesDefault : StylesData;
                                    for (int i = 0; i < listStyles.Count; i++)
                                    {
                                        // Matching uses ExcelStyle.IsEqual, a linear scan, so the
                                        // cost grows with the number of distinct looks already in
                                        // that category.
                                        if (listStyles[i].IsEqual(args.CellStyle))
                                        {
                                            editobject.SetAttribute("StyleID", "urn:schemas-microsoft-com:office:spreadsheet", namestyle + i.ToString());
                                            stylepresent = true;
                                            break;
                                        }
                                    }

                                    if (!stylepresent)
                                    {
                                        style = document.CreateElement("Style", "urn:schemas-microsoft-com:office:spreadsheet");
                                        styles.AppendChild(style);
                                        // The new ID uses the current list count before Add. The
                                        // index in the ID therefore matches the position the style
                                        // takes in the list.
                                        style.SetAttribute("ID", "urn:schemas-microsoft-com:office:spreadsheet", namestyle + listStyles.Count.ToString());
                                        // Styles in the shared StylesDefault list get no Parent,
                                        // so they inherit only from Default.
                                        if (listStyles != StylesDefault)
                                        {
                                            style.SetAttribute("Parent", "urn:schemas-microsoft-com:office:spreadsheet", namestyle);
                                        }
                                        args.CellStyle.FillXMLAttribute(style, document);
                                        editobject.SetAttribute("StyleID", "urn:schemas-microsoft-com:office:spreadsheet", namestyle + listStyles.Count.ToString());
                                        listStyles.Add(args.CellStyle);
                                    }

                                }
                                if (cell.CellType == TCellType.ctLevel)
                                {
                                    bool stylepresent = false;
                                    // Caption cells use "Caption" as both prefix and Parent when
                                    // captionStyle exists, so the first distinct caption look
                                    // becomes "Caption0" with Parent "Caption". Otherwise they
                                    // take the next free "S" number from the shared list.
                                    String namestyle = captionStyle == null ? "S" : "Caption";
                                    List<ExcelStyle> listStyles = captionStyle == null ? StylesDefault : StylesCaption;
                                    for (int i = 0; i < listStyles.Count; i++)
                                    {
                                        if (listStyles[i].IsEqual(args.CellStyle))
                                        {
                                            editobject.SetAttribute("StyleID", "urn:schemas-microsoft-com:office:spreadsheet", namestyle + i.ToString());
                                            stylepresent = true;
                                            break;
                                        }
                                    }

                                    if (!stylepresent)
                                    {
                                        style = document.CreateElement("Style", "urn:schemas-microsoft-com:office:spreadsheet");
                                        styles.AppendChild(style);
                                        style.SetAttribute("ID", "urn:schemas-microsoft-com:office:spreadsheet", namestyle + listStyles.Count.ToString());
                                        if (listStyles != StylesDefault)
                                        {
                                            style.SetAttribute("Parent", "urn:schemas-microsoft-com:office:spreadsheet", namestyle);
                                        }
                                        args.CellStyle.FillXMLAttribute(style, document);
                                        editobject.SetAttribute("StyleID", "urn:schemas-microsoft-com:office:spreadsheet", namestyle + listStyles.Count.ToString());
                                        listStyles.Add(args.CellStyle);
                                    }
                                }
                                if (cell.CellType == TCellType.ctMember)
                                {
                                    bool stylepresent = false;
                                    IMemberCell mcell = cell as IMemberCell;
                                    // The default is "Members" with StylesMember when memberStyle
                                    // exists, or "S" with the shared list. The group and total
                                    // checks below may replace both.
                                    String namestyle = memberStyle == null ? "S" : "Members";
                                    List<ExcelStyle> listStyles = memberStyle == null ? StylesDefault : StylesMember;
                                    // The total check follows the group check, so a member that is
                                    // both group and total goes to the "MemberTotal" list when totalStyle is
                                    // set. The else branch below tests group first, which gives
                                    // the same cell "MemberGroup" there.
                                    if (mcell.IsGroup && groupStyle != null)
                                    {
                                        namestyle = "MemberGroup";
                                        listStyles = StylesGroup;
                                    }
                                    if (mcell.IsTotal && totalStyle != null)
                                    {
                                        // New total styles get Parent "MemberTotal" and group styles Parent
                                        // "MemberGroup", matching the base style IDs written
                                        // above.
                                        namestyle = "MemberTotal";
                                        listStyles = StylesTotal;
                                    }
                                    // With totalStyle given, the first distinct total look becomes
                                    // "MemberTotal0" with Parent "MemberTotal". A later equal look
                                    // reuses that ID.
                                    for (int i = 0; i < listStyles.Count; i++)
                                    {
                                        if (listStyles[i].IsEqual(args.CellStyle))
                                        {
                                            editobject.SetAttribute("StyleID", "urn:schemas-microsoft-com:office:spreadsheet", namestyle + i.ToString());
                                            stylepresent = true;
                                            break;
                                        }
                                    }

                                    if (!stylepresent)
                                    {
                                        style = document.CreateElement("Style", "urn:schemas-microsoft-com:office:spreadsheet");
                                        styles.AppendChild(style);
                                        style.SetAttribute("ID", "urn:schemas-microsoft-com:office:spreadsheet", namestyle + listStyles.Count.ToString());
                                        if (listStyles != StylesDefault)
                                        {
                                            style.SetAttribute("Parent", "urn:schemas-microsoft-com:office:spreadsheet", namestyle);
                                        }
                                        args.CellStyle.FillXMLAttribute(style, document);
                                        editobject.SetAttribute("StyleID", "urn:schemas-microsoft-com:office:spreadsheet", namestyle + listStyles.Count.ToString());
                                        listStyles.Add(args.CellStyle);
                                    }
                                }
                            }
                            else
                            {
                                // The cell's look equals a plain ExcelStyle, so it gets the base
                                // style ID for its kind if one exists. If none exists, no StyleID
                                // is written and Default applies.
                                if (dataStyle != null && cell.CellType == TCellType.ctData)
                                {
                                    editobject.SetAttribute("StyleID", "urn:schemas-microsoft-com:office:spreadsheet", "Data");
                                }
                                if (captionStyle != null && cell.CellType == TCellType.ctLevel)
                                {
                                    editobject.SetAttribute("StyleID", "urn:schemas-microsoft-com:office:spreadsheet", "Caption");
                                }

                                if (cell.CellType == TCellType.ctMember)
                                {
                                    IMemberCell mcell = cell as IMemberCell;
                                    if (mcell.IsGroup && groupStyle != null)
                                    {
                                        editobject.SetAttribute("StyleID", "urn:schemas-microsoft-com:office:spreadsheet", "MemberGroup");
                                    }
                                    else
                                        if (mcell.IsTotal && totalStyle != null)
                                        {
                                            editobject.SetAttribute("StyleID", "urn:schemas-microsoft-com:office:spreadsheet", "MemberTotal");
                                        }
                                        else
                                            if (memberStyle != null)
                                            {
                                                editobject.SetAttribute("StyleID", "urn:schemas-microsoft-com:office:spreadsheet", "Members");
                                            }
                                }

                            }
                        }
                        else
                        {
                            // This path is for non-data cells when no export-cell handler is
                            // present. They are styled only by their base style IDs, using the
                            // same order as above: group, then total, then plain member.
                            if (dataStyle != null && cell.CellType == TCellType.ctData)
                            {
                                editobject.SetAttribute("StyleID", "urn:schemas-microsoft-com:office:spreadsheet", "Data");
                            }
                            if (captionStyle != null && cell.CellType == TCellType.ctLevel)
                            {
                                editobject.SetAttribute("StyleID", "urn:schemas-microsoft-com:office:spreadsheet", "Caption");
                            }

                            if (cell.CellType == TCellType.ctMember)
                            {
                                IMemberCell mcell = cell as IMemberCell;
                                if (mcell.IsGroup && groupStyle != null)
                                {
                                    editobject.SetAttribute("StyleID", "urn:schemas-microsoft-com:office:spreadsheet", "MemberGroup");
                                }
                                else
                                    if (mcell.IsTotal && totalStyle != null)
                                    {
                                        editobject.SetAttribute("StyleID", "urn:schemas-microsoft-com:office:spreadsheet", "MemberTotal");
                                    }
                                    else
                                        if (memberStyle != null)
                                        {
                                            editobject.SetAttribute("StyleID", "urn:schemas-microsoft-com:office:spreadsheet", "Members");
                                        }
                            }
                        }
                        // The Cell is appended before its attributes are set. Attributes added
                        // afterwards still end up on the element in the document.
                        tablerow.AppendChild(editobject);
                        // A span of n rows or columns is written as n - 1. For example, a cell
                        // spanning 3 rows and 2 columns gets MergeDown 2 and MergeAcross 1.
                        if (cell.RowSpan > 1)
                        {
                            editobject.SetAttribute("MergeDown", "urn:schemas-microsoft-com:office:spreadsheet", (cell.RowSpan - 1).ToString());
                        }
                        if (cell.ColSpan > 1)
                        {
                            editobject.SetAttribute("MergeAcross", "urn:schemas-microsoft-com:office:spreadsheet", (cell.ColSpan - 1).ToString());
                        }
                        // The explicit 1-based Index keeps a cell in its own column even though
                        // covered positions emit no Cell. For example, a cell starting at paged
                        // column 4 gets Index 5.
                        editobject.SetAttribute("Index", "urn:schemas-microsoft-com:office:spreadsheet", (cell.PagedStartColumn + 1).ToString());
                        XmlElement data = document.CreateElement("Data", "urn:schemas-microsoft-com:office:spreadsheet");
                        editobject.AppendChild(data);

                        // With args null, the cell is written from its raw Value with no event
                        // text or number format.
                        if (args == null)
                        {
                            String value = null;
                            // A data cell always has args set, because the condition above
                            // includes ctData. Only non-data cells reach this branch, as Type
                            // "String".
                            if (cell.CellType != TCellType.ctData)
                            {
                                data.SetAttribute("Type", "urn:schemas-microsoft-com:office:spreadsheet", "String");
                            }
                            else
                            {
                                data.SetAttribute("Type", "urn:schemas-microsoft-com:office:spreadsheet", "Number");
                                value = "0";
                            }
                            if (value == null)
                            {
                                value = cell.Value;
                            }

                            XmlText text = document.CreateTextNode(value);
                            data.AppendChild(text);
                        }
                        else
                        {
                            // The Type attribute is placed in the spreadsheet namespace, like
                            // every other attribute here.
                            data.SetAttribute("Type", "urn:schemas-microsoft-com:office:spreadsheet", args.CellType);
                            // The text is args.Text as set above after the export-cell event ran.
                            XmlText text = document.CreateTextNode(args.Text);
                            data.AppendChild(text);
                            
                        }
                    }
                }
            }
           
            // The whole workbook is serialized in one call after all styles and rows have been
            // added. This method does not close the stream; the calling overload decides that.
            document.Save(stream);
        }

        /// <summary>
        /// Builds the event arguments for one cell and runs OLAPExport.ExportCell on them. Handlers
        /// can then change text, alignment and font before the caller copies them into the cell
        /// style. The text starts from e.Text, and the returned object carries any handler changes.
        /// </summary>
        private TEventExportCellArgs GetFromEvent(ICell c, ExportToExcelArgs e)
        {
            TCellView v = null;
            IMemberCell mcell = c as IMemberCell;
            // The view is chosen by cell kind. For members, group is tested before total, so a
            // member that is both uses CellGroupView. Data cells use the total or plain data view.
            // Level cells use the caption view, and any other kind uses the member view.
            switch (c.CellType)
            {
                case TCellType.ctMember:
                    if (mcell.IsGroup)
                    {
                        // Each call starts from a Clone() of the matching options view rather than
                        // the view itself.
                        v = OLAPExport.Options.CellGroupView.Clone();
                    }
                    else
                        if (mcell.IsTotal)
                        {
                            v = OLAPExport.Options.CellMemberTotalView.Clone();
                        }
                        else
                        {
                            v = OLAPExport.Options.CellMemberView.Clone();
                        }
                    break;
                case TCellType.ctData:
                    IDataCell dataCell = c as IDataCell;
                    if (dataCell.IsTotal)
                    {
                        v = OLAPExport.Options.CellDataTotalView.Clone();
                    }
                    else
                        v = OLAPExport.Options.CellDataView.Clone();
                    break;
                case TCellType.ctLevel:
                    v = OLAPExport.Options.CellCaptionView.Clone();
                    break;
                default:
                    v = OLAPExport.Options.CellMemberView.Clone();
                    break;
            }
            // OLAPExport.ConvertType is passed on with the view and the cell, so every cell's
            // arguments use the same conversion setting.
            TEventExportCellArgs cellArgs = new TEventExportCellArgs(v, c, OLAPExport.ConvertType);
            cellArgs.Text = e.Text; 
            OLAPExport.ExportCell(cellArgs);
             return cellArgs;
        }
        
    }
}
