using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using SydeMex.Common;
using System.Drawing.Design;

namespace SydeMex.WinForms
{
    /// <summary>
    /// Расширение панели аналитических осей по строкам, которое обеспечивает
    /// возможность полноценного оформления заголовка по центру Грида, а также изменения порядка 
    /// размещения аналитических осей.
    /// </summary>
    [ToolboxItem(false)]
    [DisplayName("CyriTia OLAP PivotRow")]
    [ToolboxBitmap(typeof(TPivotRow), "TPivotRow.bmp")]
    [DefaultProperty("Grid")]
    public class TPivotRow : TCommonPivotControl
    {
        /// <summary>
        /// Row-axis panel: the base class asks the grid's factory for a hierarchy list of this
        /// type.
        /// </summary>
        internal override TPivotPanelType GetPivotPanelType
        {
            get { return TPivotPanelType.pptRow; }
        }

        public TPivotRow()
            : base()
        {
            // Does nothing until Grid is set, because the base Init returns while no list exists
            // yet.
            Init(GetPivotPanelType);
        }
    }
}
