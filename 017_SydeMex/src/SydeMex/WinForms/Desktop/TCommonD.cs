/*
 * Loads bitmaps by name from the OLAPRes resource table embedded in this assembly and picks an
 * icon for a column's .NET type.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using SydeMex.Common;
using SydeMex.WinForms;
using System.Reflection;
using System.Design;
using System.ComponentModel.Design;

namespace SydeMex.WinForms.Desktop
{
  internal class TCommonD
  {
    private static System.Resources.ResourceManager ResourceManager;
    static TCommonD()
    { ResourceManager = new System.Resources.ResourceManager("SydeMex.WinForms.Desktop.OLAPRes", typeof(TCommonD).Assembly); }
    internal static System.Drawing.Image GetResBitmap(string ResourceName)
    { return SydeMex.Common.TCommon.GetResBitmap(ResourceManager, ResourceName); }

    /// <summary>
    /// Tests run in this order and the first match wins. Byte arrays get the BLOB icon, and a type
    /// that matches none of the tests gets the generic "hoEmpty" image from TCommonWF's resources.
    /// </summary>
    internal static Image GetResBitmap(Type t)
    {
      if (Info.IsDateTime(t)) return GetResBitmap("Control_TimerDIS");
      if (Info.IsString(t)) return GetResBitmap("IsString");
      if (Info.IsNumeric(t)) return GetResBitmap("IsNumeric");
      if (t == typeof(bool)) return GetResBitmap("IsBool");
      if (t == typeof(byte[])) return GetResBitmap("IsBLOB");

      return TCommonWF.GetResBitmap("hoEmpty");
    }
  }
}
