using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
#if CYRITIA_WEB
using SydeMex.CyriTia.Common;
using TCustomOLAPControl = SydeMex.CyriTia.Web.TCustomOLAPGrid;
namespace SydeMex.CyriTia.Web
#else
using SydeMex.Common;
namespace SydeMex.WinForms
#endif
{
    public class TLevels : List<TLevel>
    {
        public TLevel Find(string uniqueName)
        {
            foreach (TLevel l in this)
                if (l.FUniqueName == uniqueName) return l;
            return null;
        }
    }
}
