using System;

#if CYRITIA_WEB
namespace SydeMex.CyriTia.Web.Design
#else
namespace SydeMex.WinForms.Desktop
#endif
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
