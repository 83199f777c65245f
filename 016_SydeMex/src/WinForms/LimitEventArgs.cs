namespace SydeMex.WinForms
{
    /// <summary>
    /// Describes a situation where a system limit has been exceeded. A part of this limit (such as width where width limit is 333 chars) 
    /// must be specified in descendant classes (i.e. they must have something like Width fields we know what limit has been exceeded).
    /// </summary>
    internal abstract class LimitEventArgs
    {
        #region Declarations
        /// <summary>
        /// Both fields are readonly, so an instance cannot change after construction.
        /// </summary>
        private readonly string value = null;
        private readonly IoOperation operation;
        #endregion

        #region Initialization
        /// <summary>
        /// The constructor is internal, so only this assembly can derive concrete limit types.
        /// </summary>
        internal LimitEventArgs(string value, IoOperation operation)
        {
            // The value is kept as the string that crossed the limit, without parsing. Null is
            // accepted.
            this.value = value;
            this.operation = operation;
        }
        #endregion

        #region Public methods
        /// <summary>
        /// Value that caused the limit exceeding
        /// </summary>
        public string Value
        {
            get { return value; }
        }
        /// <summary>
        /// Whether some event issue has occurred during the reading or the writing
        /// </summary>
        public IoOperation Operation
        {
            get { return operation; }
        }
        #endregion
    }
}
