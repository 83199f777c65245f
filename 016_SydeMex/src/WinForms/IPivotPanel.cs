/*
 * A pivot panel reports its panel type and an untyped Data object.
 */
namespace SydeMex.WinForms
{
    internal interface IPivotPanel
    {
        TPivotPanelType PivotPanelType { get; }
        object Data { get; }
    }
}
