using System;
using System.ComponentModel;

namespace SydeMex.WinForms
{
    /// <summary>
    /// Describes the document interface mode
    /// </summary>
    public enum OLAPDocumentMode
    {
        /// <summary>
        /// Single document interface
        /// </summary>
        [Description("Single Document Interface")]
        SDI = 0,
        /// <summary>
        /// Multiple document interface
        /// </summary>
        [Description("Multiply Document Interface")]
        MDI = 1
    }
}
