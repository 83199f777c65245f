/*
 * A user control whose constructor only loads its XAML-defined content.
 */
using System.Windows.Controls;

namespace SydeMex.CyriTia.Silverlight
  {
  public partial class UserPrompt : UserControl
    {
    public UserPrompt()
      {
      InitializeComponent();
      }
    }
  }
