using System;
using System.Collections.Generic;

using System.Security.Permissions;
using Microsoft.Win32.SafeHandles;

using System.ComponentModel.Design.Serialization;
using System.Collections;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Drawing;
using System.IO;
using SydeMex.Common;


namespace SydeMex.WinForms.Desktop
{
    /// <summary>
    /// Represents a collection of TDataColumn column objects.
    /// </summary>
	[Serializable()]
    public class TDataColumnCollection : List<TDataColumn>, IStreamedObject
    {

		private TDataTable fDataTable;
		/// <summary>
		/// Lookups use the current culture and ignore case, so "ID" and "id" name the same column.
		/// </summary>
		private SortedList<string, TDataColumn> fHashTable = new SortedList<string, TDataColumn>(StringComparer.CurrentCultureIgnoreCase);

		/// <summary>
		/// Empties the target list, then resolves each name read by Info.ExtractWord. Names with no
		/// matching column are dropped, so the result can be shorter than the input.
		/// </summary>
		internal void ColumnNames2Columns(string ColumnNames, List<TDataColumn> columns)
		{
			int fr = 0;
			columns.Clear();
			string data;
			while (!string.IsNullOrEmpty(data = Info.ExtractWord(ColumnNames, ref fr)))
			{
				TDataColumn c = this[data];
				if (c != null)
					columns.Add(c);
			}
		}

		/// <summary>
		/// Creates a new collection of data columns for a specifice TDataTable object.
		/// </summary>
		/// <param name="DataTable"></param>
		public TDataColumnCollection(TDataTable DataTable)
		{
			fDataTable = DataTable;
		}

		/// <summary>
		/// Empties the collection.
		/// </summary>
		public void Clear()
		{
			fHashTable.Clear();
			base.Clear();
		}

		#region Add columns and get columns by index/name

		/// <summary>
		/// Adds a new column to the collection.
		/// </summary>
		public void Add(TDataColumn Column)
		{
			// A column whose name already exists, ignoring case, is ignored without error.
			if (Column != null && !fHashTable.ContainsKey(Column.ColumnName))
			{
				Column.fTable = fDataTable;
				Column.fOrdinal = Count;
				base.Add(Column);
				fHashTable.Add(Column.ColumnName, Column);
			}
		}

		/// <summary>
		/// Adds a new column to the collection.
		/// </summary>
		/// <param name="ColumnName"></param>
		/// <param name="DataType"></param>
		/// <param name="Caption"></param>
		/// <returns></returns>
		public TDataColumn Add(string ColumnName, Type DataType, string Caption)
		{
			TDataColumn column;
			// An existing column is returned even if its type or caption differs from the
			// arguments.
			if (fHashTable.TryGetValue(ColumnName, out column))
				return column;
			Add(column = new TDataColumn(ColumnName, DataType, Caption));
			return column;
		}

		/// <summary>
		/// Adds a new column to the collection.
		/// </summary>
		/// <param name="ColumnName"></param>
		/// <param name="DataType"></param>
		public TDataColumn Add(string ColumnName, Type DataType)
		{
			TDataColumn column;
			if (fHashTable.TryGetValue(ColumnName, out column))
				return column;
			Add(column = new TDataColumn(ColumnName, DataType));
			return column;
		}

		/// <summary>
		/// Adds a new column to the collection.
		/// </summary>
		/// <param name="ColumnName"></param>
		/// <param name="DataType"></param>
		/// <param name="Caption"></param>
		/// <param name="Size"></param>
		public TDataColumn Add(string ColumnName, Type DataType, string Caption, int Size)
		{
			TDataColumn column;
			if (fHashTable.TryGetValue(ColumnName, out column))
				return column;
			Add(column = new TDataColumn(ColumnName, DataType, Caption, Size));
			return column;
		}

		/// <summary>
		/// Returns the index of the column having the specified name.
		/// </summary>
		/// <param name="ColumnName"></param>
		/// <returns></returns>
		public int IndexOf(string ColumnName)
		{
			TDataColumn c = this[ColumnName];
			if (c != null)
				return c.fOrdinal;
			return -1;
		}

		#endregion

		/// <summary>
		/// Gets the TDataColumn with the specified column name in the collection.
		/// </summary>
		/// <param name="ColumnName"></param>
		/// <returns></returns>
		public TDataColumn this[string ColumnName]
		{
			get
			{
				if (string.IsNullOrEmpty(ColumnName)) return null;
				TDataColumn column;
				if (!fHashTable.TryGetValue(ColumnName, out column)) return null;
				return column;
			}
		}

		/// <summary>
		/// Returns the TDataTable object to which the column collection belongs.
		/// </summary>
		public TDataTable DataTable
		{
			get
			{
				return fDataTable;
			}
		}

		void IStreamedObject.WriteStream(BinaryWriter writer, object options)
		{
			// Every column is written. Unlike the table collection, there is no filter and no
			// options are passed.
			TStreamUtils.WriteList(writer, this);
		}

		void IStreamedObject.ReadStream(BinaryReader reader, object options)
		{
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
						TDataColumn C = new TDataColumn();
						// The owning table is set before the body is read and again by Add.
						C.fTable = fDataTable;
						TStreamUtils.ReadStreamedObject(reader, C);
						Add(C);
						break;
					case Tags.tgList_EOT:
						termin = true;
						break;
					default:
						TStreamUtils.SkipValue(reader);
						break;
				}
			}
		}

	}
}
