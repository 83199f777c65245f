/*
 * Declares one enumeration of 18 node kinds with implicit values counted from 0 upward, so
 * inserting a member shifts the number of every later one.
 */
namespace SydeMex.CyriTia.Web.Design
{
  internal enum TTreeNodeType
  {
    ntNone,
    ntMeasureRoot,
    itMeasure,
    ntNewMeasure,
    itKPIRoot,
    itKPI,
    ntDimenstion,
    ntHierAttr,
    ntHierUserDefined,
    ntHierChildAttr,
    ntHierParentChild,
    ntNewUserDefined,
    ntNewDimention,
    ntCalculatedHier,
    ntCalculatedMeas,
    ntNewCalculatedHier,
    ntNewCalculatedMeas,
    ntInfoAttrubute
  }
}
