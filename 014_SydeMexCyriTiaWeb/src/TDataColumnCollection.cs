/*
 * Keeps a table's columns as an ordered list plus a case-insensitive name index, and the two must
 * stay in step. Columns enter through the Add overloads, which stamp each one with its owning
 * table and position. Name lookups, IndexOf and ColumnNames2Columns all go through the index.
 * ReadStream rebuilds the collection from tagged list data by routing each read column through the
 * same Add.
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
	public class TDataColumnCollection : List<TDataColumn>, IStreamedObject
	{
		#region Private members
		private TDataTable fDataTable;
		/// <summary>
		/// Uses the current culture ignoring case, so "Name" and "NAME" count as one column.
		/// </summary>
		private SortedList<string, TDataColumn> fColumnNameIdx =
			new SortedList<string, TDataColumn>(StringComparer.CurrentCultureIgnoreCase);
		#endregion

		#region Ctor.
		public TDataColumnCollection(TDataTable DataTable)
		{
			this.fDataTable = DataTable;
		}
		#endregion

		#region Public Methods
		/// <summary>
		/// Empties the name index together with the list so no lookup can return a removed column.
		/// </summary>
		public void Clear()
		{
			this.fColumnNameIdx.Clear();
			base.Clear();
		}
		public void Add(TDataColumn Column)
		{
			// A null column, or one whose name is already indexed, is dropped without any error.
			if ((Column != null) && !this.fColumnNameIdx.ContainsKey(Column.ColumnName))
			{
				Column.fTable = this.fDataTable;
				// The ordinal is the list position the column is about to take, so the third
				// column added gets 2.
				Column.fOrdinal = this.Count;
				base.Add(Column);
				this.fColumnNameIdx.Add(Column.ColumnName, Column);
			}
		}
		public TDataColumn Add(String ColumnName, Type DataType)
		{
			TDataColumn Column;
			// An existing column with this name is returned as it is, even if its type differs
			// from DataType.
			if (this.fColumnNameIdx.TryGetValue(ColumnName, out Column))
			{
				return Column;
			}
			Add(Column = new TDataColumn(ColumnName, DataType));
			return Column;
		}
		public TDataColumn Add(String ColumnName, Type DataType, String Caption)
		{
			TDataColumn Column;
			if (this.fColumnNameIdx.TryGetValue(ColumnName, out Column))
			{
				return Column;
			}
			Add(Column = new TDataColumn(ColumnName, DataType, Caption));
			return Column;
		}
		public TDataColumn Add(String ColumnName, Type DataType, String Caption, int Size)
		{
			TDataColumn Column;
			if (this.fColumnNameIdx.TryGetValue(ColumnName, out Column))
			{
				return Column;
			}
			Add(Column = new TDataColumn(ColumnName, DataType, Caption, Size));
			return Column;
		}
		public int IndexOf(String ColumnName)
		{
			TDataColumn Column;
			if ((Column = this[ColumnName]) != null)
			{
				// Returns the ordinal stored by Add rather than searching the list.
				return Column.fOrdinal;
			}
			return -1;
		}
		public TDataColumn this[String ColumnName]
		{
			get
			{
				if (String.IsNullOrEmpty(ColumnName))
				{
					return null;
				}
				TDataColumn Column;
				if (!this.fColumnNameIdx.TryGetValue(ColumnName, out Column))
				{
					return null;
				}
				return Column;
			}
		}
		public TDataTable DataTable
		{
			get
			{
				return this.fDataTable;
			}
		}
		internal void ColumnNames2Columns(String ColumnNames, List<TDataColumn> columns)
		{
			Int32 Column = 0;
			columns.Clear();
			String ColName;
			// ExtractWord advances the Column cursor on each call, and the loop ends at the first
			// empty word. Names with no matching column are skipped, so the result can be shorter
			// than the input.
			while (!String.IsNullOrEmpty(ColName = Info.ExtractWord(ColumnNames, ref Column)))
			{
				TDataColumn Col = this[ColName];
				if (Col != null)
				{
					columns.Add(Col);
				}
			}
		}
		#endregion

		#region IStreamedObject Members
		void IStreamedObject.WriteStream(BinaryWriter writer, object options)
		{
			TStreamUtils.WriteList(writer, this);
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
						// The count is read only to move past it; the loop ends on the end tag
						// instead.
						int N = TStreamUtils.ReadInt32(reader);
						break;
					case Tags.tgList_Item:
						TDataColumn DataColumn = new TDataColumn();
						// The owning table is set before the column reads its own data.
						DataColumn.fTable = this.fDataTable;
						TStreamUtils.ReadStreamedObject(reader, DataColumn);
						// Goes through Add so the column gets an ordinal and an index entry; a
						// repeated name is dropped.
						Add(DataColumn);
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
