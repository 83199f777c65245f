/*
 * Provides a dock panel for choosing pivot measures, built on the generic pivot list base. It
 * exposes its inner list, icon and text through IMediator, so the list can be detached from the
 * panel and put back. Through ITAPPivotList it passes the grid and parent to its own members.
 */
using System.Drawing;
using System.Windows.Forms;
using SydeMex.Common;

namespace SydeMex.WinForms
{
    /// <summary>
    /// Pivot table control / measure selection panel
    /// </summary>
    [System.ComponentModel.ToolboxItem(false)]
    public class TDockPivotMeasure : TDockPivotList<TPivotMeasure>, IMediator, ITAPPivotList
    {
        public TDockPivotMeasure()
            : base()
        {
            IsPersistStringByNameInner = false;
        }

        /// <summary>
        /// Picture of a measure selection panel
        /// </summary>
        public override Image Image
        {
            get
            {
                return base.Image;
            }
            set
            {
                base.Image = value;
            }
        }
        string IMediator.Text { get { return Text; } }

        Image IMediator.Image
        {
            get
            {
                return Image;
            }
        }

        Control IMediator.Item
        {
            get { return List; }
        }

        bool IMediator.IsExtracted
        {
            get
            {
                // Any parent other than this panel, including null, counts as extracted.
                return (List.Parent != this);
            }
            set
            {
                // True detaches the list by clearing its parent; false puts it back inside this
                // panel.
                List.Parent = (value ? null : this);
            }
        }


        TPivotTypeInner IMediator.PanelType
        {
            // Fixed value, so mediator code can tell measure panels from other pivot panels.
            get { return TPivotTypeInner.Measure; }
        }


        TOLAPControlGeneral ITAPPivotList.Grid
        {
            get
            {
                return Grid;
            }
            set
            {
                Grid = value;
            }
        }


        Control ITAPPivotList.Parent
        {
            get
            {
                return Parent;
            }
            set
            {
                Parent = value;
            }
        }


        DockStyle ITAPPivotList.Dock
        {
            get
            {
                // Always reports Left, whatever the panel's own Dock property holds.
                return DockStyle.Left;
            }
            // Assigned values are ignored, so the reported dock never changes.
            set
            {
                
            }
        }
    }
}
