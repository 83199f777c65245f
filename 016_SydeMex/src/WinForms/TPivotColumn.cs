using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using SydeMex.Common;
namespace SydeMex.WinForms
{
    /// <summary>
    /// Расширение стандартной панели панели аналитических осей по вертикали, которое обеспечивает
    /// возможность полноценного оформления заголовка по центру Грида, а также изменения порядка размещения 
    /// аналитических осей.
    /// </summary>
    [ToolboxBitmap(typeof(TPivotColumn), "TPivotColumn.bmp")]
    [DefaultProperty("Grid")]
    [ToolboxItem(false)]
    [DisplayName("CyriTia OLAP PivotColumn")]
    public class TPivotColumn : TCommonPivotControl
    {
        /// <summary>
        /// Column-axis panel: the base class asks the grid's factory for a hierarchy list of this
        /// type.
        /// </summary>
        internal override TPivotPanelType GetPivotPanelType
        {
            get { return TPivotPanelType.pptCol; }
        }

        public TPivotColumn()
            : base()
        {
            // Does nothing until Grid is set, because the base Init returns while no list exists
            // yet.
            Init(GetPivotPanelType);
        }
    }
}
