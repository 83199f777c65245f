/*
 * A button-style list item that takes its appearance from the grid's measure-position settings,
 * passes its arguments to the base constructor, then clears Smallest.
 */
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using SydeMex.Common;

namespace SydeMex.WinForms
{
  internal class TAPSIMPLEListMeasurePosItem : TAPSIMPLEListItemBtn
  {
    public TAPSIMPLEListMeasurePosItem(TAPSIMPLEList AList, TDrawDataChangeAbleAdvanced ADrawDataChange, object AData) : base(AList, ADrawDataChange, AData)
    {
      this.Smallest = false;
    }

    internal override ISettings Settings => _List.Grid.OLAPPivotAppearanceGeneral[TPivotElement.PivotMeasurePosition];
  }
}
