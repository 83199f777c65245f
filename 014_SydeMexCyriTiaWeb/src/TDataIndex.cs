namespace SydeMex.CyriTia.Web
{
	using System;
	using System.Data;
	using System.Collections.Generic;
	using System.IO;

	using Common;

	/// <summary>
	/// Индекс для таблицы фактов или таблицы измерений
	/// </summary>
	[Serializable()]
	public class TDataIndex : IStreamedObject
	{
		/// <summary>
		/// Ключевые поля
		/// </summary>
		internal List<int> fKeyColumns = new List<int>();
		/// <summary>
		/// Порядковый номер индекса в таблице
		/// </summary>
		internal int fOrdinal = -1;
		/// <summary>
		/// Имя индекса
		/// </summary>
		private string fIndexName;
		/// <summary>
		/// Список полей, участвующих в индексе
		/// </summary>
		internal string fKeyFields;
		/// <summary>
		/// Таблица, которой принадлежит индекс
		/// </summary>
		internal TDataTable fTable;
		/// <summary>
		/// Словарь всех проиндексированных строк
		/// </summary>
		[NonSerialized()]
		private Dictionary<string, uint> fIndexTree;
		/// <summary>
		/// Имя файла индекса
		/// </summary>
		[NonSerialized()]
		private string fFileName;
		/// <summary>
		/// Поток для данных индекса
		/// </summary>
		[NonSerialized()]
		internal FileStream fStream;
		/// <summary>
		/// Поток для данных индекса на запись
		/// </summary>
		[NonSerialized()]
		internal BinaryWriter fWriter;
		/// <summary>
		/// Поток для данных на чтение
		/// </summary>
		[NonSerialized()]
		internal BinaryReader fReader;

		/// <summary>
		/// Конструктор
		/// </summary>
		public TDataIndex()
			: base()
		{
			fIndexTree = new Dictionary<string, uint>();
		}

		/// <summary>
		/// Конструктор
		/// </summary>
		/// <param name="IndexName">Имя индекса</param>
		public TDataIndex(string IndexName)
			: this()
		{
			fIndexName = IndexName;
		}

		internal string FileName
		{
			get
			{
				// The side file name is derived once from the table's data file and this index's
				// ordinal, e.g. "cube.db" with ordinal 2 gives "cube.x2"; later changes to
				// fOrdinal are not picked up once cached.
				if (string.IsNullOrEmpty(fFileName))
					fFileName = Path.ChangeExtension(fTable.DbFileName, ".x" + fOrdinal.ToString());
				return fFileName;
			}
		}

		internal FileStream WriteStream
		{
			get
			{
				// A stream left open by ReadStream is read-only, so it is closed and reopened for
				// writing; the reader and writer built on it are dropped too.
				if ((fStream != null) && !fStream.CanWrite)
					CloseFiles();
				if (fStream == null)
				{
					fStream = new FileStream(FileName, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite);
					fStream.Position = 0;
				}
                return fStream;
			}
		}

		internal FileStream ReadStream
		{
			get
			{
				// Any already open stream is returned as is, even one opened for writing; a
				// missing file throws here because FileMode.Open does not create it.
				if (fStream == null)
				{
					fStream = new FileStream(FileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
					fStream.Position = 0;
				}
				return fStream;
			}
		}

		internal BinaryWriter Writer
		{
			get
			{
				// The writer wraps whatever stream is open when first requested and is only
				// rebuilt after CloseFiles clears it.
				if (fWriter == null)
					fWriter = new BinaryWriter(WriteStream);
				return fWriter;
			}
		}

		internal BinaryReader Reader
		{
			get
			{
				if (fReader == null)
					fReader = new BinaryReader(ReadStream);
				return fReader;
			}
		}

		/// <summary>
		/// Добавляет ключ в индекс
		/// </summary>
		/// <param name="Key">Ключ</param>
		/// <param name="RowAddress">Адрес строки</param>
		internal void PutKey(string Key, uint RowAddress)
		{
			// Throws on a duplicate key, so each key string may map to only one row address.
			fIndexTree.Add(Key, RowAddress);
		}

		/// <summary>
		/// Ищет строку по заданному ключу
		/// </summary>
		/// <param name="Key">Ключ</param>
		/// <returns>Найденная строка</returns>
		internal TDataRow FindKey(string Key)
		{
			uint RowAddress;
			// Returns null when the key is absent; the table reads the row only on a hit.
			if (fIndexTree.TryGetValue(Key, out RowAddress))
				return fTable.ReadRow(RowAddress);
			return null;
		}

		/// <summary>
		/// Перестраивает список имён ключевых полей
		/// </summary>
		internal void RebuildFieldNames()
		{
			fKeyFields = string.Empty;
			TDataColumn dataColumn;
			foreach (int i in fKeyColumns)
			{
				dataColumn = fTable.fColumns[i];
				// Names are joined in key column order with the separator between them and none at
				// either end.
				if (fKeyFields == string.Empty)
					fKeyFields = dataColumn.ColumnName;
				else
					fKeyFields += Info.rsFieldSeparator + dataColumn.ColumnName;
			}
		}

		/// <summary>
		/// Очистка индекса
		/// </summary>
		internal void TruncateAllRows()
		{
			// Failures while closing or deleting the side file are swallowed so the in-memory keys
			// are still cleared.
			try
			{
				CloseFiles();
				if (File.Exists(FileName))
					File.Delete(FileName);
			}
			catch (Exception)
			{ 
			}
			fIndexTree.Clear();
		}

		/// <summary>
		/// Сброс всех индексированных строк
		/// </summary>
		internal void ResetIndex()
		{
			// Unlike TruncateAllRows, this leaves the side file and open streams untouched.
			fIndexTree.Clear();
		}

		/// <summary>
		/// Очистка всех ключевых полей
		/// </summary>
		public void Clear()
		{
			if (fKeyColumns != null)
				fKeyColumns.Clear();
            fKeyFields = null;
		}

		/// <summary>
		/// Закрывает открытые файлы
		/// </summary>
		internal void CloseFiles()
		{
			if (fStream != null)
			{
				fStream.Close();
				fStream = null;
			}
			// The reader and writer are dropped without closing because they wrap the stream
			// already closed above.
			fReader = null;
			fWriter = null;
		}

		/// <summary>
		/// Добавляет перечень ключей к списку
		/// </summary>
		/// <param name="KeyFields">Строка с перечнем полей, разделённых cимволом ;</param>
		public void AddKeyColumns(string KeyFields)
		{
			TDataColumn DataColumn;
			int ptr = 0;
			string ColumnName = Info.ExtractWord(KeyFields, ref ptr);
			// Parsing stops at the first empty word, so an empty string adds no columns.
			while (!string.IsNullOrEmpty(ColumnName))
			{
				// An unknown column name throws before it is added, but names earlier in the list
				// stay added.
				if ((DataColumn = fTable.fColumns[ColumnName]) == null)
					throw new OlapCubeException(string.Format(OLAPRes.rsecFieldNotFound, fTable.TableName, ColumnName));
				// The column ordinal is stored, not the name; RebuildFieldNames maps it back
				// through the table's columns.
				fKeyColumns.Add(DataColumn.fOrdinal);
				ColumnName = Info.ExtractWord(KeyFields, ref ptr);
			}
		}

		/// <summary>
		/// Add a column to this index in the last position
		/// </summary>
		public void AddKeyColumns(TDataColumn DataColumn)
		{
			if (DataColumn != null)
				fKeyColumns.Add(DataColumn.fOrdinal);
		}

		/// <summary>
		/// Add some columns of this index in the last position
		/// </summary>
		public void AddKeyColumns(List<TDataColumn> Columns)
		{
			if (Columns == null)
				return;
			TDataColumn DataColumn;
			for (int i = 0; i < Columns.Count; i++)
				if ((DataColumn = Columns[i]) != null)
					fKeyColumns.Add(DataColumn.fOrdinal);
		}

		/// <summary>
		/// Add some columns of this index in the last position
		/// </summary>
		public void AddKeyColumns(List<int> Columns)
		{
			if (Columns == null)
				return;
			TDataColumn DataColumn;
			for (int i = 0; i < Columns.Count; i++)
				if ((DataColumn = fTable.fColumns[Columns[i]]) != null)
					fKeyColumns.Add(DataColumn.fOrdinal);
		}

		public string IndexName
		{
			get
			{
				return fIndexName;
			}
		}

		public string KeyFields
		{
			get
			{
				return fKeyFields;
			}
		}

		public TDataTable Table
		{
			get
			{
				return fTable;
			}
		}

		public int Ordinal
		{
			get
			{
				return fOrdinal;
			}
		}

		public List<int> KeyColumns
		{
			get
			{
				return fKeyColumns;
			}
		}

		#region IStreamedObject Members

		void IStreamedObject.WriteStream(BinaryWriter writer, Object options)
		{ 
			// A null option means no data; true also writes the side file's contents as the index
			// data block.
			bool NeedData = (options != null) && (bool)options;
			TStreamUtils.WriteTag(writer, Tags.tgDataIndex);
			TStreamUtils.WriteTag(writer, Tags.tgDataIndex_IndexName);
			TStreamUtils.WriteString(writer, fIndexName);
			TStreamUtils.WriteTag(writer, Tags.tgDataIndex_Ordinal);
			TStreamUtils.WriteInt32(writer, fOrdinal);
			// One tag per key column keeps their order, which ReadStream restores by appending in
			// sequence.
			for (int i = 0; i < fKeyColumns.Count; i++)
			{
				TStreamUtils.WriteTag(writer, Tags.tgDataIndex_KeyColumn);
				TStreamUtils.WriteInt32(writer, fKeyColumns[i]);
			}
			if (NeedData)
			{
				// WriteStream opens the side file, or makes an empty one when there is none yet;
				// the file is closed after the copy, so the next reader or writer reopens it.
				TStreamUtils.WriteStream(writer, WriteStream, Tags.tgDataIndex_Stream);
				CloseFiles();
			}
			TStreamUtils.WriteTag(writer, Tags.tgDataIndex_EOT);
		}

		void IStreamedObject.ReadStream(BinaryReader reader, Object options)
		{
			// The name and key columns are reset before reading, but the ordinal keeps its value
			// if no ordinal tag follows.
			TStreamUtils.CheckTag(reader, Tags.tgDataIndex);
			fIndexName = "";
			fKeyColumns.Clear();
			bool AllValuesRead = false;
			while (!AllValuesRead)
			{
				Tags tag = TStreamUtils.ReadTag(reader);
				switch (tag)
				{
					case Tags.tgDataIndex_IndexName:
						fIndexName = TStreamUtils.ReadString(reader);
						break;
					case Tags.tgDataIndex_Ordinal:
						fOrdinal = TStreamUtils.ReadInt32(reader);
						break;
					case Tags.tgDataIndex_KeyColumn:
						int v = TStreamUtils.ReadInt32(reader);
						fKeyColumns.Add(v);
						break;
					case Tags.tgDataIndex_Stream:
						// The data block replaces the side file's contents: the file is truncated,
						// then filled from the stream.
						fTable.fDataSet.PrepareWorkingDirectory();
						FileStream fs = WriteStream;
						fs.SetLength(0);
						fs.Seek(0, SeekOrigin.Begin);
						TStreamUtils.ReadStream(reader, fs);
						fs.Flush();
						break;
					case Tags.tgDataIndex_EOT:
						// Field names are rebuilt only at the end tag, after all key columns have
						// been read.
						RebuildFieldNames();
						AllValuesRead = true;
						break;
					default:
						// Unknown tags are skipped so newer streams with extra values can still be
						// read.
						TStreamUtils.SkipValue(reader);
						break;
				}
			}
		}

		#endregion
	}
}
