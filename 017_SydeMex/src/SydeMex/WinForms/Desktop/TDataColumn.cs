using System;
using System.Collections.Generic;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using SydeMex.Common;
using Common = SydeMex.Common;
using System.IO;


namespace SydeMex.WinForms.Desktop
{
    /// <summary>
    /// Represents a data column in a data table.
    /// </summary>
	[Serializable()]
    public class TDataColumn : IStreamedObject
    {
		/// <summary>
		/// Stays -1 until the column is added to a collection. After that it equals the column's
		/// list position.
		/// </summary>
		internal int fOrdinal = -1;
		internal Type fDataType;
		internal string fColumnName;
		internal string fCaption;
		internal TDataTable fTable;
		/// <summary>
		/// -1 means no size was given.
		/// </summary>
		internal int fSize = -1;
		internal bool fCalculated;
		internal Common.TBIMembersType fBIType;
		internal string fSourceColumnName; // Calculated
		internal string fSourceColumnFormat; // Calculated
		internal TDataColumn fSourceColumn;
		private bool fIsBLOB;
		internal List<TDataRelation> fSourceTablePath;

		/// <summary>
		/// Creates a new column object.
		/// </summary>
        public TDataColumn()
        {}

		/// <summary>
		/// Creates a new column object.
		/// </summary>
		/// <param name="ColumnName">Column name (actual).</param>
		/// <param name="DataType">Data type.</param>
		public TDataColumn(string ColumnName, Type DataType)
		{
			fColumnName = ColumnName;
			fDataType = DataType;
			// SetBLOB reads fDataType, so DataType must not be null here.
			SetBLOB();
		}

		/// <summary>
		/// Creates a new column object.
		/// </summary>
		/// <param name="ColumnName">Column name (actual).</param>
		/// <param name="DataType">Data type.</param>
		/// <param name="Caption">Column caption.</param>
		/// <param name="Size">Size of field (for strings, BLOBs, arrays etc.).</param>
		public TDataColumn(string ColumnName, Type DataType, string Caption, int Size)
			: this(ColumnName, DataType)
		{
			fCaption = Caption;
			fSize = Size;
			// Recomputed because the size is only known after the chained constructor has run. For
			// example, a string column of size 300 becomes a BLOB, but one of size 250 does not.
			SetBLOB();
		}
        
		/// <summary>
		/// Creates a new column object.
		/// </summary>
		/// <param name="ColumnName">Column name (actual).</param>
		/// <param name="DataType">Data type.</param>
		/// <param name="Caption">Column caption.</param>
		public TDataColumn(string ColumnName, Type DataType, string Caption)
			: this(ColumnName, DataType)
		{
			fCaption = Caption;
		}

		/// <summary>
		/// Gets the data type for this column.
		/// </summary>
		public Type DataType { get { return fDataType; } }

		/// <summary>
		/// Gets the column name for this column.
		/// </summary>
		public string ColumnName { get { return fColumnName; } }

		/// <summary>
		/// Gets the caption for this column.
		/// </summary>
		public string Caption { get { if (!string.IsNullOrEmpty(fCaption)) return fCaption; return fColumnName; } set { fCaption = value; } }
		
		/// <summary>
		/// Gets the table for this column.
		/// </summary>
        public TDataTable Table { get { return fTable; } }
        
		/// <summary>
		/// Gets the column ordinal for this column.
		/// </summary>
        public int Ordinal { get { return fOrdinal; } }
        
		/// <summary>
		/// Gets a value indicating whether this column is a calculated column.
		/// </summary>
        public bool Calculated { get { return fCalculated; } }
        
		/// <summary>
		/// Gets the calculated columns's source column name.
		/// </summary>
		public string SourceColumnName { get { return fSourceColumnName; } }

		/// <summary>
		/// Gets the calculated columns's format if set. (Null otherwise).
		/// </summary>
		public string SourceColumnFormat { get { return fSourceColumnFormat; } }

		/// <summary>
		/// Gets the calculated columns's sourcecolumn if applicable.
		/// </summary>
		public TDataColumn SourceColumn { get { return fSourceColumn; } }

		/// <summary>
		/// Gets a value indicating whether this column is a string column.
		/// </summary>
		public bool IsString { get { return Info.IsString(fDataType); } }
        
		/// <summary>
		/// Gets a value indicating whether this column is a float (single or double) column.
		/// </summary>
		public bool IsFloat { get { return Info.IsFloat(fDataType); } }
        
		/// <summary>
		/// Gets a value indicating whether this column is an integer (32 or 64) column.
		/// </summary>
		public bool IsInteger { get { return Info.IsInteger(fDataType); } }
        
		/// <summary>
		/// Gets a value indicating whether this column is a decimal column.
		/// </summary>
		public bool IsDecimal { get { return Info.IsDecimal(fDataType); } }
		
		/// <summary>
		/// Gets a value indicating whether this column is a numeric (integer or double) column.
		/// </summary>
		public bool IsNumeric { get { return Info.IsNumeric(fDataType); } }

		/// <summary>
		/// Gets a value indicating whether this column is a DataTime column.
		/// </summary>
		public bool IsDateTime { get { return Info.IsDateTime(fDataType); } }
		
		/// <summary>
		/// Gets the size for this column. This is only valid for some datatypes like strings and BLOBs. (Otherwise -1).
		/// </summary>
		public int Size { get { return fSize; } }
        
