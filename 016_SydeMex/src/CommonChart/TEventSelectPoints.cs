/*
 * Handler signature taking a sender and TEventSelectPointsArgs, returning nothing.
 */
namespace SydeMex.CommonChart
{
    internal delegate void TEventSelectPoints(object sender, TEventSelectPointsArgs e);

}
