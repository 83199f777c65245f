using System;
using System.Drawing;
using SydeMex.WinForms;

namespace SydeMex.Common
{
    /// <summary>
    /// Painting parameters of the data cells: the common cell settings and the colour of the
    /// frame drawn around the focused cell.
    /// </summary>
    internal class TCellDataSettings : TSettings
    {
        private Color FFocusedBoundColor = Color.Black;

        public TCellDataSettings()
            : base()
        {
        }

        public TCellDataSettings(TOLAPControlGeneral AGrid)
            : this()
        {
        }

        public Color FocusedBoundColor
        {
            get { return FFocusedBoundColor; }
            set { FFocusedBoundColor = value; }
        }
    }
}
