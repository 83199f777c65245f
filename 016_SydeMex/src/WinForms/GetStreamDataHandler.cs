/*
 * Callback that returns a byte array for a given Ole2Stream.
 */
namespace SydeMex.WinForms
{
    internal delegate byte[] GetStreamDataHandler(Ole2Stream stream);
}
