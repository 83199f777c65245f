using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using SydeMex.Common;

namespace SydeMex.WinForms.Desktop
{
    /// <summary>
    /// Represents a collection of tables for a set of tables in memory.
    /// </summary>
	[Serializable]
    public class TDataTableCollection : List<TDataTable>, IStreamedObject
    {

		private TDataSet fDataSet;
		
		/// <summary>
		/// Gets the TDataSet for which this collection applies.
		/// </summary>
        public TDataSet DataSet { get { return fDataSet; } }

		/// <summary>
		/// Added to every default name and never reset, not even by Clear. The first default name
		/// is "Table0", then "Table1", and so on.
		/// </summary>
		private int fCounter; // incremental value added to default values

		/// <summary>
		/// Name index kept beside the list. It uses the default string comparer, so table names are
		/// case-sensitive here, unlike column names.
		/// </summary>
		private SortedList<string, TDataTable> fHashTable = new SortedList<string, TDataTable>();

		private readonly string DefaultTableName = "Table";

		private string GetNextDefaultName()
		{
			return DefaultTableName + fCounter++;
		}

        /// <summary>
        /// Creates a new TDataTableCollection for a specified TDataSet object.
        /// </summary>
        public TDataTableCollection(TDataSet DataSet)
        {
			fDataSet = DataSet;
        }
        
        /// <summary>
        /// Empties the collection.
        /// </summary>
        public void Clear()
        {
			// The index and the list are emptied together so that name lookups and positions stay
			// in step.
			fHashTable.Clear();
            base.Clear();
        }

		internal void TruncateAllRows()
		{
			foreach (TDataTable t in this)
				t.TruncateAllRows();
		}
        
        #region Add tables and Get tables by index/name

        /// <summary>
		/// Adds a new table to the collection.
		/// </summary>
		public void Add(TDataTable DataTable)
        {
			// A table whose name is already indexed is ignored without error. The check runs
			// before an empty name gets its default.
			if (DataTable != null && !fHashTable.ContainsKey(DataTable.fTableName))
            {
				DataTable.fDataSet = fDataSet;
				if (string.IsNullOrEmpty(DataTable.fTableName))
				{
					do
					{
						DataTable.fTableName = GetNextDefaultName();
					} while (fHashTable.ContainsKey(DataTable.fTableName));
				}
				// The ordinal is the list position at insertion, and IndexOf returns it.
				DataTable.fOrdinal = Count;
				base.Add(DataTable);
				fHashTable.Add(DataTable.TableName, DataTable);
            }
        }

		/// <summary>
		/// Adds a new table to the collection or gets an existing one.
		/// </summary>
		/// <param name="TableName">Name of table.</param>
		public TDataTable Add(string TableName)
        {
			TDataTable res;
			// Returns the existing table of that name instead of adding a second one.
			if ((res = this[TableName]) != null)
				return res;
			Add(res = new TDataTable(TableName));
			return res;
        }

		/// <summary>
		/// Adds a new table to the collection.
		/// </summary>
		public TDataTable Add()
        {
			TDataTable res;
			Add(res = new TDataTable());
			return res;
        }

		/// <summary>
		/// Gets the table at a specific index.
		/// </summary>
		/// <param name="index">Index of table.</param>
		public TDataTable GetTable(int index)
        {
            return this[index];
        }

		/// <summary>
		/// Gets a table by its name.
		/// </summary>
		/// <param name="TableName">Name of table.</param>
		public TDataTable GetTable(string TableName)
        {
			return this[TableName];
        }

		/// <summary>
		/// Gets the table object with the specified table name.
		/// </summary>
		/// <param name="TableName">Name of table.</param>
		public TDataTable this[string TableName]
		{
			get
			{
				if (string.IsNullOrEmpty(TableName)) return null;
				TDataTable table;
				if (!fHashTable.TryGetValue(TableName, out table)) return null;
				return table;
			}
		}

		/// <summary>
		/// Gets the table object by checking the <see cref="System.Data.DataTable.TableName"/> property.
		/// </summary>
		/// <param name="OriginalTable">Original DataTable object.</param>
		public TDataTable this[System.Data.DataTable OriginalTable]
		{
			get
			{
				if (OriginalTable == null) return null;
				// Matched only by TableName. No other property of the DataTable is compared.
				return this[OriginalTable.TableName];
			}
		}

		/// <summary>
		/// Returns the index of the table having the specified name.
		/// </summary>
		/// <param name="TableName">Name of table.</param>
        public int IndexOf(string TableName)
        {
            TDataTable e = this[TableName];
            if (e == null)
                return -1;
            return e.fOrdinal;
        }

        #endregion

        #region Streaming
        void IStreamedObject.WriteStream(BinaryWriter writer, object options)
        {
			// Only tables the data set reports as used are written, so unused tables do not
			// survive a save and load.
			string[] usedTables = DataSet.GetUsedTableNames();
			List<TDataTable> list = this.Where(x=>usedTables.Contains(x.TableName)).ToList();
			TStreamUtils.WriteList(writer, list, options);
        }

        void IStreamedObject.ReadStream(BinaryReader reader, object options)
        {
            // The stored count is read and discarded. The list is rebuilt through Add, which
            // assigns fresh ordinals and skips duplicate names.
            TStreamUtils.CheckTag(reader, Tags.tgList);
            Clear();
            bool termin = false;
            while (!termin)
            {
                Tags tag = TStreamUtils.ReadTag(reader);
                switch (tag)
                {
                    case Tags.tgList_Count:
                        TStreamUtils.ReadInt32(reader);
                        break;
                    case Tags.tgList_Item:
						TDataTable T = new TDataTable();
						// The data set is set before the body is read, so anything read inside the
						// table can reach it.
						T.fDataSet = fDataSet;
						TStreamUtils.ReadStreamedObject(reader, T);
						Add(T);
						break;
                    case Tags.tgList_EOT:
                        termin = true;
                        break;
                    default:
                        // Unknown tags are skipped, so a stream with extra fields can still be
                        // read.
                        TStreamUtils.SkipValue(reader);
                        break;
                }
            }
        }
        #endregion
    }
}
