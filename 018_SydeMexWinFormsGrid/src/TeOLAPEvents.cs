/*
 * Event delegate types, each taking a sender and its own argument class. Only the conditional-menu
 * handler is public, and the rest are internal.
 */
using System.Windows.Forms;

using SydeMex.Common;

namespace SydeMex.WinForms.Grid
{
    internal delegate void TEventOICell(object sender, TEventOICellArgs e);
    internal delegate void TEventOIActionMake(object sender, TEventOIActionMakeArgs e);
    internal delegate void TEventConvertOption(object sender, TEventConvertOptionArgs e);
    public delegate void TEventFillConditionalMenu(object sender, TEventFillConditionalMenuArgs e);




}
