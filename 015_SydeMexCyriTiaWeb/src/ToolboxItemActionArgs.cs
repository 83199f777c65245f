/*
 * Event data for an action on a toolbox button, carrying the button plus two values a handler can
 * set: a result string and a Handled flag. The button is fixed at construction and read-only
 * afterwards; ResultValue starts null and Handled starts false.
 */
using System;
using System.Runtime.CompilerServices;
using System.Security.Permissions;

namespace SydeMex.CyriTia.Web
{
public class ToolboxItemActionArgs : EventArgs 
{
  internal TCommonToolboxButton fItem;
  private string fResult;
  private bool fHandled;
  [MethodImpl(MethodImplOptions.NoInlining)]
  public ToolboxItemActionArgs(TCommonToolboxButton item)
    : base()
  {
    // Stored as given, so a null item makes Item return null.
    fItem = item;
  }

  public TCommonToolboxButton Item
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
     get
    {
      return fItem;
    }
  }

  public string ResultValue
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
     get
    {
      return fResult;
    }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
    {
      fResult = value;
    }
  }

  public bool Handled
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
     get
    {
      return fHandled;
    }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
    {
      fHandled = value;
    }
  }
}
}
