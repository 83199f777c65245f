/*
 * Adds a "Drillthrough..." item to the grid's context menu on data cells. When the item is
 * clicked, it fills a DataTable with the rows behind that cell and shows them in a modal dialog.
 * The popup handler records the cell's column and row in DrillthroughDataCell, and the Click
 * handler reads them back, because the Click event carries no cell information. Init subscribes
 * the handlers and Close unsubscribes them.
 */
using System;
using System.Data;

using SydeMex.WinForms.Desktop;
using SydeMex.WinForms;
using SydeMex.WinForms.Grid;
using SydeMex.Common;
using System.Drawing;

namespace DEMO.DESKTOP
{
    internal class TExampleDrillthrough : TExampleDESKTOP<TOLAPGrid>
    {
        /// <summary>
        /// Holds the item created for the latest popup, so Close can detach its Click handler.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem M;
        /// <summary>
        /// Column (X) and row (Y) of the data cell the latest menu was opened on.
        /// </summary>
        private Point DrillthroughDataCell;

        public TExampleDrillthrough(TfmMain AGrid)
            : base(AGrid)
        {

        }

        public override void Init()
        {
            base.Init();
            Grid.OnGetPopupMenu += new TEventPopupMenu(ShowDrillthroughItem);

            // EndUpdate sits in the finally block so the grid leaves update mode even when a pivot
            // step throws.
            Grid.BeginUpdate();
            try
            {
                // A name that is not found gives null, and that step is skipped.
                THierarchy Hierarchy = Grid.Dimensions.FindHierarchyByDisplayName("Categories");
                if (Hierarchy != null)
                    Grid.PivotingFirst(Hierarchy, TLayoutArea.laRow);

                Hierarchy = Grid.Dimensions.FindHierarchyByDisplayName("Date");
                if (Hierarchy != null)
                    Grid.PivotingFirst(Hierarchy, TLayoutArea.laColumn);


                TMeasure measure = Grid.Measures.FindByDisplayName("Sales");
                if (measure != null)
                    measure.Visible = true;

                measure = Grid.Measures.FindByDisplayName("Quantity");
                if (measure != null)
                    measure.Visible = true;
            }
            finally
            {
                Grid.EndUpdate();
            }
        }

        private void ShowDrillthroughItem(object Sender, TEventPopupMenuArgs e)
        {
            ICell cell = Grid.CellSet.Cells(e.Col, e.Row);
            if(cell.CellType == TCellType.ctData)
            {
                // Stored here because M_Click only receives the menu item as sender.
                DrillthroughDataCell = new Point(e.Col, e.Row);

                e.Popup.Items.Add(new System.Windows.Forms.ToolStripSeparator());
                M = new System.Windows.Forms.ToolStripMenuItem();
                M.Text = "Drillthrough...";
                M.Click += new System.EventHandler(M_Click);
                e.Popup.Items.Add(M);
            }
        }

        void M_Click(object sender, EventArgs e)
        {
            TfmDrillthrough DrillthroughForm = new TfmDrillthrough();
            DataTable DT = new DataTable("Drillthrough");
            try
            {
                // The cast holds because the item is only added for cells whose type is ctData.
                IDataCell dataCell = (IDataCell)Grid.CellSet.Cells(DrillthroughDataCell.X, DrillthroughDataCell.Y);
                // Fills DT in place with the rows behind the cell, and the dialog is then bound to
                // that same table.
                dataCell.Drillthrough(DT, 0, TDrillThroughMethod.PureFactTable);
                DrillthroughForm.DataSource = DT;
                DrillthroughForm.ShowDialog();
            }
            finally
            {
                // ShowDialog returns only after the dialog closes, and the finally block releases
                // the table and form whether that happens normally or the drillthrough throws.
                DT.Dispose();
                DrillthroughForm.Dispose();
            }
        }

        public override void Close()
        {
            Grid.OnGetPopupMenu -= new TEventPopupMenu(ShowDrillthroughItem);
            // M is null until a menu has been opened on a data cell at least once.
            if(M != null) M.Click -= new System.EventHandler(M_Click);
            base.Close();
        }

        public override string DisplayName
        {
            get { return "Drill Through"; }
        }

        public override string FileShortDescription
        {
            get { return @"html\" + "descrDrillThrough.htm"; }
        }
        public override string FileDescription
        {
            get { return "Drillthrough.htm"; }
        }
    }
}
