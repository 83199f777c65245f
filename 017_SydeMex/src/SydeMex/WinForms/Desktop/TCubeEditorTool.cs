/*
 * Static helpers for BI member settings: one refills a type set with every default member flagged
 * ShowDef, and the other names a member type by its enum text.
 */
using SydeMex.Common;
using SydeMex.WinForms;

#pragma warning disable 612, 618 //warning CS0618: 'SydeMex.TDataControllerCubeReadOnly' is obsolete
namespace SydeMex.WinForms.Desktop
{
  internal class TCubeEditorTool
  {
    public static void ResetDefaultBIMembers(ref TrsBITypeSet ABIMembersTypeSet)
    {
      // The set is emptied first, so only default members remain.
      ABIMembersTypeSet.Clear();
      foreach (TMemberData m in TDefMembers.Members)
        if (m.ShowDef) ABIMembersTypeSet.AddMemberData(TDefMembers.FindByBIMember(m.BIMembersType));
    }

    public static string NameBy(TBIMembersType ABIMembersType)
    { 
      return ABIMembersType.ToString(); 
    }
  }


}
