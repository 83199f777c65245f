/*
 * Links columns of a parent table to columns of a child table within one data set, and writes
 * itself to or reads itself from a tagged binary stream. WriteStream emits a start tag, then tag
 * and string pairs for the relation name, the two table names and the joined column names, then an
 * end tag. ReadStream loops over tags until the end tag, finding tables by name in the owning data
 * set and then turning column name strings into columns of those tables. Because of this, fDataSet
 * must be set before reading, and each table tag must come before its column tag, which is the
 * order WriteStream uses.
 */
namespace SydeMex.CyriTia.Web
{
	using SydeMex.CyriTia.Common;
	using System.Text;
	using System.Collections.Generic;
	using System.IO;

	[System.Serializable]
	public class TDataRelation : IStreamedObject
	{
		#region Fields

				internal string fRelationName;
				internal List<TDataColumn> fChildColumns = new List<TDataColumn>();
				internal List<TDataColumn> fParentColumns = new List<TDataColumn>();
				internal bool fResolvedOnTableRead;
				
				internal TDataTable fChildTable;
			
				internal TDataTable fParentTable;
			
				/// <summary>
				/// Owning data set; ReadStream looks tables up by name in its fTables.
				/// </summary>
				internal TDataSet fDataSet;

		#endregion

		#region Constructors

		public TDataRelation()
		{
			
		}

				/// <summary>
				/// Builds a one-column, unnamed relation; each table is taken from its column.
				/// </summary>
				public TDataRelation(TDataColumn ParentColumn, TDataColumn ChildColumn)
		{
			fParentColumns.Add(ParentColumn);
			fChildColumns.Add(ChildColumn);
			fParentTable = ParentColumn.Table;
			fChildTable = ChildColumn.Table;
		}

				public TDataRelation(string RelationName, TDataColumn ParentColumn, TDataColumn ChildColumn)
					: this(ParentColumn, ChildColumn)
		{
			fRelationName = RelationName;
		}

				/// <summary>
				/// Both tables come from the first column of each list, so an empty list throws.
				/// The columns are copied into this relation's own lists.
				/// </summary>
				public TDataRelation(List<TDataColumn> ParentColumns, List<TDataColumn> ChildColumns)
		{
			fParentColumns.AddRange(ParentColumns);
			fChildColumns.AddRange(ChildColumns);

			fParentTable = ParentColumns[0].Table;
			fChildTable = ChildColumns[0].Table;
		}



		#endregion
		#region Properties

				public string RelationName
		{
			get { return fRelationName; }
		}

				public List<TDataColumn> ChildColumns
		{
			get { return fChildColumns; }
		}

				public List<TDataColumn> ParentColumns
		{
			get { return fParentColumns; }
		}

				public TDataTable ChildTable
		{
			get { return fChildTable; }
		}

				public TDataTable ParentTable
		{
			get { return fParentTable; }
		}

				public TDataSet DataSet
		{
			get { return fDataSet; }
		}

				/// <summary>
				/// Two parent columns, two child columns and both tables set give true; no columns,
				/// or one parent column against two child columns, give false.
				/// </summary>
				public bool IsValid
		{
			get { return fParentTable != null && fChildTable != null && fParentColumns.Count > 0 && fParentColumns.Count == fChildColumns.Count; }
		}

				/// <summary>
				/// True when the child and parent are the same table object. The casts force a
				/// reference comparison.
				/// </summary>
				public bool IsParentChildRelation
		{
			get { return (object)fChildTable == (object)fParentTable; }
		}

		#endregion
		#region Methods

				/// <summary>
				/// Joins column names with Info.rsFieldSeparator: columns A and B give "A", the
				/// separator, then "B". A null or empty list gives an empty string.
				/// </summary>
				string Columns2ColumnNames(List<TDataColumn> columns)
		{
			if (columns == null)
				return "";

			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < columns.Count; i++)
			{
				if (i == 0)
					sb.Append(columns[i].fColumnName);
				else
					sb.Append(Info.rsFieldSeparator).Append(columns[i].fColumnName);
			}
			return sb.ToString();
		}







		void IStreamedObject.WriteStream(BinaryWriter writer, object options)
		{
			TStreamUtils.WriteTag(writer, Tags.tgDataRelation);
			TStreamUtils.WriteTag(writer, Tags.tgDataRelation_RelationName);
			TStreamUtils.WriteString(writer, fRelationName);
			TStreamUtils.WriteTag(writer, Tags.tgDataRelation_ChildTable);
			// Both tables are dereferenced here, so writing needs them set.
			TStreamUtils.WriteString(writer, fChildTable.fTableName);
			TStreamUtils.WriteTag(writer, Tags.tgDataRelation_ParentTable);
			TStreamUtils.WriteString(writer, fParentTable.fTableName);
						string s = Columns2ColumnNames(fChildColumns);
			TStreamUtils.WriteTag(writer, Tags.tgDataRelation_ChildColumns);
			TStreamUtils.WriteString(writer, s);
			s = Columns2ColumnNames(fParentColumns);
			TStreamUtils.WriteTag(writer, Tags.tgDataRelation_ParentColumns);
			TStreamUtils.WriteString(writer, s);

			TStreamUtils.WriteTag(writer, Tags.tgDataRelation_EOT);
		}

		void IStreamedObject.ReadStream(BinaryReader reader, object options)
		{
			TStreamUtils.CheckTag(reader, Tags.tgDataRelation);
			bool done = false;
			while (!done)
			{
				Tags tag = TStreamUtils.ReadTag(reader);
				
				switch (tag)
				{
					case Tags.tgDataRelation_RelationName:
												fRelationName = TStreamUtils.ReadString(reader);
						break;
					case Tags.tgDataRelation_ChildTable:
						{
							string ChildTableName = TStreamUtils.ReadString(reader);
							fChildTable = fDataSet.fTables[ChildTableName];
						}
						break;
					case Tags.tgDataRelation_ParentTable:
						{
							string ParentTableName = TStreamUtils.ReadString(reader);
							fParentTable = fDataSet.fTables[ParentTableName];
						}
						break;
										case Tags.tgDataRelation_ChildColumns:
						{
							string ColumnNames = TStreamUtils.ReadString(reader);
							fChildTable.fColumns.ColumnNames2Columns(ColumnNames, fChildColumns);
						}
						break;
					case Tags.tgDataRelation_ParentColumns:
						{
							string ColumnNames = TStreamUtils.ReadString(reader);
							fParentTable.fColumns.ColumnNames2Columns(ColumnNames, fParentColumns);
						}
						break;
					case Tags.tgDataRelation_EOT:
						done = true;
						break;
					// Reads past any other tag's value so the loop stays aligned on the next tag.
					default:
						TStreamUtils.SkipValue(reader);
						break;
				}
			}
		}

		#endregion
	}
}
