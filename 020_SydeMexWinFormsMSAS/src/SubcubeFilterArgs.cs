namespace SydeMex.WinForms.MSAS
{
    /// <summary>The arguments of a TMDCube subcube filter event (SubcubeFilterHandler).</summary>
    public class SubcubeFilterArgs : System.EventArgs
    {
    }
}
