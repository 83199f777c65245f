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
    /// <summary>The cell of a node of a cellset axis: a member, a total, a measure or a show mode.</summary>
    internal partial class T_MemberCell : IMemberCell
    {
        internal readonly TCellSet FCellSet;
        internal readonly TCellsetMember FNode;

        internal T_MemberCell(TCellSet cellSet, TCellsetMember node)
        {
            FCellSet = cellSet;
            FNode = node;
        }

        public int StartColumn { get { return FNode.FStartColumn; } }
        public int StartRow { get { return FNode.FStartRow; } }
        public int PagedStartColumn { get { return FNode.FStartColumn; } }
        public int PagedStartRow { get { return FNode.FStartRow; } }
        public int ColSpan { get { return FNode.FColSpan; } }
        public int RowSpan { get { return FNode.FRowSpan; } }

        public string Value
        {
            get
            {
                if (FNode.FMeasure != null && (FNode.FMember == null || FNode.FMember.FMemberType == TMemberType.mtMeasure))
                {
                    if (FNode.FMode != null && FNode.FMode.FMode != TMeasureShowModeType.smNormal && FNode.FParent != null && FNode.FParent.FMeasure == FNode.FMeasure)
                        return FNode.FMode.FCaption;
                    return FNode.FMeasure.DisplayName;
                }
                if (FNode.FIsTotal)
                {
                    if (FNode.FMember == null) return RadarUtils.GetTotalCaption(null);
                    return RadarUtils.GetTotalCaption(FNode.FMember.DisplayName);
                }
                return FNode.FMember != null ? FNode.FMember.DisplayName : "";
            }
        }

        public string Description
        {
            get { return FNode.FMember != null ? FNode.FMember.Description : (FNode.FMeasure != null ? FNode.FMeasure.Description : ""); }
        }

        public System.Drawing.ContentAlignment Alignment { get { return System.Drawing.ContentAlignment.MiddleLeft; } }

        public TCellType CellType { get { return TCellType.ctMember; } }

        public TCellSet CellSet { get { return FCellSet; } }

        public List<TCubeAction> CubeActions { get { return new List<TCubeAction>(); } }

        public TMember Member { get { return FNode.FMember; } }

        public ILevelCell Level
        {
            get
            {
                TLevel l = null;
                if (FNode.FMember != null) l = FNode.FMember.FLevel;
                else if (FNode.FMeasure != null) l = FCellSet.FGrid.Measures.Level;
                if (l == null) return null;
                List<TCellsetLevel> levels = FNode.FIsRow ? FCellSet.FRowLevels : FCellSet.FColumnLevels;
                TCellsetLevel cl = levels.FirstOrDefault(x => x.FLevel == l) ?? new TCellsetLevel(l, FNode.FAxisLevel, FNode.FIsRow);
                return FNode.FIsRow ? new T_LevelCell(FCellSet, cl, cl.FIndex, Math.Max(0, FCellSet.FFixedRows - 1))
                                    : new T_LevelCell(FCellSet, cl, Math.Max(0, FCellSet.FFixedColumns - 1), cl.FIndex);
            }
        }

        public IMemberCell GetMemberCell()
        {
            for (TCellsetMember n = FNode; n != null; n = n.FParent)
                if (n.FMember != null && !n.FIsTotal && n.FMember.FMemberType != TMemberType.mtMeasure)
                    return CellOf(n);
            return null;
        }

        public TMember GetMember(TMemberType memberType)
        {
            for (TCellsetMember n = FNode; n != null; n = n.FParent)
                if (n.FMember != null && !n.FIsTotal && n.FMember.FMemberType == memberType)
                    return n.FMember;
            return null;
        }

        private IMemberCell CellOf(TCellsetMember n)
        {
            return n == null ? null : (IMemberCell)FCellSet.Cells(n.FStartColumn, n.FStartRow);
        }

        public IMemberCell Parent { get { return CellOf(FNode.FParent); } }

        public IMemberCell HierarchyMemberCell
        {
            get
            {
                if (!FNode.FIsTotal) return this;
                return FNode.FParent != null && FNode.FParent.FMember == FNode.FMember ? CellOf(FNode.FParent) : null;
            }
        }

        private List<TCellsetMember> SiblingNodes
        {
            get
            {
                List<TCellsetMember> list = FNode.FParent != null ? FNode.FParent.FChildren :
                    (FNode.FIsRow ? FCellSet.FRowMembers : FCellSet.FColumnMembers);
                return list.Where(n => !n.FIsTotal).ToList();
            }
        }

        public int SiblingsCount { get { return SiblingNodes.Count; } }

        public IMemberCell Siblings(int index)
        {
            return CellOf(SiblingNodes[index]);
        }

        public int ChildrenCount { get { return FNode.FChildren.Count; } }

        public IMemberCell Children(int index)
        {
            return CellOf(FNode.FChildren[index]);
        }

        public ICubeAddress Address { get { return FNode.GetAddress(); } }

        public bool IsTotal { get { return FNode.FIsTotal; } }

        public bool IsGroup { get { return FNode.FMember is TGroupMember; } }

        public bool IsPager { get { return false; } }

        public int CurrentPage { get { return 1; } }

        public void PageTo(int page)
        {
        }

        public byte Indent { get { return (byte)Math.Min(255, FNode.FIndent); } }

        public bool IsRow { get { return FNode.FIsRow; } }

        public TPossibleDrillActions PossibleDrillActions
        {
            get
            {
                TPossibleDrillActions a = FNode.FPossibleDrillActions;
                if (FNode.FOpened != TPossibleDrillActions.esNone)
                    a |= TPossibleDrillActions.esCollapsed;
                return a;
            }
        }

        public void DrillAction(TPossibleDrillActions action)
        {
            FCellSet.DoDrillAction(FNode, action);
        }

        /// <summary>The axis of the cell: laRow or laColumn.</summary>
        public TLayoutArea Area { get { return FNode.FIsRow ? TLayoutArea.laRow : TLayoutArea.laColumn; } }

        /// <summary>The member's data (its value in the table), or the cell's text.</summary>
        public object Data
        {
            get
            {
                if (FNode.FMember != null && !FNode.FIsTotal && FNode.FMember.FCubeMember != null)
                    return FNode.FMember.DisplayName;
                return Value;
            }
        }

#if !CYRITIA_WEB
        private IEnumerable<ICellValue> Attributes(bool asColumn)
        {
            List<ICellValue> result = new List<ICellValue>();
            TMember m = FNode.FIsTotal ? null : FNode.FMember;
            if (m == null || m.FCubeMember == null || m.FLevel == null || m.FLevel.FCubeLevel == null) return result;
            TCyriTia cube = FCellSet.FGrid.Cube;
            foreach (TInfoAttribute a in m.FLevel.FCubeLevel.InfoAttributes)
            {
                if (asColumn ? !a.IsDisplayModeAsColumn : !a.IsDisplayModeAsTooltip) continue;
                object v = null;
                try
                {
                    v = cube.RetrieveInfoAttribute(m.FCubeMember, a.DisplayName);
                }
                catch (InvalidOperationException)
                {
                }
                result.Add(new TCellValue(a.DisplayName, v));
            }
            return result;
        }

        /// <summary>The member's info attributes shown beside it.</summary>
        public IEnumerable<ICellValue> Values { get { return Attributes(true); } }

        /// <summary>The member's info attributes shown in its tooltip.</summary>
        public IEnumerable<ICellValue> Descriptions { get { return Attributes(false); } }
#endif

        public override string ToString()
        {
            return Value;
        }
    }
}
