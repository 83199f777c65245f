/*
 * Event argument pairing a TRadarListItem with a TRadarList, both stored as passed and read-only
 * afterwards.
 */
using System;
using SydeMex.Common;
using System.Windows.Forms;

namespace SydeMex.WinForms.Desktop
{
	internal class TEventMouseItemDownArgs : System.EventArgs
	{
		private TRadarListItem FRadarListItem;
		private TRadarList FRadarList;

		/// <summary>
		/// The getters are internal while the constructor is public, so code outside the assembly
		/// can create these arguments but not read them.
		/// </summary>
		internal TRadarListItem RadarListItem
		{
			get { return FRadarListItem; }
		}

		internal TRadarList RadarList
		{
			get { return FRadarList; }
		}

        public TEventMouseItemDownArgs(TRadarListItem ARLI, TRadarList ARL)
        {
            FRadarListItem = ARLI;
            FRadarList = ARL;
        }
	}
}
