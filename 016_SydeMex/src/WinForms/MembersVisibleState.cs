using System;
using System.Collections.Generic;

namespace SydeMex.WinForms
{
    /// <summary>
    /// Members whose visibility the hierarchy editor changed only to show them, each with the
    /// visibility it had before, so it can be given back.
    /// </summary>
    internal class MembersVisibleState
    {
        private readonly Dictionary<TMember, bool> FStates = new Dictionary<TMember, bool>();

        /// <summary>Records a member whose visibility has just been switched.</summary>
        internal void Add(TMember AMember)
        {
            if (!FStates.ContainsKey(AMember))
                FStates.Add(AMember, !AMember.FVisible);
        }

        internal bool Contains(TMember AMember)
        {
            return FStates.ContainsKey(AMember);
        }

        internal int Count
        {
            get { return FStates.Count; }
        }

        /// <summary>Gives each recorded member back the visibility it had.</summary>
        internal void ReStoreStates()
        {
            foreach (KeyValuePair<TMember, bool> item in FStates)
                item.Key.FVisible = item.Value;
            FStates.Clear();
        }
    }
}
