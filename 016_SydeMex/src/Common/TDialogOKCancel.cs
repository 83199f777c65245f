using System;
using System.Drawing;
using System.Windows.Forms;

namespace SydeMex.Common
{
    /// <summary>
    /// A dialog with OK and Cancel buttons along its bottom edge; the derived dialogs fill the
    /// rest. OK and Cancel set the dialog's result and close it.
    /// </summary>
    internal class TDialogOKCancel : Form
    {
        protected readonly Panel pnButtons;
        protected readonly Button btnOK;
        protected readonly Button btnCancel;

        public TDialogOKCancel()
        {
            pnButtons = new Panel { Dock = DockStyle.Bottom, Height = 40 };
            btnOK = new Button { Text = RadarUtils.GetResStr("rsOk"), Anchor = AnchorStyles.Top | AnchorStyles.Right, Size = new Size(75, 23) };
            btnCancel = new Button { Text = RadarUtils.GetResStr("rsCancel"), Anchor = AnchorStyles.Top | AnchorStyles.Right, Size = new Size(75, 23) };
            btnCancel.Location = new Point(pnButtons.Width - btnCancel.Width - 8, 8);
            btnOK.Location = new Point(btnCancel.Left - btnOK.Width - 6, 8);
            btnOK.Click += (sender, e) => btnOK_Click(sender, e);
            btnCancel.Click += (sender, e) => btnCancel_Click(sender, e);
            pnButtons.Controls.Add(btnOK);
            pnButtons.Controls.Add(btnCancel);
            Controls.Add(pnButtons);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
        }

        internal virtual void btnOK_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        internal virtual void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
