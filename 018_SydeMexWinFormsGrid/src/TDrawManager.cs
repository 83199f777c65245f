using System.Drawing;
using System.Windows.Forms;

using SydeMex.Common;
#if WINFORMS
using System.Drawing.Printing;
using System.Runtime.Remoting.Messaging;
#endif
using System.Drawing.Imaging;
using System.Runtime.CompilerServices;

namespace SydeMex.WinForms.Grid
{
    internal delegate void TDrawSpanDataCell(TSpanData ACell, Graphics ACanvas, TSettings ACCS);

    internal enum TInternalGridSelectionMode { None, Data, Columns, Rows };
}
