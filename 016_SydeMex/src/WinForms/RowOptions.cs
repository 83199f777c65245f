using System;

namespace SydeMex.WinForms
{
    /// <summary>
    /// Specifies assorted options related to the current row
    /// </summary>
    [Flags]
    internal enum RowOptions : ushort
    {
        /// <summary>
        /// The row is of default height and is visible
        /// </summary>
        Default = 0,
        /// <summary>
        /// Heights of every cell in this row were changed and they aren't now equal to the regular height
        /// </summary>
        Unsynced = 64,
        /// <summary>
        /// Height of this row was changed and is not now equal to the regular height
        /// </summary>
        GhostDirty = 128,
        /// <summary>
        /// The row is invisible
        /// </summary>
        Hidden = 32,
        /// <summary>
        /// The collapsed state of this row
        /// </summary>
        Collapsed = 16
    }
}
