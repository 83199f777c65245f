/*
 * Filter page panel that wraps a TFiltersPanel filling the whole control and forwards Grid to it.
 * Reading Grid returns null when the panel's grid is not a TOLAPControlGeneral, because of the as
 * cast. Disposal disposes the inner panel unless it is already disposed, then clears the field.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using SydeMex.Common;
namespace SydeMex.WinForms
{
    /// <summary>
    /// Расширение панели аналитических осей по страницам, которое обеспечивает возможность 
    /// полноценного оформления заголовка по центру Грида, а также изменения порядка размещения 
    /// аналитических осей.
    /// </summary>
    [DefaultProperty("Grid")]
    [ToolboxBitmap(typeof(TPivotPage), "TPivotPage.bmp")]
    [ToolboxItem(false)]
    [DisplayName("CyriTia OLAP PivotPage")]
    public class TPivotPage : TPanelTransparent, ITAPPivotList
    {
        private TFiltersPanel fFiltersPanel;
        public TPivotPage()
        {
            fFiltersPanel = new TFiltersPanel();
            fFiltersPanel.Parent = this;
            fFiltersPanel.Dock = DockStyle.Fill;
            Disposed += new EventHandler(TPivotPage_Disposed);
        }

        void TPivotPage_Disposed(object sender, EventArgs e)
        {
            if (fFiltersPanel != null && !fFiltersPanel.IsDisposed)
                fFiltersPanel.Dispose();
            fFiltersPanel = null;
        }

        public TOLAPControlGeneral Grid
        {
            get { return fFiltersPanel.Grid as TOLAPControlGeneral; }
            set { fFiltersPanel.Grid = value; }
        }

        /// <summary>
        /// Explicit interface member that forwards to the control's own Parent.
        /// </summary>
        Control ITAPPivotList.Parent
        {
            get { return Parent; }
            set { Parent = value; }
        }
    }
}
