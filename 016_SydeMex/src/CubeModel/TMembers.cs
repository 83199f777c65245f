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
    public class TMembers : List<TMember>
    {
        public TMember Find(string uniqueName)
        {
            foreach (TMember m in this)
                if (m.FUniqueName == uniqueName) return m;
            return null;
        }

        public TMember FindByDisplayName(string displayName)
        {
            foreach (TMember m in this)
                if (string.Compare(m.FDisplayName, displayName, StringComparison.CurrentCultureIgnoreCase) == 0)
                    return m;
            return null;
        }

        /// <summary>
        /// Moves the member to the position; the members keep this order until they are sorted
        /// again by a new sort type.
        /// </summary>
        public void MoveMember(TMember member, int index)
        {
            if (!Remove(member)) return;
            Insert(Math.Max(0, Math.Min(index, Count)), member);
            if (member.FLevel != null && member.FLevel.FHierarchy != null)
                member.FLevel.FHierarchy.FCustomOrder = true;
        }

        public TMember this[string uniqueName]
        {
            get { return Find(uniqueName); }
        }
    }
}
