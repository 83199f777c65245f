/*
 * Holds no logic of its own; its look comes wholly from InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;

namespace SydeMex.CyriTia.Silverlight
{
    public partial class MenuSeparator : UserControl
    {
        public MenuSeparator()
        {
            InitializeComponent();
        }
    }
}
