namespace SydeMex.WinForms
{
    /// <summary>
    /// One column of exported cells, top to bottom.
    /// </summary>
    internal class TCells1Dim : System.Collections.Generic.List<TCell> { }
}
