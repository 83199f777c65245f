using System;
#if CYRITIA_WEB
using SydeMex.CyriTia.Common;
#else
using SydeMex.Common;
#endif

#if CYRITIA_WEB
namespace SydeMex.CyriTia.Web
#else
namespace SydeMex.WinForms
#endif
{
    /// <summary>
    /// Provides data for the <see cref="TPivotTable.OnAllowDrillAction"/> event.
    /// </summary>
    public class AllowDrillActionEventArgs : EventArgs
    {
        /// <summary>
        /// Provides a access to the cell.
        /// </summary>
        public IMemberCell Cell
        {
            get { return fCell; }
        }

        /// <summary>
        /// Returns or sets the flags provided for further processing of the operation.
        /// </summary>
        public TPossibleDrillActions Actions
        {
            get { return fActions; }
            set { fActions = value; }
        }

        /// <summary>
        /// The cell is fixed. The action flags are only the starting set, and a handler can replace
        /// them through Actions.
        /// </summary>
        internal AllowDrillActionEventArgs(IMemberCell cell, TPossibleDrillActions actions)
        {
            fCell = cell;
            fActions = actions;
        }

        IMemberCell fCell;
        TPossibleDrillActions fActions;
    }
}
