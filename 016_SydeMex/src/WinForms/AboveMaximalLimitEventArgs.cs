namespace SydeMex.WinForms
{
    /// <summary>
    /// A class that implements the descendant <see cref="LimitEventArgs"/> class.
    /// </summary>
    internal class AboveMaximalLimitEventArgs : LimitEventArgs
    {
        #region Initialization
        /// <summary>
        /// This adds nothing to the base class. Only the type itself tells handlers which kind of
        /// limit was crossed.
        /// </summary>
        internal AboveMaximalLimitEventArgs(string value, IoOperation operation): 
            base(value, operation)
        {
        }
        #endregion
    }
}
