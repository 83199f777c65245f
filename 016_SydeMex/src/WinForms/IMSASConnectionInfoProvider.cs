namespace SydeMex.WinForms
{
    /// <summary>
    /// A cube that connects to an Analysis Services server; the toolbox's Connect button shows
    /// its connection dialog.
    /// </summary>
    public interface IMSASConnectionInfoProvider
    {
        /// <summary>Shows the connection dialog; true when the connection settings were changed.</summary>
        bool ShowConnectionDialog();
    }
}
