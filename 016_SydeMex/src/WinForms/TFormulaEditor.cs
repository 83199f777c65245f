/*
 * Builds a modal form on every call, with the control's cube tree on the left and name, format and
 * expression boxes on the right. Dragging a tree node whose Tag is IDescriptionable carries its
 * UniqueName as text, and dropping it on the expression box inserts it at the caret.
 * AssignEditCommand wires a menu item to run the editor on a measure and, after OK, write the
 * values back within BeginUpdate and EndUpdate, clear the engine and rebuild the cell set.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SydeMex.Common;

namespace SydeMex.WinForms
{
    /// <summary>
    /// The editor of a calculated measure's formula: its name, display format and MDX expression,
    /// beside the control's cube structure (a name dragged from the tree goes into the expression).
    /// </summary>
    internal static class TFormulaEditor
    {
        /// <summary>Shows the editor; true with the edited values when it is closed with OK.</summary>
        internal static bool EditExpression(TOLAPControlGeneral AGrid, ref string AExpression, ref string ADisplayName, ref string AFormat)
        {
            // The using block disposes the form and its child controls once the dialog closes.
            using (Form f = new Form())
            {
                f.Text = RadarUtils.GetResStr("rsEditCalcMeasure");
                f.StartPosition = FormStartPosition.CenterParent;
                f.MinimizeBox = false;
                f.ShowInTaskbar = false;
                f.ClientSize = new Size(560, 360);

                TTreeCubeView tree = new TTreeCubeView(AGrid);
                tree.Dock = DockStyle.Left;
                tree.Width = 200;
                // Nodes whose Tag is not IDescriptionable start no drag.
                tree.ItemDrag += (s, e) =>
                {
                    TreeNode n = e.Item as TreeNode;
                    IDescriptionable d = n == null ? null : n.Tag as IDescriptionable;
                    if (d != null)
                        tree.DoDragDrop(d.UniqueName, DragDropEffects.Copy);
                };

                Panel right = new Panel { Dock = DockStyle.Fill, Padding = new Padding(8) };
                TextBox name = new TextBox { Text = ADisplayName, Dock = DockStyle.Top };
                TextBox format = new TextBox { Text = AFormat, Dock = DockStyle.Top };
                RichTextBox expression = new RichTextBox { Text = AExpression, Dock = DockStyle.Fill, AllowDrop = true };
                // Only string data is accepted; any other drag shows the no-drop cursor.
                expression.DragEnter += (s, e) => e.Effect = e.Data.GetDataPresent(DataFormats.StringFormat) ? DragDropEffects.Copy : DragDropEffects.None;
                // The dropped name replaces the current selection, or is inserted at the caret
                // when nothing is selected.
                expression.DragDrop += (s, e) => expression.SelectedText = (string)e.Data.GetData(DataFormats.StringFormat);

                FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true };
                Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
                Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
                buttons.Controls.Add(cancel);
                buttons.Controls.Add(ok);
                f.AcceptButton = ok;
                f.CancelButton = cancel;

                // WinForms docks the last-added control first, so adding in reverse order stacks
                // Name, Format and Expression top-down under the bottom button row, and the fill
                // box takes the remaining space.
                right.Controls.Add(expression);
                right.Controls.Add(new Label { Text = "Expression", Dock = DockStyle.Top, AutoSize = true });
                right.Controls.Add(format);
                right.Controls.Add(new Label { Text = "Format", Dock = DockStyle.Top, AutoSize = true });
                right.Controls.Add(name);
                right.Controls.Add(new Label { Text = "Name", Dock = DockStyle.Top, AutoSize = true });
                right.Controls.Add(buttons);
                // The tree is added last, so it docks left first and the right panel fills what
                // remains.
                f.Controls.Add(right);
                f.Controls.Add(tree);

                // On Cancel or close the ref arguments keep their incoming values.
                if (f.ShowDialog() != DialogResult.OK)
                    return false;
                AExpression = expression.Text;
                ADisplayName = name.Text;
                AFormat = format.Text;
                return true;
            }
        }

        /// <summary>The menu item opens the editor on the calculated measure and applies what is edited.</summary>
        internal static void AssignEditCommand(ToolStripMenuItem AItem, TOLAPControlGeneral AGrid, TMeasure AMeasure)
        {
            AItem.Click += (s, e) =>
            {
                // The editor starts from the measure's current expression, display name and
                // format.
                string expression = AMeasure.Expression, name = AMeasure.DisplayName, format = AMeasure.DefaultFormat;
                if (!EditExpression(AGrid, ref expression, ref name, ref format))
                    return;
                AGrid.BeginUpdate();
                // The finally block makes EndUpdate run even if one of the measure setters throws.
                try
                {
                    AMeasure.Expression = expression;
                    AMeasure.DisplayName = name;
                    AMeasure.DefaultFormat = format;
                    if (AGrid.Engine != null)
                        AGrid.Engine.Clear();
                }
                finally
                {
                    AGrid.EndUpdate();
                }
                // The rebuild runs after EndUpdate, when the new expression is in place and the
                // engine has been cleared.
                if (AGrid.CellSet != null)
                    AGrid.CellSet.Rebuild();
            };
        }
    }
}
