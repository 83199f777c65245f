/*
 * Keeps the currently focused container and the one focused before it, and declares the drawing
 * hooks derived managers must supply: drag-target and under-mouse tests, plus data, background and
 * last-pass drawing overloads, with or without selection settings.
 */
using Common=SydeMex.Common;
using System.Drawing;

namespace SydeMex.WinForms.Docking
{
  internal abstract class TPivotManagerBase
  {
    /// <summary>
    /// Slot 0 holds the current focused container and slot 1 the previous one.
    /// </summary>
    object[] xFocusedItems = new object[2];

    public object FocusedContainer
    {
      get { return xFocusedItems[0]; }
      set
      {
        // Object comparison is by reference, so reassigning the same object keeps the history:
        // setting A then B gives [B, A], and setting B again leaves [B, A].
        if (xFocusedItems[0] != value)
        {
          xFocusedItems[1] = xFocusedItems[0];
          xFocusedItems[0] = value;
        }
      }
    }

    protected TPivotManagerBase()
    {
    }

    internal abstract bool OverDrawTargetDrag(object sender);
    internal abstract bool OverDrawUnderMouse(object sender);
    internal abstract void OverDrawData(Graphics g, object sender, Common.IDrawData ADrawData);
    internal abstract void OverDrawData(Graphics g, object sender,
        Common.IDrawData ADrawData, Common.TSettingsSelect p);
    internal abstract void OverDrawDataBack(Graphics g, object sender, Common.IDrawData ADrawData);
    internal abstract void OverDrawDataBack(Graphics g, object sender,
        Common.IDrawData ADrawData, Common.TSettingsSelect p);
    internal abstract void OverDrawDataLast(Graphics g, object sender,
        Common.IDrawData ADrawData, Common.TSettingsSelect p);
    internal abstract void OverDrawDataLast(Graphics g, object sender, Common.IDrawData ADrawData);

  }
}
