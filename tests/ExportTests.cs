using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using SydeMex.Common;
using SydeMex.WinForms;
using SydeMex.WinForms.Desktop;
using SydeMex.WinForms.GridChart;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Export and print of the WinForms OLAP grid and chart (016): a small slice, regions by an
    /// amount, is saved in each format the control offers, and printed into page pictures; the
    /// chart also through its toolbox (export menu, export settings, print and preview dialogs).
    /// </summary>
    public class ExportTests : IDisposable
    {
#pragma warning disable 618 // TOLAPGrid is the obsolete name of the analysis grid, which the demos use
        TOLAPCube cube;
        SydeMex.WinForms.Grid.TOLAPGrid grid;

        Form form;
        TOLAPChart chart;

        /// <summary>Amounts by region: Northwind 1,234 (in two rows), Southgate 345.</summary>
        TOLAPCube SalesCube()
        {
            DataTable t = new DataTable("Sales");
            t.Columns.Add("Region", typeof(string));
            t.Columns.Add("Amount", typeof(double));
            t.Rows.Add("Northwind", 1200.0);
            t.Rows.Add("Southgate", 345.0);
            t.Rows.Add("Northwind", 34.0);
            cube = new TOLAPCube();
            cube.DataSource = t;
            cube.AddHierarchy("Region", t, "Region", "", "Region");
            cube.AddMeasure(t, "Amount", "Amount");
            cube.Active = true;
            return cube;
        }

        /// <summary>
        /// Rows Northwind (1,234), Southgate (345) and the grand total (1,579), under the caption
        /// rows Measures | Amount and Region.
        /// </summary>
        SydeMex.WinForms.Grid.TOLAPGrid SmallGrid()
        {
            SalesCube();
            grid = new SydeMex.WinForms.Grid.TOLAPGrid();
            grid.Cube = cube;
            foreach (THierarchy h in grid.Dimensions[0].Hierarchies)
                grid.PivotingLast(h, TLayoutArea.laRow);
            grid.Measures[0].Visible = true;
            return grid;
        }

        /// <summary>
        /// The slice as a bar chart on a form, with its toolbox: a bar a region along the X axis,
        /// the amount on the Y axis.
        /// </summary>
        void SmallChart()
        {
            form = new Form { Width = 900, Height = 600 };
            chart = new TOLAPChart { Dock = DockStyle.Fill, ShowToolbox = true };
            form.Controls.Add(chart);
            form.Show();
            chart.Cube = SalesCube();
            chart.BeginUpdate();
            chart.PivotingLast(chart.Dimensions.FindHierarchyByDisplayName("Region"), TLayoutArea.laColumn);
            chart.Pivoting(chart.Measures.FindByDisplayName("Amount"), TLayoutArea.laRow);
            chart.EndUpdate();
            Application.DoEvents();
        }
#pragma warning restore 618

        /// <summary>
        /// Grid and cube are closed here, so that no finalizer closes them later.
        /// </summary>
        public void Dispose()
        {
            if (form != null)
            {
                form.Close();
                form.Dispose();
            }
            if (grid != null)
                grid.Dispose();
            if (cube != null)
                cube.Dispose();
        }

        /// <summary>The text a reader gets out of an exported file.</summary>
        static string TextOf(string file)
        {
            string ext = Path.GetExtension(file);
            if (ext == ".pdf")
            {
                string output;
                Assert.Equal(0, Repo.Run("pdftotext", "-layout \"" + file + "\" -", out output));
                return output;
            }
            if (ext != ".xls" && ext != ".xlsx")
                return File.ReadAllText(file);
            IWorkbook book;
            using (FileStream s = File.OpenRead(file))
                book = ext == ".xls" ? (IWorkbook)new HSSFWorkbook(s) : new XSSFWorkbook(s);
            StringBuilder text = new StringBuilder();
            ISheet sheet = book.GetSheetAt(0);
            for (int r = sheet.FirstRowNum; r <= sheet.LastRowNum; r++)
                if (sheet.GetRow(r) != null)
                    foreach (NPOI.SS.UserModel.ICell c in sheet.GetRow(r))
                        text.Append(c.CellType == CellType.Numeric
                            ? c.NumericCellValue.ToString(CultureInfo.InvariantCulture) : c.StringCellValue).Append(' ');
            return text.ToString();
        }

        [Theory]
        [InlineData("pdf")]
        [InlineData("xls")]
        [InlineData("xlsx")]
        [InlineData("html")]
        [InlineData("xml")]
        [InlineData("csv")]
        [InlineData("txt")]
        public void SliceExportHoldsMembersAndValues(string extension)
        {
            TConvertType type = null;
            foreach (TConvertType t in new[] { TConvertType.ctPDF, TConvertType.ctXLS, TConvertType.ctXLSX,
                TConvertType.ctHTML, TConvertType.ctXML, TConvertType.ctCSV, TConvertType.ctTXT })
                if (t.Extention == extension)
                    type = t;
            string file = Path.Combine(Repo.NewTempFolder(), "slice." + extension);

            SmallGrid().ExportTo(file, type);

            string text = TextOf(file).Replace(",", "");
            Assert.Contains("Northwind", text);
            Assert.Contains("Southgate", text);
            Assert.Contains("1234", text);
            Assert.Contains("345", text);
            Assert.Contains("1579", text);
        }

        [Fact]
        public void XmlSpreadsheetNumbersAreWrittenAsASpreadsheetReadsThem()
        {
            string file = Path.Combine(Repo.NewTempFolder(), "slice.xml");

            SmallGrid().ExportTo(file, TConvertType.ctXML);

            // a Number cell holds a plain number (a spreadsheet refuses "1,234" as one)
            var numbers = System.Xml.Linq.XDocument.Load(file).Descendants("{urn:schemas-microsoft-com:office:spreadsheet}Data")
                .Where(d => (string)d.Attribute("{urn:schemas-microsoft-com:office:spreadsheet}Type") == "Number").Select(d => d.Value).ToList();
            Assert.Equal(new[] { "1234", "345", "1579" }, numbers);
        }

        [Fact]
        public void SelectionExportHoldsOnlyTheSelectedCells()
        {
            string file = Path.Combine(Repo.NewTempFolder(), "selection.csv");

            // Column 1 (Amount) of row 3 (Southgate), counted in the grid's cells.
            SmallGrid().ExportTo(file, TConvertType.ctCSV, new Rectangle(1, 3, 1, 1));

            string text = File.ReadAllText(file);
            Assert.Contains("Southgate", text);
            Assert.Contains("345", text);
            Assert.DoesNotContain("Northwind", text);
        }

        [Fact]
        public void ImageExportIsAPictureOfTheSlice()
        {
            string file = Path.Combine(Repo.NewTempFolder(), "slice.png");

            SmallGrid().ExportTo(file, TConvertType.ctPNG);

            using (Bitmap b = new Bitmap(file))
                Assert.True(b.Width > 60 && b.Height > 40, b.Width + "x" + b.Height);
        }

        [Fact]
        public void PrintedPagesComeOutAsPictures()
        {
            MemoryStream[] pages = SmallGrid().OLAPExport.ToStreams(TConvertType.ctPNG);

            Assert.Single(pages);
            using (Bitmap page = new Bitmap(pages[0]))
                Assert.True(page.Height > page.Width, "a portrait page: " + page.Width + "x" + page.Height);
        }

        /// <summary>
        /// The height of the first bar drawn in the series' colour over the second's, in the
        /// first picture that shows two bars; 0 where none does.
        /// </summary>
        static double BarRatio(IEnumerable<Bitmap> pictures)
        {
            foreach (Bitmap b in pictures)
            {
                List<Rectangle> bars = ChartTests.Runs(b, ChartTests.SeriesColour);
                if (bars.Count == 2)
                    return (double)bars[0].Height / bars[1].Height;
            }
            return 0;
        }

        /// <summary>The chart's plot as the form shows it.</summary>
        Bitmap Plot()
        {
            Control c = Dialogs.All(chart).Single(x => x.GetType().Name == "SliceChart");
            Bitmap b = new Bitmap(c.Width, c.Height);
            c.DrawToBitmap(b, new Rectangle(Point.Empty, c.Size));
            return b;
        }

        /// <summary>
        /// The chart goes out as pictures (the plot, its axes) in each format it offers: an image,
        /// a PDF's images, an HTML page's pictures. They show the two regions' bars in the
        /// proportion of the form's plot.
        /// </summary>
        [Theory]
        [InlineData("png")]
        [InlineData("pdf")]
        [InlineData("html")]
        public void ChartExportHoldsThePictureOfItsSeries(string format)
        {
            SmallChart();
            double ratio = BarRatio(new[] { Plot() });
            Assert.True(ratio > 2, "Northwind's bar over Southgate's on the form: " + ratio);
            string folder = Repo.NewTempFolder();
            string file = Path.Combine(folder, "chart." + format);
            List<Bitmap> pictures = new List<Bitmap>();

            chart.ExportTo(file, TConvertType.Items.Single(t => t.Extention == format));

            string output;
            if (format == "png")
                pictures.Add(new Bitmap(file));
            if (format == "pdf")
            {
                Assert.Equal(0, Repo.Run("pdfimages", "-png \"" + file + "\" \"" + Path.Combine(folder, "image") + "\"", out output));
                pictures.AddRange(Directory.GetFiles(folder, "image*.png").Select(f => new Bitmap(f)));
            }
            if (format == "html")
                foreach (Match img in Regex.Matches(File.ReadAllText(file), "<img src=\"([^\"]+)\">"))
                    pictures.Add(new Bitmap(Path.Combine(folder, img.Groups[1].Value)));
            Assert.InRange(BarRatio(pictures), ratio * 0.95, ratio * 1.05);
        }

        ToolStripItem ToolboxItem(string name)
        {
            return Dialogs.All((Control)chart ?? grid).OfType<ToolStrip>().SelectMany(s => s.Items.Cast<ToolStripItem>()).Single(i => i.Name == name);
        }

        [Fact]
        public void TheToolboxExportMenu_OffersTheChartsFormats_AndExportsWithTheSettingsDialogsChoice()
        {
            SmallChart();
            ToolStripDropDownItem menu = (ToolStripDropDownItem)ToolboxItem("ExportButton");
            List<ToolStripItem> items = menu.DropDownItems.Cast<ToolStripItem>().ToList();
            Assert.Equal(chart.AllowedConvertType, items.Select(i => i.Tag).OfType<TConvertType>());
            string file = Path.Combine(Repo.NewTempFolder(), "chart.pdf");
            Func<Form, bool> answer = null;
            using (Dialogs dialogs = new Dialogs(f => answer(f)))
            {
                // The export settings (the last item): the page title, then OK.
                answer = f =>
                {
                    Dialogs.All(f).OfType<ToolStrip>().SelectMany(s => s.Items.OfType<ToolStripTextBox>())
                        .Single(t => t.Name == "tstbColontitle").Text = "Sales by region";
                    Dialogs.Click(f, "OK");
                    return true;
                };
                items.Last().PerformClick();
                answer = Dialogs.FileDialog(file);
                items.Single(i => i.Tag == TConvertType.ctPDF).PerformClick();
                Assert.Empty(dialogs.Messages);
            }

            string text = TextOf(file);
            Assert.Contains("Sales by region", text);
            Assert.DoesNotContain("Export data slice", text);
        }

        /// <summary>Answers the print dialog with printing to file, and the file dialog with the file.</summary>
        static Func<Form, bool> PrintToFile(string file)
        {
            return f =>
            {
                if (!(f is TOLAPDialogExportSettings))
                    return Dialogs.FileDialog(file)(f);
                ComboBox printers = Dialogs.All(f).OfType<ComboBox>().Single(c => c.Name == "cbPrinterSelect");
                printers.SelectedIndex = printers.Items.Count - 1; // to file
                Dialogs.All(f).OfType<Button>().Single(b => b.Name == "btnOK").PerformClick();
                return true;
            };
        }

        [Fact]
        public void TheToolboxPrintDialog_PrintsToFiles_APictureOfEachPage()
        {
            SmallChart();
            string file = Path.Combine(Repo.NewTempFolder(), "pages.gif");
            using (Dialogs dialogs = new Dialogs(PrintToFile(file)))
            {
                ToolboxItem("PrintButton").PerformClick();
                Assert.Empty(dialogs.Messages);
            }

            // A single page, in the picture format the file dialog offers first (GIF).
            using (Bitmap page = new Bitmap(file))
                Assert.True(page.Height > page.Width, "a portrait page: " + page.Width + "x" + page.Height);
        }

        [Fact]
        public void PagesPrintedToFiles_AreNamedAfterTheChosenFile_WithTheirNumbers()
        {
            // a grid of 40 regions and their total: two pages
            DataTable t = new DataTable("Sales");
            t.Columns.Add("Region", typeof(string));
            t.Columns.Add("Amount", typeof(double));
            for (int i = 1; i <= 40; i++)
                t.Rows.Add("Region " + i, 10.0 * i);
            cube = new TOLAPCube();
            cube.DataSource = t;
            cube.AddHierarchy("Region", t, "Region", "", "Region");
            cube.AddMeasure(t, "Amount", "Amount");
            cube.Active = true;
            form = new Form { Width = 900, Height = 600 };
            grid = new SydeMex.WinForms.Grid.TOLAPGrid { Dock = DockStyle.Fill, ShowToolbox = true };
            form.Controls.Add(grid);
            form.Show();
            grid.Cube = cube;
            grid.PivotingLast(grid.Dimensions.FindHierarchyByDisplayName("Region"), TLayoutArea.laRow);
            grid.Measures[0].Visible = true;
            string folder = Repo.NewTempFolder();

            using (Dialogs dialogs = new Dialogs(PrintToFile(Path.Combine(folder, "pages.gif"))))
            {
                ToolboxItem("PrintButton").PerformClick();
                Assert.Empty(dialogs.Messages);
            }

            Assert.Equal(new[] { "pages_1.gif", "pages_2.gif" }, Directory.GetFiles(folder).Select(Path.GetFileName).OrderBy(n => n).ToArray());
        }

        [Fact]
        public void TheToolboxPreview_ShowsThePrintedPages()
        {
            SmallChart();
            string status = null;
            Bitmap page = null;
            using (Dialogs dialogs = new Dialogs(f =>
            {
                Dialogs.Pump();
                status = f.Controls.OfType<StatusStrip>().Single().Items[0].Text;
                Control preview = Dialogs.All(f).Single(c => c is PrintPreviewControl);
                page = new Bitmap(preview.Width, preview.Height);
                preview.DrawToBitmap(page, new Rectangle(Point.Empty, preview.Size));
                f.Close();
                return true;
            }))
            {
                ToolboxItem("PreviewButton").PerformClick();
                Assert.Empty(dialogs.Messages);
            }

            Assert.Equal("Total pages - 1", status);
            Assert.NotEmpty(ChartTests.Runs(page, ChartTests.SeriesColour));
        }

        /// <summary>A grid of the amounts of this many regions, on a form: a few printed pages.</summary>
        void RegionsGrid(int regions)
        {
            DataTable t = new DataTable("Sales");
            t.Columns.Add("Region", typeof(string));
            t.Columns.Add("Amount", typeof(double));
            for (int i = 1; i <= regions; i++)
                t.Rows.Add("Region " + i, 10.0 * i);
            cube = new TOLAPCube();
            cube.DataSource = t;
            cube.AddHierarchy("Region", t, "Region", "", "Region");
            cube.AddMeasure(t, "Amount", "Amount");
            cube.Active = true;
            form = new Form { Width = 900, Height = 600 };
            grid = new SydeMex.WinForms.Grid.TOLAPGrid { Dock = DockStyle.Fill };
            form.Controls.Add(grid);
            form.Show();
            grid.Cube = cube;
            grid.PivotingLast(grid.Dimensions.FindHierarchyByDisplayName("Region"), TLayoutArea.laRow);
            grid.Measures[0].Visible = true;
        }

        /// <summary>The pages printed to pictures; a range of pages as the print dialog gives it (numbered from 0).</summary>
        string[] PrintedPages(int from = -1, int to = -1)
        {
            TPrintDocumentToStream doc = new TPrintDocumentToStream(grid.OLAPExport) { ConvertType = TConvertType.ctPNG };
            if (from >= 0)
            {
                doc.PrinterSettings.PrintRange = System.Drawing.Printing.PrintRange.SomePages;
                doc.PrinterSettings.FromPage = from;
                doc.PrinterSettings.ToPage = to;
            }
            doc.Print();
            return doc.Streams.Select(m => Convert.ToBase64String(m.ToArray())).ToArray();
        }

        [Fact]
        public void PrintingARangeOfPages_GivesThePicturesOfThosePages()
        {
            RegionsGrid(120);
            string[] all = PrintedPages();
            Assert.True(all.Length > 3);

            Assert.Equal(all.Take(1), PrintedPages(0, 0));
            Assert.Equal(all.Skip(1).Take(2), PrintedPages(1, 2));
        }

        /// <summary>The pages printing sends to the printer (here a preview), for a print range.</summary>
        int PagesSentToThePrinter(System.Drawing.Printing.PrintRange range, int from, int to)
        {
            using (TPrintDocumentOnly doc = new TPrintDocumentOnly(grid.OLAPExport))
            {
                System.Drawing.Printing.PreviewPrintController controller = new System.Drawing.Printing.PreviewPrintController();
                doc.PrintController = controller;
                doc.PrinterSettings.PrintRange = System.Drawing.Printing.PrintRange.SomePages;
                doc.PrinterSettings.FromPage = from;
                doc.PrinterSettings.ToPage = to;
                doc.PrinterSettings.PrintRange = range;
                doc.Print();
                return controller.GetPreviewPageInfo().Length;
            }
        }

        [Fact]
        public void PrintingARangeOrAllPages_SendsThePagesOfTheDocumentOnly()
        {
            RegionsGrid(120);
            int count = PrintedPages().Length;

            // a range past the last page (the page count shrank with the paper the dialog chose):
            // pages past the end were printed, the grid's failing on the first of them
            Assert.Equal(2, PagesSentToThePrinter(System.Drawing.Printing.PrintRange.SomePages, count - 2, count + 1));
            // All after a range from the second page (the dialog leaves the range's first page):
            // the first page was left out, and a page past the end printed
            Assert.Equal(count, PagesSentToThePrinter(System.Drawing.Printing.PrintRange.AllPages, 1, count - 1));
        }

        [Fact]
        public void ThePreviewsLastPageButtonAndPageBox_GoToThePageAskedFor()
        {
            RegionsGrid(120);
            int shown = -1;
            using (Dialogs dialogs = new Dialogs(f =>
            {
                Dialogs.Pump();
                ToolStripItem[] items = f.Controls.OfType<ToolStrip>().SelectMany(s => s.Items.Cast<ToolStripItem>()).ToArray();
                PrintPreviewControl preview = Dialogs.All(f).OfType<PrintPreviewControl>().Single();
                // the two-page view's last pages: the last two
                items.Single(i => i.Name == "tsbPageTwo").PerformClick();
                items.Single(i => i.Name == "tsbPageLast").PerformClick();
                shown = preview.StartPage;
                // a page number above the count, then Return: the box goes back to the page shown
                ToolStripComboBox box = items.OfType<ToolStripComboBox>().Single(i => i.Name == "tscbPageUser");
                box.Text = (box.Items.Count + 1).ToString();
                GridTests.Raise(box.ComboBox, "OnKeyDown", new KeyEventArgs(Keys.Return));
                Assert.Equal(shown, box.SelectedIndex);
                f.Close();
                return true;
            }))
            {
                grid.OLAPExport.Preview();
                Assert.Empty(dialogs.Messages);
            }

            Assert.Equal(PrintedPages().Length - 2, shown);
        }
    }
}
