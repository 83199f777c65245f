#pragma warning disable 1591

namespace SydeMex.WinForms
{
    using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Web;
	using System.Windows.Forms;

    internal class StackPanel : FlowLayoutPanel
    {

        public Orientation Orientation { get;set;}

        public StackPanel()
        {
            this.FlowDirection = FlowDirection.RightToLeft;
            WrapContents = false;
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            switch (this.FlowDirection)
            {
                case FlowDirection.RightToLeft:
                    OnLayout_RightToLeft();
                    break;
            }
        }

        protected void OnLayout_RightToLeft()
        {
            var width = Width;
            var height = Height;
            var filled = GetFilledControl();
            foreach (var c in GetOtherControls(DockStyle.Right))
            {
                width -= c.Width + c.Padding.Horizontal;
                c.Left = width;
            }
            width = Math.Max(width, 0);
            if (filled != null)
            {
                filled.SuspendLayout();
                filled.Left = filled.Padding.Left;
                filled.Width = width - filled.Padding.Horizontal;
            }
            foreach (var c in Controls.Cast<Control>())
            {
                var hh = c.Height + c.Padding.Vertical;
                c.Top = (height - hh) / 2 + c.Padding.Top;
            }
            if (filled != null)
            {
                filled.ResumeLayout();
            }
        }

        protected IEnumerable<Control> GetOtherControls(DockStyle ADockStyle)
        {
		    return Controls.Cast<Control>().Where(x=>x.Dock == ADockStyle);
            
        }
        protected Control GetFilledControl()
        {
		    return Controls.Cast<Control>().FirstOrDefault(x=>x.Dock == DockStyle.Fill);
            
        }

    }

}
#pragma warning restore 1591
