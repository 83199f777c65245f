/*
 * Exposes only the read-only TMeasure for the X axis.
 */
namespace SydeMex.WinForms
{
    internal interface IAxesLayout
    {
        TMeasure XAxis { get; }
    }
}
