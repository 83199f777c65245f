using System;
using System.Drawing;
using System.Windows.Forms;

namespace SydeMex.WinForms
{
    /// <summary>
    /// Shows the fact rows behind a cell (a drillthrough or a cube action's result) in a table.
    /// </summary>
    public class TfmDrillthrough : Form
    {
        private readonly DataGridView FGrid;

        public TfmDrillthrough()
        {
            Text = "Drillthrough";
            StartPosition = FormStartPosition.CenterParent;
            Size = new Size(640, 420);
            MinimizeBox = false;
            ShowInTaskbar = false;
            FGrid = new DataGridView
            {
                Dock = DockStyle.Fill,
                ReadOnly = true,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCells
            };
            Controls.Add(FGrid);
        }

        /// <summary>The rows shown (a DataTable or any other list the table can show).</summary>
        public object DataSource
        {
            get { return FGrid.DataSource; }
            set { FGrid.DataSource = value; }
        }
    }
}
