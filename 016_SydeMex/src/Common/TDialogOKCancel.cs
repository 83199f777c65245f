using System;
using System.Drawing;
using System.Windows.Forms;

#if CYRITIA_WEB
namespace SydeMex.CyriTia.Common
#else
namespace SydeMex.Common
#endif
{
    /// <summary>
    /// The base of the editors' dialogs: an OK and a Cancel button along the bottom edge. OK closes
    /// the dialog with DialogResult.OK, Cancel with DialogResult.Cancel; the editors override the
    /// two handlers to keep or undo their changes first.
    /// </summary>
    internal class TDialogOKCancel : Form
    {
        protected readonly Button btnOK = new Button();
        protected readonly Button btnCancel = new Button();
        protected readonly Panel pnButtons = new Panel();

        public TDialogOKCancel()
        {
            StartPosition = FormStartPosition.Manual;
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;

            pnButtons.Dock = DockStyle.Bottom;
            pnButtons.Height = 36;
            btnOK.Text = "OK";
            btnOK.Size = new Size(75, 23);
            btnOK.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnOK.Click += delegate (object sender, EventArgs e) { btnOK_Click(sender, e); };
            btnCancel.Text = "Cancel";
            btnCancel.Size = new Size(75, 23);
            btnCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnCancel.Click += delegate (object sender, EventArgs e) { btnCancel_Click(sender, e); };
            pnButtons.Controls.Add(btnOK);
            pnButtons.Controls.Add(btnCancel);
            pnButtons.Resize += delegate { PlaceButtons(); };
            Controls.Add(pnButtons);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            PlaceButtons();
        }

        private void PlaceButtons()
        {
            btnCancel.Location = new Point(pnButtons.Width - btnCancel.Width - 8, 6);
            btnOK.Location = new Point(btnCancel.Left - btnOK.Width - 6, 6);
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
