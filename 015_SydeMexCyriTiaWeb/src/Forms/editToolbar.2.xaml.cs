/*
 * Declares an empty user control whose constructor only loads the content defined in its XAML.
 */
using System.Windows;
using System.Windows.Controls;
using SydeMex.CyriTia.Web;


namespace SydeMex.CyriTia.Web.Forms
{
    public partial class tempControl : UserControl
    {
        public tempControl()
        {
            InitializeComponent();
        }
    }
}
