/*
 * Declares an internal type with only an empty constructor, and no state or behavior.
 */
using System.Windows.Forms;
using System.Runtime.CompilerServices;

namespace SydeMex.WinForms.GridChart
{
    internal class TChartAbility
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TChartAbility()
        {
        }
    }
}
