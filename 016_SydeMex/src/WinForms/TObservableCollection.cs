using System.Collections.ObjectModel;

#if CYRITIA_WEB
namespace SydeMex.CyriTia.Web
#else
namespace SydeMex.WinForms
#endif
{
    /// <summary>
    /// A named subclass gives binding code a project-local type; it adds no behaviour.
    /// </summary>
    public class TObservableCollection<T> : ObservableCollection<T>
    {

    }
}
