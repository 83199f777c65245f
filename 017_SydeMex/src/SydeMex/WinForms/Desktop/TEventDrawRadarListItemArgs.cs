/*
 * Event argument holding a single TRadarListItem, set once in the constructor and exposed through
 * a getter only, so handlers can read it but not replace it.
 */
using System;
using SydeMex.Common;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.ComponentModel.Design;

namespace SydeMex.WinForms.Desktop
{
    internal class TEventDrawRadarListItemArgs : System.EventArgs
	{
		private TRadarListItem FRadarListItem;

        public TEventDrawRadarListItemArgs(TRadarListItem ARadarListItem)
        {
            FRadarListItem = ARadarListItem;
        }

        public TRadarListItem RadarListItem
        {
            get { return FRadarListItem; }
        }
	}
}
