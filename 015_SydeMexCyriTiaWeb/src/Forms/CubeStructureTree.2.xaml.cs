/*
 * A grid-structure user control that, when constructed, takes its property-flag map from
 * TuneGridUserControl.GridControlsProperties and forces the BorderBrush and CVisible flags on; its
 * mouse-down handler is empty.
 */
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Input;

namespace SydeMex.CyriTia.Web.Forms
{
    /// <summary>
    /// Interaction logic for CubeStructureTree.xaml
    /// </summary>
    public partial class CubeStructureTree : UserControl
    {
        public Dictionary<string, bool> ActiveProperties = new Dictionary<string, bool>();
        public CubeStructureTree()
        {
            InitializeComponent();
            // The empty dictionary from the field initializer is replaced here, so the two flag
            // writes below go into whatever dictionary GridControlsProperties returns.
            ActiveProperties = TuneGridUserControl.GridControlsProperties;
            // this property can't be changed
            ActiveProperties["BorderBrush"] = true;
            ActiveProperties["CVisible"] = true;
        }

        private void UserControl_MouseDown(object sender, MouseButtonEventArgs e)
        {
        }
    }
}
