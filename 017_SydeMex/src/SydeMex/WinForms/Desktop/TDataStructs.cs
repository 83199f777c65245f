using System.IO;

namespace SydeMex.WinForms.Desktop
{
    /// <summary>
    /// Names which side an item is anchored to; only two values exist, so code branching on it has
    /// no third case to handle.
    /// </summary>
    enum TAnchorSide { asToLeft, asRight }

    #region TYPES
    /// <summary>
    /// Says whether the database was supplied by the user or is to be built from stored properties.
    /// </summary>
    internal enum DbCreationMode
    {
        UserCreated,
        TryGetFromProperties,
    };
    #endregion

    #region TYPES
    enum TReorderAction { foToLeft, foToRight }
    enum TArrowClose { eaNone, eaChildKey, eaPrimaryKey }

    /// <summary>
    /// Says which edge or corner of an item the mouse is over; mpNone means none, and the four
    /// corner values are kept apart from the four side values.
    /// </summary>
    enum TMousePlace
    {
        mpNone, mpLeftSide, mpTopSide, mpRightSide, mpBottomSide, mpLeftTop, mpLeftBottom, mpRightTop, mpRightBottom
    }
    #endregion

    #region delegates 4 events
    #region TEventMouseItemDown args
    delegate void TEventMouseItemDown(object sender, TEventMouseItemDownArgs arg);
    #endregion

    #region TEventBIChanged args
    delegate void TEventBIChanged(object sender, TEventBIChangedArgs e);
    #endregion

    #region TEventDrawRadarListItem
    delegate void TEventDrawRadarListItem(object sender, TEventDrawRadarListItemArgs arg);
    #endregion
    #endregion delegates 4 events

    #region enums
    enum TItemsType
    {
        itNone, itMeasure, itHierAttribute, itHierParendChild, itUserDefined, itUDDateTime,
        itCalcMeasure, itCalcHierarchy
    }

    enum TTreeNodeType
    {
        ntNone, ntMeasureRoot, itMeasure, ntNewMeasure, itKPIRoot, itKPI, ntDimenstion, ntHierAttr, ntHierUserDefined, ntHierChildAttr, ntHierParentChild, ntNewUserDefined, ntNewDimention,
        ntCalculatedHier, ntCalculatedMeas, ntNewCalculatedHier, ntNewCalculatedMeas, ntInfoAttrubute
    };

    enum TDragActionType
    {
        dtFromDimToDim, dtToUserdefined, dtFromUserDefined, dtReorder, dtRemoveMeas, dtRemoveHier, dtAddHierarchy
        , dtAddHierToNewDim, dtAddMeasure
    }
    #endregion enums

    #region interfaces
    /// <summary>
    /// The writer and reader must handle fields in the same order, or a saved stream will not read
    /// back correctly.
    /// </summary>
    internal interface IStreamedDict
    {
        void SaveToStream(BinaryWriter writer);
        void ReadFrom(BinaryReader reader);

    }
    #endregion interfaces

    internal enum ActingType {atAdd, atEdit }

    internal interface ITIndexTree
    {
        bool Active { set; get; }
        void Reset();
        void Flush();
        /// <summary>
        /// Each key maps to one unsigned 32-bit value.
        /// </summary>
        void Insert(string Key, uint Value);
        bool LocateKey(string Key, out TBookmark loc);
        bool LocateKey1(string Key, out TBookmark loc);
        void Read();
    }
    public delegate void InitDataSetHandler(object sender, InitDataSetHandlerArgs e);

    internal delegate void TEventAfterManagering(object sender, TEventAfterManageringArgs e);

    internal delegate void TEventBeforFocusedItemChanged(object sender, TEventBeforFocusedItemChangedArgs e);
}
