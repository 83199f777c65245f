/*
 * Declares three enumerations for the cube editor; the first two carry the Serializable attribute
 * so their values can pass through .NET serialization, while TMousePlace does not.
 */
using System;


namespace SydeMex.CyriTia.Web.Design
{
  [Serializable]
  internal enum TDragActionType
  {
    dtFromDimToDim,
    dtToUserdefined,
    dtFromUserDefined,
    dtReorder,
    dtRemoveMeas,
    dtRemoveHier,
    dtAddHierarchy,
    dtAddHierToNewDim,
    dtAddMeasure
  }

  [Serializable]
  internal enum TItemsType
  {
    itNone,
    itMeasure,
    itHierAttribute,
    itHierParendChild,
    itUserDefined,
    itUDDateTime,
    itCalcMeasure,
    itCalcHierarchy
  }

  /// <summary>
  /// Values follow declaration order, so mpNone is 0 and is what an unset field holds.
  /// </summary>
  internal enum TMousePlace
  {
    mpNone,
    mpLeftSide,
    mpTopSide,
    mpRightSide,
    mpBottomSide,
    mpLeftTop,
    mpLeftBottom,
    mpRightTop,
    mpRightBottom
  }
}
