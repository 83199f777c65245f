/*
 * Panel that repaints its whole area on every resize, not just newly exposed strips.
 */
using System.Windows.Forms;
using System.ComponentModel.Design;


namespace SydeMex.WinForms.Desktop
{
    internal class TDragPanel : Panel 
    {
      	public TDragPanel()
    {
        this.SetStyle(ControlStyles.ResizeRedraw, true);
    }
    }

}
