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
    /// A node of an axis of a cellset: a member, a total, a measure or a show mode, with the
    /// nodes nested in it and its place on the axis.
    /// </summary>
    public partial class TCellsetMember
    {
        internal TCellSet FCellSet;
        internal TCellsetMember FParent;
        internal List<TCellsetMember> FChildren = new List<TCellsetMember>();
        /// <summary>The member shown; for a total, the member whose total it is (null for the grand total).</summary>
        internal TMember FMember;
        internal TMeasure FMeasure;
        internal string FMeasureID;
        internal TMeasureShowMode FMode;
        internal bool FIsTotal;
        internal bool FIsRow;
        internal int FSlot;
        internal int FLevelOffset;
        internal int FIndent;
        /// <summary>The first fixed column (row axis) or row (column axis) of the node.</summary>
        internal int FAxisLevel;
        internal int FStartColumn;
        internal int FStartRow;
        internal int FColSpan = 1;
        internal int FRowSpan = 1;
        internal TPossibleDrillActions FPossibleDrillActions = TPossibleDrillActions.esNone;
        internal TPossibleDrillActions FOpened = TPossibleDrillActions.esNone;
        /// <summary>The members of the outer hierarchies and this node's member, outermost first.</summary>
        internal List<TMember> FPath = new List<TMember>();

        internal TCellsetMember(TCellSet cellSet, TCellsetMember parent, bool isRow)
        {
            FCellSet = cellSet;
            FParent = parent;
            FIsRow = isRow;
        }

        public TMember Member { get { return FMember; } }

        public bool IsTotal { get { return FIsTotal; } }

        public List<TCellsetMember> Children { get { return FChildren; } }

        public TCellsetMember Parent { get { return FParent; } }

        /// <summary>The cell address of the node: the members of its path, its measure and show mode.</summary>
        public ICubeAddress GetAddress()
        {
            ICubeAddress a = new ICubeAddress(FCellSet.FGrid);
            for (TCellsetMember n = this; n != null; n = n.FParent)
            {
                if (n.FMeasure != null && a.FMeasure == null)
                {
                    a.Measure = n.FMeasure;
                    if (n.FMode != null) a.MeasureMode = n.FMode;
                }
            }
            foreach (TMember m in FPath)
                if (m != null && m.FLevel != null && a.GetMemberByHierarchy(m.FLevel.FHierarchy) == null)
                    a.AddMember(m);
            return a;
        }

        /// <summary>The last fixed column (or row) the node covers.</summary>
        internal int AxisEnd
        {
            get { return FIsRow ? FStartColumn + FColSpan - 1 : FStartRow + FRowSpan - 1; }
        }

        public override string ToString()
        {
            if (FMeasure != null && FMember == null)
                return FMode != null && FMode.FMode != TMeasureShowModeType.smNormal ? FMode.FCaption : FMeasure.DisplayName;
            if (FIsTotal)
                return FMember == null ? "Grand Total" : FMember.DisplayName + " Total";
            return FMember != null ? FMember.DisplayName : "";
        }
    }
}
