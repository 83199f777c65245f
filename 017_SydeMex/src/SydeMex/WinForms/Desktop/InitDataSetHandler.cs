#if CYRITIA_WEB
namespace SydeMex.CyriTia.Web
#else
namespace SydeMex.WinForms.Desktop
#endif
{
    /// <summary>Handles TOLAPCube.OnInitDataSet: the handler may hand the cube a data reader or command for a table.</summary>
    public delegate void InitDataSetHandler(object sender, InitDataSetHandlerArgs e);
}
