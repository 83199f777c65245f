/*
 * Builds a conditional formatting demo on a TOLAPGrid. Init enables conditional formatting with
 * the Rainbow scheme, lays out products by categories against dates with Sales visible, sets up
 * the shared helper button and applies the standard formatting once to a 3 by 3 cell range.
 * Clicking the button hides the colour scheme menu and subscribes Grid_OnFillConditionalMenu. That
 * handler trims the menu and adds four example menus, whose commands use either built-in gradient
 * rules or callbacks that turn a cell's Part and Value into a colour. Close undoes both
 * subscriptions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SydeMex.WinForms.Grid;
using System.Windows.Forms;
using SydeMex.WinForms;
using SydeMex.Common;
using System.Drawing;

namespace DEMO.DESKTOP
{
    class TExampleConditionalFormatting : TExampleDESKTOP<TOLAPGrid>
    {
        public TExampleConditionalFormatting(TfmMain AGrid)
            :base(AGrid)
        {
        }

        public override void Init()
        {
            base.Init();
            Grid.BeginUpdate();
            try
            {
                // Formatting is switched on and given the Rainbow scheme inside the update block,
                // before any hierarchy is placed.
                Grid.OLAPGridSettings.ConditionalFormatEnabled = true;
                Grid.OLAPGridSettings.ConditionalFormat.ColorSchemes = TColorSchemes.Rainbow;

              // drop hierarchy
              THierarchy cur = Grid.Dimensions.FindHierarchyByDisplayName("Products by categories");
                if (cur != null)
                    Grid.PivotingLast(cur, TLayoutArea.laColumn);
                // drop hierarchy
                cur = Grid.Dimensions.FindHierarchyByDisplayName("Date");
                if (cur != null)
                    Grid.PivotingLast(cur, TLayoutArea.laRow);

                // set measures of sales visible
                TMeasure item = Grid.Measures.FindByDisplayName("Sales");
                if (item != null)
                    item.Visible = true;
            }
            finally
            {
                Grid.EndUpdate();
            }
            SetButton();
            Grid.CellSet.ValueSortedColumn = 4;
            // The selection is assigned while the mode is Programmatically, and the mode is then set
            // to None. The standard formatting is applied once to this range (the first three
            // categories in the three years: the grid takes no range reaching past its cells),
            // and later user selections keep the mode that is in force.
            Grid.OLAPGridSettings.ConditionalFormat.SelectionMode = TConditionalSelectionMode.Programmatically;
            // The range starts at the first data cell, past the fixed header columns and rows, and
            // spans three columns and three rows. With 2 fixed columns and 3 fixed rows, for
            // example, it covers columns 2 to 4 and rows 3 to 5.
            Grid.Selection = new Rectangle(Grid.CellSet.FixedColumns, Grid.CellSet.FixedRows, 3, 3);
            Grid.OLAPGridSettings.ConditionalFormat.SelectionMode = TConditionalSelectionMode.None;
            Grid.Refresh();
        }

        /// <summary>
        /// Configures the helper button, hosts it in the main form's tsHelper strip and stores it
        /// as _Main.btnHelper, which is the reference the click handler and Close use.
        /// </summary>
        public void SetButton()
        {
            BtnHelper.Text = "Conditional Formatting";
            BtnHelper.Visible = true;
            BtnHelper.Enabled = true;
            // Removing before adding keeps exactly one click subscription even when SetButton runs
            // again on the same button; removing a handler that is not attached does nothing.
            BtnHelper.Click -= new EventHandler(btnHelper_Click);
            BtnHelper.Click += new EventHandler(btnHelper_Click);
            BtnHelper.Owner = _Main.tsHelper;
            _Main.btnHelper = BtnHelper;
        }

        /// <summary>
        /// The button disables itself, so the menu fill handler is subscribed once until SetButton
        /// enables the button again on the next Init.
        /// </summary>
        void btnHelper_Click(object sender, EventArgs e)
        {
            _Main.btnHelper.Enabled = false;
            // Before the custom menu is hooked, the selection mode is set to None and the built-in
            // colour scheme menu is hidden.
            Grid.OLAPGridSettings.ConditionalFormat.SelectionMode = TConditionalSelectionMode.None;
            Grid.OLAPGridSettings.ConditionalFormat.ColorSchemesMenu = TShowMode.smHide;
            Grid.OnFillConditionalMenu += Grid_OnFillConditionalMenu;
        }

        /// <summary>
        /// Trims the conditional menu to the commands of its first two menus, then adds four menus,
        /// each with its own commands, and preselects the last command added.
        /// </summary>
        void Grid_OnFillConditionalMenu(object sender, TEventFillConditionalMenuArgs e)
        {
            //удаление лишних пунктов меню и схем
            List<TConditionalCommand> AToDelete = new List<TConditionalCommand>();
            // A command is dropped when its parent menu sits at index 2 or beyond. Commands under
            // menus 0 and 1, and any whose parent is not in e.Menus (IndexOf gives -1), are kept.
            foreach (TConditionalCommand item in e.Commands)
                if (e.Menus.IndexOf(item.ParentMenu) > 1)
                    AToDelete.Add(item);
            // Removal happens after the foreach, so e.Commands is not changed while it is being
            // enumerated.
            for (int i = AToDelete.Count - 1; i >= 0; i--)
                e.Commands.Remove(AToDelete[i]);

            //добавление новых пунктов меню
            ToolStripMenuItem mItem;
            TConditionalCommand c;

            // пункт меню пример 1
            mItem = new ToolStripMenuItem("Example 1 - from standard");
            e.Menus.Add(mItem);

            // схема
            c = new TConditionalCommand(
                mItem,
                TFormatType.BackColor,
                TActivityType.Gradient,
                new TGradientColor(Color.Green, Color.Yellow, Color.Yellow, Color.Red),
                0);
            c.Text = "Rainbow gradient";
            e.Commands.Add(c);

            c = new TConditionalCommand(
                mItem,
                TFormatType.BackColor,
                TActivityType.Gradient,
                new TGradientColor(Color.Red, Color.Yellow, Color.Red),
                0);
            c.Text = "Red-yellow-red";
            e.Commands.Add(c);

            c = new TConditionalCommand(
                mItem,
                TFormatType.BackColor,
                TActivityType.BelowThan,
                new TGradientColor(Color.Red, Color.Yellow),
                0.25);
            c.Text = "Less than 25 % max";
            e.Commands.Add(c);

            c = new TConditionalCommand(
                mItem,
                TFormatType.BackColor,
                TActivityType.BelowThan,
                new TGradientColor(Color.Red, Color.Yellow),
                0.5);
            c.Text = "Less than 50 % max";
            e.Commands.Add(c);

            c = new TConditionalCommand(
                mItem,
                TFormatType.BackColor,
                TActivityType.BelowAverage,
                new TGradientColor(Color.Blue, Color.LightCyan),
                0);
            c.Text = "Less average";
            e.Commands.Add(c);

            // пункт меню пример 2
            mItem = new ToolStripMenuItem("Example 2 - gradient's");
            e.Menus.Add(mItem);

            // Callback form: no activity or argument is given, and ExampleConvertTo supplies the
            // colour for each cell.
            c = new TConditionalCommand(
                mItem,
                TFormatType.BackColor,
                ExampleConvertTo);
            c.Text = "Rainbow gradient";
            e.Commands.Add(c);

            c = new TConditionalCommand(
                mItem,
                TFormatType.BackColor,
                ExampleLog);
            c.Text = "Logarithm gradient";
            e.Commands.Add(c);
            
            // пункт меню пример графический
            mItem = new ToolStripMenuItem("Example 3 - chart bar's");
            e.Menus.Add(mItem);

            // The same two callbacks now drive ChartBar formatting instead of BackColor.
            c = new TConditionalCommand(
                mItem,
                TFormatType.ChartBar,
                ExampleConvertTo);
            c.Text = "Linear chart";
            e.Commands.Add(c);

            c = new TConditionalCommand(
                mItem,
                TFormatType.ChartBar,
                ExampleLog);
            c.Text = "Logarithm chart";
            e.Commands.Add(c);

            // пункт меню пример
            mItem = new ToolStripMenuItem("Example 4 - more than value");
            e.Menus.Add(mItem);

            c = new TConditionalCommand(
                mItem,
                TFormatType.ChartBar,
                ExampleMore1000);
            c.Text = "More 1000";
            e.Commands.Add(c);

            c = new TConditionalCommand(
                mItem,
                TFormatType.ChartBar,
                ExampleMore3000);
            c.Text = "More 3000";
            e.Commands.Add(c);

            c = new TConditionalCommand(
                mItem,
                TFormatType.ChartBar,
                ExampleMore5000);
            c.Text = "More 5000";
            e.Commands.Add(c);

            // c holds the last command built, More 5000, so that one is preselected.
            e.SelectCommand = c;
        }

        /// <summary>
        /// The linear case: Part goes unchanged to ColorBetween over green, yellow and red, the
        /// same colours ExampleLog uses after reshaping Part.
        /// </summary>
        void ExampleConvertTo(object sender, TEventConvertToArgs e)
        {
            e.Result = TGradientColor.ColorBetween(new Color[] { Color.Green, Color.Yellow, Color.Red }, e.Part);
        }

        void ExampleLog(object sender, TEventConvertToArgs e)
        {
            // Reshapes Part with log(49p + 1) / log(50), which keeps 0 at 0 and 1 at 1 but lifts
            // the middle: 0.1 becomes about 0.45 and 0.5 about 0.83. The reshaped Part is written
            // back to e.Part and then used for the colour.
            e.Part = Math.Log(49 * e.Part + 1) / Math.Log(50);
            e.Result = TGradientColor.ColorBetween(new Color[] { Color.Green, Color.Yellow, Color.Red }, e.Part);
        }

        void ExampleMore1000(object sender, TEventConvertToArgs e)
        {
            // 10e2 is 1000, and the test is strict, so 1500 gets Part 0.3 while exactly 1000 gets
            // 0.1; Result is red either way.
            if (e.Value > 10e2)
            {
                e.Part = 0.3;
            }
            else
            {
                e.Part = 0.1;
            }
            e.Result = Color.Red;
        }

        void ExampleMore3000(object sender, TEventConvertToArgs e)
        {
            // Same rule with 30e2, that is 3000, as the threshold.
            if (e.Value > 30e2)
            {
                e.Part = 0.3;
            }
            else
            {
                e.Part = 0.1;
            }
            e.Result = Color.Red;
        }

        void ExampleMore5000(object sender, TEventConvertToArgs e)
        {
            // Same rule with 5e3, that is 5000.
            if (e.Value > 5e3)
            {
                e.Part = 0.3;
            }
            else
            {
                e.Part = 0.1;
            }
            e.Result = Color.Red;
        }

        /// <summary>
        /// Undoes what this example hooked onto the shared grid and button, so the next example
        /// starts without this menu handler or click handler. The usual selection mode (None) is set back before
        /// the base close.
        /// </summary>
        public override void Close()
        {
            // Removing a handler that was never added, as when the button was not clicked, leaves
            // the event unchanged.
            Grid.OnFillConditionalMenu -= Grid_OnFillConditionalMenu;
            Grid.OLAPGridSettings.ConditionalFormat.SelectionMode = TConditionalSelectionMode.None;
            // The new delegate wraps the same method on this instance, so it matches the one added
            // in SetButton and removes it.
            _Main.btnHelper.Click -= new EventHandler(btnHelper_Click);
            base.Close();
        }

        public override string DisplayName
        {
            get
            {
                return "Conditional Formatting";
            }
        }

        public override string FileShortDescription
        {
            get
            {
                return @"html\descrConditionalFormatting.htm";
            }
        }

        public override string FileDescription
        {
            get
            {
                return @"ConditionalFormatting.htm";
            }
        }
    }
}
