/*
 * Declares a class with no state, whose public parameterless constructor the JIT must not inline.
 */
using System.Security.Permissions;

namespace SydeMex.CyriTia.Web
{
    public class TFormatOptions
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TFormatOptions() { }
    }
}
