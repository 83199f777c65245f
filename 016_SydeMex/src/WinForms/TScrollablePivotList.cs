using System.Windows.Forms;

namespace SydeMex.WinForms
{
    internal class TScrollablePivotList : Panel
    {
    }
}
