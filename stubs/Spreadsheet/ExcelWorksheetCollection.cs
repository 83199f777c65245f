// Stand-in for the product's spreadsheet component (see ExcelFile.cs).
using System.Collections;
using System.Collections.Generic;

#if CYRITIA_WEB
namespace SydeMex.CyriTia.Web
#else
namespace SydeMex.WinForms
#endif
{
    /// <summary>
    /// The worksheets of a workbook, in the order they were added.
    /// </summary>
    internal class ExcelWorksheetCollection : IEnumerable<ExcelWorksheet>
    {
        private readonly List<ExcelWorksheet> _Items = new List<ExcelWorksheet>();

        public ExcelWorksheet Add(string AName)
        {
            ExcelWorksheet ws = new ExcelWorksheet(AName);
            _Items.Add(ws);
            return ws;
        }

        public IEnumerator<ExcelWorksheet> GetEnumerator()
        {
            return _Items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return _Items.GetEnumerator();
        }
    }
}
