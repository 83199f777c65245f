/*
 * Describes one typed column of a TDataTable: its name, .NET type, caption, size, owning table and
 * position, whether it is calculated, a source column name and format, and a BI member type. A
 * BLOB flag is derived from the type and size when the column is built, and is restored as stored
 * when read back. Type-category questions are answered by passing the stored type to Info. Through
 * IStreamedObject the column writes itself as a start tag, a run of tag/value pairs and an end
 * tag, and reads the same pairs back in any order. The table, ordinal, source column, source table
 * path and BI items are not part of that record.
 */
namespace SydeMex.CyriTia.Web
{
	using System;
	using System.Collections.Generic;
	using System.Runtime.Versioning;
	using System.Reflection.Emit;
	using System.IO;
	using System.Runtime.CompilerServices;
	using SydeMex.CyriTia.Common;

	[Serializable]
	public class TDataColumn : IStreamedObject
	{
        /// <summary>
        /// Stays null after the parameterless constructor; ToString and CalculateIsBLOB dereference
        /// it, so a typed constructor or ReadStream must set it before either is called.
        /// </summary>
        internal Type fDataType = null;
		internal string fColumnName;
		internal string fCaption;
		internal TDataTable fTable;
		internal int fOrdinal = -1;
		internal bool fCalculated = false;
		internal TBIMembersType fBIType;
		internal string fSourceColumnName;
		internal string fSourceColumnFormat;
		/// <summary>
		/// -1 means no size was given; since -1 is never above 250, a string column without a size
		/// is not a BLOB.
		/// </summary>
		internal int fSize = -1;
		internal TDataColumn fSourceColumn;
		internal List<TDataRelation> fSourceTablePath = null;
		bool fIsBLOB = false;

		/// <summary>
		/// Left out of [Serializable] binary serialization, and WriteStream does not write it
		/// either.
		/// </summary>
		[NonSerialized]
		internal List<TBIItem> fBIItems = null;

		[MethodImpl(MethodImplOptions.NoInlining)]
		void CalculateIsBLOB()
		{
            // Examples: string with size 300 gives true, string with size 250 gives false, byte[]
            // gives true at any size because every array type counts.
            fIsBLOB = ((fDataType == typeof(string)) && (fSize > 250)) || (fDataType.IsArray);
		}

		/// <summary>
		/// Pairs a date with a numeric rank.
		/// </summary>
		[Serializable]
		internal class TBIItem
		{
			internal DateTime fBIDate;
			internal double fBIRank;

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal TBIItem(DateTime BIDate, double BIRank)
			{
				fBIDate = BIDate;
				fBIRank = BIRank;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public TDataColumn()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public TDataColumn(string ColumnName, Type DataType)
		{
			fColumnName = ColumnName;
            fDataType = DataType;
			CalculateIsBLOB();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public TDataColumn(string ColumnName, Type DataType, string Caption, int Size) : this(ColumnName, DataType)
		{
			fCaption = Caption;
			fSize = Size;
			CalculateIsBLOB();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public TDataColumn(string ColumnName, Type DataType, string Caption) : this(ColumnName, DataType)
		{
			fCaption = Caption;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string ToString()
		{
			// A null or empty name yields "(None)" without touching the type; otherwise, for
			// example, "Amount - System.Decimal".
			if (!string.IsNullOrEmpty(fColumnName))
				return string.Format("{0} - {1}", fColumnName, fDataType.ToString());
			else
				return "(None)";
		}

        public Type DataType
        {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
            {
                return fDataType;
            }
        }

        public string ColumnName
        {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
            {
                return fColumnName;
            }
        }

        public string Caption
        {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
            {
                // Falls back to the column name when the caption is null or empty; the setter
                // stores the raw value, so setting an empty string brings the name back.
                if (!string.IsNullOrEmpty(fCaption))
                    return fCaption;
                return fColumnName;
            }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
            {
                fCaption = value;
			}
        }

        public TDataTable Table
        {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
            {
                return fTable;
            }
        }

        public int Ordinal
        {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
            {
                return fOrdinal;
            }
        }

        public bool Calculated
        {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
            {
                return fCalculated;
            }
        }

        public string SourceColumnName
        {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
            {
                return fSourceColumnName;
            }
        }

        public string SourceColumnFormat
        {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
            {
                return fSourceColumnFormat;
            }
        }

        public TDataColumn SourceColumn
        {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
            {
                return fSourceColumn;
            }
        }

        /// <summary>
        /// These type checks all pass fDataType to Info.
        /// </summary>
        public bool IsString
        {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
            {
                return Info.IsString(fDataType);
            }
        }

        public bool IsFloat
        {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
            {
                return Info.IsFloat(fDataType);
            }
        }

        public bool IsInteger
        {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
            {
                return Info.IsInteger(fDataType);
            }
        }

        public bool IsDecimal
        {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
            {
                return Info.IsDecimal(fDataType);
            }
        }

        public bool IsNumeric
        {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
            {
                return Info.IsNumeric(fDataType);
            }
        }

        public bool IsDateTime
        {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
            {
                return Info.IsDateTime(fDataType);
            }
        }

		public int Size
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return fSize;
			}
		}

		public bool IsBLOB
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return fIsBLOB;
			}
		}

