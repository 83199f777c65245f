// Stand-in for the product's spreadsheet component (see ExcelFile.cs).
using System.Collections.Generic;

#if CYRITIA_WEB
namespace SydeMex.CyriTia.Web
#else
namespace SydeMex.WinForms
#endif
{
    /// <summary>
    /// The columns of a worksheet by index; a column is made when first asked for.
    /// </summary>
    internal class ExcelColumnCollection
    {
        internal readonly SortedDictionary<int, ExcelColumn> Items = new SortedDictionary<int, ExcelColumn>();

        public ExcelColumn this[int AIndex]
        {
            get
            {
                ExcelColumn c;
                if (!Items.TryGetValue(AIndex, out c))
                {
                    c = new ExcelColumn();
                    Items.Add(AIndex, c);
                }
                return c;
            }
        }
    }
}
