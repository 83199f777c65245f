/*
 * Configures a button list item to be measured at full height by clearing Smallest, and draws it
 * with the grid's hierarchy-item appearance settings.
 */
namespace SydeMex.WinForms
{
   using SydeMex.Common;

   internal class TAPSIMPLEListHierItem : TAPSIMPLEListItemBtn
   {
      public TAPSIMPLEListHierItem(TAPSIMPLEList AList, TDrawDataChangeAbleAdvanced ADrawDataChange, object AData)
         : base(AList, ADrawDataChange, AData)
      {
         Smallest = false;
      }

      internal override ISettings Settings => _List.Grid.OLAPPivotAppearanceGeneral[TPivotElement.PivotHierarchyItem];
   }
}
