using System;
using System.Windows.Forms;
#if CYRITIA_WEB
using SydeMex.CyriTia.Common;
#else
using SydeMex.Common;
#endif

#if CYRITIA_WEB
namespace SydeMex.CyriTia.Web.Design
#else
namespace SydeMex.WinForms.Desktop
#endif
{
#if !CYRITIA_WEB
    /// <summary>
    /// Payload for a drag in the field manager. Each constructor fills only the fields its drag
    /// type uses and leaves the others null, so check DragType before relying on a property.
    /// </summary>
    internal class TDragManagerArgs
    {
        TCubeHierarchy FHierarchy, FHierarchyUD, FHierarchy2;
        TCubeDimension FDimension;
        TCubeMeasure FMeasure;
        TDragActionType FDragType;
        Object FData;
        TRadarListItem FRadarListItem;
        //***********************************
        internal TDragActionType DragType { get { return FDragType; } }
        public TCubeDimension CubeDimension { get { return FDimension; } }
        public TCubeHierarchy CubeHierarchy { get { return FHierarchy; } }
        public TCubeHierarchy CubeHierarchy2 { get { return FHierarchy2; } }
        /// <summary>
        /// This is settable so a drop target can supply or replace the UD hierarchy after the drag
        /// has started.
        /// </summary>
        public TCubeHierarchy CubeHierarchyUD { get { return FHierarchyUD; } set { FHierarchyUD = value; } }
        public TCubeMeasure CubeMeasure { get { return FMeasure; } }
        public TRadarListItem RadarListItem { get { return FRadarListItem; } set { FRadarListItem = value; } }
        public Object Data { get { return FData; } }
        public TDragManagerArgs(TDragActionType ADragType, TCubeHierarchy AHier, TCubeDimension ADim)
        { FDragType = ADragType; FHierarchy = AHier; FDimension = ADim; }
        /// <summary>
        /// A bare null third argument matches both this overload and the dimension overload, so it
        /// must be cast to pick one.
        /// </summary>
        public TDragManagerArgs(TDragActionType ADragType, TCubeHierarchy AHier, TCubeHierarchy AHierUD)
        { FDragType = ADragType; FHierarchy = AHier; FHierarchyUD = AHierUD; }
        public TDragManagerArgs(TDragActionType ADragType, TCubeHierarchy AHier, TCubeHierarchy AHierUD, TCubeDimension ADim)
        { FDragType = ADragType; FHierarchy = AHier; FHierarchyUD = AHierUD;  FDimension = ADim;}
        /// <summary>
        /// The second hierarchy comes before the UD hierarchy here, unlike the order in the
        /// three-argument overloads.
        /// </summary>
        public TDragManagerArgs(TDragActionType ADragType, TCubeHierarchy AHier, TCubeHierarchy AHier2, TCubeHierarchy AHierUD)
        { FDragType = ADragType; FHierarchy = AHier; FHierarchyUD = AHierUD; FHierarchy2 = AHier2;}
        public TDragManagerArgs(TDragActionType ADragType, TCubeHierarchy AHier)
        { FDragType = ADragType; FHierarchy = AHier; }
        public TDragManagerArgs(TDragActionType ADragType, TCubeMeasure AMeas)
        { FDragType = ADragType; FMeasure = AMeas; }
        /// <summary>
        /// This is the only overload that sets the list item and Data. All cube fields stay null.
        /// </summary>
        public TDragManagerArgs(TDragActionType ADragType, TRadarListItem ARadarListItem, Object AData)
        { FDragType = ADragType; FRadarListItem = ARadarListItem; FData = AData; }
    }
#endif
    //************************************
    //************************************
    //************************************
    internal class TManagerArgs : EventArgs
    {
        /// <summary>
        /// Event data for field-manager notifications. Whatever a constructor does not set stays
        /// null.
        /// </summary>
        TCubeHierarchy FHierarchy;
        TCubeDimension FDimension;
        TCubeMeasure FMeasure;
        Object FData;
        String FText;
        TRadarListItem FRadarListItem;
        GenericDataColumn FDataColumn;
        TCubeTable FCubeTable;
        TrsBITypeSet FBITypeSet;
        //***********************************
        public TCubeDimension CubeDimension { get { return FDimension; } }
        public TCubeHierarchy CubeHierarchy { get { return FHierarchy; } }
        public TCubeMeasure CubeMeasure { get { return FMeasure; } }
        public String Text { get { return FText; } }
        public Object Data { get { return FData; } }
        public GenericDataColumn DataColumn { get { return FDataColumn; } }
        public TCubeTable CubeTable { get { return FCubeTable; } }
        internal TRadarListItem RadarListItem { get { return FRadarListItem; } }
        public TrsBITypeSet BITypeSet { get { return FBITypeSet; } }
        //***********************************
        public TManagerArgs(TCubeDimension ACubeDimension, Object AData)
        { FDimension = ACubeDimension; FData = AData; }
        public TManagerArgs(String AText)
        { FText = AText; }
        public TManagerArgs(GenericDataColumn ADataColumn, TCubeDimension ADim, TRadarListItem ARLI, TCubeTable ACubeTable)
        { FDataColumn = ADataColumn; FDimension = ADim; FRadarListItem = ARLI; FCubeTable = ACubeTable; }
        /// <summary>
        /// This copies every field out of the item at construction time. Later reassignment of the
        /// item's properties does not reach these args, though the referenced objects are shared. A
        /// null item throws NullReferenceException.
        /// </summary>
        public TManagerArgs(TRadarListItem AItem, TCubeDimension ADim)
        { FDataColumn = AItem.DataColumn; FDimension = ADim; FRadarListItem = AItem; FCubeTable = AItem.CubeTable; FBITypeSet = AItem.BIMembersTypeSet; FHierarchy = AItem.Hierarchy; FMeasure = AItem.Measure; FText = AItem.Text; FData = AItem.Data;  }
        public TManagerArgs(GenericDataColumn ADataColumn, TCubeDimension ADim, TRadarListItem ARLI, TCubeTable ACubeTable, TrsBITypeSet ABITypeSet)
        { FDataColumn = ADataColumn; FDimension = ADim; FRadarListItem = ARLI; FCubeTable = ACubeTable; FBITypeSet = ABITypeSet; }
        public TManagerArgs(GenericDataColumn ADataColumn, TCubeTable ACubeTable)
        { FDataColumn = ADataColumn; FCubeTable = ACubeTable;}
        public TManagerArgs(TCubeHierarchy ACubeHierarchy)
        { FHierarchy = ACubeHierarchy; }
        public TManagerArgs(TCubeHierarchy ACubeHierarchy, TrsBITypeSet Aset)
        { FHierarchy = ACubeHierarchy; FBITypeSet = Aset; }
        public TManagerArgs(TCubeTable ACubeTable)
        { FCubeTable = ACubeTable; }
        public TManagerArgs(TCubeTable ACubeTable, TCubeMeasure AMeasure)
        { FCubeTable = ACubeTable; FMeasure = AMeasure; }
        public TManagerArgs(TCubeTable ACubeTable, TCubeDimension ADim)
        { FCubeTable = ACubeTable; FDimension = ADim; }
        /// <summary>
        /// The table name comes from the data column when there is one, otherwise from the list
        /// item's table. With neither, this throws.
        /// </summary>
        internal string DataColumn_Table_TableName { get { if (FDataColumn != null) { return FDataColumn.Table.TableName; } else { return FRadarListItem.CubeTable.TableName; } } }
        /// <summary>
        /// This gives the column name when a data column exists, otherwise the Text passed at
        /// construction, which may be null.
        /// </summary>
        internal string DataColumn_Caption { get { if (FDataColumn != null) { return FDataColumn.ColumnName; } else { return FText; } } }
    }
    //*********************************************************************************************
    //*********************************************************************************************
    //*********************************************************************************************
}
