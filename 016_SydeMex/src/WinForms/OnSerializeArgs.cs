/*
 * Lets event handlers read or replace the Data string of a TOLAPAxisLayoutSerializer; nothing is
 * copied, so every set reaches the serializer.
 */
namespace SydeMex.WinForms
{
    /// <summary>
    /// Provides access to the indicated methods
    /// </summary>
    public class OnSerializeArgs
    {
        readonly private TOLAPAxisLayoutSerializer FArgs;

        public string Data
        {
            get { return FArgs.Data; }
            set { FArgs.Data = value; }
        }

        internal OnSerializeArgs(TOLAPAxisLayoutSerializer arg)
            : base()
        {
            FArgs = arg;
        }
    }
}
