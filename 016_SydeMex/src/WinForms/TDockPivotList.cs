using System;
using System.Drawing;
using System.Windows.Forms;
using SydeMex.Common;
using SydeMex.WinForms.Docking;

namespace SydeMex.WinForms
{
    /// <summary>
    /// A dockable pane that holds one pivot panel (columns, rows, pages, measures, the cube tree
    /// or the quick filter) of a grid. The layout stores it under its type.
    /// </summary>
    [System.ComponentModel.ToolboxItem(false)]
    public class TDockPivotList<T> : TDockContent, IMediator where T : Control, ITAPPivotList, new()
    {
        private readonly T fList;

        public TDockPivotList()
        {
            IsPersistStringByNameInner = false;
            fList = new T();
            fList.Dock = DockStyle.Fill;
            fList.Parent = this;
        }

        /// <summary>The pivot panel the pane holds.</summary>
        internal T List
        {
            get { return fList; }
        }

        /// <summary>The grid whose pivot panel the pane shows.</summary>
        public TOLAPControlGeneral Grid
        {
            get { return fList.Grid; }
            set { fList.Grid = value; }
        }

        string IMediator.Text
        {
            get { return Text; }
        }

        Image IMediator.Image
        {
            get { return Image; }
        }

        Control IMediator.Item
        {
            get { return fList; }
        }

        bool IMediator.IsExtracted
        {
            get { return fList.Parent != this; }
            set { fList.Parent = value ? null : this; }
        }

        TPivotTypeInner IMediator.PanelType
        {
            get
            {
                Type t = typeof(T);
                if (t == typeof(TPivotColumn)) return TPivotTypeInner.Column;
                if (t == typeof(TPivotRow)) return TPivotTypeInner.Row;
                if (t == typeof(TPivotPage)) return TPivotTypeInner.Page;
                if (t == typeof(TPivotMeasure)) return TPivotTypeInner.Measure;
                if (t == typeof(TPivotTree)) return TPivotTypeInner.Tree;
                return TPivotTypeInner.QuickFilter;
            }
        }
    }
}
