/*
 * Gives read-only access to a TChartGridZone.
 */
namespace SydeMex.WinForms
{
    internal interface IChartGridZone
    {
        TChartGridZone Zone { get; }
    }
}
