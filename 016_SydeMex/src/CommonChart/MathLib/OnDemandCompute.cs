/*
 * Parameterless delegate whose result is produced only when it is invoked.
 */
namespace SydeMex.CommonChart.MathLib
{
    internal delegate T OnDemandCompute<T>();
}
