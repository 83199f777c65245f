using SydeMex.WinForms;

namespace SydeMex.WinForms
{
    /// <summary>
    /// Handles a warning: 1) detect which reader or writer has warned; 2) find the source warning 3) react somehow
    /// </summary>
    /// <param name="sender">An object which has warned</param>
    /// <param name="e">Warning info</param>
    internal delegate void IoWarningEventHandler(object sender, IoWarningEventArgs e);
}
