/*
 * Code-behind for the PackedGrid user control, whose constructor only loads its XAML content.
 */
using System.Windows;
using System.Windows.Controls;

namespace SydeMex.CyriTia.Web
{
    public partial class PackedGrid : UserControl
    {
        public PackedGrid()
        {
            // Required to initialize variables
            InitializeComponent();
        }
    }
}
