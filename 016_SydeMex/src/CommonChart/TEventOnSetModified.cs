/*
 * Handler signature taking a sender and TEventOnSetModifiedArgs, returning nothing.
 */
namespace SydeMex.CommonChart
{
    internal delegate void TEventOnSetModified(object sender, TEventOnSetModifiedArgs e);

}
