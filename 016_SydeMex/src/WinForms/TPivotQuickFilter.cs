/*
 * Quick-filter panel that wraps a TQuickFilterControl filling the whole control and forwards Grid
 * to it. Disposal disposes the inner control and clears the field.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using SydeMex.Common;
namespace SydeMex.WinForms
{
    [ToolboxBitmap(typeof(TPivotQuickFilter), "TPivotPage.bmp")]
    [ToolboxItem(false)]
    [DefaultProperty("Grid")]
    [DisplayName("CyriTia OLAP PivotPage")]
    public class TPivotQuickFilter : TPanelTransparent, ITAPPivotList
    {
        private TQuickFilterControl fQuickFilterControl;
        internal TQuickFilterControl QuickFilterControl
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return fQuickFilterControl; }
        }
        
        public TPivotQuickFilter() : base()
        {
            fQuickFilterControl = new TQuickFilterControl();
            fQuickFilterControl.Parent = this;
            fQuickFilterControl.Dock = DockStyle.Fill;
            Disposed+= new EventHandler(TPivotQuickFilter_Disposed);
        }

        void TPivotQuickFilter_Disposed(object sender, EventArgs e)
        {
            fQuickFilterControl.Dispose();
            fQuickFilterControl = null;
        }

        public TOLAPControlGeneral Grid
        {
            get { return fQuickFilterControl.Grid; }
            set { fQuickFilterControl.Grid = value; }
        }

        /// <summary>
        /// The interface's Grid maps onto the public Grid, which forwards to the inner control.
        /// </summary>
        TOLAPControlGeneral ITAPPivotList.Grid { get => Grid; set => Grid = value; }

        Control ITAPPivotList.Parent
        {
            get { return Parent; }
            set { Parent = value; }
        }


        /// <summary>
        /// Through ITAPPivotList the dock style always reads Left, and assignments are ignored. The
        /// control's own Dock property is not affected.
        /// </summary>
        DockStyle ITAPPivotList.Dock { get => DockStyle.Left; set { } }
    }
}
