using SydeMex.WinForms;

namespace SydeMex.WinForms
{
    /// <summary>
    /// <para>An exception that is thrown when a warning occurs; i.e. an error that can be tolerated and continue the operation.</para>
    /// <para>Usage is as follows: some warning event happens e.g. while the writer
    /// is writing the data. The class's constructor specifies it, say, a conversion error.
    /// Moreover, the constructor specifies the second, a AppropriateWarningEventArgs
    /// object, that solve the first problem</para>
    /// </summary>
    internal class IoWarningEventArgs
    {
        #region AbstractWarningEventArgs usage part

        #region Declarations
        /// <summary>
        /// The array is stored by reference. Changes the caller makes after construction show
        /// through AppropriateLimits.
        /// </summary>
        private readonly LimitEventArgs[] appropriateLimits;
        private readonly IoOperation operation;
        private readonly WarningManager manager;
        #endregion

        #region Initialization
        /// <summary>
        /// Gets the unique source of a warning and a warning information
        /// </summary>
        /// <param name="appropriateLimits">Warning information (e.g. it was an error of conversion)</param>
        /// <param name="operation">The warning source (e.g. 'writing into a CSV file')</param>
        internal IoWarningEventArgs(LimitEventArgs[] appropriateLimits, IoOperation operation)
        {
            this.appropriateLimits = appropriateLimits;
            this.operation = operation;
        }
        #endregion

        #region Public methods
        /// <summary>
        /// The warning information
        /// </summary>
        public LimitEventArgs[] AppropriateLimits
        {
            // This returns the stored array itself, so a handler that edits an entry changes what
            // later handlers see.
            get { return appropriateLimits; }
        }
        /// <summary>
        /// The problem's source
        /// </summary>
        public IoOperation Operation
        {
            get { return operation; }
        }
        /// <summary>
        /// The conversion warning
        /// </summary>
        public WarningManager Manager
        {
            get { return manager; }
        }
        #endregion
        #endregion
    }
}
