/*
 * Holds pages, each pairing an ID with a name, in a hashtable keyed by name and in a list kept in
 * insertion order; unlike the line collection it offers no lookup by name.
 */
using System.Collections;
using System.Collections.Generic;

namespace SydeMex.CyriTia.Web
{
    internal class TPDFPages : IEnumerable, IEnumerable<TPDFPage>
    {
        private Hashtable _Hash;
        private List<TPDFPage> _List;
        
        public TPDFPages()
        {
            _Hash = new Hashtable();
            _List = new List<TPDFPage>();
        }

        public void AddPage(string AName, int AID)
        {
            TPDFPage _page = new TPDFPage(AID, AName);
            // A repeated or null name makes Hashtable.Add throw here, before the list grows, so
            // Count read from the hashtable matches the list.
            _Hash.Add(AName, _page);
            _List.Add(_page);
        }

        public void Clear()
        {
            _Hash.Clear();
            _List.Clear();
        }

        public int Count
        {
            get { return _Hash.Count; }
        }

        public IEnumerator<TPDFPage> GetEnumerator()
        {
            return _List.GetEnumerator();
        }

        /// <summary>
        /// This yields the pages in the order they were added.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return _List.GetEnumerator();
        }
    }
}
