/*
 * Builds a fixed 10-row by 5-column pivot layout in code. Header cells sit in the top two rows and
 * member titles in the first column. Data cells fill the body, and total cells run along the last
 * row and last column. CreateGrid runs once from the constructor after InitializeComponent, so
 * contentGrid already exists when it runs. Row and column totals are summed from each data cell's
 * Value as the cells are created, and the grand total goes last, into the bottom-right corner.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Threading;

namespace SydeMex.CyriTia.Web.Forms
{
    public partial class rsContentGrid : UserControl
    {
        private string[] measureTitles = { "Int8", "Всего" };
        private string[] rowsMeasureContentTitles = { "Row 1", "Row 2", "Row 3", "Row 4", "Row 5", "Row 6", "Row 7", "Row 8" };
        private string[] colsMeasureContentTitles = { "Int8", "Column 2", "Column 3" };
        /// <summary>
        /// Reassigned for every total cell that CreateGrid places, so after construction it refers
        /// to the bottom-right grand total cell.
        /// </summary>
        internal rsTotalDataCell totalCell = new rsTotalDataCell();

        public rsContentGrid()
        {
            InitializeComponent();
            CreateGrid();
        }

        /// <summary>
        /// Создает таблицу.
        /// </summary>
        private void CreateGrid()
        {
            int rowCount = 10;
            int colCount = 5;

            for (int i = 0; i < colCount; i++)
                contentGrid.ColumnDefinitions.Add(new ColumnDefinition());

            for (int i = 0; i < rowCount; i++)
                contentGrid.RowDefinitions.Add(new RowDefinition());

            // Columns 1 to colCount-2 (1..3) get a header cell spanning rows 0 and 1, and column i
            // takes colsMeasureContentTitles[i - 1], so that array needs at least colCount-2
            // entries.
            for (int i = 1; i < colCount - 1; i++)
            {
                rsMemberCell mc = new rsMemberCell(colsMeasureContentTitles[i - 1]);
                Grid.SetColumn(mc, i);
                Grid.SetRow(mc, 0);
                Grid.SetRowSpan(mc, 2);
                contentGrid.Children.Add(mc);
            }

            for (int i = 0; i < 2; i++)
            {
                rsLevelCell lc = new rsLevelCell(measureTitles[i]);
                Grid.SetColumn(lc, 0);
                Grid.SetRow(lc, i);
                contentGrid.Children.Add(lc);
            }

            // Body rows 2 to rowCount-2 (2..8) take row titles from index 0, so row 2 shows "Row
            // 1"; the last row is kept for the total label added next.
            for (int i = 2; i < rowCount - 1; i++)
            {
                rsMemberCell mc = new rsMemberCell(rowsMeasureContentTitles[i - 2]);
                Grid.SetColumn(mc, 0);
                Grid.SetRow(mc, i);
                contentGrid.Children.Add(mc);
            }

            rsTotalMemberCell rowsTotalCell = new rsTotalMemberCell("Всего");
            Grid.SetColumn(rowsTotalCell, 0);
            Grid.SetRow(rowsTotalCell, rowCount - 1);
            contentGrid.Children.Add(rowsTotalCell);

            rsTotalMemberCell colsTotalCell = new rsTotalMemberCell("Всего");
            Grid.SetColumn(colsTotalCell, colCount - 1);
            Grid.SetRow(colsTotalCell, 0);
            Grid.SetRowSpan(colsTotalCell, 2);
            contentGrid.Children.Add(colsTotalCell);

            double rowsMembersTotalsSum = 0;
            // One running sum per data column; index j - 1 maps grid columns 1..3 to slots 0..2.
            double[] colsMembersTotals = new double[colCount - 2];

            for (int i = 2; i < rowCount; i++)
            {
                double commonSum = 0;
                for (int j = 1; j < colCount; j++)
                {
                    // The last column and the last row hold totals instead of data. When j reaches
                    // the last column, commonSum already holds the row's sum: data values 4, 5 and
                    // 6 in columns 1 to 3 give 15 in column 4.
                    if (j == colCount - 1 || i == rowCount - 1)
                    {
                        totalCell = new rsTotalDataCell(commonSum);
                        Grid.SetColumn(totalCell, j);
                        Grid.SetRow(totalCell, i);
                        contentGrid.Children.Add(totalCell);
                    }
                    else
                    {
                        rsDataCell dc = new rsDataCell();
                        Grid.SetRow(dc, i);
                        Grid.SetColumn(dc, j);
                        contentGrid.Children.Add(dc);

                        Thread.Sleep(1);
                        commonSum += dc.Value;
                        colsMembersTotals[j - 1] += dc.Value;
                    }
                }
                // Adds each row's sum to the grand total that is shown in the corner.
                rowsMembersTotalsSum += commonSum;
            }

            // Places the per-column sums on the last row, once every body row has been summed.
            for (int i = 1; i < colCount - 1; i++)
            {
                totalCell = new rsTotalDataCell(colsMembersTotals[i - 1]);
                Grid.SetRow(totalCell, rowCount - 1);
                Grid.SetColumn(totalCell, i);
                contentGrid.Children.Add(totalCell);
            }

            // генерим итог (правый нижний угол).
            totalCell = new rsTotalDataCell(rowsMembersTotalsSum);
            Grid.SetRow(totalCell, rowCount - 1);
            Grid.SetColumn(totalCell, colCount - 1);
            contentGrid.Children.Add(totalCell);
        }
    }
}
