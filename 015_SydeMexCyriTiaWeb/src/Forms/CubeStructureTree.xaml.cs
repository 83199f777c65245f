/*
 * Sets up a tree control whose ActiveProperties is the dictionary from
 * TuneGridUserControl.GridControlsProperties, with Background and Foreground switched on.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Drawing.Design;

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
            // The empty dictionary from the field initializer is dropped here, and the two writes
            // below go into whatever dictionary GridControlsProperties returned.
            ActiveProperties = TuneGridUserControl.GridControlsProperties;
            ActiveProperties["Background"] = true;
            ActiveProperties["Foreground"] = true;
        }

        private void UserControl_MouseDown(object sender, MouseButtonEventArgs e)
        {
        }
    }
}
