namespace SydeMex.CyriTia.Web
{
    /// <summary>The handler of the grid's OnGetWebPartVerbs event (the verbs of the web part).</summary>
    public delegate void GetVerbsHandler(object sender, GetVerbArgs e);
}
