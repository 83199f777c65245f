using System.Windows.Forms;

namespace SydeMex.WinForms
{
    public class TToolWindow : Panel
    {
    }
}
