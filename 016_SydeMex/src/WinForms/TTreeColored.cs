using System;
using System.ComponentModel;
using System.Drawing;

namespace SydeMex.WinForms
{
    /// <summary>
    /// Text colours of the cube tree's nodes: folders, hierarchies by the axis they are placed on,
    /// shown measures, and the rest.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class TTreeColored
    {
        public TTreeColored()
        {
            Folder = SystemColors.WindowText;
            UnMarked = SystemColors.GrayText;
            HierInRow = Color.DarkBlue;
            HierInColumn = Color.DarkGreen;
            HierInPage = Color.DarkRed;
            Measure = Color.Navy;
        }

        public Color Folder { get; set; }
        public Color UnMarked { get; set; }
        public Color HierInRow { get; set; }
        public Color HierInColumn { get; set; }
        public Color HierInPage { get; set; }
        public Color Measure { get; set; }

        internal void Assign(TTreeColored ASource)
        {
            Folder = ASource.Folder;
            UnMarked = ASource.UnMarked;
            HierInRow = ASource.HierInRow;
            HierInColumn = ASource.HierInColumn;
            HierInPage = ASource.HierInPage;
            Measure = ASource.Measure;
        }
    }
}
