using System;

namespace SydeMex.WinForms
{
    /// <summary>
    /// Represents a named range in an Excel worksheet
    /// </summary>
    internal class NamedRange
    {
        /// <summary>
        /// This is the position passed to parent.DeleteInternal, so it must match this name's place
        /// in the parent collection.
        /// </summary>
        private int index;
        private bool globalName;
        private string name;
        /// <summary>
        /// The array is stored as given, not copied, so later changes by the caller show here too.
        /// </summary>
        private object[] options;
        private NamedRangeCollection parent;
        private CellRange range;

        /// <summary>
        /// Constructs an instance of the NamedRange class
        /// </summary>
        /// <param name="parent">The NamedRange's parent collection</param>
        /// <param name="index">Index of the NamedRange</param>
        /// <param name="options">NamedRange options</param>
        /// <param name="name">NamedRange name</param>
        /// <param name="range">Refers to the range</param>
        /// <param name="globalName">Is specified if named range is global name</param>
        internal NamedRange(NamedRangeCollection parent, int index,
            object[] options, string name, CellRange range,
            bool globalName)
        {
            this.globalName = globalName;
            this.parent = parent;
            this.index = index;
            this.options = options;
            this.name = name;
            this.range = range;
        }

        /// <summary>
        /// Deletes the NamedRange from the parent collection
        /// </summary>
        public void Delete()
        {
            // Deletion goes by the stored index, not by name, so the index must stay in step with
            // the collection.
            parent.DeleteInternal(this.index);
        }

        /// <summary>
        /// Specifies if the NamedRange is global
        /// </summary>
        public bool GlobalName
        {
            get { return globalName; }
        }

        /// <summary>
        /// NamedRange's name
        /// </summary>
        public string Name
        {
            get { return name; }
        }

        /// <summary>
        /// NamedRange options
        /// </summary>
        internal object[] Options
        {
            // This returns the same array, so callers can change the options in place.
            get { return options; }
        }

        /// <summary>
        /// NamedRange's range
        /// </summary>
        public CellRange Range
        {
            get { return range; }
        }
    }
}
