/*
 * A fixed-size dialog that lists the saved view files by name and returns the full path of the one
 * picked. The list is refilled from the views folder whenever Load fires. Open, Enter or a double
 * click builds ViewFieldPath from the selected name and closes the dialog with OK.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace HelpdeskOLAPStatistics
{
    /// <summary>
    /// Lists the views saved in the views folder (modGlobal.GetViewsFolder). ViewFieldPath is the
    /// file of the view chosen with OK or a double click, and stays empty when cancelled.
    /// </summary>
    public class frmViews : Form
    {
        public string ViewFieldPath = "";

        private readonly ListBox lstViews = new ListBox();

        public frmViews()
        {
            lstViews.SetBounds(12, 12, 300, 200);
            lstViews.DoubleClick += btnOK_Click;
            Button btnOK = new Button { Text = "Open" };
            btnOK.SetBounds(156, 222, 75, 23);
            btnOK.Click += btnOK_Click;
            Button btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            btnCancel.SetBounds(237, 222, 75, 23);
            Controls.AddRange(new Control[] { lstViews, btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            Text = "Open OLAP View";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(324, 257);
            Load += frmViews_Load;
        }

        private void frmViews_Load(object sender, EventArgs e)
        {
            // Clearing first keeps names from being listed twice if Load runs again.
            lstViews.Items.Clear();
            // Only the name without the .olapreport extension is shown; btnOK_Click adds the
            // extension back.
            foreach (string strFile in Directory.GetFiles(modGlobal.GetViewsFolder(), "*.olapreport"))
                lstViews.Items.Add(Path.GetFileNameWithoutExtension(strFile));
            if (lstViews.Items.Count > 0)
                lstViews.SelectedIndex = 0;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (lstViews.SelectedItem == null)
                return;
            // The folder and the name are joined with no separator, so this path is right only
            // when GetViewsFolder returns a folder that ends in one.
            ViewFieldPath = modGlobal.GetViewsFolder() + lstViews.SelectedItem + ".olapreport";
            DialogResult = DialogResult.OK;
        }
    }
}
