using System;

namespace SydeMex.WinForms
{
    /// <summary>
    /// A paged member list of a hierarchy tree moves to another page. NowPage is the page asked
    /// for (0-based), or -1 when the user is to be asked; Current is the page shown now and
    /// MaxPage the last page.
    /// </summary>
    internal class TEventPageChangeArgs : EventArgs
    {
        public TEventPageChangeArgs(int ACurrent, int ANowPage, int AMaxPage)
        {
            Current = ACurrent;
            NowPage = ANowPage;
            MaxPage = AMaxPage;
        }

        public int Current { get; private set; }

        public int NowPage { get; private set; }

        public int MaxPage { get; private set; }
    }
}
