/*
 * Read-only position and size as four separate integers.
 */
namespace SydeMex.CommonChart
{
    internal interface IPTPlacement
    {
        int Top { get; }
        int Left { get; }
        int Width { get; }
        int Height { get; }
    }
}
