using System;
using System.Drawing;
using System.Windows.Forms;
using SydeMex.Common;

namespace SydeMex.WinForms
{
    /// <summary>
    /// The last node of a page of members: it shows "&lt;&lt; &lt; page / pages &gt; &gt;&gt;"
    /// and turns the page when one of these is clicked, or with the arrow, Home and End keys. A
    /// click on the page number, or Enter, asks for the page.
    /// </summary>
    internal class THierNodeLink : THierNode
    {
        private readonly int FPage;
        private readonly int FMaxPage;
        private readonly THierTree FTree;
        private readonly Rectangle[] FParts = new Rectangle[5];

        public THierNodeLink(int APage, int AMaxPage, THierTree ATree)
        {
            FPage = APage;
            FMaxPage = AMaxPage;
            FTree = ATree;
            Text = PartText(2);
        }

        internal event TEventPageChanged OnPageChanged;

        private string PartText(int APart)
        {
            switch (APart)
            {
                case 0: return "<<";
                case 1: return "<";
                case 2: return string.Format("{0} / {1}", FPage + 1, FMaxPage);
                case 3: return ">";
                default: return ">>";
            }
        }

        /// <summary>The page a part leads to; -1 for the page number.</summary>
        private int PartPage(int APart)
        {
            switch (APart)
            {
                case 0: return 0;
                case 1: return Math.Max(FPage - 1, 0);
                case 2: return -1;
                case 3: return Math.Min(FPage + 1, FMaxPage - 1);
                default: return FMaxPage - 1;
            }
        }

        private void ChangePage(int APage)
        {
            if (APage != -1 && APage == FPage)
                return;
            if (OnPageChanged != null)
                OnPageChanged(this, new TEventPageChangeArgs(FPage, APage, FMaxPage));
        }

        /// <summary>Writes the parts from ARect's left edge, each as a link.</summary>
        internal void DrawNode(Graphics g, Rectangle ARect, DrawTreeNodeEventArgs e)
        {
            Font font = FTree != null ? FTree.Font : SystemFonts.DefaultFont;
            int x = ARect.X;
            for (int i = 0; i < FParts.Length; i++)
            {
                string s = PartText(i);
                Size sz = TextRenderer.MeasureText(g, s, font);
                FParts[i] = new Rectangle(x, ARect.Y, sz.Width, ARect.Height);
                Color c = (i == 2 || PartPage(i) != FPage) ? SystemColors.HotTrack : SystemColors.GrayText;
                TextRenderer.DrawText(g, s, font, FParts[i], c, TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
                x += sz.Width;
            }
        }

        /// <summary>A click at APoint, in the tree's coordinates.</summary>
        internal void Click(Point APoint)
        {
            for (int i = 0; i < FParts.Length; i++)
                if (FParts[i].Contains(APoint))
                {
                    ChangePage(PartPage(i));
                    return;
                }
        }

        internal void Press(Keys AKey)
        {
            switch (AKey)
            {
                case Keys.Home: ChangePage(PartPage(0)); break;
                case Keys.Left: ChangePage(PartPage(1)); break;
                case Keys.Enter: ChangePage(-1); break;
                case Keys.Right: ChangePage(PartPage(3)); break;
                case Keys.End: ChangePage(PartPage(4)); break;
            }
        }
    }
}
