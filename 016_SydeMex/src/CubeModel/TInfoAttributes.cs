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
    public class TInfoAttributes : List<TInfoAttribute>
    {
        public TInfoAttributes()
        {
        }

        /// <summary>A copy of the attributes of the hierarchy.</summary>
        public TInfoAttributes(TCubeHierarchy hierarchy)
        {
            if (hierarchy != null)
                AddRange(hierarchy.FInfoAttributes);
        }

        /// <summary>The attribute with that display name (or unique name).</summary>
        public TInfoAttribute Find(string name)
        {
            foreach (TInfoAttribute a in this)
                if (string.Compare(a.FDisplayName, name, StringComparison.CurrentCultureIgnoreCase) == 0)
                    return a;
            foreach (TInfoAttribute a in this)
                if (a.FUniqueName == name)
                    return a;
            return null;
        }
    }
}
