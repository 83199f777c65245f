/*
 * Handler signature taking a sender and TEventChangedAxisSizeArgs.
 */
namespace SydeMex.CommonChart
{
    internal delegate void TEventChangedAxisSize(object sender, TEventChangedAxisSizeArgs e);

}
