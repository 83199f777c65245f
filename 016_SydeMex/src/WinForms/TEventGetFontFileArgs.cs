using System;
using System.Drawing;

namespace SydeMex.WinForms
{
    /// <summary>
    /// Arguments of TOLAPExportBase.OnGetFontFile: the handler names the TrueType file of a font
    /// that the PDF export embeds.
    /// </summary>
    public class TEventGetFontFileArgs : EventArgs
    {
        private Font _Font;
        private string _FileName;

        public TEventGetFontFileArgs(Font AFont)
            : base()
        {
            _Font = AFont;
        }

        public Font Font
        {
            get { return _Font; }
        }

        public string FileName
        {
            get { return _FileName; }
            set { _FileName = value; }
        }
    }
}
