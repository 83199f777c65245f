namespace SydeMex.WinForms
{
    /// <summary>
    /// Handles a serialization event.
    /// </summary>
    /// <param name="sender">The object that has fired the event.</param>
    /// <param name="e">Serialization info.</param>
    public delegate void OnSerializeHandler(object sender, OnSerializeArgs e);
}
