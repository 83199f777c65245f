using System.Windows;
using System.Windows.Controls;

namespace SydeMex.CyriTia.Web.Forms
{
    /// <summary>
    /// Interaction logic for tempControl.xaml
    /// </summary>
    public partial class tempControl
    {
        /// <summary>
        /// Only loads the XAML, which declares no content.
        /// </summary>
        public tempControl()
        {
            InitializeComponent();
        }
    }
}
