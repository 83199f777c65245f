using Microsoft.VisualBasic;

namespace HelpdeskOLAPStatistics
{
    /// <summary>The fields of a view, keyed by display name.</summary>
    public class cViewFields
    {
        public Collection dicList = new Collection();
    }
}
