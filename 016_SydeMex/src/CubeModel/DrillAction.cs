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
    /// A drill the user made on an axis of a control: the member (with the members of the outer
    /// hierarchies that lead to it) and how it is opened. A drill with no members applies to every
    /// member of its hierarchy (expand all); DrillUps lists the members closed again since.
    /// </summary>
    public class DrillAction
    {
        internal List<TMember> FMembers = new List<TMember>();
        internal TPossibleDrillActions FAction;
        internal THierarchy FHierarchy;
        internal TLevel FLevel;
        internal HashSet<TMember> FDrillUps = new HashSet<TMember>();

        internal DrillAction(TPossibleDrillActions action, IEnumerable<TMember> members)
        {
            FAction = action;
            if (members != null)
                FMembers.AddRange(members);
            if (FMembers.Count > 0 && FMembers[FMembers.Count - 1].FLevel != null)
            {
                FLevel = FMembers[FMembers.Count - 1].FLevel;
                FHierarchy = FLevel.FHierarchy;
            }
        }

        /// <summary>A drill of every member of the hierarchy.</summary>
        internal DrillAction(TPossibleDrillActions action, THierarchy hierarchy)
        {
            FAction = action;
            FHierarchy = hierarchy;
        }

        /// <summary>The drilled member last, preceded by the members of the outer hierarchies.</summary>
        public List<TMember> Members { get { return FMembers; } }

        public TPossibleDrillActions Action { get { return FAction; } }

        /// <summary>The drilled member, or null for a drill of a whole hierarchy.</summary>
        public TMember Member { get { return FMembers.Count > 0 ? FMembers[FMembers.Count - 1] : null; } }

        public THierarchy Hierarchy { get { return FHierarchy; } }

        internal HashSet<TMember> DrillUps
        {
            get { return FDrillUps; }
            set { FDrillUps = value; }
        }

        /// <summary>Whether the drill opens the member at the end of the given path.</summary>
        internal bool Matches(IList<TMember> path, TPossibleDrillActions action)
        {
            if (FAction != action) return false;
            TMember member = path.Count > 0 ? path[path.Count - 1] : null;
            if (FMembers.Count == 0)
            {
                if (member == null || member.FLevel == null || member.FLevel.FHierarchy != FHierarchy)
                    return false;
                return !FDrillUps.Contains(member);
            }
            if (FMembers.Count != path.Count) return false;
            for (int i = 0; i < path.Count; i++)
                if (FMembers[i] != path[i]) return false;
            return true;
        }
    }
}
