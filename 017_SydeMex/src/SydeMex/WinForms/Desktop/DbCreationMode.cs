#if CYRITIA_WEB
namespace SydeMex.CyriTia.Web
#else
namespace SydeMex.WinForms.Desktop
#endif
{
    /// <summary>
    /// Says whether the database was supplied by the user or is to be built from stored properties.
    /// </summary>
    internal enum DbCreationMode
    {
        UserCreated,
        TryGetFromProperties,
    };
}
