#region


#endregion

namespace SydeMex.CyriTia.Web
{
    /// <summary>
    /// Provides the properties that represent options of exporting a chart.
    /// </summary>
    public class TExportOptionsChart : TExportOptionsBase 
    {
        /// <summary>
        /// The JIT never inlines this constructor, so it keeps its own stack frame.
        /// </summary>
        [ System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TExportOptionsChart()
        {
        }
    }
}
