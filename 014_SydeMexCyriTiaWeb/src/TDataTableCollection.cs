/*
 * Keeps a data set's tables as an ordered list plus a name index. Tables enter through Add, which
 * sets the owning data set and the position, and names a table that has none. Name lookups,
 * IndexOf and the lookup by a System.Data table all go through that index. ReadStream rebuilds the
 * collection from tagged list data by routing each table through the same Add.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Data;
using System.IO;
using System.Web.UI;
using System.Web.UI.WebControls;
using SydeMex.CyriTia.Common;


namespace SydeMex.CyriTia.Web
{
	[Serializable()]
	public class TDataTableCollection : List<TDataTable>, IStreamedObject
	{
		#region Private members
		private TDataSet fDataSet;
		/// <summary>
		/// Uses the default string comparer, so table names are case-sensitive, unlike column
		/// names.
		/// </summary>
		private SortedList<string, TDataTable> fTableNameIdx = new SortedList<string, TDataTable>();
		/// <summary>
		/// Clear does not reset this counter, so generated names keep rising for the life of the
		/// collection.
		/// </summary>
		private int fObjectCounter;
		readonly private string rsDefaultTableName = "Table";
		#endregion

		#region Ctor.
		public TDataTableCollection(TDataSet DataSet)
		{
			this.fDataSet = DataSet;
		}
		#endregion

		#region Private methods
		private string GenerateTableName()
		{
			// Returns "Table0", then "Table1", and so on, and moves the counter on at each call.
			return rsDefaultTableName + (fObjectCounter++);
		}
		#endregion

		#region Public Methods
		public TDataSet DataSet
		{
			get
			{
				return this.fDataSet;
			}
		}
		public void Clear()
		{
			this.fTableNameIdx.Clear();
			base.Clear();
		}
		internal void TruncateAllRows()
		{
			foreach (TDataTable table in this)
				table.TruncateAllRows();
		}
		public void Add(TDataTable DataTable)
		{
			if ((DataTable != null) && !this.fTableNameIdx.ContainsKey(DataTable.fTableName))
			{
				DataTable.fDataSet = this.fDataSet;
				// Draws generated names until one is free: if "Table0" is taken, the table becomes
				// "Table1".
				if (String.IsNullOrEmpty(DataTable.fTableName))
				{
					do
					{
						DataTable.fTableName = GenerateTableName();
					} while (this.fTableNameIdx.ContainsKey(DataTable.fTableName));
				}
				DataTable.fOrdinal = this.Count;
				base.Add(DataTable);
				this.fTableNameIdx.Add(DataTable.TableName, DataTable);
			}
		}
		public TDataTable Add(String TableName)
		{
			TDataTable DataTable;
			// For a null or empty name the lookup finds nothing, so a new table is made, and Add
			// may then give it a generated name.
			if ((DataTable = this[TableName]) != null)
			{
				return DataTable;
			}
			Add(DataTable = new TDataTable(TableName));
			return DataTable;
		}

		public TDataTable Add()
		{
			TDataTable DataTable;
			// Makes a new table and returns it whether or not Add accepted it.
			Add(DataTable = new TDataTable());
			return DataTable;
		}

		public TDataTable GetTable(int index)
		{
			return this[index];
		}
		public TDataTable GetTable(String TableName)
		{
			return this[TableName];
		}
		public TDataTable this[String TableName]
		{
			get
			{
				if (String.IsNullOrEmpty(TableName))
				{
					return null;
				}
				TDataTable DataTable;
				if (!this.fTableNameIdx.TryGetValue(TableName, out DataTable))
				{
					return null;
				}
				return DataTable;
			}
		}
		public TDataTable this[DataTable OriginalTable]
		{
			get
			{
				if (OriginalTable == null)
				{
					return null;
				}
				// Matches only by name, so the System.Data table just supplies the name to look
				// up.
				return this[OriginalTable.TableName];
			}
		}
		public int IndexOf(String TableName)
		{
			TDataTable Table;
			if ((Table = this[TableName]) == null)
			{
				return -1;
			}
			return Table.fOrdinal;
		}
		#endregion

		#region IStreamedObject Members
		void IStreamedObject.WriteStream(BinaryWriter writer, object options)
		{
			// Passes options on to WriteList, which the column collection does not do.
			TStreamUtils.WriteList(writer, this, options);
		}
		void IStreamedObject.ReadStream(BinaryReader reader, object options)
		{
			TStreamUtils.CheckTag(reader, Tags.tgList);
			this.Clear();
			Boolean ResultsAreDone = false;
			do
			{
				switch (TStreamUtils.ReadTag(reader))
				{
					case Tags.tgList_Count:
						int N = TStreamUtils.ReadInt32(reader);
						break;
					case Tags.tgList_Item:
						TDataTable DataTable = new TDataTable();
						// The owning data set is set before the table reads its own data.
						DataTable.fDataSet = this.fDataSet;
						TStreamUtils.ReadStreamedObject(reader, DataTable);
						// Add gives the table an ordinal and an index entry, or drops it if its
						// name is already taken.
						Add(DataTable);
						break;
					case Tags.tgList_EOT:
						ResultsAreDone = true;
						break;
					default:
						TStreamUtils.SkipValue(reader);
						break;
				}
			} while (!ResultsAreDone);
		}
		#endregion
	}
}
