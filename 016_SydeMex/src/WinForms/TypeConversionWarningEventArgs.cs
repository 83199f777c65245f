using SydeMex.WinForms;

namespace SydeMex.WinForms
{
    /// <summary>
    /// <para>An exception that is thrown when a warning occurs during object conversions, i.e. an 
    /// exception that informs of a situation where we attempt to change an object with wrong format.</para>
    /// <para>An object can be supplied with its limits.</para>
    /// </summary>
    internal class TypeConversionWarningEventArgs : IoWarningEventArgs
    {
        #region AbstractWarningEventArgs usage part
        /// <summary>
        /// This type of warning signals that we attempt to set an invalid value for some TExcelField object.
        /// </summary>
        /// <param name="limits">Limits</param>
        /// <param name="operation">The source of error</param>
        internal TypeConversionWarningEventArgs(LimitEventArgs[] limits, IoOperation operation)
            : base(limits, operation)
        {
        }
        #endregion
    }
}
