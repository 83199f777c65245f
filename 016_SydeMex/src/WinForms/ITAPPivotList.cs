/*
 * A control-like contract: a settable grid, a parent control and a WinForms dock style.
 */
using System.Windows.Forms;
using System.Windows.Forms.Design;


namespace SydeMex.WinForms
{
    public interface ITAPPivotList
    {
        TOLAPControlGeneral Grid { get; set; }
        Control Parent { get; set; }
        DockStyle Dock { get; set; }
    }
}
