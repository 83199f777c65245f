namespace SydeMex.CyriTia.Silverlight.FluxJpeg.Core
{
    /// <summary>
    /// The ColorSpace enumerator defines the currently supported
    /// different color models. 
    /// </summary>
    /// <remarks>Not all decoders/encoders support all color models.</remarks>
    public enum ColorSpace
    {
        /// <summary>
        /// Grayscale
        /// </summary>
        Gray = 0,

        /// <summary>
        /// YCbCr
        /// </summary>
        YCbCr = 1,

        /// <summary>
        /// RGB
        /// </summary>
        RGB = 2
    }

    /// <summary>
    /// The ColorModel structure describes the color model of an image.
    /// </summary>
    public struct ColorModel
    {
        /// <summary>
        /// The colorspace.
        /// </summary>
        public ColorSpace colorspace;
        
        /// <summary>
        /// True if the a-channel is used and contains
        /// opacity.
        /// </summary>
        public bool Opaque;
    }
}
