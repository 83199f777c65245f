/*
 * Declares an internal dock panel that adds nothing to TDockPanel except an empty parameterless
 * constructor.
 */
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using System.Xml.Serialization;
using SydeMex.WinForms.Grid;

namespace SydeMex.WinForms.Docking
{
    internal class TDockPanelDashBoard : TDockPanel
    {
        /// <summary>
        /// TDockPanelDashBoard
        /// </summary>
        public TDockPanelDashBoard()
        { 
        }
    }
}
