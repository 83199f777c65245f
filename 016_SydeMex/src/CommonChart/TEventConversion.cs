/*
 * Delegate mapping one double, X, to another double.
 */
namespace SydeMex.CommonChart
{
    internal delegate double TEventConversion(double X);

}
