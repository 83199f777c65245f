/*
 * Builds a window for composing MDX set expressions. The category tree lists the non-public
 * instance methods of Evaluator2 that carry an MDXFuncAttribute, grouped by category, and the cube
 * tree built from the grid lists cube items. Dragging a function drops its template text into the
 * rich text box, and dragging a cube item drops its unique name; both drags share one start
 * position recorded on mouse down. Parse sends the box text through MDXParser into a TreeNode
 * tree. Calculate then evaluates that tree by invoking Evaluator2 methods by reflection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml;




namespace MDX
{
    public partial class FormulaEditorForm : Form
    {
        /// <summary>
        /// Target instance for every reflective call made by Calculate.
        /// </summary>
        Evaluator2 eval = new Evaluator2();
        Type evaluator2TypeInfo = typeof(Evaluator2);
        /// <summary>
        /// Selects non-public instance members; Calculate adds InvokeMethod to these flags.
        /// </summary>
        System.Reflection.BindingFlags bindingFlags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
        /// <summary>
        /// Records which category names already have a node, so each category gets one node however
        /// many methods share it.
        /// </summary>
        Dictionary<string, bool> AddedCategories = new Dictionary<string, bool>();

        public FormulaEditorForm()
        {
            InitializeComponent();
            rTBoxInsertMDXQuerry.AllowDrop = true;
            rTBoxInsertMDXQuerry.DragDrop += new DragEventHandler(rTBoxInsertMDXQuerry_DragDrop);
            // Always offering Copy lets any dragged data be dropped; the drop handler then reads
            // it as a string.
            rTBoxInsertMDXQuerry.DragEnter += delegate(object sender, DragEventArgs e) { e.Effect = DragDropEffects.Copy; };
        }

        MDXxmlDocument doc = new MDXxmlDocument();

        /// <summary>
        /// Chains to the parameterless constructor, so the designer controls and drop handlers
        /// exist before the cube tree is docked into the panel.
        /// </summary>
        public FormulaEditorForm(SydeMex.WinForms.TOLAPControlGeneral AGrid) : this()
        {
            grid = AGrid;
            cubeStructureTree = new SydeMex.WinForms.Desktop.TExternTreeCubeView(grid);
            this.panelCubeTree.Controls.Add(cubeStructureTree);
            this.cubeStructureTree.Dock = DockStyle.Fill;
            cubeStructureTree.MouseDown += new MouseEventHandler(tViewCubeStructure_MouseDown);
            cubeStructureTree.MouseMove += new MouseEventHandler(tViewCubeStructure_MouseMove);
        }

        public static void ShowThis(SydeMex.WinForms.TOLAPControlGeneral grid)
        {
            // The cube is activated before the form is built, so the cube tree is created from an
            // active cube. The form is shown non-modally.
            grid.Cube.Active = true;
            FormulaEditorForm f = new FormulaEditorForm(grid);
            f.Show();
        }

        private void rTBoxInsertMDXQuerry_DragDrop(object sender, DragEventArgs e)
        {
            // The dropped text goes through the clipboard so that Paste inserts it at the caret;
            // this replaces whatever the clipboard held.
            var s = e.Data.GetData(DataFormats.StringFormat).ToString();

            Clipboard.SetText(s);
            this.rTBoxInsertMDXQuerry.Paste();

        }

        private void Form1_Load(object sender, EventArgs e)
        {

            tViewCategories.Nodes.Add("Functions");
            var methods = evaluator2TypeInfo.GetMethods(System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            string[] names = Enum.GetNames(typeof(MDXFuncCategoryName));
            // Every enum name starts as false; attribute category names index this dictionary
            // directly.
            foreach (string n in names) AddedCategories.Add(n, false);
            foreach (var mInfo in methods)
            {
                var attrs = mInfo.GetCustomAttributes(false);
                if (attrs.Length > 0)
                {
                    // Only the first custom attribute is checked; a method whose first attribute
                    // is something else is left out of the tree.
                    MDXFuncAttribute attr = attrs[0] as MDXFuncAttribute;
                    if (attr != null)
                    {
                        if (!AddedCategories[attr.categoryName.ToString()])
                        {
                            tViewCategories.Nodes[0].Nodes.Add(attr.categoryName.ToString());
                            // Setting Name lets the next line find the category node by key rather
                            // than by position.
                            tViewCategories.Nodes[0].Nodes[tViewCategories.Nodes[0].Nodes.Count - 1].Name = attr.categoryName.ToString();
                            AddedCategories[attr.categoryName.ToString()] = true;
                        }
                        tViewCategories.Nodes[0].Nodes[attr.categoryName.ToString()].Nodes.Add(mInfo.Name.ToString().ToUpper());
                        // The Tag holds the function's description node, which selection and
                        // dragging later read by child index.
                        tViewCategories.Nodes[0].Nodes[attr.categoryName.ToString()].Nodes[tViewCategories.Nodes[0].Nodes[attr.categoryName.ToString()].Nodes.Count - 1].Tag = doc.FindMDXFuncByName(mInfo.Name.ToString());

                    }
                }
            }

        }

        /// <summary>
        /// Evaluates bottom-up: a leaf returns its text, and an inner node first evaluates its
        /// children and passes them as arguments. For example, "+" over leaves "1" and "2" calls
        /// add with the strings "1" and "2". The node's Text is overwritten with the method name,
        /// so evaluating the same tree again sees "add".
        /// </summary>
        public object Calculate(TreeNode t)
        {
            if (t.Nodes.Count == 0)
                return t.Text;
            object[] parArguments = new object[t.Nodes.Count];

            for (int i = 0; i < parArguments.Length; i++)
                parArguments[i] = Calculate(t.Nodes[i]);
            switch (t.Text)
            {
                case "+":
                    {
                        t.Text = "add";
                        break;
                    }
                case "-":
                    {
                        // A minus sign with one child is negation and one with two is subtraction;
                        // each maps to a different method.
                        if (t.Nodes.Count == 1)
                            t.Text = "unarysub";
                        else t.Text = "binarysub";
                        break;
                    }
                case "=": { t.Text = "operatorequal"; break; }
                case ">": { t.Text = "operatorbigger"; break; }
                case ">=": { t.Text = "operatorbiggerorequal"; break; }
                case "<": { t.Text = "operatorless"; break; }
                case "<=": { t.Text = "operatorlessorequal"; break; }
                case "*": { t.Text = "mult"; break; }
                case "/": { t.Text = "divide"; break; }
                case "(tuple)": { t.Text = "tuple"; break; }
                default: break;
            }
            try
            {
                // Method names are matched in lower case. Any failure during lookup or inside the
                // method shows a message and returns null.
                return evaluator2TypeInfo.InvokeMember(t.Text.ToLower(), bindingFlags | System.Reflection.BindingFlags.InvokeMethod, null, eval, parArguments);
            }
            catch (Exception)
            {
                MessageBox.Show("такой функции нет");
                return null;
            }
        }

        private void btnParse_Click(object sender, EventArgs e)
        {
            this.rTBoxInsertMDXQuerry.Text.Insert(0, "@");


            MDXParser p = new MDXParser(rTBoxInsertMDXQuerry.Text);



            try
            {
                p.ParseExpression();
                p.GetNode();
                TreeNode t = new TreeNode();
                p.FillTree(t);
                // The parser fills the children of a fresh root, so the expression itself is the
                // first child.
                Calculate(t.Nodes[0]);
            }
            catch (MDXParserException ex)
            {
                MessageBox.Show(ex.Messages[0].Text);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void tViewCategories_AfterSelect(object sender, TreeViewEventArgs e)
        {

            XmlNode selectedNode = e.Node.Tag as XmlNode;
            if (selectedNode != null)
            {
                lblDescText.Visible = lblTemplate.Visible = true;
                // Child 2 of a function node supplies the description and child 3 the template.
                // Category nodes have no Tag, so both labels are cleared.
                lblDescText.Text = selectedNode.ChildNodes[2].InnerText;
                lblTemplate.Text = selectedNode.ChildNodes[3].InnerText;
            }
            else
            {
                lblDescText.Text = "";
                lblTemplate.Text = "";
            }

        }

        private void tViewCategories_MouseMove(object sender, MouseEventArgs e)
        {
            string dragEntity = "";
            Point mousePosition = Control.MousePosition;

            if (e.Button == MouseButtons.Left)
            {
                // Drag starts only after the mouse moves more than 3 pixels from the press point.
                // For example, pressing at (100,100) and moving to (103,102) gives a distance of
                // 3.6, truncated to 3, so no drag; moving to (104,100) gives 4 and starts the
                // drag.
                if (this.Distance(startDragPosition, mousePosition) > 3)
                {
                    TreeViewHitTestInfo hitTestInfo = ((TreeView)sender).HitTest(e.Location);

                    if (hitTestInfo.Node != null && hitTestInfo.Node.Tag != null)
                    {

                        XmlNode selectedNode = hitTestInfo.Node.Tag as XmlNode;
                        if (selectedNode != null)
                        {
                            // The template text, not the function name, is what gets dropped into
                            // the editor.
                            dragEntity = selectedNode.ChildNodes[3].InnerText;
                            this.tViewCategories.DoDragDrop(dragEntity, DragDropEffects.All);
                        }
                    }
                }
            }
        }

        private int Distance(Point p1, Point p2)
        {//calculates distance between two points
            // Truncates the Euclidean distance toward zero when casting to int.
            return ((int)Math.Sqrt((p1.X - p2.X) * (p1.X - p2.X) + (p1.Y - p2.Y) * (p1.Y - p2.Y)));
        }

        /// <summary>
        /// Screen coordinates from Control.MousePosition, shared by both trees' press handlers.
        /// </summary>
        Point startDragPosition = new Point();

        private void tViewCategories_MouseDown(object sender, MouseEventArgs e)
        {
            startDragPosition = Control.MousePosition;
        }

        private void tViewCubeStructure_MouseDown(object sender, MouseEventArgs e)
        {
            startDragPosition = Control.MousePosition;
        }

        private void tViewCubeStructure_MouseMove(object sender, MouseEventArgs e)
        {
            string dragEntity = "";
            Point mousePosition = Control.MousePosition;

            if (e.Button == MouseButtons.Left)
            {
                if (this.Distance(startDragPosition, mousePosition) > 3)
                {
                    TreeViewHitTestInfo hitTestInfo = ((TreeView)sender).HitTest(e.Location);
                    TreeNode clickedNode = hitTestInfo.Node;
                    if (clickedNode != null && clickedNode.Tag != null)
                    {
                        // Cube nodes with a Tag are expected to be IDescriptionable, and their
                        // UniqueName is the dragged text.
                        dragEntity = ((SydeMex.Common.IDescriptionable)clickedNode.Tag).UniqueName;
                        this.tViewCategories.DoDragDrop(dragEntity, DragDropEffects.All);
                    }
                }
            }
        }

        private void lblCategory_Click(object sender, EventArgs e)
        {

        }


    }
}
