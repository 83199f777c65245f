#pragma warning disable 1591

namespace SydeMex.WinForms
{
    using System;
	using System.Drawing;

    internal class Command
    {
        public Command(string AText)
        {
            Text = AText;
        }

        public string Text { get; set; }
        public Action Action { get; set; }
        public bool IsEnabled { get; set; }
        public Image Image { get; set; }
        public string ToolTip { get; set; }
    }

}
#pragma warning restore 1591
