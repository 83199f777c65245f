/*
 * Delegate mapping one int argument to an int result.
 */
namespace SydeMex.CommonChart
{
    internal delegate int TIntegerFunction(int Arg);

}
