using System;
using System.Collections.Generic;

using SydeMex.Common;

namespace SydeMex.WinForms.Desktop
{
    /// <summary>
    /// Passed to the OnAfterReadDatabase event.
    /// </summary>
    public class TAfterReadDatabaseArgs : TDatabaseEventArgs
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TAfterReadDatabaseArgs() { }
    }

    /// <summary>
    /// Passed to the OnBeforeReadFactTable event.
    /// </summary>
    public class TBeforeReadFactTableArgs : TTableEventArgs
    {
        /// <summary>
        /// The default of 1 raises OnReadFactTable for every record. A larger value, such as 100,
        /// raises it once per 100 records.
        /// </summary>
        internal Int32 fEventFrequency = 1;

        /// <summary>
        /// Specifies how often the OnReadFactTable event will occur, in records.
        /// </summary>
        public Int32 EventFrequency
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return fEventFrequency; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { fEventFrequency = value; }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TBeforeReadFactTableArgs() { }
    }

    /// <summary>
    /// Passed to the OnReadFactTable event.
    /// </summary>
    public class TOnReadFactTableArgs : TTableEventArgs
    {
        /// <summary>
        /// This is set internally as reading goes on; handlers can only read it.
        /// </summary>
        internal int fProcessedRecords;

        /// <summary>
        /// This refers to the row being read at the moment the event is raised.
        /// </summary>
        internal TDataRow fCurrentRow;

        /// <summary>
        /// Shows the number of records, starting from the first record to read. Read-only.
        /// </summary>
        public int ProcessedRecords
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return fProcessedRecords; }
        }

        /// <summary>
        /// Shows the current data row being read. Read-only.
        /// </summary>
        public TDataRow CurrentRow
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return fCurrentRow; }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TOnReadFactTableArgs() { }
    }

    /// <summary>
    /// Passed to the OnAfterReadFactTable event.
    /// </summary>
    public class TAfterReadFactTableArgs : TTableEventArgs
    {
        /// <summary>
        /// This holds the total number of records read, reported after the fact table has been
        /// read.
        /// </summary>
        internal int fProcessedRecords;

        /// <summary>
        /// Shows the number of records, starting from the first record to read. Read-only.
        /// </summary>
        public int ProcessedRecords
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return fProcessedRecords; }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TAfterReadFactTableArgs() { }
    }

    /// <summary>
    /// Passed to the OnAggregate event.
    /// </summary>
    public class TAggregateArgs : EventArgs
    {
        /// <summary>
        /// The handler reads these fields but cannot set them; only Result can be written.
        /// </summary>
        internal Type fDataType;
        internal Type fOriginalColumnType;
        /// <summary>
        /// These are the measure values collected for one cell, on which the custom aggregate is
        /// computed.
        /// </summary>
        internal System.Collections.IList fArray;
        internal object fResult;
        internal TCubeMeasure fCubeMeasure;

        /// <summary>
        /// The expected return type of the custom calculation.
        /// </summary>
        public Type DataType
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return fDataType; }
        }

        /// <summary>
        /// Return type of the measure columns on which the custom calculation is performed.
        /// </summary>
        public Type OriginalColumnType
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return fOriginalColumnType; }
        }

        /// <summary>
        /// List of measure values to perform the calculation on.
        /// </summary>
        public System.Collections.IList AggregateArray
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return fArray; }
        }

        /// <summary>
        /// The result of the custom calculation.
        /// </summary>
        public object Result
        {
            // The handler stores its computed value here; it should match DataType.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return fResult; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { fResult = value; }
        }

        /// <summary>
        /// The measure for which the opertion is caculated.
        /// </summary>
        public TCubeMeasure Measure
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return fCubeMeasure; }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TAggregateArgs()
        { }
    }
}
