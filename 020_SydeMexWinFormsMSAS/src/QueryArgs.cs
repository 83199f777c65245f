namespace SydeMex.WinForms.MSAS
{
    /// <summary>The arguments of a TMDCube query event (QueryHandler).</summary>
    public class QueryArgs : System.EventArgs
    {
    }
}
