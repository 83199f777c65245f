using System;
using SydeMex.CyriTia.Common;

namespace SydeMex.CyriTia.Web
{
    /// <summary>
    /// Arguments of the grid's OnWriteback event: the data cell the user edited and the value typed.
    /// The handler may change the value and the way it is spread over the fact rows, or refuse it.
    /// </summary>
    public class WritebackArgs : EventArgs
    {
        private readonly IDataCell fCell;

        public WritebackArgs(IDataCell cell, object newValue)
        {
            fCell = cell;
            NewValue = newValue;
            AllowWriteback = true;
            WritebackMethod = TWritebackMethod.wmEqualAllocation;
        }

        /// <summary>The cell edited.</summary>
        public IDataCell Cell
        {
            get { return fCell; }
        }

        /// <summary>The value written back.</summary>
        public object NewValue { get; set; }

        /// <summary>False to leave the cell as it was.</summary>
        public bool AllowWriteback { get; set; }

        /// <summary>How the value is spread over the rows behind the cell.</summary>
        public TWritebackMethod WritebackMethod { get; set; }
    }
}
