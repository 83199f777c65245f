/*
 * Declares an empty class with only a public parameterless constructor.
 */
using System.Windows.Forms;

namespace SydeMex.WinForms.Docking
{
  class resfinder
  {
    public resfinder()
    {
    }
  }
}
