// Stand-in for the product's spreadsheet component (see ExcelFile.cs).
using System.Collections.Generic;

#if CYRITIA_WEB
namespace SydeMex.CyriTia.Web
#else
namespace SydeMex.WinForms
#endif
{
    /// <summary>
    /// The rows of a worksheet by index; a row is made when first asked for.
    /// </summary>
    internal class ExcelRowCollection
    {
        internal readonly SortedDictionary<int, ExcelRow> Items = new SortedDictionary<int, ExcelRow>();

        public ExcelRow this[int AIndex]
        {
            get
            {
                ExcelRow r;
                if (!Items.TryGetValue(AIndex, out r))
                {
                    r = new ExcelRow();
                    Items.Add(AIndex, r);
                }
                return r;
            }
        }
    }
}
