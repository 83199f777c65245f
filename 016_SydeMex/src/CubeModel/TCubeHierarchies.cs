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
    public class TCubeHierarchies : List<TCubeHierarchy>
    {
        internal TCubeDimension FDimension;

        public TCubeHierarchies()
        {
        }

        internal TCubeHierarchies(TCubeDimension dimension)
        {
            FDimension = dimension;
        }

        public TCubeHierarchy Find(string uniqueName)
        {
            foreach (TCubeHierarchy h in this)
                if (h.FUniqueName == uniqueName) return h;
            return null;
        }

        public TCubeHierarchy FindByDisplayName(string displayName)
        {
            foreach (TCubeHierarchy h in this)
                if (string.Compare(h.FDisplayName, displayName, StringComparison.CurrentCultureIgnoreCase) == 0)
                    return h;
            return null;
        }

        /// <summary>A composite (multilevel) hierarchy of that name.</summary>
        internal TCubeHierarchy FindComposite(string displayName)
        {
            foreach (TCubeHierarchy h in this)
                if (h.FOrigin == THierarchyOrigin.hoUserDefined &&
                    string.Compare(h.FDisplayName, displayName, StringComparison.CurrentCultureIgnoreCase) == 0)
                    return h;
            return null;
        }

        /// <summary>A hierarchy of that name that is not composite.</summary>
        internal TCubeHierarchy FindNonComposite(string displayName)
        {
            foreach (TCubeHierarchy h in this)
                if (h.FOrigin != THierarchyOrigin.hoUserDefined &&
                    string.Compare(h.FDisplayName, displayName, StringComparison.CurrentCultureIgnoreCase) == 0)
                    return h;
            return null;
        }

        public TCubeHierarchy this[string uniqueName]
        {
            get { return Find(uniqueName); }
        }
    }
}
