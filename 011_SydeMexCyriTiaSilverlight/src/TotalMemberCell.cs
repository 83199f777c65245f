/*
 * A MemberCell whose only difference is its own default style key, set by both constructors, so it
 * draws with its own template and keeps every member-cell behavior.
 */
namespace SydeMex.CyriTia.Silverlight
{
  using System.Windows.Controls;

  public class TotalMemberCell : MemberCell
  {
    public TotalMemberCell(TInternalGrid g)
      : base(g)
    {
      this.DefaultStyleKey = typeof(TotalMemberCell);
    }

    public TotalMemberCell(RCell c, TInternalGrid g)
      : base(c, g)
    {
      this.DefaultStyleKey = typeof(TotalMemberCell);
    }
  }
}
