namespace SydeMex.CyriTia.Silverlight.FluxJpeg.Core.Decoder
{
    /// <summary>
    /// Controls how to process blocks which have fewer coefficients than required to upsample
    /// the block to full resolution.
    /// </summary>
    public enum BlockUpsamplingMode
    {
        /// <summary>
        /// Zero the coefficients prior to an IDCT transform to that of a smaller block.
        /// More eficient than "interpolate" but lower quality.
        /// </summary>
        BoxFilter,

        /// <summary>
        /// Zero the coefficients prior to an IDCT transform to that of a smaller block. Then upsample to
        /// full resolution by averaging between the lower block levels. More computationally expensive than
        /// boxfilter but higher performance.
        /// </summary>
        Interpolate
    }
}
