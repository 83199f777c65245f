/*
 * Declares two enumerations; TArrowClose fixes its values at 0, 1 and 2, so reordering its members
 * keeps stored numbers unchanged.
 */
using System.Windows.Forms;
using System.Data.OleDb;
using System.Runtime;
using System.Runtime.CompilerServices;

namespace SydeMex.CyriTia.Web.Design
{
  internal enum TArrowClose
  {
    eaNone = 0,
    eaChildKey = 1,
    eaPrimaryKey = 2
  }

  internal enum TAnchorSide
  {
    asToLeft,
    asRight
  }
}
