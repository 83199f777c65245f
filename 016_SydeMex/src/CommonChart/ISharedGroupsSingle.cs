/*
 * Adds layers by name and retrieves them by the same string.
 */
namespace SydeMex.CommonChart
{
    internal interface ISharedGroupsSingle
    {
        void Add(string AName);
        ISeriesLayer this[string AName] { get; }
    }
}
