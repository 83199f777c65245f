/*
 * Demonstrates conditional formatting in the OLAP grid and a way to replace its conditional menu.
 * Init enables rainbow shading, lays out products against time, drills into two members and
 * preselects a block of data cells. SetButton adds a toolbar button whose click undoes the grid's
 * performed actions and subscribes Grid_OnFillConditionalMenu. That handler trims the standard
 * menu and adds four submenus. Their commands either use library activity types or call
 * ExampleConvertTo, ExampleLog and the ExampleMore methods, which turn each cell's part or value
 * into a colour. Close unsubscribes and turns the selection mode off before the base close.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;


using System.Diagnostics;

using System.ComponentModel;
using System.Resources;
using System.Linq;

using SydeMex;
using SydeMex.Common;
using SydeMex.WinForms.Grid;
using SydeMex.WinForms;

// Example
// This example demonstrates conditional formatting

namespace DEMO.MSAS
{
       internal class TExampleMindSelection : TExample<TOLAPGrid>
        {
            public TExampleMindSelection(TfmMain AGrid)
                : base(AGrid)
            {}

            public override string DisplayName
            {
                get
                {
                    return "Conditional  formatting";
                }
            }

            public override string FileShortDescription
            {
                get
                {
                    return @"html\descrMindSelection.htm";
                }
            }

            public override string FileDescription
            {
                get
                {
                    return @"html\MindSelection.htm";
                }
            }

            public override void Init()
            {
                // sets basic properties
                base.Init();
                // sets color conditional shading in OLAP Grid
                // for each measures in Initialize properties
                Grid.OLAPGridSettings.ConditionalFormatEnabled = true;

                // sets rainbow style shading
                Grid.OLAPGridSettings.ConditionalFormat.ColorSchemes = TColorSchemes.Rainbow;

                // sets begin changes
                Grid.BeginUpdate();

                // sets Product hierarhy for rows
                Grid.PivotingFirst
                (
                    Grid.Dimensions.FindHierarchy("[Product]"),
                    SydeMex.Common.TLayoutArea.laRow
                );

                // sets Time hierarhy for columns
                Grid.PivotingFirst
                (
                    Grid.Dimensions.FindHierarchy("[Time]"),
                    SydeMex.Common.TLayoutArea.laColumn 
                );

                // sets measure for Analysis
                Grid.Measures.Find("[Measures].[Warehouse Sales]").Visible = true;
                
                //update cellset
                Grid.CellSet.Rebuild();

                // sets expanded Food element in Product dimention
                Grid.CellSet.FindMember("Food");
                // The cell set is rebuilt just above, so these member names are looked up in the
                // new product-by-time layout. Each drill action expands its member by one level.
                Grid.CellSet.FindMember("Food").DrillAction(SydeMex.Common.TPossibleDrillActions.esNextLevel);

                //sets expanded 1997 element in Time dimention
                Grid.CellSet.FindMember("1997").DrillAction(SydeMex.Common.TPossibleDrillActions.esNextLevel);

                // sort by value 
                Grid.CellSet.ValueSortedColumn = 6;

                // sets end cheanges
                Grid.EndUpdate();

                // SelectionMode
                Grid.OLAPGridSettings.ConditionalFormat.SelectionMode = TConditionalSelectionMode.Programmatically;
                // The selection is assigned while Programmatically is active and the mode is switched
                // to LeftButton only afterwards, so keep this order. The rectangle is the four
                // quarters of every row down to the grid's last (the grid takes no range reaching
                // past its cells).
                Grid.Selection = new System.Drawing.Rectangle(Grid.CellSet.FixedColumns, Grid.CellSet.FixedRows, 4, Grid.CellSet.RowCount - Grid.CellSet.FixedRows);
                Grid.OLAPGridSettings.ConditionalFormat.SelectionMode = TConditionalSelectionMode.LeftButton;
            }

            public override void SetButton()
            {
                // A fresh button is built on each call, so the -= before += removes nothing here;
                // together they keep btnHelper_Click attached at most once. Setting Owner places
                // the button on the main form's helper strip. The form keeps the reference in
                // btnHelper, which lets the click handler disable it.
                BtnHelper = new ToolStripButton();
                BtnHelper.Text = "Conditional formatting";
                BtnHelper.Visible = true;
                BtnHelper.Enabled = true;
                BtnHelper.Click -= new EventHandler(btnHelper_Click);
                BtnHelper.Click += new EventHandler(btnHelper_Click);
                BtnHelper.Owner =  _Main.tsHelper;
                _Main.btnHelper = BtnHelper;
            }

            private void btnHelper_Click(object sender, EventArgs e)
            {
                // Each pass hands RemoveAction the current first entry, so the loop runs until
                // PerformedActions is empty. ClearPerformedActions then resets the list itself.
                while (Grid.PerformedActions.Count > 0)
                {
                    Grid.RemoveAction(Grid.PerformedActions[0]);
                }
                Grid.ClearPerformedActions();
                Grid.OLAPGridSettings.ConditionalFormat.SelectionMode = TConditionalSelectionMode.None;
                Grid.OLAPGridSettings.ConditionalFormat.ColorSchemesMenu = TShowMode.smHide;
                Grid.OnFillConditionalMenu += new TEventFillConditionalMenu(Grid_OnFillConditionalMenu);

                // Disabling the button stops a second click from subscribing
                // Grid_OnFillConditionalMenu again, which would add the four example submenus
                // twice.
                _Main.btnHelper.Enabled = false;
            }

            void Grid_OnFillConditionalMenu(object sender, TEventFillConditionalMenuArgs e)
            {
                // Deleting commands of all menus except the first two
                List<TConditionalCommand> Commands = new List<TConditionalCommand>();
                // Commands are gathered first and removed in a second loop, so e.Commands is not
                // changed while foreach walks it. IndexOf > 1 picks commands belonging to the
                // third and later menus. Commands of the first two menus stay, and so does a
                // command whose parent menu is missing from e.Menus, since IndexOf gives -1. The
                // menus themselves remain in e.Menus.
                foreach (TConditionalCommand cmd in e.Commands)
                {
                    if (e.Menus.IndexOf(cmd.ParentMenu) > 1)
                    {
                        Commands.Add(cmd);
                    }
                }
                foreach (TConditionalCommand cmd in Commands)
                {
                    e.Commands.Remove(cmd);
                }

                // Add new menu items
                ToolStripMenuItem SubMenu = new ToolStripMenuItem("Example 1 - from standard");
                e.Menus.Add(SubMenu);
                // The last constructor argument is 0 for the gradient and below-average commands.
                // For the two BelowThan commands it is 0.25 and 0.5, matching their 25 % and 50 %
                // labels.
                TConditionalCommand cmd1 = new TConditionalCommand(SubMenu, TFormatType.BackColor, TActivityType.Gradient, new TGradientColor(Color.Green, Color.Yellow, Color.Yellow, Color.Red), 0);
                cmd1.Text = "Rainbow gradient";
                e.Commands.Add(cmd1);
                TConditionalCommand cmd2 = new TConditionalCommand(SubMenu, TFormatType.BackColor, TActivityType.Gradient, new TGradientColor(Color.Red, Color.Yellow, Color.Red), 0);
                cmd2.Text = "Red-yellow-red";
                e.Commands.Add(cmd2);
                TConditionalCommand cmd3 = new TConditionalCommand(SubMenu, TFormatType.BackColor, TActivityType.BelowThan, new TGradientColor(Color.Red, Color.Yellow), 0.25);
                cmd3.Text = "Less than 25 % max";
                e.Commands.Add(cmd3);
                TConditionalCommand cmd4 = new TConditionalCommand(SubMenu, TFormatType.BackColor, TActivityType.BelowThan, new TGradientColor(Color.Red, Color.Yellow), 0.5);
                cmd4.Text = "Less than 50 % max";
                e.Commands.Add(cmd4);
                TConditionalCommand cmd6 = new TConditionalCommand(SubMenu, TFormatType.BackColor, TActivityType.BelowAverage, new TGradientColor(Color.Blue, Color.LightCyan), 0);
                cmd6.Text = "Less average";
                e.Commands.Add(cmd6);

                //Use converttomethod
                SubMenu = new ToolStripMenuItem("Example 2 - gradient's");
                e.Menus.Add(SubMenu);
                // These commands pass no activity type and instead name a TEventConvertTo method
                // that sets the cell's result. Example 3 reuses the same two methods with ChartBar
                // formatting in place of BackColor.
                cmd1 = new TConditionalCommand(SubMenu, TFormatType.BackColor, new TEventConvertTo(ExampleConvertTo));
                cmd1.Text = "Rainbow gradient";
                e.Commands.Add(cmd1);
                cmd2 = new TConditionalCommand(SubMenu, TFormatType.BackColor, new TEventConvertTo(ExampleLog));
                cmd2.Text = "Logarithm gradient";
                e.Commands.Add(cmd2);

                //Use converttomethod
                SubMenu = new ToolStripMenuItem("Example 3 - chart bar's");
                e.Menus.Add(SubMenu);
                cmd1 = new TConditionalCommand(SubMenu, TFormatType.ChartBar, new TEventConvertTo(ExampleConvertTo));
                cmd1.Text = "Linear chart";
                e.Commands.Add(cmd1);
                cmd2 = new TConditionalCommand(SubMenu, TFormatType.ChartBar, new TEventConvertTo(ExampleLog));
                cmd2.Text = "Logarithm chart";
                e.Commands.Add(cmd2);
                
                SubMenu = new ToolStripMenuItem("Example 4 - more than value");
                e.Menus.Add(SubMenu);
                cmd1 = new TConditionalCommand(SubMenu, TFormatType.ChartBar, new TEventConvertTo(ExampleMore1000));
                cmd1.Text = "More 1000";
                e.Commands.Add(cmd1);
                cmd2 = new TConditionalCommand(SubMenu, TFormatType.ChartBar, new TEventConvertTo(ExampleMore3000));
                cmd2.Text = "More 3000";
                e.Commands.Add(cmd2);
                cmd3 = new TConditionalCommand(SubMenu, TFormatType.ChartBar, new TEventConvertTo(ExampleMore5000));
                cmd3.Text = "More 5000";
                e.Commands.Add(cmd3);
                // The "More 5000" command, the last one added, is handed back as e.SelectCommand.
                e.SelectCommand = cmd3;
            }

            private void ExampleConvertTo(object sender, TEventConvertToArgs e)
            {
                // e.Part picks a colour along the green, yellow and red scale, in that order, and
                // is left unchanged.
                e.Result = TGradientColor.ColorBetween(new Color[] {Color.Green, Color.Yellow, Color.Red }, e.Part);
            }

            private void ExampleLog(object sender, TEventConvertToArgs e)
            {
                // formula part = log(49 * part + 1) / log(50)
                e.Part = Math.Log(49 * e.Part + 1) / Math.Log(50);
                // The line above writes the curved part back to e.Part, so the event carries the
                // stretched value as well as the colour. The curve keeps 0 at 0 and 1 at 1. It
                // turns 0.1 into about 0.45 and 0.5 into about 0.83, pushing small parts further
                // along toward red.
                e.Result = TGradientColor.ColorBetween(new Color[] {Color.Green, Color.Yellow, Color.Red}, e.Part);
            }

            private void ExampleMore1000(object sender, TEventConvertToArgs e)
            {
                // Values strictly above 1000 get part 0.3 and all others get 0.1; the result is
                // red in both cases. So 1500 gets 0.3 and 1000 itself gets 0.1. ExampleMore3000
                // and ExampleMore5000 work the same way with thresholds 3000 and 5000.
                if (e.Value > 1000) 
                {
                    e.Part = 0.3;
                }
                else 
                {
                    e.Part = 0.1;
                }
                e.Result = Color.Red;
            }

            private void ExampleMore3000(object sender, TEventConvertToArgs e)
            {
                if (e.Value > 3000)
                {
                    e.Part = 0.3;
                }
                else
                {
                    e.Part = 0.1;
                }
                e.Result = Color.Red;
            }

            private void ExampleMore5000(object sender, TEventConvertToArgs e)
            {
                if (e.Value > 5000)
                {
                    e.Part = 0.3;
                }
                else
                {
                    e.Part = 0.1;
                }
                e.Result = Color.Red;
            }

            public override void Close()
            {
                // Removes the handler that btnHelper_Click may have attached. If the button was
                // never clicked, there is nothing to remove.
                Grid.OnFillConditionalMenu -= new TEventFillConditionalMenu(Grid_OnFillConditionalMenu);
                Grid.OLAPGridSettings.ConditionalFormat.SelectionMode = TConditionalSelectionMode.None;
                base.Close();
            }
        }
}
