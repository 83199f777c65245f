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
    public class TCubeLevels : List<TCubeLevel>
    {
        public TCubeLevel Find(string uniqueName)
        {
            foreach (TCubeLevel l in this)
                if (l.FUniqueName == uniqueName) return l;
            return null;
        }
    }
}