		/// <summary>
		/// Both qualified names read fTable.TableName, so the column must belong to a table; for
		/// table Orders and column Amount they give "Orders.Amount" and "[Orders].[Amount]".
		/// </summary>
		public string FullColumnName
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return fTable.TableName + "." + ColumnName;
			}
		}

		public string FullyQualifiedColumnName
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return string.Format("[{0}].[{1}]", fTable.TableName, ColumnName);
			}
		}

		#region IStreamedObject

		[MethodImpl(MethodImplOptions.NoInlining)]
		void IStreamedObject.WriteStream(BinaryWriter writer, object options)
		{
			// Each value is preceded by its own tag so that ReadStream can recognise it regardless
			// of position.
			TStreamUtils.WriteTag(writer, Tags.tgDataColumn);

			TStreamUtils.WriteTag(writer, Tags.tgDataColumn_DataType);
			TStreamUtils.WriteType(writer, fDataType);

			TStreamUtils.WriteTag(writer, Tags.tgDataColumn_ColumnName);
			TStreamUtils.WriteString(writer, fColumnName);

			TStreamUtils.WriteTag(writer, Tags.tgDataColumn_Caption);
			TStreamUtils.WriteString(writer, fCaption);

			TStreamUtils.WriteTag(writer, Tags.tgDataColumn_Calculated);
			TStreamUtils.WriteBoolean(writer, fCalculated);

			// The BI type is stored in one byte and cast back to TBIMembersType on read.
			TStreamUtils.WriteTag(writer, Tags.tgDataColumn_BIType);
			TStreamUtils.WriteByte(writer, (byte)fBIType);

			TStreamUtils.WriteTag(writer, Tags.tgDataColumn_SourceColumnName);
			TStreamUtils.WriteString(writer, fSourceColumnName);

			TStreamUtils.WriteTag(writer, Tags.tgDataColumn_SourceColumnFormat);
			TStreamUtils.WriteString(writer, fSourceColumnFormat);

			// The flag is written as it is rather than recalculated, because ReadStream assigns it
			// directly and never calls CalculateIsBLOB.
			TStreamUtils.WriteTag(writer, Tags.tgDataColumn_IsBLOB);
			TStreamUtils.WriteBoolean(writer, fIsBLOB);

			TStreamUtils.WriteTag(writer, Tags.tgDataColumn_Size);
			TStreamUtils.WriteInt32(writer, fSize);

			TStreamUtils.WriteTag(writer, Tags.tgDataColumn_EOT);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		void IStreamedObject.ReadStream(BinaryReader reader, object options)
		{
			// After the start tag, tags are read in a loop until the end tag; a tag that never
			// appears leaves its field at its current value, and unrecognised tags have their
			// value skipped so reading can continue.
			TStreamUtils.CheckTag(reader, Tags.tgDataColumn);
			bool EndReached = false;
			while (!EndReached)
			{
				Tags currentTag = TStreamUtils.ReadTag(reader);
				switch (currentTag)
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
                        EndReached = true;
                        break;
                    default:
                        TStreamUtils.SkipValue(reader);
                        break;
				}
			}
		}

		#endregion
	}
}