		/// <summary>
		/// Gets a value indicating whether this column is a BLOB.
		/// </summary>
		public bool IsBLOB { get { return fIsBLOB; } }

		/// <summary>
		/// Gets the full name for this column including the Tablename of the table to which this column belongs.
		/// </summary>
		public string FullColumnName { get { return fTable.TableName + "." + ColumnName; } }
		
		/// <summary>
		/// Gets the fully quaified column name for this column.
		/// </summary>
		public string FullyQualifiedColumnName { get { return string.Format("[{0}].[{1}]", fTable.TableName, ColumnName); } }

		private void SetBLOB()
		{
			// && binds tighter than ||. So this is true for a string longer than 250, or for any
			// array type whatever its size.
			fIsBLOB = fDataType == typeof(string) && fSize > 250 || fDataType.IsArray;
		}

		[Serializable()]
		internal class TBIItem
		{
			internal DateTime fBIDate;
			internal double fBIRank;
			internal TBIItem(DateTime BIDate, double BIRank)
			{
				fBIDate = BIDate;
				fBIRank = BIRank;
			}
		}

		/// <summary>
		/// Left out of binary serialization. WriteStream does not write it either, so a stream
		/// round trip loses it.
		/// </summary>
		[NonSerialized()]
		internal List<TBIItem> fBIItems;

		/// <summary>
		/// Each value is written after its own tag. The reader switches on tags, so the order of
		/// the fields is not required for reading.
		/// </summary>
		void IStreamedObject.WriteStream(BinaryWriter writer, object options)
		{
			TStreamUtils.WriteTag(writer, Tags.tgDataColumn);
			TStreamUtils.WriteTag(writer, Tags.tgDataColumn_DataType); TStreamUtils.WriteType(writer, fDataType);
			TStreamUtils.WriteTag(writer, Tags.tgDataColumn_ColumnName); TStreamUtils.WriteString(writer, fColumnName);
			TStreamUtils.WriteTag(writer, Tags.tgDataColumn_Caption); TStreamUtils.WriteString(writer, fCaption);
			TStreamUtils.WriteTag(writer, Tags.tgDataColumn_Calculated); TStreamUtils.WriteBoolean(writer, fCalculated);
			// The enum is stored as one byte, so only values 0 to 255 round-trip.
			TStreamUtils.WriteTag(writer, Tags.tgDataColumn_BIType); TStreamUtils.WriteByte(writer, (byte)fBIType);
			TStreamUtils.WriteTag(writer, Tags.tgDataColumn_SourceColumnName); TStreamUtils.WriteString(writer, fSourceColumnName);
			TStreamUtils.WriteTag(writer, Tags.tgDataColumn_SourceColumnFormat); TStreamUtils.WriteString(writer, fSourceColumnFormat);
			TStreamUtils.WriteTag(writer, Tags.tgDataColumn_IsBLOB); TStreamUtils.WriteBoolean(writer, fIsBLOB);
			TStreamUtils.WriteTag(writer, Tags.tgDataColumn_Size); TStreamUtils.WriteInt32(writer, fSize);
			TStreamUtils.WriteTag(writer, Tags.tgDataColumn_EOT);
		}

		/// <summary>
		/// fIsBLOB is taken from the stream as written, not recomputed from the type and size.
		/// </summary>
		void IStreamedObject.ReadStream(BinaryReader reader, object options)
		{
			TStreamUtils.CheckTag(reader, Tags.tgDataColumn);
			bool termin = false;
			while (!termin)
			{
				Tags tag = TStreamUtils.ReadTag(reader);
				switch (tag)
				{
					case Tags.tgDataColumn_DataType:
						fDataType = TStreamUtils.ReadType(reader);
						break;
					case Tags.tgDataColumn_ColumnName:
						fColumnName = TStreamUtils.ReadString(reader);
						break;
					case Tags.tgDataColumn_Caption:
						fCaption = TStreamUtils.ReadString(reader);
						break;
					case Tags.tgDataColumn_Calculated:
						fCalculated = TStreamUtils.ReadBoolean(reader);
						break;
					case Tags.tgDataColumn_BIType:
						fBIType = (TBIMembersType)TStreamUtils.ReadByte(reader);
						break;
					case Tags.tgDataColumn_SourceColumnName:
						fSourceColumnName = TStreamUtils.ReadString(reader);
						break;
					case Tags.tgDataColumn_SourceColumnFormat:
						fSourceColumnFormat = TStreamUtils.ReadString(reader);
						break;
					case Tags.tgDataColumn_IsBLOB:
						fIsBLOB = TStreamUtils.ReadBoolean(reader);
						break;
					case Tags.tgDataColumn_Size:
						fSize = TStreamUtils.ReadInt32(reader);
						break;
					case Tags.tgDataColumn_EOT:
						termin = true;
						break;
					default:
						// Unknown tags are skipped so that newer fields do not break reading.
						TStreamUtils.SkipValue(reader);
						break;
				}
			}
		}

		/// <summary>
		/// Gets a string representation of the TDataColumn.
		/// </summary>
		/// <returns>A string representation of the TDataColumn.</returns>
		public override string ToString()
		{
			// When a name is set, fDataType is expected to be set too.
			if (!string.IsNullOrEmpty(fColumnName))
				return string.Format("{0} - {1}", fColumnName, fDataType.ToString());
			else
				return "(None)";
		}

	}

}
