using System;
using System.Collections.Generic;

namespace SydeMex.WinForms
{
    /// <summary>
    /// The member names the hierarchy editor has read from the cube, kept by tree node and page
    /// (-1: the node's whole list), so turning back to a page does not read it again.
    /// </summary>
    internal class THashPages
    {
        private readonly Dictionary<string, Dictionary<int, List<string>>> FPages = new Dictionary<string, Dictionary<int, List<string>>>();

        internal bool PageWasGetting(string ANodeName, int APage)
        {
            Dictionary<int, List<string>> pages;
            return FPages.TryGetValue(ANodeName ?? string.Empty, out pages) && pages.ContainsKey(APage);
        }

        internal List<string> GetListPage(string ANodeName, int APage)
        {
            return FPages[ANodeName ?? string.Empty][APage];
        }

        internal void Add(string ANodeName, int APage, List<string> AList)
        {
            string key = ANodeName ?? string.Empty;
            Dictionary<int, List<string>> pages;
            if (!FPages.TryGetValue(key, out pages))
            {
                pages = new Dictionary<int, List<string>>();
                FPages.Add(key, pages);
            }
            pages[APage] = AList;
        }

        internal void Clear()
        {
            FPages.Clear();
        }
    }
}
