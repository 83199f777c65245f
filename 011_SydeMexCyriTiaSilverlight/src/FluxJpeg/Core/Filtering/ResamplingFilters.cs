namespace SydeMex.CyriTia.Silverlight.FluxJpeg.Core.Filtering
{

    /// <summary>
    /// Identifies resampling filters available in FJCore
    /// </summary>
    public enum ResamplingFilters
    {
        /// <summary>
        /// Simple and fast, but introduces significant aliasing. 
        /// Can be better than LowpassAntialias for images with
        /// broad edges aligning with a multiple of the step size.
        /// </summary>
        NearestNeighbor = 0,

        /// <summary>
        /// Uses a half-band lowpass to suppress alaising before
        /// resampling with the nearest neighbor filter. This filter
        /// tends to produce fuzzy edges.
        /// </summary>
        LowpassAntiAlias = 1,
    }

}
