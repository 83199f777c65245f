/*
 * Holds one design-time hint message, an optional link target and the rectangle it was last
 * painted in.
 */
using System.Windows.Forms;
using System.Drawing.Design;
using SydeMex.Common;
using System.Drawing;
using SydeMex.WinForms.Docking;

namespace SydeMex.WinForms.Grid
{
    internal class TDesignMessageData
    {
        public readonly string Message;
        public string Link;
        public Rectangle Bounds;
        public TDesignMessageData(string AMessage)
        {
            Message = AMessage;
            Link = string.Empty;
        }
        public bool IsLink
        {
            get
            {
                // An empty Link means plain text, so only a non-empty Link makes the message
                // clickable.
                return Link != string.Empty;
            }
        }
    }
}
