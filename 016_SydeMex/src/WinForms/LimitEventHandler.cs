namespace SydeMex.WinForms
{
    /// <summary>
    /// Handles an exceeded limit.
    /// </summary>
    /// <param name="sender">The reader or writer that has fired with LimitEvent.</param>
    /// <param name="e">The data that has triggered the event.</param>
    internal delegate void LimitEventHandler(object sender, LimitEventArgs e);
}
