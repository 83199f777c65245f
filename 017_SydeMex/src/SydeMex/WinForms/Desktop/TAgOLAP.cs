#if CYRITIA_WEB
namespace SydeMex.CyriTia.Web
#else
namespace SydeMex.WinForms.Desktop
#endif
{
	using System;
	using System.Data;
	#region TDatabaseEventArgs
    public class TDatabaseEventArgs: EventArgs
	{
		internal TDataSet fDataSet;
		public TDataSet DataSet { get { return fDataSet; } }
		/// <summary>
		/// Looks up by name in the data set's table collection; behaviour for an unknown name
		/// depends on that collection.
		/// </summary>
		public TDataTable GetTable(string TableName) 
		{
			return this.fDataSet.fTables[TableName];
		}
		public TDataTable GetTable(DataTable SourceTable)
		{
			return this.fDataSet.fTables[SourceTable.TableName];
		}
	}
	#endregion

	#region TTableEventArgs
	public class TTableEventArgs: TDatabaseEventArgs
	{
		internal TDataTable fActiveTable;
		public TDataTable ActiveTable { get { return fActiveTable; } }
		/// <summary>
		/// Table names match with culture-aware, case-insensitive comparison, so "Sales" and
		/// "SALES" are the same table.
		/// </summary>
		public bool ThisTable(string TableName)
		{
			return (string.Compare(TableName, fActiveTable.TableName, StringComparison.CurrentCultureIgnoreCase) == 0);
		}
		public bool ThisTable(TDataTable DataTable)
		{
			return (string.Compare(DataTable.TableName, fActiveTable.TableName, StringComparison.CurrentCultureIgnoreCase) == 0);
		}
		public bool ThisTable(DataTable SourceTable)
		{
			return (string.Compare(SourceTable.TableName, fActiveTable.TableName, StringComparison.CurrentCultureIgnoreCase) == 0);
		}
	}
	#endregion

	#region TCalculateFieldArgs
	public class TCalculateFieldArgs: TTableEventArgs
	{
		internal TDataRow fRow;
		public TDataRow Row { get { return fRow; } }
    }
	#endregion

	#region TDefineIndexArgs
	public class TDefineIndexArgs: TTableEventArgs
	{
		internal TDataIndexCollection fIndexes;
		internal TDataIndex fPrimaryIndex;
		public TDataIndexCollection Indexes { get { return fIndexes; } }
		public TDataIndex PrimaryIndex { get { return fPrimaryIndex; }}
    }
	#endregion

    #region TSortedColumnDataItem
	/// <summary>
	/// Sort key pairing a column value with its row index and address so rows can be located after
	/// sorting.
	/// </summary>
	internal struct TSortedColumnDataItem : IComparable<TSortedColumnDataItem>, IComparable
    {
		internal object  fData;
		internal uint    fRowAddress;
		internal int     fRowIndex;

		#region IComparable
		public int CompareTo(object other)
		{
			// Null or a foreign type sorts before this item, which gives 1.
			if((other == null) || !(other is TSortedColumnDataItem))
				return 1; 
			if(this.fData is IComparable)
			{
				return (this.fData as IComparable).CompareTo(((TSortedColumnDataItem)other).fData);
			}
			// Values that are not IComparable compare equal, so their order is left as it falls.
			return 0;
		}
		#endregion

		#region IComparable<TSortedColumnDataItem>
		public int CompareTo(TSortedColumnDataItem other)
		{
            // A null value ranks below any non-null value, and two nulls compare equal.
            if (this.fData == null)
                return (other.fData == null) ? 0 : -1;
            if (other.fData == null)
                return 1;
            if (this.fData is IComparable)
			{
				return (this.fData as IComparable).CompareTo(other.fData);
			}
			return 0;
		}
		#endregion

		#region Constructor
		public TSortedColumnDataItem(object Data, int RowIndex, uint RowAddress)
		{
			this.fData = Data;
			this.fRowIndex = RowIndex;
			this.fRowAddress = RowAddress;
		}
		#endregion
	}
	#endregion

    #region InternalDataSetException
	public class InternalDataSetException: ApplicationException
	{
        public InternalDataSetException() { }
        public InternalDataSetException(string message) : base(message) { }
	}
    #endregion
}
