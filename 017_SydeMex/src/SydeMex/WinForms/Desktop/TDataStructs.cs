/*
 * Declares enumerations and event delegate types for this namespace, with no logic of its own. The
 * enums name directions, mouse positions on an item's sides and corners, item and tree-node kinds
 * and drag actions. The delegates fix handler signatures as a sender plus a typed argument object.
 */
using System.IO;

namespace SydeMex.WinForms.Desktop
{
    enum TAnchorSide { asToLeft, asRight }

    #region TYPES
    #endregion

    #region TYPES
    enum TReorderAction { foToLeft, foToRight }
    enum TArrowClose { eaNone, eaChildKey, eaPrimaryKey }

    enum TMousePlace
    {
        /// <summary>
        /// mpNone is the first member, so it has the value 0 and is what an uninitialized field of
        /// this type holds.
        /// </summary>
        mpNone, mpLeftSide, mpTopSide, mpRightSide, mpBottomSide, mpLeftTop, mpLeftBottom, mpRightTop, mpRightBottom
    }
    #endregion

    #region delegates 4 events
    #region TEventMouseItemDown args
    /// <summary>
    /// Each delegate here uses the sender-plus-argument-object handler shape.
    /// </summary>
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
        /// <summary>
        /// itMeasure also appears in TItemsType, but the two enums are separate types, so the
        /// shared name does not clash.
        /// </summary>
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
    #endregion interfaces

    internal enum ActingType {atAdd, atEdit }


    internal delegate void TEventAfterManagering(object sender, TEventAfterManageringArgs e);

    internal delegate void TEventBeforFocusedItemChanged(object sender, TEventBeforFocusedItemChangedArgs e);
}
