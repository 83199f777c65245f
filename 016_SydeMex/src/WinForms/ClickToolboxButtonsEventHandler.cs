namespace SydeMex.WinForms
{
    /// <summary>
    /// Represents the method that will handle a click on a toolbox button.
    /// </summary>
    public delegate void ClickToolboxButtonsEventHandler(object sender, ClickToolboxButtonEventArgs e);
}
