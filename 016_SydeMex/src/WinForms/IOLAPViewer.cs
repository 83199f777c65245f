/*
 * Exposes a viewer's axis-layout ViewModel as a get-only property and requires nothing else.
 */
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.ComponentModel.DataAnnotations;
using SydeMex.Common;
using System.Drawing.Imaging;

namespace SydeMex.WinForms
{
    public interface IOLAPViewer
    {
        ViewModel VM_AxisLayout { get; }
    }
}
