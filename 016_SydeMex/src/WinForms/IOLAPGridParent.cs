/*
 * A host exposing its TOLAPControlGeneral grid and an Init method taking one.
 */
using System.Windows.Forms;

namespace SydeMex.WinForms
{
    internal interface IOLAPGridParent
    {
        TOLAPControlGeneral Grid { get; }
        void Init(TOLAPControlGeneral AGrid);
    }
}
