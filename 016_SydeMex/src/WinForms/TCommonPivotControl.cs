/*
 * Base for the row and column pivot panels. It keeps one pivot list, taken from the bound grid's
 * factory for the panel type that a subclass supplies, and shows that list inside a scrollable
 * child panel. Assigning Grid builds or rebinds the list through InitList and InitControl, then
 * subscribes to the grid's events. RefreshOnGridEvent holds the matching unsubscribe step and runs
 * before each rebinding and on disposal. When the grid reports a change of analysis type, the list
 * is thrown away and rebuilt for the same grid; minimum and maximum sizes are read from the
 * current list.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using SydeMex.Common;
namespace SydeMex.WinForms
{
    public abstract class TCommonPivotControl : TPanelTransparent, ITAPPivotList, IMinSizeable
    {
        /// <summary>
        /// The list this control shows. It is null until a grid is assigned, and is reset to null
        /// when the grid is removed or the analysis type changes.
        /// </summary>
        private TAPSIMPLEList fPivotList;
        /// <summary>
        /// Unsubscribes from the grid captured at subscription time and then sets itself to null,
        /// so it runs at most once per subscription. It is null while no subscription exists.
        /// </summary>
        private Action RefreshOnGridEvent;

        /// <summary>
        /// Each subclass supplies its panel type (pptRow, pptCol). InitList uses it both to pick
        /// the list from the factory and to initialise that list.
        /// </summary>
        internal abstract TPivotPanelType GetPivotPanelType { get; }

        /* Чтобы при изменении всех элементов размещения производился однократный перерасчет */
        protected override void OnLayout(LayoutEventArgs levent)
        {
            // The list is held in a local so that EndLayout goes only to the list that got
            // BeginLayout. EndLayout is skipped if the field holds a different list after base
            // layout.
            IAPContainer tmp_list = fPivotList;
            if(tmp_list != null)
                tmp_list.BeginLayout();
            base.OnLayout(levent);
            if(tmp_list != null && fPivotList == tmp_list)
                tmp_list.EndLayout();
        }
        
        /// <summary>
        /// Read from the current list, or Size.Empty when there is none; assigned values are
        /// ignored.
        /// </summary>
        Size IMinSizeable.MinSize
        {
            get
            {
                var tmp = fPivotList;
                if(tmp != null)
                    return tmp.MinSize;
                return Size.Empty;
            }
            set { ;}
        }

        Size IMinSizeable.MaxSize
        {
            get
            {
                var tmp = fPivotList;
                if(tmp != null)
                    return tmp.MaxSize;        
                return Size.Empty;
            }
            set { ;}
        }

        protected TCommonPivotControl()
        {
            // Disposal is handled through the Disposed event: it detaches the grid events and
            // disposes the list.
            Disposed+=new EventHandler(TCommonPivotControl_Disposed);
        }

        private void TCommonPivotControl_Disposed(object sender, EventArgs e)
        {
            // This direct removal and the one in RefreshOnGridEvent target the same handler.
            // Removing a delegate that is not subscribed has no effect.
            if (fPivotList != null && fPivotList.Grid != null)
                fPivotList.Grid.OnGridEvent -= new EventHandler<TGridEventArgs>(Grid_OnGridEvent);
            if (RefreshOnGridEvent != null)
                RefreshOnGridEvent();
            if (fPivotList != null && !fPivotList.IsDisposed)
                fPivotList.Dispose();
        }

        [Browsable(true)]
        public TOLAPControlGeneral Grid
        {
            get
            {
                if (fPivotList == null)
                    return null;
                return fPivotList.Grid;
            }
            set
            {
                // Reassigning the current grid does nothing. Otherwise the old subscription is
                // dropped and the old list emptied before anything new is bound.
                if (Grid == value)
                    return;
                if (RefreshOnGridEvent != null)
                    RefreshOnGridEvent();
                if (fPivotList != null)
                    fPivotList.Clear();
                if (value != null)
                {
                    TOLAPControlGeneral tmp_grid;
                    InitList(value);
                    // The grid is read back from the list after InitList, and the unsubscribe
                    // closure captures that same instance.
                    tmp_grid = fPivotList.Grid;
                    tmp_grid.OnGridEvent += new EventHandler<TGridEventArgs>(Grid_OnGridEvent);
                    RefreshOnGridEvent = delegate
                    {
                        tmp_grid.OnGridEvent -= new EventHandler<TGridEventArgs>(Grid_OnGridEvent);
                        tmp_grid = null;
                        RefreshOnGridEvent = null;
                    };
                }
                else
                {
                    if (fPivotList != null)
                    {
                        // The list is unparented, unbound and disposed; a later grid gets a new list from
                        // its own factory.
                        fPivotList.Parent = null;
                        fPivotList.Init((TOLAPControlGeneral)null);
                        fPivotList.Dispose();
                        fPivotList = null;
                    }
                }
            }
        }

        private void Grid_OnGridEvent(object sender, TGridEventArgs e)
        {
            // The old list is disposed and the field cleared, so InitList takes its first branch
            // and fetches a fresh list from the sender's factory. The grid subscription itself is
            // kept.
            if (e.EventType == TGridEventType.geAnalysisTypeChanged)
            {
                fPivotList.Dispose();
                fPivotList = null;
                InitList((TOLAPControlGeneral)sender);
            }
        }

        private void InitControl()
        {
            SuspendLayout();
            TScrollablePivotList scroll_panel = null;
            // A single existing child is taken as the scroll panel from an earlier call and only
            // gets the new content. Any other child count means the children are cleared and a new
            // panel is built to fill this control.
            if (Controls.Count == 1)
            {
                scroll_panel = Controls[0] as TScrollablePivotList;
                scroll_panel.ContentList = fPivotList;
            }
            else
            {
                Controls.Clear();
                scroll_panel = new TScrollablePivotList(fPivotList);
                scroll_panel.Parent = this;
                scroll_panel.Width = Width;
                scroll_panel.Height = Height;
                scroll_panel.AutoSize = true;
                scroll_panel.Dock = DockStyle.Fill;
            }
            AutoScroll = false;
            // The list is placed undocked at the panel's origin, with no current item and list
            // dragging off. Layout resumes without forcing an immediate pass.
            fPivotList.Parent = scroll_panel;
            fPivotList.BackColor = System.Drawing.Color.Transparent;
            fPivotList.Current = null;
            fPivotList.Dock = System.Windows.Forms.DockStyle.None;
            fPivotList.ListDragable = false;
            fPivotList.Location = new System.Drawing.Point(0, 0);
            fPivotList.TabIndex = 0;
            ResumeLayout(false);
        }

        private void InitList(TOLAPControlGeneral AGrid)
        {
			if(fPivotList == null)
			{
                // A missing list is fetched from the grid's factory and initialised with the
                // subclass's panel type. For pptChangerAny and pptChangerAnySetting, only the
                // scroll panel is set up, and the method returns without binding the grid.
                fPivotList = AGrid.InstanceFabrica.GetHierarchyList(GetPivotPanelType);
				fPivotList.Init(GetPivotPanelType);
                TPivotPanelType pivot_type = fPivotList.ItemType;
                if(pivot_type == TPivotPanelType.pptChangerAny || pivot_type == TPivotPanelType.pptChangerAnySetting)
                {
                    InitControl();
                    return;
                }
			}
			// The list is already bound to this grid, so nothing more is needed.
			if(fPivotList.Grid == AGrid && AGrid != null)
				return;
			// An unbound list is bound first, so that Grid, which reads fPivotList.Grid, is
			// non-null for the drag-drop registration.
			if(fPivotList.Grid == null)
			{
				fPivotList.Init(AGrid);
                Grid.PivotManager.AssignedDragDropMethods(fPivotList);
			}
			// The list is then rehosted in the scroll panel and initialised again, panel type
			// before grid.
			Controls.Remove(fPivotList);
            InitControl();
            fPivotList.Init(GetPivotPanelType);
            fPivotList.Init(AGrid);
        }

        internal void Init(TPivotPanelType AType)
        {
            // Does nothing until a list exists, so the call in the subclass constructors has no
            // effect there. The panel type is applied later, in InitList.
            if (fPivotList == null)
                return;
            fPivotList.Init(AType);
        }

        internal TPivotPanelType PivotPanelType
        {
            get
            {
                // Reads the list directly, so a list must already exist.
                return fPivotList.ListType;
            }
        }

        /// <summary>
        /// Explicit interface member that forwards to the control's own Parent.
        /// </summary>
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
    }
}
