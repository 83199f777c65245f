/*
 * A fixed-size dialog that lists the built-in report views as a tree, with one folder per subject
 * and its views beneath it. The tree is built once in the constructor from the static Views table.
 * Choosing a view with Show, Enter or a double click stores that node's key in SelectedViewKey and
 * closes the dialog with OK. Cancel or Escape closes it and leaves the key untouched.
 */
using System;
using System.Windows.Forms;

namespace HelpdeskOLAPStatistics
{
    /// <summary>
    /// The predefined views by subject. SelectedViewKey is the key (frmMain.subGridreports) of the
    /// view chosen with OK or a double click, and stays empty when cancelled.
    /// </summary>
    public class frmPredefinedViews : Form
    {
        public string SelectedViewKey = "";

        private readonly TreeView tvViews = new TreeView();

        /// <summary>
        /// Each row is one folder: element 0 is the folder's text, then key and display text
        /// alternate. So "Assets", with 13 elements, yields 6 views, Assets1 to Assets6.
        /// </summary>
        private static readonly string[][] Views =
        {
            new[] { "Assets", "Assets1", "Assets - Time Spent (hrs)", "Assets2", "Assets - Time Spent (mins)", "Assets3", "Assets - Average Time Spent (hrs)",
                "Assets4", "Assets - Average Time Spent (mins)", "Assets5", "Assets - Cases", "Assets6", "Assets - Cost" },
            new[] { "Cases", "Cases1", "Origin - Cases", "Cases2", "Origin - Time Spent (hrs)", "Cases3", "Created By - Cases", "Cases4", "Case Type - Cases",
                "Cases5", "Status - Cases", "Cases6", "Status - Time Spent (mins)", "Cases7", "Importance - Cases", "Cases8", "Importance - Time Spent (mins)",
                "Cases9", "Case Type - Cost", "Cases10", "Service Level - Cases" },
            new[] { "Callers", "Callers1", "Callers by Company - Time Spent (hrs)", "Callers2", "Callers by Company - Average Time Spent (hrs)",
                "Callers3", "Callers by Department - Time Spent (mins)", "Callers4", "Callers by Department - Average Time Spent (mins)",
                "Callers5", "Callers by Department - Cases", "Callers6", "Callers by Department - Cost" },
            new[] { "Date/Time", "Date/Time1", "Date Created - Cases", "Date/Time2", "Date Due - Cases", "Date/Time3", "Date Closed - Cases",
                "Date/Time4", "Date Closed - Cost", "Date/Time5", "Date Closed - Time Spent (hrs)", "Date/Time6", "Date Closed - Time Spent (mins)",
                "Date/Time7", "Date Closed - Average Time Spent (hrs)", "Date/Time8", "Date Closed - Average Time Spent (mins)" },
            new[] { "Problems", "Problems1", "Problems - Time Spent (hrs)", "Problems2", "Problems - Time Spent (mins)", "Problems3", "Problems - Cases",
                "Problems4", "Problems - Cost", "Problems5", "Problems - Average Time Spent (hrs)", "Problems6", "Problems - Average Time Spent (mins)" },
            new[] { "Technicians", "Technicians1", "Technicians - Cases", "Technicians2", "Technicians - Cost", "Technicians3", "Technicians - Time Spent (hrs)",
                "Technicians4", "Technicians - Time Spent (mins)", "Technicians5", "Technicians - Average Time Spent (hrs)",
                "Technicians6", "Technicians - Average Time Spent (mins)" },
        };

        public frmPredefinedViews()
        {
            foreach (string[] group in Views)
            {
                // Folders are added by text only, so their Name stays empty; btnOK_Click uses that
                // empty name to tell a folder from a view.
                TreeNode folder = tvViews.Nodes.Add(group[0]);
                // Steps over key/text pairs from index 1; the i + 1 guard drops a trailing key
                // that has no text after it.
                for (int i = 1; i + 1 < group.Length; i += 2)
                    folder.Nodes.Add(group[i], group[i + 1]);
            }
            tvViews.ExpandAll();
            tvViews.SetBounds(12, 12, 320, 300);
            // Keeps the chosen node highlighted while focus is on the buttons.
            tvViews.HideSelection = false;
            // A double click goes through the same check as Show, so double-clicking a folder does
            // not close the dialog.
            tvViews.NodeMouseDoubleClick += (sender, e) => btnOK_Click(sender, e);
            // Show has no DialogResult of its own, so the dialog closes only when btnOK_Click sets
            // one after a view is chosen.
            Button btnOK = new Button { Text = "Show" };
            btnOK.SetBounds(176, 322, 75, 23);
            btnOK.Click += btnOK_Click;
            Button btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            btnCancel.SetBounds(257, 322, 75, 23);
            Controls.AddRange(new Control[] { tvViews, btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            Text = "Predefined Views";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(344, 357);
        }

        /// <summary>
        /// Does nothing when no node, or a folder, is selected; otherwise it records the view's key
        /// and sets DialogResult, which closes the modal dialog.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (tvViews.SelectedNode == null || tvViews.SelectedNode.Name == "")
                return;
            SelectedViewKey = tvViews.SelectedNode.Name;
            DialogResult = DialogResult.OK;
        }
    }
}
