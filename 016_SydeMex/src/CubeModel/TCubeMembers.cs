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
    public class TCubeMembers : List<TCubeMember>
    {
        public TCubeMember Find(string uniqueName)
        {
            foreach (TCubeMember m in this)
                if (m.FUniqueName == uniqueName) return m;
            return null;
        }
    }
}
