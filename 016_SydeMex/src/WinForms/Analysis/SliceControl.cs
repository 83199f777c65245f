/*
 * Abstract step between SliceBase and SliceAnalysis that adds no members, only a protected
 * constructor.
 */
using System.Windows.Forms;
using SydeMex.WinForms.Grid;
using SydeMex.Common;
using System.Runtime.CompilerServices;

namespace SydeMex.WinForms.Analysis
{
    internal abstract class SliceControl : SliceBase
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected SliceControl()
        {
        }
    }
}
