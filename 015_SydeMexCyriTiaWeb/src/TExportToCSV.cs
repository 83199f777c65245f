using SydeMex.CyriTia.Common;
using System.ComponentModel;
using System.Web.UI;
using System.Runtime.CompilerServices;
#if ASPNET
using System.Web.UI;
#endif


namespace SydeMex.CyriTia.Web
{
    [ToolboxItem(false)]
    class TExportToCSV : TExportToText
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TExportToCSV(TCustomOLAPGrid AGrid, TOLAPExport OE)
            : base(AGrid, OE)
        {
            CyriTia.TSecurity.CheckDefensePropogator();
            BreakingSymbol = ";";
        }
    }
}
