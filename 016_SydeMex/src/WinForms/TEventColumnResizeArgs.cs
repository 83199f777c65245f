using System;

namespace SydeMex.WinForms
{
    /// <summary>
    /// Arguments of a column resize: the column whose width changed, -1 for all.
    /// </summary>
    public class TEventColumnResizeArgs : EventArgs
    {
        private readonly int FCol;

        public TEventColumnResizeArgs(int ACol)
        {
            FCol = ACol;
        }

        public int Col
        {
            get { return FCol; }
        }
    }
}
