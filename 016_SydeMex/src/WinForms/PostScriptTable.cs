#if CYRITIA_WEB
namespace SydeMex.CyriTia.Web
#else
namespace SydeMex.WinForms
#endif
{
    /// <summary>
    /// A helper class to hold 'post' table data
    /// </summary>
    internal struct PostScriptTable
    {
        /// <summary>
        /// Italic angle
        /// </summary>
        public double ItalicAngle;
        /// <summary>
        /// Underline position
        /// </summary>
        public int UnderlinePosition;
        /// <summary>
        /// Underline thickness
        /// </summary>
        public int UnderlineThickness;
        /// <summary>
        /// Whether this is fixed pitch or not
        /// </summary>
        public bool IsFixedPitch;

    }
}
