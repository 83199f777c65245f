/*
 * Wraps one fixed text so it serves as display name, description, unique name and string form
 * alike. Here it backs the "Measures" placeholder item in the level lists.
 */
using System.Runtime.CompilerServices;

namespace SydeMex.WinForms.GridChart
{
  using SydeMex.Common;

  internal class TDescription : IDescriptionable
  {
    string _Text;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public TDescription(string AText)
    {
      _Text = AText;
    }

    public string DisplayName
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return _Text;
      }
    }

    public string Description
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return _Text; }
    }

    public string UniqueName
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return _Text; }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override string ToString()
    {
      return DisplayName;
    }

  }
}
