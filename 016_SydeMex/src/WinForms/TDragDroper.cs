using System;
using System.Linq;
using System.Windows.Forms;
using SydeMex.Common;

namespace SydeMex.WinForms
{
    /// <summary>
    /// Pivots by drag and drop: decides what a pivot panel accepts while an item is dragged over
    /// it (DragOver...) and changes the layout when the item is dropped (DragDrop...). The
    /// subclass of each control does the moves themselves.
    /// </summary>
    internal abstract class TDragDroper : IDisposable
    {
        /// <summary>
        /// The drag droper holds no resources of its own; a subclass frees what it holds.
        /// </summary>
        public virtual void Dispose()
        {
        }

        #region What is dragged

        internal static bool ItsHierarhy(object AData)
        {
            return AData is THierarchy;
        }

        internal static bool ItsHierOrLevel(object AData)
        {
            return AData is THierarchy || AData is TLevel;
        }

        internal static bool ItsMeasure(object AData)
        {
            return AData is TMeasure;
        }

        /// <summary>
        /// A measure, or the member that stands for a measure on an axis.
        /// </summary>
        internal static bool ItsMeasureOrMemberPointer(object AData)
        {
            if (AData is TMeasure) return true;
            TMember m = AData as TMember;
            return m != null && m.MemberType == TMemberType.mtMeasure;
        }

        /// <summary>
        /// Sets AHier to the hierarchy AData stands for (a level's or a member's) when it is not set yet.
        /// </summary>
        internal static void GetFromData(object AData, ref THierarchy AHier)
        {
            if (AHier != null) return;
            TLevel l = AData as TLevel;
            if (l != null)
            {
                AHier = l.Hierarchy;
                return;
            }
            TMember m = AData as TMember;
            if (m != null && m.Level != null)
                AHier = m.Level.Hierarchy;
        }

        /// <summary>
        /// The layout area the dragged item comes from.
        /// </summary>
        internal static TLayoutArea GetArea(TEventPivotingArgs e)
        {
            if (e == null || e.Source == null) return TLayoutArea.laNone;
            return TCommonWF.ConvertTo(e.Source.PivotPanelType);
        }

        /// <summary>
        /// The layout area of the panel AItem lies in.
        /// </summary>
        internal static TLayoutArea GerAreaItem(IAPDragItem AItem)
        {
            if (AItem == null) return TLayoutArea.laNone;
            return TCommonWF.ConvertTo(AItem.PanelType);
        }

        #endregion

        #region Moves, done by the subclass

        /// <summary>
        /// Called before each change of the layout.
        /// </summary>
        protected virtual void PivotMarked()
        {
        }

        protected internal abstract void InsertHierarchyTo(object AData, TLayoutArea ALayoutArea, TLayoutArea from);
        protected internal abstract void InsertDataBefor(object AData, object ADest, TLayoutArea ALayoutArea, TLayoutArea from);
        protected internal abstract void RemoveHierarhy(object AData, TPivotPanelType APivotPanelType);
        protected internal abstract void InsertMeasureTo(object AData, TLayoutArea ALayoutArea, TLayoutArea from);

        public virtual void RemoveMeasure(object AData, TPivotPanelType APivotPanelType)
        {
        }

        /// <summary>
        /// The place of AHier on the axis of ALayoutArea, -1 when it is not there.
        /// </summary>
        protected abstract int IndexHier(THierarchy AHier, TLayoutArea ALayoutArea);

        #endregion

        #region Drag over

        private static bool FromPivotArea(TEventPivotingArgs e)
        {
            if (e.Source == null) return false;
            TPivotPanelType t = e.Source.PivotPanelType;
            return t == TPivotPanelType.pptRow || t == TPivotPanelType.pptCol || t == TPivotPanelType.pptPage;
        }

