/*
 * Opens the formula editor with a Dialogs hook that declines everything and checks its controls by
 * name. It covers the function tree with the template and description labels it fills, messages
 * from the parse button, and dropping text onto the expression box. Messages count as complaints,
 * so an empty list means the expression was accepted.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Tests
{
    /// <summary>
    /// 017's MDX formula editor as its program starts it (FormulaEditorForm with no grid): the
    /// functions listed by category with their descriptions and templates, and an expression parsed and evaluated.
    /// </summary>
    public class MDXFormulaEditorTests
    {
        /// <summary>
        /// The search goes through nested controls; Single fails when the name matches none or
        /// several.
        /// </summary>
        static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true).Single();
        }

        [Fact]
        public void ListsTheEvaluatorsFunctionsByCategory_AndEvaluatesAnExpression()
        {
            using (Dialogs dialogs = new Dialogs(f => false))
            using (Form form = new MDX.FormulaEditorForm())
            {
                form.Show();
                Dialogs.Pump();
                TreeView functions = Find<TreeView>(form, "tViewCategories");
                // The Navigation category is looked up by key under the tree's first root.
                TreeNode navigation = functions.Nodes[0].Nodes["Navigation"];
                Assert.NotNull(navigation);
                TreeNode lastChild = navigation.Nodes.Cast<TreeNode>().First(n => n.Text == "LASTCHILD");
                // Selecting the node fills the template and description labels.
                functions.SelectedNode = lastChild;
                Assert.Equal("LASTCHILD( )", Find<Label>(form, "lblTemplate").Text);
                Assert.Equal("Returns the last child of a member.", Find<Label>(form, "lblDescText").Text);

                // a known operator is evaluated with no complaint; an unknown function is reported
                Find<RichTextBox>(form, "rTBoxInsertMDXQuerry").Text = "1+2";
                Find<Button>(form, "btnParse").PerformClick();
                Dialogs.Pump();
                // No message means the parse accepted the expression.
                Assert.Empty(dialogs.Messages);
                Find<RichTextBox>(form, "rTBoxInsertMDXQuerry").Text = "NoSuchFunction(1)";
                Find<Button>(form, "btnParse").PerformClick();
                Dialogs.Pump();
                Assert.NotEmpty(dialogs.Messages);
            }
        }

        [Fact]
        public void ParsesADivisionWithNoComplaint()
        {
            using (Dialogs dialogs = new Dialogs(f => false))
            using (Form form = new MDX.FormulaEditorForm())
            {
                form.Show();
                Find<RichTextBox>(form, "rTBoxInsertMDXQuerry").Text = "6/2";
                Find<Button>(form, "btnParse").PerformClick();
                Dialogs.Pump();
                Assert.Empty(dialogs.Messages);
            }
        }

        [Fact]
        public void AFunctionDraggedFromTheListIsDroppedIntoTheExpression()
        {
            using (Form form = new MDX.FormulaEditorForm())
            {
                form.Show();
                RichTextBox box = Find<RichTextBox>(form, "rTBoxInsertMDXQuerry");
                // as the toolkit hands a drag over the box and its release to it
                DragEventArgs e = new DragEventArgs(new DataObject("LASTCHILD( )"), 1, 0, 0, DragDropEffects.All, DragDropEffects.None);
                // The protected OnDragEnter and OnDragDrop are called through reflection, since no
                // real drag takes place; the one args object carries the effect from enter to
                // drop.
                foreach (string on in new[] { "OnDragEnter", "OnDragDrop" })
                    typeof(Control).GetMethod(on, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(box, new object[] { e });
                Assert.True(box.AllowDrop);
                // The enter handler picked Copy out of the offered effects.
                Assert.Equal(DragDropEffects.Copy, e.Effect);
                Assert.Equal("LASTCHILD( )", box.Text);
            }
        }
    }
}
