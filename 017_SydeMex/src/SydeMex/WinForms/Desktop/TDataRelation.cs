using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.ComponentModel.Design;
using SydeMex.Common;
using Common = SydeMex.Common;
using System.IO;

namespace SydeMex.WinForms.Desktop
{
    /// <summary>
    /// Represents a relationship between two columns in different tables.
    /// </summary>
	[Serializable()]
    public class TDataRelation : IStreamedObject
    {

		internal string fRelationName;
		internal bool fResolvedOnTableRead;
		internal TDataTable fChildTable;
		internal TDataTable fParentTable;
		internal List<TDataColumn> fChildColumns = new List<TDataColumn>();
		internal List<TDataColumn> fParentColumns = new List<TDataColumn>();
        internal TDataSet fDataSet;

        /// <summary>
        /// Creates a new relation object.
        /// </summary>
        public TDataRelation()
        {}
        
		/// <summary>
		/// Creates a new relation object.
		/// </summary>
		/// <param name="ParentColumn"></param>
		/// <param name="ChildColumn"></param>
		public TDataRelation(TDataColumn ParentColumn, TDataColumn ChildColumn)
		{
			fParentColumns.Add(ParentColumn);
			fChildColumns.Add(ChildColumn);
			fParentTable = ParentColumn.Table;
			fChildTable = ChildColumn.Table;
			// Clears the cached per-row state.
			_ChildColumnsHash = null;
			_ParentRow = null;
		}

		/// <summary>
		/// Creates a new relation object.
		/// </summary>
		/// <param name="RelationName"></param>
		/// <param name="ParentColumn"></param>
		/// <param name="ChildColumn"></param>
		public TDataRelation(string RelationName, TDataColumn ParentColumn, TDataColumn ChildColumn)
			: this(ParentColumn, ChildColumn)
		{
			fRelationName = RelationName;
		}

		/// <summary>
		/// Creates a new relation object.
		/// </summary>
		/// <param name="ParentColumns"></param>
		/// <param name="ChildColumns"></param>
		public TDataRelation(List<TDataColumn> ParentColumns, List<TDataColumn> ChildColumns)
		{
			fParentColumns.AddRange(ParentColumns);
			fChildColumns.AddRange(ChildColumns);
			// The tables come from the first column of each list, so both lists must be non-empty.
			fParentTable = ParentColumns[0].Table;
			fChildTable = ChildColumns[0].Table;
			_ChildColumnsHash = null;
			_ParentRow = null;
		}

		/// <summary>
		/// Gets the relaion name.
		/// </summary>
		public string RelationName { get { return fRelationName; } }

		/// <summary>
		/// Returns a list with the referencing child columns.
		/// </summary>
		public List<TDataColumn> ChildColumns { get { return fChildColumns; } }
		
		/// <summary>
		/// Returns a list with the referenced parent columns.
		/// </summary>
		public List<TDataColumn> ParentColumns { get { return fParentColumns; } }

		/// <summary>
		/// Gets the child table.
		/// </summary>
		public TDataTable ChildTable { get { return fChildTable; } }
		
		/// <summary>
		/// Gets the parent table.
		/// </summary>
        public TDataTable ParentTable { get { return fParentTable; } }
        
		/// <summary>
		/// Gets the DataSet of the relation.
		/// </summary>
        public TDataSet DataSet { get { return fDataSet; } }
        
		/// <summary>
		/// Gets a value indicating if the relation is correctly defined.
		/// </summary>
        public bool IsValid { get { return fParentTable != null && fChildTable != null && fParentColumns.Count > 0 && fParentColumns.Count == fChildColumns.Count; } }

        /// <summary>
        /// Gets a value indicating whether the relation is a parent-child relationship.
        /// </summary>
        public bool IsParentChildRelation { get { return fChildTable == fParentTable; } }

        internal string _ChildColumnsHash;
		internal TDataRow _ParentRow;

		/// <summary>
		/// Joins the column names with Info.rsFieldSeparator. For example, columns A and B give
		/// "A", the separator, then "B". ColumnNames2Columns splits this string back on reading. A
		/// null list gives an empty string.
		/// </summary>
		string CalculateColumnsHash(List<TDataColumn> columns)
		{
			if (columns == null)
				return "";
			StringBuilder SB = new StringBuilder();
			for (int i = 0; i < columns.Count; i++)
			{
				if (i == 0)
					SB.Append(columns[i].fColumnName);
				else
					SB.Append(Info.rsFieldSeparator).Append(columns[i].fColumnName);
			}
			return SB.ToString();
		}

		void IStreamedObject.WriteStream(BinaryWriter writer, object options)
		{
			TStreamUtils.WriteTag(writer, Tags.tgDataRelation);
			TStreamUtils.WriteTag(writer, Tags.tgDataRelation_RelationName); TStreamUtils.WriteString(writer, fRelationName);
			// Tables are stored by name, so both tables must be set before writing.
			TStreamUtils.WriteTag(writer, Tags.tgDataRelation_ChildTable); TStreamUtils.WriteString(writer, fChildTable.fTableName);
			TStreamUtils.WriteTag(writer, Tags.tgDataRelation_ParentTable); TStreamUtils.WriteString(writer, fParentTable.fTableName);
			string ColsHash = CalculateColumnsHash(fChildColumns);
			TStreamUtils.WriteTag(writer, Tags.tgDataRelation_ChildColumns); TStreamUtils.WriteString(writer, ColsHash);
			ColsHash = CalculateColumnsHash(fParentColumns);
			TStreamUtils.WriteTag(writer, Tags.tgDataRelation_ParentColumns); TStreamUtils.WriteString(writer, ColsHash);
			TStreamUtils.WriteTag(writer, Tags.tgDataRelation_EOT);
		}

		/// <summary>
		/// fDataSet must be set, and its tables loaded, before this runs. A table name that does
		/// not resolve leaves the table null.
		/// </summary>
		void IStreamedObject.ReadStream(BinaryReader reader, object options)
		{
			TStreamUtils.CheckTag(reader, Tags.tgDataRelation);
			bool termin = false;
			while (!termin)
			{
				Tags tag = TStreamUtils.ReadTag(reader);
				switch (tag)
				{
					case Tags.tgDataRelation_RelationName:
						fRelationName = TStreamUtils.ReadString(reader);
						break;
					case Tags.tgDataRelation_ChildTable:
						string TableName = TStreamUtils.ReadString(reader);
						fChildTable = fDataSet.fTables[TableName];
						break;
					case Tags.tgDataRelation_ParentTable:
						TableName = TStreamUtils.ReadString(reader);
						fParentTable = fDataSet.fTables[TableName];
						break;
					case Tags.tgDataRelation_ChildColumns:
						string ColumnNames = TStreamUtils.ReadString(reader);
						// Columns resolve only if the table tag came before them. Otherwise the
						// column list stays empty and IsValid is false.
						if (fChildTable != null)
							fChildTable.fColumns.ColumnNames2Columns(ColumnNames, fChildColumns);
						break;
					case Tags.tgDataRelation_ParentColumns:
						ColumnNames = TStreamUtils.ReadString(reader);
						if (fParentTable != null)
							fParentTable.fColumns.ColumnNames2Columns(ColumnNames, fParentColumns);
						break;
					case Tags.tgDataRelation_EOT:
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
