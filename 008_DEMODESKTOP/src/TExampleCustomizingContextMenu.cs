/*
 * Adds a "Cell Details" entry to the grid's context menu for data cells. The entry lists the
 * measure of the cell under the mouse and the level and member for each of its address
 * coordinates. Init subscribes the popup handler and lays out the grid, and Close unsubscribes it,
 * so the two run as a pair in that order.
 */
using SydeMex.WinForms.Desktop;
using SydeMex.WinForms;
using SydeMex.WinForms.Grid;
using SydeMex.Common;

namespace DEMO.DESKTOP
{
    internal class TExampleCustomizingContextMenu : TExampleDESKTOP<TOLAPGrid>
    {
        public TExampleCustomizingContextMenu(TfmMain AGrid)
            : base(AGrid)
        {

        }

        public override void Init()
        {
            base.Init();
            Grid.OnGetPopupMenu += new TEventPopupMenu(ShowDataCellDetails);

            // BeginUpdate is paired with EndUpdate in the finally block, so the grid leaves update
            // mode even if a lookup or pivot throws.
            Grid.BeginUpdate();
            try
            {
                // Each lookup is by display name and may return null. When it does, that hierarchy
                // or measure is left out of the layout.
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

        private void ShowDataCellDetails(object Sender, TEventPopupMenuArgs e)
        {
            // e.Col and e.Row locate the cell the menu was opened on. Non-data cells get no extra
            // items.
            ICell cell = Grid.CellSet.Cells(e.Col, e.Row);
            if (cell.CellType == TCellType.ctData)
            {
                IDataCell IC = (IDataCell)cell;

                // The separator keeps the added entry apart from the items already in the popup.
                e.Popup.Items.Add(new System.Windows.Forms.ToolStripSeparator());

                System.Windows.Forms.ToolStripMenuItem it = new System.Windows.Forms.ToolStripMenuItem();
                it.Text = "Cell Details";
                e.Popup.Items.Add(it);
                {
                    // Submenu items have no Click handlers and only show text: one line for the
                    // measure and one "level: member" line per address level. A measure plus two
                    // levels yields three lines.
                    if (IC.Address.Measure != null)
                    {
                        System.Windows.Forms.ToolStripMenuItem it1 = new System.Windows.Forms.ToolStripMenuItem();
                        it1.Text = "Measure: " + IC.Address.Measure.DisplayName;
                        it.DropDown.Items.Add(it1);
                    }

                    for (int i = 0; i < IC.Address.LevelsCount; i++)
                    {
                        System.Windows.Forms.ToolStripMenuItem it1 = new System.Windows.Forms.ToolStripMenuItem();
                        it1.Text = IC.Address.Levels(i).DisplayName + ": " + IC.Address.Members(i).DisplayName;
                        it.DropDown.Items.Add(it1);
                    }
                }
            }
        }

        public override void Close()
        {
            // A new delegate instance still removes the one added in Init, because delegates
            // compare equal when target and method match.
            Grid.OnGetPopupMenu -= new TEventPopupMenu(ShowDataCellDetails);
            base.Close();
        }

        public override string DisplayName
        {
            get { return "Customizing Context Menu"; }
        }

        public override string FileShortDescription
        {
            // Relative path to the short description page under the html folder; FileDescription
            // gives only the file name.
            get { return @"html\" + "descrCustomizingContextMenu.htm"; }
        }
        public override string FileDescription
        {
            get { return "CustomizingContextMenu.htm"; }
        }
    }
}
