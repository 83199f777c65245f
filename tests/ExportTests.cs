using System;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using SydeMex.Common;
using SydeMex.WinForms;
using SydeMex.WinForms.Desktop;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Export and print of the WinForms OLAP grid (016): a small slice, regions by an amount, is
    /// saved in each format the grid offers, and printed into page pictures.
    /// </summary>
    public class ExportTests : IDisposable
    {
#pragma warning disable 618 // TOLAPGrid is the obsolete name of the analysis grid, which the demos use
        TOLAPCube cube;
        SydeMex.WinForms.Grid.TOLAPGrid grid;

        /// <summary>
        /// Rows Northwind (1,234), Southgate (345) and the grand total (1,579), under the caption
        /// row Region | Amount.
        /// </summary>
        SydeMex.WinForms.Grid.TOLAPGrid SmallGrid()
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
            grid = new SydeMex.WinForms.Grid.TOLAPGrid();
            grid.Cube = cube;
            foreach (THierarchy h in grid.Dimensions[0].Hierarchies)
                grid.PivotingLast(h, TLayoutArea.laRow);
            grid.Measures[0].Visible = true;
            return grid;
        }
#pragma warning restore 618

        /// <summary>
        /// Grid and cube are closed here, so that no finalizer closes them later.
        /// </summary>
        public void Dispose()
        {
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
        public void SelectionExportHoldsOnlyTheSelectedCells()
        {
            string file = Path.Combine(Repo.NewTempFolder(), "selection.csv");

            // Column 1 (Amount) of row 2 (Southgate), counted in the grid's cells.
            SmallGrid().ExportTo(file, TConvertType.ctCSV, new Rectangle(1, 2, 1, 1));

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
    }
}
