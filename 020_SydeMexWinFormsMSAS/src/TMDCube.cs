namespace SydeMex.WinForms.MSAS
{
    using SydeMex.WinForms;
    using Microsoft.AnalysisServices.AdomdClient;
    using SydeMex.Common;
    
    /// <summary>
    /// Sender is typed as TMDCube, so handlers need no cast.
    /// </summary>
    public delegate void QueryHandler(TMDCube sender, QueryArgs e);
    /// <summary>
    /// Same sender convention as QueryHandler.
    /// </summary>
    public delegate void SubcubeFilterHandler(TMDCube sender, SubcubeFilterArgs e);
}
