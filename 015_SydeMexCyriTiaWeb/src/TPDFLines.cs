/*
 * Keeps lines, each pairing an ID with its text, both in a hashtable keyed by the text for quick
 * lookup and in a list that keeps them in the order they were added; Contains checks the
 * hashtable, and enumeration reads the list.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace SydeMex.CyriTia.Web
{
    internal class TPDFLines : IEnumerable, IEnumerable<TPDFLine>
    {
        private Hashtable _Hash;
        private List<TPDFLine> _List;
        
        public TPDFLines()
        {
            _Hash = new Hashtable();
            _List = new List<TPDFLine>();
        }

        public void Add(string AData, Int32 AID)
        {
            TPDFLine line = new TPDFLine(AID, AData);
            // Hashtable.Add throws on a repeated or null text before the list is touched, so both
            // stores stay in step and each text appears once.
            _Hash.Add(AData, line);
            _List.Add(line);
        }

        public bool Contains(string AData)
        {
            return _Hash.Contains(AData);
        }

        internal int Count
        {
            get { return _Hash.Count; }
        }

        internal void Clear()
        {
            _Hash.Clear();
            _List.Clear();
        }

        public IEnumerator<TPDFLine> GetEnumerator()
        {
            return _List.GetEnumerator();
        }

        /// <summary>
        /// The non-generic walk yields the lines in the order they were
        /// added.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return _List.GetEnumerator();
        }
    }
}
