using SydeMex.Common;

namespace SydeMex.WinForms.GridChart
{
    /// <summary>
    /// A member header of a chart exported as a table: placed by its zone like the other chart
    /// export cells, and a member cell of the source grid in all else.
    /// </summary>
    internal class T_CellExportMemberChart : T_CellExportChartBase, IMemberCell
    {
        private readonly ICell FCell;

        public T_CellExportMemberChart(TCellSet ACellSet, ICell ACell, TChartGridZone AZone)
            : base(ACellSet, ACell, AZone)
        {
            FCell = ACell;
        }

        public T_CellExportMemberChart(TCellSetExportTEMP ACellSet, ICell ACell, TExportPoints APoint, TChartGridZone AZone)
            : base(ACellSet, APoint, AZone)
        {
            FCell = ACell;
        }

        /// <summary>
        /// The member cell of the source grid.
        /// </summary>
        internal ICell Cell
        {
            get { return FCell; }
        }

        /// <summary>
        /// The export cell set the cell belongs to (row headers are made by one).
        /// </summary>
        internal new TCellSetExportTEMP CellSet
        {
            get { return _CellSetExportTEMP; }
        }

        IMemberCell Source
        {
            get { return (IMemberCell)FCell; }
        }

        public TMember Member { get { return Source.Member; } }
        public ILevelCell Level { get { return Source.Level; } }
        public TMember GetMember(TMemberType memberType) { return Source.GetMember(memberType); }
        public IMemberCell GetMemberCell() { return Source.GetMemberCell(); }
        public IMemberCell Parent { get { return Source.Parent; } }
        public IMemberCell HierarchyMemberCell { get { return Source.HierarchyMemberCell; } }
        public int SiblingsCount { get { return Source.SiblingsCount; } }
        public IMemberCell Siblings(int index) { return Source.Siblings(index); }
        public int ChildrenCount { get { return Source.ChildrenCount; } }
        public IMemberCell Children(int index) { return Source.Children(index); }
        public ICubeAddress Address { get { return Source.Address; } }
        public bool IsTotal { get { return Source.IsTotal; } }
        public bool IsGroup { get { return Source.IsGroup; } }
        public bool IsPager { get { return Source.IsPager; } }
        public int CurrentPage { get { return Source.CurrentPage; } }
        public void PageTo(int page) { Source.PageTo(page); }
        public byte Indent { get { return Source.Indent; } }
        public bool IsRow { get { return Source.IsRow; } }
        public TPossibleDrillActions PossibleDrillActions { get { return Source.PossibleDrillActions; } }
        public void DrillAction(TPossibleDrillActions action) { Source.DrillAction(action); }
    }
}
