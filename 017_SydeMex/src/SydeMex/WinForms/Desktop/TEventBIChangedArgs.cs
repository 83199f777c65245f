using System;

namespace SydeMex.WinForms.Desktop
{
    /// <summary>
    /// The arguments of the events of the cube editor's list of time members (rsCubeEditBIList):
    /// the list item whose set of kinds changed.
    /// </summary>
    internal class TEventBIChangedArgs : EventArgs
    {
        internal TEventBIChangedArgs(TRadarListItem item)
        {
            Item = item;
        }

        public TRadarListItem Item { get; private set; }
    }
}
