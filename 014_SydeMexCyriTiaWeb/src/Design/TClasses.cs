/*
 * Defines event argument types that hand a radar list item, and for mouse-down also its list, to
 * event handlers, plus a panel that repaints itself when resized.
 */
using System;
using System.Windows.Forms;
using System.Web.UI;
using System.Data.Linq;

namespace SydeMex.CyriTia.Web.Design
{
    //
    // Accessory classes
    //
    internal class TEventDrawRadarListItemArgs : System.EventArgs
    {
        #region Private fields
        private TRadarListItem _RadarListItem;
        #endregion

        #region Public fields
        /// <summary>
        /// Read-only; the item is fixed by the constructor and is null if null was passed.
        /// </summary>
        public TRadarListItem RadarListItem { get { return _RadarListItem; } }
        #endregion

        #region Constructors
        public TEventDrawRadarListItemArgs(TRadarListItem ARadarListItem) : base()
        {
            _RadarListItem = ARadarListItem;
        }

        #endregion
    }

    internal class TEventMouseItemDownArgs : System.EventArgs
    {
        #region Private fields
        private TRadarListItem _RadarListItem;
        private TRadarList _RadarList;
        #endregion

        #region Public fields
        internal TRadarListItem RadarListItem { get { return _RadarListItem; } }
        internal TRadarList RadarList { get { return _RadarList; } }
        #endregion

        #region Constructors
        /// <summary>
        /// Stores both references as given, without null checks.
        /// </summary>
        public TEventMouseItemDownArgs(TRadarListItem ARLI, TRadarList ARL)
            : base()
        {
            _RadarListItem = ARLI;
            _RadarList = ARL;
        }
        #endregion
    }

    internal class TDragPanel : Panel
    {

        public TDragPanel()
        {
            // ResizeRedraw invalidates the whole client area on each resize, so any custom
            // painting is redrawn fully rather than only in the newly exposed strip.
            SetStyle(ControlStyles.ResizeRedraw, true);
        }
    }
}
