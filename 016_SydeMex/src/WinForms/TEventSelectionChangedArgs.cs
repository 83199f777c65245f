using System;
using System.Drawing;

namespace SydeMex.WinForms
{
    /// <summary>
    /// The selected data cells before and after a change, as column/row rectangles.
    /// </summary>
    public class TEventSelectionChangedArgs : EventArgs
    {
        private readonly Rectangle FOldSelection;
        private readonly Rectangle FNewSelection;

        public TEventSelectionChangedArgs(Rectangle AOldSelection, Rectangle ANewSelection)
        {
            FOldSelection = AOldSelection;
            FNewSelection = ANewSelection;
        }

        public Rectangle OldSelection
        {
            get { return FOldSelection; }
        }

        public Rectangle NewSelection
        {
            get { return FNewSelection; }
        }
    }
}
