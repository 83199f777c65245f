/*
 * Bubble shading styles; cspGlare is 0 and the default, not cspNone.
 */
namespace SydeMex.CommonChart
{
    public enum TChartPseudo3dBubbles { cspGlare, cspNone, cspGrad, cspUpGlare, cspUpDownLight };

}
