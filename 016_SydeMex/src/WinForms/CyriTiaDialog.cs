using System;
using System.Drawing;
using System.Windows.Forms;

#if CYRITIA_WEB
namespace SydeMex.CyriTia.Web
#else
namespace SydeMex.WinForms
#endif
{
    /// <summary>
    /// A message the user must read: the dialog's OK button becomes usable only after the given
    /// number of seconds, counted down on the button.
    /// </summary>
    internal class CyriTiaDialog : Form
    {
        private readonly Button fOK = new Button();
        private readonly Timer fTimer = new Timer();
        private int fSecondsLeft;

        private CyriTiaDialog(string caption, string message, int seconds)
        {
            Text = caption;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MinimizeBox = false;
            MaximizeBox = false;
            ControlBox = false;
            ClientSize = new Size(420, 170);

            Label label = new Label();
            label.Text = message;
            label.SetBounds(12, 12, 396, 110);
            Controls.Add(label);

            fOK.SetBounds(166, 132, 88, 26);
            fOK.DialogResult = DialogResult.OK;
            Controls.Add(fOK);
            AcceptButton = fOK;

            fSecondsLeft = Math.Max(0, seconds);
            fTimer.Interval = 1000;
            fTimer.Tick += delegate
            {
                fSecondsLeft--;
                UpdateButton();
            };
            UpdateButton();
            if (fSecondsLeft > 0)
                fTimer.Start();
        }

        private void UpdateButton()
        {
            fOK.Enabled = fSecondsLeft <= 0;
            fOK.Text = fOK.Enabled ? "OK" : "OK (" + fSecondsLeft + ")";
            if (fOK.Enabled)
                fTimer.Stop();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                fTimer.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>Shows the message; it can be closed after the given number of seconds.</summary>
        internal static void ShowDlg(string caption, string message, int seconds)
        {
            using (CyriTiaDialog dlg = new CyriTiaDialog(caption, message, seconds))
                dlg.ShowDialog();
        }
    }
}
