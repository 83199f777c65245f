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
    /// A member the user made of several members of one level; its value is the aggregate of theirs.
    /// </summary>
    public class TGroupMember : TMember
    {
        internal TCustomMemberPosition FPosition;
        internal bool FDeleteable = true;
        internal List<TMember> FGroupedMembers = new List<TMember>();

        internal TGroupMember(TLevel level, string displayName, TCustomMemberPosition position)
            : base(level, level.FHierarchy.UniqueName + ".[" + displayName + "]", displayName, "")
        {
            FMemberType = TMemberType.mtGroup;
            FPosition = position;
        }

        public TCustomMemberPosition Position { get { return FPosition; } }

        /// <summary>The members the group is made of.</summary>
        public List<TMember> GroupedMembers { get { return FGroupedMembers; } }

        public bool Deleteable { get { return FDeleteable; } }
    }
}
