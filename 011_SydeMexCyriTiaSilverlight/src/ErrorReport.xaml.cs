/*
 * Fills a dialog with server error details and shows it. Show assembles the error text from the
 * ErrorData fields, takes labels from the page's resource strings and falls back to English text
 * when a lookup throws, then passes itself to a new DialogWindow for display.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace SydeMex.CyriTia.Silverlight {
    public partial class ErrorReport : UserControl
    {
        public ErrorReport()
        {
            // Required to initialize variables
            InitializeComponent();
        }

        internal void Show(ErrorData data, OLAPControl page)
        {
            // If the lookup throws, the label keeps the text it already had.
            try {
                lbServerError.Text = page.GetResStr("rsServerError");
            } catch { }

            // Because the builder already holds "Message: ", the first AppendLine puts the message
            // on that same line. The version lines follow, then the stack trace and request info
            // sections, each set off by a blank line.
            var msg = new System.Text.StringBuilder("Message: ");
            msg.AppendLine(data.Message);
			msg.AppendLine(data.GridVersion);
			msg.AppendLine(data.CubeVersion);
            msg.AppendLine();
            msg.AppendLine("--- Stack trace ---");
            msg.AppendLine(data.StackTrace);
            msg.AppendLine();
            msg.AppendLine("--- Request info ---");
            msg.AppendLine(data.RequestInfo);
            tbMessage.Text = msg.ToString();

            try {
                // The resource string is used as a format pattern, with the support contact filled
                // in at {0}.
                tbEmailMe.Text = string.Format(page.GetResStr("rsEmailError"), data.Support);
            } catch {
                tbEmailMe.Text = string.Format("Please copy the error details above and email it to the support department at {0}.", data.Support);
            }

            var dw = new DialogWindow(page);
            string mtitle;
            try {
                mtitle = page.GetResStr("rsErrorMessage");
            } catch {
                mtitle = "Error message";
            }
            dw.Show(mtitle, this);
        }
    }
}
