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
    /// <summary>
    /// The arguments of a control's OnInitHierarchy event, raised once when a hierarchy's members are
    /// first read, to set the hierarchy's properties.
    /// </summary>
    public class TEventInitHierarchyArgs : EventArgs
    {
        public TEventInitHierarchyArgs()
        {
        }

        /// <summary>The hierarchy being initialized.</summary>
        public THierarchy H { get; set; }

        public THierarchy Hierarchy { get { return H; } }
    }
}
