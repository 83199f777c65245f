/*
 * Declares two event delegates, each receiving the sender and its own typed argument class.
 */
using System.Windows.Forms;

namespace SydeMex.WinForms
{
	public delegate void AllowDrillActionEventHandler(object sender, AllowDrillActionEventArgs e);
	public delegate void RequestPossibleConnectionsEventHandler(object sender, RequestPossibleConnectionsEventArgs e);
}
