using System;

namespace SydeMex.WinForms
{
    /// <summary>
    /// Provides access to the sizes of rows or columns.
    /// </summary>
    public interface ISizeManager
    {
        #region Methods and properties declarations
        /// <summary>
        /// Returns/changes size of a particular object (valid for columns and rows only)
        /// </summary>
        /// <param name="index">Object's number. Zero-based.</param>
        int this[int index] { get; set; }
        /// <summary>
        /// Returns the number of sizes.
        /// </summary>
        int Count { get; }
        #endregion
    }
}
