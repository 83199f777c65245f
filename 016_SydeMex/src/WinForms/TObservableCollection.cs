using System.Collections.ObjectModel;

namespace SydeMex.WinForms
{
    /// <summary>
    /// A named subclass gives binding code a project-local type; it adds no behaviour.
    /// </summary>
    public class TObservableCollection<T> : ObservableCollection<T>
    {

    }
}
