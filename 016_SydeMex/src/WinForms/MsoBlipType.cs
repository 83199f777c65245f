namespace SydeMex.WinForms
{
    /// <summary>
    /// One of identifiers to be used in pathShapeType.<br/><br/>
    /// <see href="http://msdn.microsoft.com/en-us/library/dd920930(v=office.12).aspx"/>
    /// </summary>
    internal enum MsoBlipType
    {
        /// <summary>
        /// This shape is an error.
        /// </summary>
        Error,
        /// <summary>
        /// This shape is unknown.
        /// </summary>
        Unknown,
        /// <summary>
        /// BLIP origins from an .emf file.
        /// </summary>
        Emf,
        /// <summary>
        /// BLIP origins from a .wmf file.
        /// </summary>
        Wmf,
        /// <summary>
        /// BLIP origins from a Macintosh PICT file.
        /// </summary>
        Mac,
        /// <summary>
        /// BLIP origins from a .jpg file.
        /// </summary>
        Jpeg,
        /// <summary>
        /// BLIP origins from a .png file.
        /// </summary>
        Png,
        /// <summary>
        /// BLIP origins from a .dib file.
        /// </summary>
        Dib,
        /// <summary>
        /// (start client range)
        /// </summary>
        msoblipFirstClient = 32,
        /// <summary>
        /// (end client range)
        /// </summary>
        msoblipLastClient = 255,
    }
}
