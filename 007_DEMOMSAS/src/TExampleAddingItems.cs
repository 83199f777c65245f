/*
 * Adds a custom submenu to the OLAP grid's right-click menu that describes where a data cell sits.
 * Init lays out the grid inside one BeginUpdate/EndUpdate pair and subscribes Grid_OnGetPopupMenu,
 * which fills the popup the grid passes in its event arguments. Close removes that subscription,
 * so the extra item stops appearing once the example is left.
 */
using System.Windows.Forms;



using System.ComponentModel;
using System.Resources;

using SydeMex;
using SydeMex.WinForms;
using SydeMex.WinForms.Grid;
using SydeMex.WinForms.GridChart;

namespace DEMO.MSAS
{
       internal class TExampleAddingItems : TExample<TOLAPGrid>
        {
            public TExampleAddingItems(TfmMain AGrid)
                : base(AGrid)
            {}

            public override string DisplayName
            {
                get
                {
                    return "Adding items to a context menu";
                }
            }

            public override string FileShortDescription
            {
                get
                {
                    return @"html\descrAddingItems.htm";
                }
            }

            public override string FileDescription
            {
                get
                {
                    return @"html\AddingItems.htm";
                }
            }

            public override void  Init()
            {
 	             base.Init();
	             // The two pivots and the measure change are grouped between BeginUpdate and
	             // EndUpdate, and the popup handler is attached inside the same block.
	             Grid.BeginUpdate();
                 Grid.PivotingFirst(Grid.Dimensions.FindHierarchy("[Product]"), SydeMex.Common.TLayoutArea.laRow);
	             Grid.PivotingFirst(Grid.Dimensions.FindHierarchy("[Time]"), SydeMex.Common.TLayoutArea.laColumn);
                Grid.Measures.Find("[Measures].[Warehouse Sales]").Visible = true;

                 Grid.OnGetPopupMenu += new TEventPopupMenu(Grid_OnGetPopupMenu);
	             Grid.EndUpdate();
            }

            void Grid_OnGetPopupMenu(object Sender, TEventPopupMenuArgs e)
            {
                // A null e.Cell leaves the popup unchanged. Otherwise the cell is fetched again
                // from the cell set using the event's column and row.
                if (e.Cell == null) return;
                SydeMex.WinForms.ICell cell = Grid.CellSet.Cells(e.Col, e.Row);
                // Only data cells get the extra item. Cells of any other type fall through and the
                // popup is left as it was.
                if (cell.CellType == SydeMex.Common.TCellType.ctData)
                {
                    SydeMex.WinForms.IDataCell test = (SydeMex.WinForms.IDataCell)cell;
                    ToolStripMenuItem RootMenu = new ToolStripMenuItem();
                    // Create root item
                    RootMenu.Text = "Exploring this cell";
                    // Add items to context menu
                    e.Popup.Items.Add(RootMenu);
                    // Create subItems by measures and levels
                    ToolStripMenuItem MenuItem;
                    // The measure line is optional. An address without a measure yields only level
                    // lines, and an address with neither leaves the root item with an empty
                    // drop-down.
                    if (test.Address.Measure != null)
                    {
                        MenuItem = new ToolStripMenuItem();
                        MenuItem.Text = "Measure: " + test.Address.Measure.DisplayName;
                        // Create and fill measures subMenu
                        RootMenu.DropDown.Items.Add(MenuItem);
                    }
                    // Levels
                    for (int i = 0; i < test.Address.LevelsCount; i++)
                    {
                        MenuItem = new ToolStripMenuItem();
                        // Levels(i) and Members(i) are paired by index, so each line reads as
                        // level name, colon, member name. For example, a level shown as Year with
                        // member 1997 gives "Year: 1997".
                        MenuItem.Text = test.Address.Levels(i).DisplayName + ": " + test.Address.Members(i).DisplayName;
                        // Create and fill levels subItems
                        RootMenu.DropDown.Items.Add(MenuItem);
                    }
                }
	    
	        }

            public override void Close()
            {
	             base.Close();
	             // A new delegate built from the same instance and method compares equal to the
	             // one added in Init, so -= detaches that subscription.
	             Grid.OnGetPopupMenu -= new TEventPopupMenu(Grid_OnGetPopupMenu);
            }
        }
}
