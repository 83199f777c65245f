namespace SydeMex.WinForms
{
    /// <summary>
    /// The type of method should be used for the format of SelectionInfoResult
    /// </summary>
    /// <param name="sender">The source of the event, an RSOLAPControl object</param>
    /// <param name="e">A SelectionInfoResultFormatHandlerArgs that contains the event data.</param>
    public delegate void SelectionInfoResultFormatHandler(object sender, SelectionInfoResultFormatHandlerArgs e);

    /// <summary>
    /// Provides data for the RSOLAPControl.SelectionInfoResultFormat event.
    /// </summary>
    public class SelectionInfoResultFormatHandlerArgs
    {
        string FFunctionName;
        /// <summary>
        /// The name of function
        /// </summary>
        public string FunctionName
        {
            get	{ return FFunctionName;	}
            // Private setter: the function name is fixed once the args are created.
            private set { FFunctionName = value; }
        }

        /// <summary>
        /// Internal constructor, so only this assembly creates these args.
        /// </summary>
        internal SelectionInfoResultFormatHandlerArgs(string aFunctionName)
        {
            FunctionName = aFunctionName;
        }

        string FResult;
        /// <summary>
        /// The formatted value of funtion result
        /// </summary>
        public string Result
        {
            get { return FResult; }
            // The one member a handler can set; it takes the formatted text of the result.
            set { FResult = value; }
        }

        object FSource;
        /// <summary>
        /// The souce of result
        /// </summary>
        public object Source
        {
            get { return FSource; }
            // Internal setter: handlers read the source but cannot replace it.
            internal set { FSource = value; }
        }
    }
}
