using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing.Design;
using System.IO;
using System.Runtime.CompilerServices;
#if CYRITIA_WEB
using SydeMex.CyriTia.Common;
namespace SydeMex.CyriTia.Web
#else
using SydeMex.Common;
namespace SydeMex.WinForms.Desktop
#endif
{
	/// <summary>
	/// Index over one table's key columns; the tree lives in a temporary file next to the table's
	/// data file, so only the description and, on request, the tree file contents travel through
	/// the stream.
	/// </summary>
	[Serializable]
	public class TDataIndex : IStreamedObject
	{
		internal enum TreeTypes
		{
			VCL = 0,

			Dict
		}

		private TreeTypes fTreeType;

		internal TreeTypes TreeType
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return fTreeType;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				fTreeType = value;
			}
		}

		private string fIndexName;

		/// <summary>
		/// Stays -1 until the owning collection assigns the list position; the file name is built
		/// from this value.
		/// </summary>
		internal int fOrdinal = -1;

		internal string fKeyFields;

		internal List<int> fKeyColumns = new List<int>();

		internal TDataTable fTable;

		/// <summary>
		/// Tree, file name and file handles are per-process state and are rebuilt, never
		/// serialized.
		/// </summary>
		[NonSerialized]
		private ITIndexTree fTree;

		[NonSerialized]
		private string fIndexFileName;

		[NonSerialized]
		internal FileStream fStream;

		[NonSerialized]
		internal BinaryWriter fWriter;

		[NonSerialized]
		internal BinaryReader fReader;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal TDataIndex(TreeTypes aTreeTypes)
		{
			TreeType = aTreeTypes;
			// The tree is created from TreeType once, here; changing TreeType later does not
			// replace it.
			fTree = CreateTree();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public TDataIndex()
			: this(TreeTypes.Dict)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private ITIndexTree CreateTree()
		{
			switch (TreeType)
			{
			case TreeTypes.VCL:
				return new TIndexTree(this);
			case TreeTypes.Dict:
				return new TBinaryTree(this);
			default:
				throw new ArgumentOutOfRangeException();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public TDataIndex(string IndexName)
			: this()
		{
			fIndexName = IndexName;
		}

		internal string FileName
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Computed once and cached. It needs fTable and fOrdinal set first; reading it
				// earlier fixes a name with ordinal -1.
				if (string.IsNullOrEmpty(fIndexFileName))
				{
					// Swaps the table file's extension for ".x" plus the ordinal, e.g. index 2 of
					// "cube.dat" becomes "cube.x2".
					fIndexFileName = Path.ChangeExtension(fTable.DbFileName, ".x" + fOrdinal);
				}
				return fIndexFileName;
			}
		}

		internal FileStream WriteStream
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// A stream opened read-only by ReadStream is closed and replaced, and its reader
				// and writer are dropped with it, since both wrap the old stream.
				if (fStream != null && !fStream.CanWrite)
				{
					fStream.Close();
					fStream = null;
					fReader = null;
					fWriter = null;
				}
				if (fStream == null)
				{
					// OpenOrCreate keeps existing contents; callers that want a fresh file must
					// truncate it themselves.
					fStream = new FileStream(FileName, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.Read);
					fStream.Position = 0L;
				}
				return fStream;
			}
		}

		internal FileStream ReadStream
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Any open stream is returned as it is, even one opened for writing, and its
				// position is not reset.
				if (fStream == null)
				{
					try
					{
						fStream = new FileStream(FileName, FileMode.Open, FileAccess.Read, FileShare.Read);
						fStream.Position = 0L;
					}
					catch (FileNotFoundException)
					{
						// A missing file comes back as a new empty file, so the tree reads zero
						// bytes instead of failing.
						fStream = File.Create(FileName);
					}
					catch (IOException ex)
					{
						// Any other IO failure is reported with the rule that callers must close
						// the stream and set it to null after use.
						throw new IOException("After receiving the stream through this property, it must be closed and set to null. " + ex.Message);
					}
				}
				return fStream;
			}
		}

		internal BinaryWriter Writer
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				if (fWriter == null)
				{
					fWriter = new BinaryWriter(WriteStream);
				}
				return fWriter;
			}
		}

		internal BinaryReader Reader
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				if (fReader == null)
				{
					fReader = new BinaryReader(ReadStream);
				}
				return fReader;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void PutKey(string Key, uint RowAddress)
		{
			fTree.Insert(Key, RowAddress);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal TDataRow FindKey(string Key)
		{
			// Lookups switch the tree on first, so a search works right after loading with no
			// separate activation step.
			if (!fTree.Active)
			{
				fTree.Active = true;
			}
			if (fTree.LocateKey1(Key, out var BM))
			{
				return fTable.ReadRow(BM.fValue);
			}
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void RebuildFieldNames()
		{
			// Builds the separator-joined list of key column names in key order, e.g. "Region" and
			// "Year" give "Region" + separator + "Year".
			fKeyFields = string.Empty;
			foreach (int fKeyColumn in fKeyColumns)
			{
				TDataColumn tDataColumn = fTable.fColumns[fKeyColumn];
				TDataIndex tDataIndex = this;
				string fieldNames;
				if (!(fKeyFields == string.Empty))
				{
					fieldNames = fKeyFields + Info.rsFieldSeparator + tDataColumn.ColumnName;
				}
				else
				{
					fieldNames = tDataColumn.ColumnName;
				}
				tDataIndex.fKeyFields = fieldNames;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void TruncateAllRows()
		{
			try
			{
				// Handles must be closed before the file can be deleted; a failed delete is
				// ignored, and the in-memory tree is still reset.
				CloseFiles();
				if (File.Exists(FileName))
				{
					File.Delete(FileName);
				}
			}
			catch
			{
			}
			fTree.Reset();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void ResetIndex()
		{
			fTree.Reset();
		}

		internal bool Active
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return fTree.Active;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// Only a change of state acts, and switching off also releases the file handles.
				if (Active != value)
				{
					fTree.Active = value;
					if (!value)
					{
						CloseFiles();
					}
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Clear()
		{
			if (fKeyColumns != null)
			{
				fKeyColumns.Clear();
			}
			fKeyFields = null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void CloseFiles()
		{
			if (fStream != null)
			{
				fStream.Close();
				fStream = null;
			}
			fReader = null;
			fWriter = null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void Flush()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void AddKeyColumns(string KeyFields)
		{
			int SeekPos = 0;
			// Reads one word at a time until an empty word comes back; an unknown name throws, and
			// the columns already added stay in the list.
			string text = Info.ExtractWord(KeyFields, ref SeekPos);
			while (!string.IsNullOrEmpty(text))
			{
				TDataColumn tDataColumn = fTable.fColumns[text];
				if (tDataColumn == null)
				{
					throw new OlapCubeException(string.Format(OLAPRes.rsecFieldNotFound, fTable.TableName, text));
				}
				fKeyColumns.Add(tDataColumn.fOrdinal);
				text = Info.ExtractWord(KeyFields, ref SeekPos);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void AddKeyColumns(TDataColumn DataColumn)
		{
			if (DataColumn != null)
			{
				fKeyColumns.Add(DataColumn.fOrdinal);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void AddKeyColumns(List<TDataColumn> Columns)
		{
			if (Columns == null)
			{
				return;
			}
			for (int i = 0; i < Columns.Count; i++)
			{
				// Null entries fail the type test and are skipped rather than added.
				if (Columns[i] is TDataColumn tDataColumn)
				{
					fKeyColumns.Add(tDataColumn.fOrdinal);
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void AddKeyColumns(List<int> Columns)
		{
			if (Columns == null)
			{
				return;
			}
			for (int i = 0; i < Columns.Count; i++)
			{
				// Each value is used as a position in the table's columns, and the stored ordinal
				// is that column's own.
				if (fTable.fColumns[Columns[i]] is TDataColumn tDataColumn)
				{
					fKeyColumns.Add(tDataColumn.fOrdinal);
				}
			}
		}

		public string IndexName
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return fIndexName;
			}
		}

		public string KeyFields
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return fKeyFields;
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

		public List<int> KeyColumns
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return fKeyColumns;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		void IStreamedObject.WriteStream(BinaryWriter writer, object options)
		{
			// The tree-type tag is written only for non-VCL trees; readers treat its absence as
			// the layout without that tag.
			if (TreeType != TreeTypes.VCL)
			{
				TStreamUtils.WriteTag(writer, Tags.tgDataIndexBTree);
			}
			// The options object, when given, must be a boxed bool; true also embeds the tree file
			// contents.
			bool flag = options != null && (bool)options;
			TStreamUtils.WriteTag(writer, Tags.tgDataIndex);
			TStreamUtils.WriteTag(writer, Tags.tgDataIndex_IndexName);
			TStreamUtils.WriteString(writer, fIndexName);
			TStreamUtils.WriteTag(writer, Tags.tgDataIndex_Ordinal);
			TStreamUtils.WriteInt32(writer, fOrdinal);
			for (int i = 0; i < fKeyColumns.Count; i++)
			{
				TStreamUtils.WriteTag(writer, Tags.tgDataIndex_KeyColumn);
				TStreamUtils.WriteInt32(writer, fKeyColumns[i]);
			}
			if (flag)
			{
				if (TreeType != TreeTypes.VCL)
				{
					// The tree is flushed first so the copied file holds its latest state.
					fTree.Flush();
				}
				TStreamUtils.WriteStream(writer, ReadStream, Tags.tgDataIndex_Stream);
				// The stream is closed and cleared right after the copy, so the next writer or
				// reader reopens the file.
				ReadStream.Close();
				fStream = null;
				fReader = null;
				fWriter = null;
			}
			TStreamUtils.WriteTag(writer, Tags.tgDataIndex_EOT);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void ReadAfterTreeType(TDataIndex index, BinaryReader reader, object options)
		{
			ReadProperties(index, reader, options);
			index.fTree.Read();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		void IStreamedObject.ReadStream(BinaryReader reader, object options)
		{
			// The position is kept so that, when the first tag is not a tree-type tag, the reader
			// can go back and parse the object from its start.
			long position = reader.BaseStream.Position;
			Tags tags = TStreamUtils.ReadTag(reader);
			if (tags == Tags.tgDataIndexBTree)
			{
				ReadAfterTreeType(this, reader, options);
			}
			else
			{
				reader.BaseStream.Seek(position, SeekOrigin.Begin);
				TreeType = TreeTypes.VCL;
				fTree = CreateTree();
				ReadProperties(this, reader, options);
				fTree.Read();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void ReadProperties(TDataIndex index, BinaryReader reader, object options)
		{
			TStreamUtils.CheckTag(reader, Tags.tgDataIndex);
			// Name and key columns are reset before reading, so absent tags leave empty values
			// instead of old ones.
			index.fIndexName = "";
			index.fKeyColumns.Clear();
			bool flag = false;
			while (!flag)
			{
				switch (TStreamUtils.ReadTag(reader))
				{
				case Tags.tgDataIndex_IndexName:
					index.fIndexName = TStreamUtils.ReadString(reader);
					break;
				case Tags.tgDataIndex_Ordinal:
					index.fOrdinal = TStreamUtils.ReadInt32(reader);
					break;
				case Tags.tgDataIndex_KeyColumn:
				{
					int item = TStreamUtils.ReadInt32(reader);
					index.fKeyColumns.Add(item);
					break;
				}
				case Tags.tgDataIndex_Stream:
				{
					// The working folder may not exist yet in this process, so it is made before
					// the tree file is written.
					index.fTable.fDataSet.fWorkingDirectory.CreateDatasetDirectory();
					FileStream writeStream = index.WriteStream;
					// The file may hold older data; it is emptied so the restored contents are not
					// mixed with leftover bytes.
					writeStream.SetLength(0L);
					writeStream.Seek(0L, SeekOrigin.Begin);
					TStreamUtils.ReadStream(reader, writeStream);
					writeStream.Flush();
					break;
				}
				case Tags.tgDataIndex_EOT:
					// The name list is rebuilt only once all key columns are read, and it needs
					// fTable set and its columns loaded.
					index.RebuildFieldNames();
					flag = true;
					break;
				default:
					// Unknown tags are skipped, so streams carrying extra fields can still be
					// read.
					TStreamUtils.SkipValue(reader);
					break;
				}
			}
		}
	}

	/// <summary>
	/// List of a table's indexes, with a name lookup kept in step with the list.
	/// </summary>
	[Serializable]
	public class TDataIndexCollection : List<TDataIndex>, IStreamedObject
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void RebuildFieldNames()
		{
			foreach (TDataIndex item in this)
			{
				item.RebuildFieldNames();
			}
		}

		private TDataTable fDataTable;

		private SortedList<string, TDataIndex> fIndexesByName = new SortedList<string, TDataIndex>();

		[MethodImpl(MethodImplOptions.NoInlining)]
		public TDataIndexCollection(TDataTable DataTable)
		{
			fDataTable = DataTable;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public new void Add(TDataIndex DataIndex)
		{
			if (DataIndex != null)
			{
				DataIndex.fTable = fDataTable;
				// The ordinal becomes the list position, overwriting any value read from a stream,
				// and that gives the index file name.
				DataIndex.fOrdinal = Count;
				base.Add(DataIndex);
				// SortedList rejects a duplicate or null name with an exception, but by then the
				// index is already in the list.
				fIndexesByName.Add(DataIndex.IndexName, DataIndex);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public TDataIndex Add(string IndexName)
		{
			// Returns the existing index of that name instead of adding a second one.
			if (fIndexesByName.TryGetValue(IndexName, out var value))
			{
				return value;
			}
			TDataIndex tDataIndex2;
			Add(tDataIndex2 = new TDataIndex(IndexName));
			return tDataIndex2;
		}

		public TDataIndex this[string IndexName]
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				if (string.IsNullOrEmpty(IndexName))
				{
					return null;
				}
				if (!fIndexesByName.TryGetValue(IndexName, out var value))
				{
					return null;
				}
				return value;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public TDataIndex GetIndex(int index)
		{
			return this[index];
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public TDataIndex GetIndex(string IndexName)
		{
			return this[IndexName];
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public TDataIndex GetIndexByKeyFields(string KeyFields)
		{
			// The requested names are joined in the form RebuildFieldNames uses, so the match is
			// exact in text and order, ignoring case only.
			string joinedNames = "";
			int SeekPos = 0;
			for (string fieldName = Info.ExtractWord(KeyFields, ref SeekPos); !string.IsNullOrEmpty(fieldName); fieldName = Info.ExtractWord(KeyFields, ref SeekPos))
			{
				if (joinedNames == "")
				{
					joinedNames = fieldName;
					continue;
				}
				joinedNames = joinedNames + Info.rsFieldSeparator + fieldName;
			}
			for (int i = 0; i < Count; i++)
			{
				TDataIndex tDataIndex = this[i];
				if (string.Compare(tDataIndex.fKeyFields, joinedNames, StringComparison.CurrentCultureIgnoreCase) == 0)
				{
					return tDataIndex;
				}
			}
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public TDataIndex GetIndexByKeyFields(TDataColumn Column)
		{
			return GetIndexByKeyFields(Column.ColumnName);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int IndexOf(string IndexName)
		{
			if (!(GetIndex(IndexName) is TDataIndex tDataIndex))
			{
				return -1;
			}
			return tDataIndex.fOrdinal;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void AddKeyColumns(TDataIndex DataIndex, string KeyFields)
		{
			if (DataIndex != null)
			{
				DataIndex.AddKeyColumns(KeyFields);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void AddKeyColumns(TDataIndex DataIndex, TDataColumn DataColumn)
		{
			if (DataIndex != null)
			{
				DataIndex.AddKeyColumns(DataColumn);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void AddKeyColumns(string IndexName, string KeyFields)
		{
			AddKeyColumns(Add(IndexName), KeyFields);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void AddKeyColumns(string IndexName, TDataColumn DataColumn)
		{
			AddKeyColumns(Add(IndexName), DataColumn);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public new void Clear()
		{
			fIndexesByName.Clear();
			base.Clear();
		}

		public TDataTable DataTable
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return fDataTable;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		void IStreamedObject.WriteStream(BinaryWriter writer, object options)
		{
			TStreamUtils.WriteList(writer, this, options);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		void IStreamedObject.ReadStream(BinaryReader reader, object options)
		{
			TStreamUtils.CheckTag(reader, Tags.tgList);
			Clear();
			bool flag = false;
			while (!flag)
			{
				switch (TStreamUtils.ReadTag(reader))
				{
				case Tags.tgList_Count:
					TStreamUtils.ReadInt32(reader);
					break;
				case Tags.tgList_Item:
				{
					TDataIndex tDataIndex = new TDataIndex();
					// The table is set before reading because restoring an embedded tree file
					// needs the table's working folder and file name.
					tDataIndex.fTable = fDataTable;
					TStreamUtils.ReadStreamedObject(reader, tDataIndex);
					Add(tDataIndex);
					break;
				}
				case Tags.tgList_EOT:
					flag = true;
					break;
				default:
					TStreamUtils.SkipValue(reader);
					break;
				}
			}
		}
	}
}