        /// <summary>
        /// A hierarchy or level may go onto an axis panel: moved from another axis, copied from
        /// the tree.
        /// </summary>
        private void DragOverAxis(TEventPivotingArgs e)
        {
            e.Effect = DragDropEffects.None;
            if (e.DataFrom == null || e.DataFrom == e.DragDataDestination) return;
            if (ItsHierOrLevel(e.DataFrom))
                e.Effect = (FromPivotArea(e) ? DragDropEffects.Move : DragDropEffects.Copy) & e.AllowedEffect;
        }

        public virtual void DragOverCol(TEventPivotingArgs e)
        {
            DragOverAxis(e);
        }

        public virtual void DragOverRow(TEventPivotingArgs e)
        {
            DragOverAxis(e);
        }

        public virtual void DragOverPage(TEventPivotingArgs e)
        {
            DragOverAxis(e);
        }

        public virtual void DragOverMeasure(TEventPivotingArgs e)
        {
            e.Effect = DragDropEffects.None;
            if (e.DataFrom == null || e.DataFrom == e.DragDataDestination) return;
            if (ItsMeasureOrMemberPointer(e.DataFrom))
                e.Effect = DragDropEffects.Move & e.AllowedEffect;
        }

        /// <summary>
        /// Dropping on the tree takes an item off the layout, so anything from another panel is accepted.
        /// </summary>
        public virtual void DragOverTree(TEventPivotingArgs e)
        {
            e.Effect = DragDropEffects.None;
            if (e.DataFrom == null || e.Source == null) return;
            if (e.Source.PivotPanelType != TPivotPanelType.pptTree && (ItsHierOrLevel(e.DataFrom) || ItsMeasureOrMemberPointer(e.DataFrom)))
                e.Effect = DragDropEffects.Move & e.AllowedEffect;
        }

        public virtual void DragOverGrid(TEventPivotingArgs e)
        {
            e.Effect = DragDropEffects.None;
            if (e.DataFrom == null || e.Source == null) return;
            if (e.Source.PivotPanelType == TPivotPanelType.pptTree
                && (ItsHierarhy(e.DataFrom) || ItsMeasureOrMemberPointer(e.DataFrom)))
                e.Effect = DragDropEffects.Copy & e.AllowedEffect;
        }

        #endregion

        #region Drop

        /// <summary>
        /// Puts the dropped hierarchy on the axis of ALayoutArea: before the hierarchy it was
        /// dropped on, or last.
        /// </summary>
        private void DropOnAxis(TEventPivotingArgs e, TLayoutArea ALayoutArea)
        {
            if (!ItsHierOrLevel(e.DataFrom)) return;
            THierarchy dest = e.DragDataDestination as THierarchy;
            GetFromData(e.DragDataDestination, ref dest);
            if (dest != null && dest != e.DataFrom)
                InsertDataBefor(e.DataFrom, dest, ALayoutArea, GetArea(e));
            else
                InsertHierarchyTo(e.DataFrom, ALayoutArea, GetArea(e));
        }

        public virtual void DragDropCol(TEventPivotingArgs e)
        {
            DropOnAxis(e, TLayoutArea.laColumn);
        }

        public virtual void DragDropRow(TEventPivotingArgs e)
        {
            DropOnAxis(e, TLayoutArea.laRow);
        }

        public virtual void DragDropPage(TEventPivotingArgs e)
        {
            DropOnAxis(e, TLayoutArea.laPage);
        }

        public virtual void DragDropMeasure(TEventPivotingArgs e)
        {
        }

        /// <summary>
        /// A hierarchy dropped on the tree from an axis leaves the layout.
        /// </summary>
        public virtual void DragDropTree(TEventPivotingArgs e)
        {
            if (FromPivotArea(e) && ItsHierOrLevel(e.DataFrom))
                RemoveHierarhy(e.DataFrom, e.Source.PivotPanelType);
        }

        public virtual void DragDropGrid(TEventPivotingArgs e)
        {
        }

        #endregion
    }
}
