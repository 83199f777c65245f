/*
 * A dock tab that hosts one control in a fill-docked transparent panel and is tied to an OLAP
 * analysis object. Through its IMediator members it exposes the analysis's slice control and can
 * detach it from its parent and later reattach it. Renaming the tab writes the new text into the
 * bound slice's display name inside a history update bracket. Closing releases the hosted control,
 * and disposal unhooks the handlers and drops the references.
 */
using System;
using System.Windows.Forms;

using SydeMex.WinForms.Docking;
using SydeMex.Common;
using SydeMex.WinForms.Analysis;
using WeifenLuo.WinFormsUI.Docking;

namespace SydeMex.WinForms 
{

    class TDockPivotSliceDummy : TDockContent, IMediator
    {
        
        bool IMediator.IsExtracted
        {
            // Before any extraction Parent_ is null, so a slice control that has a parent reads as
            // extracted.
            get { return Mediator.SliceAnalysis.Parent != Parent_; }
            set 
            {
                if (value)
                {
                    // The parent is saved before detaching so that setting false can restore it;
                    // setting true twice in a row would overwrite the saved parent with null.
                    Parent_ = Mediator.SliceAnalysis.Parent;
                    Mediator.SliceAnalysis.Parent = null;                 
                }
                else
                    Mediator.SliceAnalysis.Parent = Parent_;
            } 
        }
        SydeMex.WinForms.Analysis.TOLAPAnalysis Mediator;
        Control IMediator.Item
        {
            get { return Mediator.SliceAnalysis;  }
        }

        TPivotTypeInner IMediator.PanelType
        {
            get { return TPivotTypeInner.Grid; }
        }
        
        Control Parent_;
        readonly Panel panel;
        
        public Control Content
        {
            // The panel is treated as holding at most one control, and its first child is the
            // content.
            get { if (panel.Controls.Count == 0) return null; return panel.Controls[0]; }
            set 
            {
                // Assigning the control already shown returns early, so it is not removed and
                // re-added.
                if (value == this.Content) return;
                // Clear takes the previous control out of the panel without disposing it.
                panel.Controls.Clear();
                if (value != null)
                {
                    value.Dock = DockStyle.Fill;
                    panel.Controls.Add(value);
                }
            }
        }

        OLAPSlice DataContext_;
        internal OLAPSlice DataContext { get { return DataContext_; } set { DataContext_ = value; } }


        public TDockPivotSliceDummy(TOLAPAnalysis olap)
        {
            Mediator = olap;
            ShowHint = DockState.Document;
            panel = new TPanelTransparent();
            panel.Parent = this;
            panel.Dock = DockStyle.Fill;
            
            TabPageContextMenu = CreateTabPageContextMenu();
            OnBeforClose  +=new EventHandler(TDockPivotSliceContent_OnBeforClose);
            this.Disposed +=new EventHandler(TDockPivotSliceContent_Disposed);
            this.TextChanged += new EventHandler(TDockPivotSliceContent_TextChanged);
        }


        void TDockPivotSliceContent_TextChanged(object sender, EventArgs e)
        {
            // Without a bound slice, a text change stays on the tab and touches no history.
            if (DataContext != null)
            {
                Mediator.History.Updater.BeginUpdate();
                DataContext.DisplayName = this.Text;
                Mediator.History.Updater.EndUpdate();
                Mediator.CheckAllowedButtons();
            }
        }

        void TDockPivotSliceContent_Disposed(object sender, EventArgs e)
        {
            // Unsubscribing with new delegate instances works because delegates compare equal by
            // target and method.
            OnBeforClose -= new EventHandler(TDockPivotSliceContent_OnBeforClose);
            this.Disposed -= new EventHandler(TDockPivotSliceContent_Disposed);
            this.TextChanged -= new EventHandler(TDockPivotSliceContent_TextChanged);

            Mediator = null;
            Content = null;
            DataContext = null;
        }

        void TDockPivotSliceContent_OnBeforClose(object sender, EventArgs e)
        {
            // Taking the control out of the panel before closing keeps it from being disposed
            // along with this tab.
            Content = null;
            
        }

        ContextMenu CreateTabPageContextMenu()
        {
            var contextMenu = new ContextMenu();

            var showText = new MenuItem() { Text = RadarUtils.GetResStr("rsOLAPSliceClose") };
            showText.Click += ContextMenuClose;
            contextMenu.MenuItems.Add(showText);

            showText = new MenuItem() { Text = RadarUtils.GetResStr("rsOLAPSliceCloseAllButThis") };
            showText.Click += ContextMenuCloseAllButThis;
            contextMenu.MenuItems.Add(showText);

            showText = new MenuItem() { Text = RadarUtils.GetResStr("rsOLAPSliceRename") };
            showText.Click += ContextMenuRename;
            contextMenu.MenuItems.Add(showText);

            return contextMenu;
        }
        void ContextMenuClose(object sender, EventArgs e)
        {
            this.DockHandler.DoHideOrClose(); ;
        }

        void ContextMenuCloseAllButThis(object sender, EventArgs e)
        {
            this.DockPanel.CloseButThisContent(this);
        }

        void ContextMenuRename(object sender, EventArgs e)
        {
            string newName = this.Text;            
            // The text changes only when the dialog returns true, and the TextChanged handler then
            // passes it on to the slice name.
            if (InputBox.Query(RadarUtils.GetResStr("rsTextEditor"), "", ref newName))
                this.Text = newName;
        }

    }

}
