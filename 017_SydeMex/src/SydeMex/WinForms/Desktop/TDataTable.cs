using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Text;
#if CYRITIA_WEB
using SydeMex.CyriTia.Common;
#else
using SydeMex.Common;
#endif

#if CYRITIA_WEB
namespace SydeMex.CyriTia.Web
#else
namespace SydeMex.WinForms.Desktop
#endif
{
    [Serializable]
    public class TDataTable : IStreamedObject {
        [NonSerialized] internal short fTableRank = -1;

        internal bool fUsedInCube;
        internal List<TDataRelation> fChildRelations = new List<TDataRelation>();
        internal List<TDataRelation> fParentRelations = new List<TDataRelation>();
        internal int fOrdinal = -1;
        internal string fTableName;
        internal TDataColumnCollection fColumns;
        private TDataIndexCollection fIndexes;
        private TDataIndex fPrimaryIndex;
        private List<int> fSelfRelationColumns = new List<int>();
        internal System.Data.DataTable fOriginalTable;

        [NonSerialized] internal System.Data.IDbCommand fDbCommand;
        [NonSerialized] internal System.Data.IDataReader fDataReader;
        [NonSerialized] internal IEnumerable fDataCollection;

        private const short MemoTypeMemo = 260;
        private const short MemoTypeBinary = 262;

        [OnDeserialized]
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnDeserializedTable(StreamingContext context) {
            ReadDbHeader();
        }

        private bool fActive;
        internal long fDbStreamSize = -1;

        internal TDataSet fDataSet;

        internal int fLevelsCount = 1;

        [NonSerialized]
        internal int fRowsNumber;

        [NonSerialized]
        internal uint fDataAddress;

        [NonSerialized]
        internal ushort fTableFlags;

        [NonSerialized]
        internal string fDbFileName;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TDataTable() {
            fColumns = new TDataColumnCollection(this);
            fIndexes = new TDataIndexCollection(this);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TDataTable(string TableName) : this() {
            fTableName = TableName;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString() {
            if (!string.IsNullOrEmpty(fTableName)) return "\"" + fTableName + "\"";
            return "(None)";
        }

        internal string DbFileName {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                if (string.IsNullOrEmpty(fDbFileName)) {
                    string fileName = TableName.Replace(' ', '_') + ".db";
                    if (Path.GetFileName(fileName) != fileName)
                        throw new InternalDataSetException(
                            $"Incorrect table name for the table stream. Table name: {TableName}");
                    fDbFileName = fDataSet.fWorkingDirectory.RandomDirectory + fileName;
                }
                return fDbFileName;
            }
        }

        [NonSerialized]
        internal FileStream fDbStream;

        [NonSerialized]
        internal BinaryWriter fDbWriter;

        [NonSerialized]
        internal BinaryReader fDbReader;

        [NonSerialized]
        private string fMemoFileName;

        [MethodImpl(MethodImplOptions.NoInlining)]
        private FileStream GetDbWriteStream() {
            if (fDbStream != null && !fDbStream.CanWrite) {
                fDbStream.Close();
                fDbStream = null;
                fDbReader = null;
                fDbWriter = null;
            }

            if (fDbStream == null) {
                fDbStream = new FileStream(DbFileName, FileMode.OpenOrCreate,
                    FileAccess.ReadWrite, FileShare.Read);
                fDbStream.Position = 0;
            }

            return fDbStream;
        }

        private FileStream DbReadStream {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                if (fDbStream == null) {
                    fDbStream = new FileStream(DbFileName, FileMode.Open, FileAccess.Read, FileShare.Read);
                    fDbStream.Position = 0;
                }

                return fDbStream;
            }
        }

        internal BinaryWriter DbWriter {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                if (fDbWriter == null) fDbWriter = new BinaryWriter(GetDbWriteStream());
                return fDbWriter;
            }
        }

        private BinaryReader DbReader {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                if (fDbReader == null) fDbReader = new BinaryReader(DbReadStream);
                return fDbReader;
            }
        }

        private string MemoFileName {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                if (string.IsNullOrEmpty(fMemoFileName))
                    fMemoFileName = Path.ChangeExtension(DbFileName, ".ob");
                return fMemoFileName;
            }
        }

        [NonSerialized]
        internal FileStream fMemoStream;

        [NonSerialized]
        internal BinaryWriter fMemoWriter;

        [NonSerialized]
        internal BinaryReader fMemoReader;

        private FileStream MemoReadStream {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                if (fMemoStream == null) {
                    fMemoStream = new FileStream(MemoFileName, FileMode.Open, FileAccess.Read, FileShare.Read);
                    fMemoStream.Position = 0;
                }

                return fMemoStream;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private FileStream GetMemoWriteStream() {
            if (fMemoStream != null && !fMemoStream.CanWrite) {
                fMemoStream.Close();
                fMemoStream = null;
                fMemoReader = null;
                fMemoWriter = null;
            }

            if (fMemoStream == null) {
                fMemoStream = new FileStream(MemoFileName, FileMode.OpenOrCreate,
                    FileAccess.ReadWrite, FileShare.Read);
                fMemoStream.Position = 0;
            }

            return fMemoStream;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private BinaryWriter GetMemoWriter() {
            if (fMemoWriter == null) fMemoWriter = new BinaryWriter(GetMemoWriteStream());

            return fMemoWriter;
        }

        private BinaryReader MemoReader {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                if (fMemoReader == null) fMemoReader = new BinaryReader(MemoReadStream);
                return fMemoReader;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private short GetStoredTypeCode(Type aType) {
            TypeCode tc = Type.GetTypeCode(aType);
            if (tc >= TypeCode.Boolean) return (short) tc;

            if (aType == typeof(byte[])) return MemoTypeBinary;
            if (aType == typeof(char[])) return MemoTypeMemo;

            return -1;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void ReadDataAddress() {
            BinaryReader reader = DbReader;
            // Offset 78 is where WriteDbHeader puts the row count: 68 for the version offset, plus
            // 2 for the version and 8 for the timestamp. Next come the data address and the flags,
            // in the same order.
            reader.BaseStream.Seek(78, SeekOrigin.Begin);
            fRowsNumber = reader.ReadInt32();
            fDataAddress = reader.ReadUInt32();
            fTableFlags = reader.ReadUInt16();
        }

        // Table Header : 256 byte
        // signature : 4 byte
        // Format description string
        // Format version - 2 byte (at offset 68)
        // Current datetime - 8 byte
        // Total rows in the table - 4 byte
        // DataAddress - start of data - 4 byte
        // Table flags - 2 byte
        // Table rank - 2 byte
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void ReadDbHeader() {
            // The header is fixed at 256 bytes, so a shorter file cannot hold one. This also runs
            // after binary deserialization, so the .db file must already exist in the working
            // directory by then.
            BinaryReader reader = DbReader;
            reader.BaseStream.Seek(0, SeekOrigin.Begin);

            if (reader.BaseStream.Length < 256)
                throw new InternalDataSetException(
                    $"Incorrect format of the table stream. Table name: {TableName}. \nFile Name: {DbFileName}");

            if (reader.ReadUInt32() != 0x1A545352)
                throw new InternalDataSetException(
                    $"Incorrect format of the table stream. Table name: {TableName}. \nFile Name: {DbFileName}");

            // The format string before offset 68 is skipped, and the version and timestamp are
            // read only to move past them. Only the fields from offset 78 onward are kept.
            reader.BaseStream.Seek(68, SeekOrigin.Begin); // formatted signature
            reader.ReadUInt16(); // Format version
            long lastAccessTime = reader.ReadInt64();

            fRowsNumber = reader.ReadInt32();
            fDataAddress = reader.ReadUInt32();
            fTableFlags = reader.ReadUInt16();
            fTableRank = reader.ReadInt16();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void WriteDbHeader() {
            BinaryWriter writer = DbWriter;
            writer.Seek(0, SeekOrigin.Begin);

            // The header layout is: signature (4 bytes), a length-prefixed format string padded
            // with zeros to offset 68, version (2), timestamp (8), row count at 78 (4), data
            // address at 82 (4), flags at 86 (2), rank at 88 (2), index info at 90 (2), 16
            // reserved bytes, then the table name. The rest is zero-padded up to 256.
            writer.Write(0x1A545352);
            writer.Write("SydeMex Stream Table v1.00 http://www.vendor.example");
            // This assumes the signature plus the length-prefixed string end before offset 68. A
            // longer string would give a negative array size.
            int distance = 68 - (int) writer.BaseStream.Position;
            writer.Write(new byte[distance]);

            writer.Write((ushort) 1); // Format version
            writer.Write(DateTime.Now.ToBinary());
            writer.Write(fRowsNumber);
            writer.Write(fDataAddress);
            writer.Write(fTableFlags);
            writer.Write(fTableRank);

            // The high byte holds the primary index ordinal, or 255 when there is none, and the
            // low byte holds the index count. For example, primary ordinal 1 with 3 indexes gives
            // 0x0103, and no primary with 2 indexes gives 0xFF02.
            UInt16 tmp = (UInt16) (((
                                        fPrimaryIndex != null
                                            ? fPrimaryIndex.fOrdinal
                                            : 255) << 8) + fIndexes.Count);

            writer.Write(tmp);

            writer.Write(new byte[16]);
            writer.Write(fTableName);
            // This pads up to byte 256, where WriteDbMetadata starts. The table name must
            // therefore fit in the space left after offset 108.
            writer.Write(new byte[256 - writer.BaseStream.Position]);
            // fDbStreamSize bounds every later ReadRow. It must follow the real file length after
            // each write.
            fDbStreamSize = writer.BaseStream.Length;

            writer.Flush();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void ReadTableMetadata(System.Data.DataTable SourceTable) {
            fOriginalTable = SourceTable;
            foreach (System.Data.DataColumn column in SourceTable.Columns)
                fColumns.Add(column.ColumnName, column.DataType,
                    column.Caption != column.ColumnName ? column.Caption : null, column.MaxLength);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void ReadTableMetadata(TDataTable SourceTable) {
            fOriginalTable = null;
            foreach (TDataColumn column in SourceTable.Columns)
                fColumns.Add(column.ColumnName, column.DataType,
                    column.Caption != column.ColumnName ? column.Caption : null, int.MaxValue);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void BindTable(System.Data.DataTable SourceTable) {
            fOriginalTable = SourceTable;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void BindTable(TDataTable SourceTable) {
            fOriginalTable = null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void WriteRelations(BinaryWriter writer, List<TDataRelation> relations, bool isparent) {
            // The relation count, the column count and each ordinal are stored as single bytes.
            // Values above 255 would wrap.
            byte count = (byte) relations.Count;
            writer.Write(count);

            foreach (TDataRelation rel in relations) {
                count = (byte) rel.fChildColumns.Count;
                writer.Write(count);

                if (isparent) writer.Write(rel.fParentTable.fTableName);
                else writer.Write(rel.fChildTable.fTableName);

                for (int i = 0; i < count; i++) {
                    // Each column pair is packed into one UInt16, with the parent ordinal in the
                    // high byte and the child ordinal in the low byte. For example, parent 2 and
                    // child 5 gives 0x0205.
                    writer.Write((UInt16) ((rel.fParentColumns[i].fOrdinal << 8) + rel.fChildColumns[i].fOrdinal));
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void TruncateAllRows() {
            if (File.Exists(DbFileName)) {
                GetDbWriteStream().SetLength(fDataAddress);
                fRowsNumber = 0;

                WriteDbHeader();

                if (fMemoStream != null) {
                    fMemoStream.Close();
                    fMemoStream = null;
                }

                fMemoReader = null;
                fMemoWriter = null;

                if (File.Exists(MemoFileName))
                    try {
                        File.Delete(MemoFileName);
                    }
                    catch {
                        // ignored
                    }
            }

            foreach (TDataIndex index in fIndexes) {
                index.TruncateAllRows();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void ResetIndexes() {
            foreach (TDataIndex index in fIndexes) index.ResetIndex();
        }

        // Table Meta Information - from 256 byte
        // Column count - 4 byte
        //
        // Column flags - 2 byte (calculated field, BLOB)
        // Reserved[16] : 16 byte
        // Column DataType - 2 byte
        // Column name - length + string
        // Column caption - noCaption + length + string
        // Calculated field SourceName - noSourceName + length + string
        // Calculated field SourceFormat - noSourceFormat + length + string

        // Self Relation - Columns Count + 1 byte Ordinal
        // Child Relations (Count + each relation) (Count + TableName + 2 bytes indexes)
        // Parent Relations (Count + each relation) (Count + TableName + 2 bytes indexes)
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void WriteDbMetadata() {
            // prepare to write data
            BinaryWriter writer = DbWriter;

            // This grows a fresh file to 256 bytes so that the seek below lands inside the file.
            // The header itself is written later, once the row count is known.
            if (writer.BaseStream.Length < 256) writer.Write(new byte[256 - writer.BaseStream.Length]);

            // Table Meta Information
            writer.Seek(256, SeekOrigin.Begin);

            // columns
            writer.Write(fColumns.Count);
            foreach (TDataColumn column in fColumns) {
                UInt16 tmp = 0;

                if (column.Calculated) tmp |= 0x0001;
                // Any BLOB column sets table flag 0x01. HasMemoFile reads that flag to decide
                // whether a memo header is written and whether memo data is streamed.
                if (column.IsBLOB) {
                    tmp |= 0x0002;
                    fTableFlags |= 0x01;
                }

                writer.Write(tmp);
                writer.Write(new byte[16]);

                writer.Write(GetStoredTypeCode(column.fDataType));

                writer.Write(column.fColumnName);
                // Each optional string is preceded by a boolean that is true when the string is
                // absent. The string follows only when the boolean is false.
                writer.Write(string.IsNullOrEmpty(column.fCaption));
                if (!string.IsNullOrEmpty(column.fCaption))
                    writer.Write(column.fCaption);
                writer.Write(string.IsNullOrEmpty(column.fSourceColumnName));
                if (!string.IsNullOrEmpty(column.fSourceColumnName))
                    writer.Write(column.fSourceColumnName);
                writer.Write(string.IsNullOrEmpty(column.SourceColumnFormat));
                if (!string.IsNullOrEmpty(column.SourceColumnFormat))
                    writer.Write(column.SourceColumnFormat);
            }

            // self relation
            byte count = (byte) (fSelfRelationColumns != null ? fSelfRelationColumns.Count : 0);
            writer.Write(count);
            foreach (int i in fSelfRelationColumns)
                writer.Write((byte) i);

            // child and parent relations
            WriteRelations(writer, fChildRelations, false);
            WriteRelations(writer, fParentRelations, true);

            // The data address is rounded up to the next 256-byte boundary, and the gap is filled
            // with 0xFF. For example, metadata ending at 700 (0x2BC) gives 0x200 + 0x100 = 768,
            // with 68 filler bytes. Because metadata starts at 256 and always writes at least the
            // column count, rows never begin below 512, which is why ReadRow treats any smaller
            // address as no row.
            fDataAddress = (uint) writer.BaseStream.Position;
            if ((fDataAddress & 0xFF) != 0) {
                fDataAddress = (fDataAddress & 0xFFFFFF00) + 0x100;
                byte[] tmp = new byte[fDataAddress - writer.BaseStream.Position];
                for (int i = 0; i < tmp.Length; i++)
                    tmp[i] = 0xFF;
                writer.Write(tmp);
            }

            fDbStreamSize = writer.BaseStream.Length;
        }

        // Row : 20+ bytes
        // Flags - 2 byte
        // .. Ignore row flag - 1 bit
        // .. Non Leaf row flag - 1 bit
        // Row Size - 2 byte
        // Address of the self related row - 4 byte
        // Zero based record index - 4 byte
        // Reserved - 8 byte
        // Data - null flag + value for each column

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void AddRow(TDataRow row) {
            // The row address is the row's file offset. Indexes and self relations store this
            // address, so rows are only ever appended and never moved.
            row.fRowAddress = WriteRow(row);
            fRowsNumber++;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private TDataRow ReadRowData() {
            BinaryReader reader = DbReader;
            // The row address is taken before the flags are read, so it equals the offset that
            // WriteRow returned.
            TDataRow row = new TDataRow(this) {fRowAddress = (uint) fDbStream.Position};
            // Flag bit 0x0002 marks an ignored row and bit 0x0004 marks a non-leaf row. They must
            // match the bits set in WriteRow.
            ushort tmp = reader.ReadUInt16();
            row.fIgnore = (tmp & 0x0002) != 0;
            row.fNonLeafRow = (tmp & 0x0004) != 0;

            UInt16 rowsize = reader.ReadUInt16();
            long rowStreamPosition = fDbStream.Position;

            row.fSelfRelationRowAddress = reader.ReadUInt32();
            row.fRowIndex = reader.ReadInt32();

            // These two 4-byte fields are written as 0xFFFFFFFF and are not used on read. They
            // complete the 20-byte fixed part of a row.
            reader.ReadUInt32(); // relation1 
            reader.ReadUInt32(); // relation2


            for (int i = 0; i < fColumns.Count; i++) {
                object val = null;
                // The boolean is true for a null value. In that case nothing else is stored for
                // the column, and the slot stays null.
                if (!reader.ReadBoolean()) {
                    TDataColumn column = fColumns[i];
                    // A BLOB column stores only a 4-byte offset into the .ob memo file. The value
                    // itself lives there.
                    if (column.IsBLOB) {
                        UInt32 memoAddress = reader.ReadUInt32();
                        val = ReadMemo(memoAddress);
                    }
                    else
                        switch (Type.GetTypeCode(column.fDataType)) {
                            case TypeCode.Boolean:
                                val = reader.ReadBoolean();
                                break;
                            case TypeCode.Char:
                                val = reader.ReadChar();
                                break;
                            case TypeCode.SByte:
                                val = reader.ReadSByte();
                                break;
                            case TypeCode.Byte:
                                val = reader.ReadByte();
                                break;
                            case TypeCode.Int16:
                                val = reader.ReadInt16();
                                break;
                            case TypeCode.UInt16:
                                val = reader.ReadUInt16();
                                break;
                            case TypeCode.Int32:
                                val = reader.ReadInt32();
                                break;
                            case TypeCode.UInt32:
                                val = reader.ReadUInt32();
                                break;
                            case TypeCode.Int64:
                                val = reader.ReadInt64();
                                break;
                            case TypeCode.UInt64:
                                val = reader.ReadUInt64();
                                break;
                            case TypeCode.Single:
                                val = reader.ReadSingle();
                                break;
                            case TypeCode.Double:
                                val = reader.ReadDouble();
                                break;
                            case TypeCode.Decimal:
                                val = reader.ReadDecimal();
                                break;
                            case TypeCode.DateTime:
                                // DateTime is stored with ToBinary, so its Kind survives the round
                                // trip.
                                val = DateTime.FromBinary(reader.ReadInt64());
                                break;
                            case TypeCode.String:
                                val = reader.ReadString();
                                break;
                            default:
                                // Types outside this switch, other than Guid, were written with no
                                // value bytes. They read back as null even though their null flag
                                // was false.
                                if (column.fDataType == typeof(Guid)) val = new Guid(reader.ReadBytes(16));
                                break;
                        }
                }

                row.fdata[i] = val;
            }

            // Rows are padded to a 4-byte boundary by WriteRow, so the reader skips the same
            // filler to land on the next row.
            while ((fDbStream.Position & 3) != 0)
                reader.ReadByte();

            return row;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal TDataRow ReadRow() {
            // This is evaluated only to force the stream to open, because the checks below read
            // fDbStream directly.
            _ = DbReader;
            uint Position = (uint) fDbStream.Position;
            // Offsets below 512 can never hold a row, and 20 bytes or fewer before the end cannot
            // hold a full row header. Either case returns null, which ends the ReadNext loops.
            if (Position < 512) return null;
            if ((uint) fDbStreamSize - Position <= 20) return null;

            return ReadRowData();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal TDataRow ReadRow(uint RowAddress) {
            // Zero, and any other address below 512, means no row. For example, an unset
            // self-relation address returns null here.
            if (RowAddress < 512) return null;
            _ = DbReader;

            if ((uint) fDbStreamSize - RowAddress <= 20) return null;

            fDbStream.Seek(RowAddress, SeekOrigin.Begin);
            return ReadRowData();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal uint WriteRow(TDataRow row) {
            BinaryWriter writer = DbWriter;
            // Every row is appended at the end of the file, so existing row addresses stay valid.
            writer.Seek(0, SeekOrigin.End);
            FileStream stream = fDbStream;

            uint from = (uint) stream.Position;
            UInt16 tmp = 0;

            if (row.fIgnore) tmp |= 0x0002;
            if (row.fNonLeafRow) tmp |= 0x0004;

            writer.Write(tmp);

            // The row size is written as 0 for now and patched below, once the row length is
            // known.
            tmp = 0;
            writer.Write(tmp);

            writer.Write( row.fSelfRelationRowAddress);
            writer.Write( row.fRowIndex);
            // These two reserved 4-byte fields are always filled with 0xFFFFFFFF.
            uint  defaultValue = 0xFFFFFFFF;
            writer.Write(defaultValue);
            writer.Write(defaultValue);

            for (int i = 0; i < fColumns.Count; i++) {
                object val = row.fdata[i];
                if (val == null) writer.Write(true);
                else {
                    writer.Write(false);
                    TDataColumn column = fColumns[i];
                    if (!column.IsBLOB)
                        switch (Type.GetTypeCode(column.fDataType)) {
                            case TypeCode.Boolean:
                                writer.Write((bool) val);
                                break;
                            case TypeCode.Char:
                                writer.Write(((char) val));
                                break;
                            case TypeCode.SByte:
                                writer.Write((sbyte) val);
                                break;
                            case TypeCode.Byte:
                                writer.Write((byte) val);
                                break;
                            case TypeCode.Int16:
                                writer.Write((short) val);
                                break;
                            case TypeCode.UInt16:
                                writer.Write((ushort) val);
                                break;
                            case TypeCode.Int32:
                                writer.Write((int) val);
                                break;
                            case TypeCode.UInt32:
                                writer.Write((uint) val);
                                break;
                            case TypeCode.Int64:
                                writer.Write((long) val);
                                break;
                            case TypeCode.UInt64:
                                writer.Write((ulong) val);
                                break;
                            case TypeCode.Single:
                                writer.Write((float) val);
                                break;
                            case TypeCode.Double:
                                writer.Write((double) val);
                                break;
                            case TypeCode.Decimal:
                                writer.Write((decimal) val);
                                break;
                            case TypeCode.DateTime:
                                writer.Write(((DateTime) val).ToBinary());
                                break;
                            case TypeCode.String:
                                writer.Write((string) val);
                                break;
                            default:
                                if (column.fDataType == typeof(Guid)) writer.Write(((Guid) val).ToByteArray());
                                break;
                        }
                    else {
                        uint address = WriteMemo(val);
                        writer.Write(address);
                    }
                }
            }

            // The row is padded with 0xFF to a 4-byte boundary so that every row address is a
            // multiple of 4.
            while ((stream.Position & 3) != 0)
                writer.Write((byte) 0xFF);

            fDbStreamSize = stream.Position;

            // The stored size counts everything after the flags and size fields. For example, a
            // 40-byte row stores 36. It is truncated to 16 bits, so a single row is assumed to
            // stay under 64 KB.
            tmp = (UInt16) (fDbStreamSize - from - 4);
            // After this patch the stream position sits inside the row, not at the end. The next
            // WriteRow seeks to the end again before writing.
            stream.Seek(from + 2, SeekOrigin.Begin);
            writer.Write(tmp);

            return from;
        }

        internal bool HasMemoFile {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return (fTableFlags & 0x0001) != 0;
            }
        }

        // Memo Header - 512 bytes
        // Memo Signature - 4 bytes
        // 0 - 4 byte
        // Data Start Address - 4 byte
        // UnUsed[16] - 16 byte
        // Table name - string -- Length+string

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void WriteMemoHeader() {
            // prepare to write data
            BinaryWriter writer = GetMemoWriter();
            writer.Seek(0, SeekOrigin.Begin);

            // The memo header fills the first 512 bytes: signature, a zero field, the data start
            // (512), 16 reserved bytes and the table name, then 0xFF filler. It is written after
            // all rows, over the zeros that WriteMemo reserved.
            writer.Write((uint) 0x1A4D5352);
            writer.Write((uint) 0);
            UInt32 address = 512;
            writer.Write(address);

            writer.Write(new byte[16]);
            writer.Write(TableName);

            // 512 minus the position is never negative as long as the table name fits in the
            // header.
            UInt32 distance = (UInt32) (512 - (int) writer.BaseStream.Position);
            if (distance > 0) {
                byte[] tmp = new byte[distance];
                for (int i = 0; i < tmp.Length; i++)
                    tmp[i] = 0xFF;
                writer.Write(tmp);
            }
        }

        // Memo record
        // Memo Signature : 4 byte
        // Type - 2 byte
        // Length - 4 byte
        // Data
        // .. Type = string - String
        // .. Type = binary - 4 byte length + Data[]
        // .. type = memo - 4 byte length + chars
        [MethodImpl(MethodImplOptions.NoInlining)]
        private object ReadMemo(uint address) {
            BinaryReader reader = MemoReader;
            fMemoStream.Seek(address, SeekOrigin.Begin);

            // Every memo record begins with the marker 0xFFFF0800. A mismatch means the address
            // does not point at a record written by WriteMemo.
            if (reader.ReadUInt32() != 0xFFFF0800)
                throw new InternalDataSetException(
                    $"Wrong Memo marker at the address {reader.BaseStream.Position - 4:X}");

            object result = null;
            short type = reader.ReadInt16();
            // The stored length is read only to move past it. Each type carries its own size
            // prefix for the data.
            int len = reader.ReadInt32();

            if (type == (short) TypeCode.String)
                result = reader.ReadString();
            else if (type == MemoTypeBinary) {
                int siz = reader.ReadInt32();
                result = reader.ReadBytes(siz);
            } else if (type == MemoTypeMemo) {
                int siz = reader.ReadInt32();
                result = reader.ReadChars(siz);
            }
            else
                throw new InternalDataSetException(
                    $"Wrong Memo type in the stream at the address {address:X}");

            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private uint WriteMemo(object val) {
            BinaryWriter writer = GetMemoWriter();

            // On the first memo, bytes 0 to 511 are reserved for the header, so the first record
            // starts at 512.
            if (writer.BaseStream.Length < 512) {
                uint distance = (uint) (512 - writer.BaseStream.Length);
                writer.Seek(0, SeekOrigin.End);
                writer.Write(new byte[distance]);
                writer.Seek(512, SeekOrigin.Begin);
            }
            else
                writer.Seek(0, SeekOrigin.End);

            uint result = (uint) writer.BaseStream.Position;
            UInt32 tmp = 0xFFFF0800;
            writer.Write(tmp);
            // The type code must be TypeCode.String, MemoTypeBinary or MemoTypeMemo, because those
            // are the only codes ReadMemo accepts.
            short val_type = GetStoredTypeCode(val.GetType());
            writer.Write(val_type);
            // The length field is written first as a placeholder and patched below. The patched
            // value counts from the start of the length field to the end of the data.
            int len_pos = (int) writer.BaseStream.Position;
            writer.Write(len_pos);
            if (val.GetType() == typeof(string)) writer.Write((string) val);
            else if (val.GetType() == typeof(byte[])) {
                byte[] bval = (byte[]) val;
                writer.Write(bval.Length);
                writer.Write(bval);
            }
            else if (val.GetType() == typeof(char[])) {
                char[] cval = (char[]) val;
                writer.Write(cval.Length);
                writer.Write(cval);
            }
            else
                throw new InternalDataSetException(
                    $"The object of type {val.GetType().ToString()} cannot be written as a Memo");

            int len = (int) writer.BaseStream.Position - len_pos;
            writer.Seek(len_pos, SeekOrigin.Begin);
            writer.Write(len);

            // write empty tail. Each memo will pass whole 512 raws.
            writer.Seek(0, SeekOrigin.End);
            // Each record is padded with zeros to the next 512-byte boundary. For example, ending
            // at 1300 gives 1024 + 512 - 1300 = 236 zero bytes, so the next record starts at 1536.
            if ((writer.BaseStream.Position & 0x1FF) != 0) {
                UInt32 distance = (UInt32) writer.BaseStream.Position & 0xFFFFFE00;
                distance += 512 - (UInt32) writer.BaseStream.Position;
                writer.Write(new byte[distance]);
            }

            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void SetPrimaryKey(TDataColumn KeyColumn) {
            // fIndexes.Add with the primary name returns the index that the cleared key columns
            // are then added to. ReadStream restores fPrimaryIndex by the same name.
            fPrimaryIndex = fIndexes.Add(Info.rsPrimaryIndexName);
            fPrimaryIndex.Clear();
            fIndexes.AddKeyColumns(fPrimaryIndex, KeyColumn);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void SetPrimaryKey(List<TDataColumn> KeyColumns) {
            // A null or empty key list leaves any existing primary index unchanged.
            if (KeyColumns == null || KeyColumns.Count == 0) return;
            fPrimaryIndex = fIndexes.Add(Info.rsPrimaryIndexName);
            fPrimaryIndex.Clear();
            foreach (TDataColumn Column in KeyColumns) {
                if (Column != null) fIndexes.AddKeyColumns(fPrimaryIndex, Column);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal List<TDataColumn> GetPrimaryKey() {
            throw new Exception("sd");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void SetSelfRelation(TDataColumn DataColumn) {
            fSelfRelationColumns.Clear();

            // The ordinal, not the column, is stored. The ordinals are later written as single
            // bytes in the metadata.
            if (DataColumn != null) fSelfRelationColumns.Add(DataColumn.fOrdinal);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void SetSelfRelation(List<TDataColumn> DataColumns) {
            fSelfRelationColumns.Clear();
            if (DataColumns != null) {
                foreach (TDataColumn column in DataColumns) {
                    if (column != null)
                        fSelfRelationColumns.Add(column.fOrdinal);
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void Flush() {
            if (fDbStream != null) fDbStream.Flush();
            if (fMemoStream != null) fMemoStream.Flush();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void PutRowInIndexes(TDataRow row) {
            string hash;

            foreach (TDataIndex ind in fIndexes) {
                // Indexes without key columns are skipped. Each row goes into every other index
                // under a hash of its key values, pointing at its file address.
                if (ind.fKeyColumns.Count <= 0) continue;

                hash = row.GenerateHash(ind.fKeyColumns);
                // Marking the index active here makes lookups work during and after the read.
                ind.Active = true;
                ind.PutKey(hash, row.fRowAddress);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal bool CanBeReadByActual(IEnumerable<string> AvaliableTable) {
            if (fParentRelations.Count == 0) return true;
            // A table is readable only when every parent relation between the available tables has
            // been resolved, or is a parent-child relation. A table with no parent relations is
            // always readable.
            return fParentRelations.Where(x => AvaliableTable.Contains(x.ParentTable.TableName) && AvaliableTable.Contains(x.ChildTable.TableName))
               .All(rel => rel.fResolvedOnTableRead || rel.IsParentChildRelation);
        }

        [NonSerialized]
        private string fLastPrimaryHash;

        [NonSerialized]
        private TDataRow fLastPrimaryRow;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal TDataRow FindPrimaryHash(string PrimaryHash) {
            // A one-entry cache for consecutive lookups of the same key. Only hits are cached, so
            // a missing key is looked up again each time.
            if (PrimaryHash == fLastPrimaryHash) return fLastPrimaryRow;

            // This requires a primary index. Callers reach it only when fPrimaryIndex is set.
            TDataRow Result = fPrimaryIndex.FindKey(PrimaryHash);
            if (Result != null) {
                fLastPrimaryHash = PrimaryHash;
                fLastPrimaryRow = Result;
            }

            return Result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal TDataRow FindHash(TDataIndex DataIndex, string Hash) {
            if (DataIndex == null || DataIndex.fKeyColumns.Count == 0) return null;
            return DataIndex.FindKey(Hash);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ResolveSourceColumns() {
            foreach (TDataColumn column in fColumns) {
                if (string.IsNullOrEmpty(column.fSourceColumnName)) continue;

                TDataTable SourceTable;
                // A qualified name resolves against another table and records the relation path
                // used to reach its rows. An unqualified name refers to a column of this table.
                if (Info.SplitFieldName(column.fSourceColumnName, out string TableName, out string FieldName)) {
                    SourceTable = fDataSet.fTables[TableName];
                    if (SourceTable == null)
                        throw new OlapCubeException(string.Format(OLAPRes.rsecTableNotFound, TableName));

                    column.fSourceTablePath = BuildMasterPath(SourceTable);
                }
                else
                    SourceTable = this;

                column.fSourceColumn = SourceTable.fColumns[FieldName];
                if (column.fSourceColumn == null)
                    throw new OlapCubeException(string.Format(OLAPRes.rsecFieldNotFound, SourceTable.fTableName, FieldName));

                // Date-derived columns collect one item per row in CalcColumnFields, so their list
                // must exist before reading starts.
                if (column.fBIType != TBIMembersType.ltNone && column.fBIItems == null)
                    column.fBIItems = new List<TDataColumn.TBIItem>();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void Clear() {
            if (Active) TruncateAllRows();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void ReadTable(bool Update, bool KeepFactTableData) {
            TOLAPCube Cube = fDataSet.fCube;

            bool isFactTable = TableName == Cube.fFactTable.TableName;
            bool isCalculated = HasCalculatedFields;
            bool isOnCalculateField = isCalculated && Cube.OnCalculateFieldAssigned();
            TCalculateFieldArgs CalculateFieldArgs = null;
            if (isOnCalculateField) {
                CalculateFieldArgs = new TCalculateFieldArgs();
                CalculateFieldArgs.fActiveTable = this;
                CalculateFieldArgs.fDataSet = fDataSet;
            }

            if (!Update) {
                // The primary key must exist before rows are read, so that PutRowInIndexes fills
                // it. The key comes from the parent columns of the first child relation.
                if (fChildRelations.Count > 0) SetPrimaryKey(fChildRelations[0].fParentColumns);

                if (Cube.OnDefineIndexAssigned()) {
                    TDefineIndexArgs args = new TDefineIndexArgs();
                    args.fActiveTable = this;
                    args.fDataSet = fDataSet;
                    args.fIndexes = fIndexes;
                    args.fPrimaryIndex = fPrimaryIndex;
                    Cube.FireOnDefineIndex(args);
                    // The event may add or change indexes, so the field names are rebuilt before
                    // any row is indexed.
                    fIndexes.RebuildFieldNames();
                }
            }

            // Source columns are resolved before reading because CalcColumnFields needs
            // fSourceColumn for every row.
            if (isCalculated) ResolveSourceColumns();

            int ProgressEventCounter = 0;
            int ProgressEventMax = 1;

            if (isFactTable) {
                Cube.DoBeforeReadFactTable(ref ProgressEventMax);
                if (Update && !KeepFactTableData) Clear();

                // Keeping fact data replays the stored rows through the cube first. The new rows
                // are then appended after them.
                if (Update & KeepFactTableData) {
                    First();
                    TDataRow row;
                    while ((row = ReadNext()) != null) Cube.DoOnReadFactTable(row, false);
                }
            }
            else
                Clear(); // Dimension Table

            TOnReadFactTableArgs EventArgs = null;
            if (isFactTable && Cube.OnReadFactTableAssigned()) {
                EventArgs = new TOnReadFactTableArgs();
                EventArgs.fDataSet = fDataSet;
                EventArgs.fActiveTable = this;
            }

            System.Data.IDataReader DataReader = null;
            if (fDataReader != null && !fDataReader.IsClosed)
                DataReader = Cube.OnFilterDataSource(fDataReader);
            else if (fDbCommand != null) {
                // CloseConnection makes DataReader.Close below close the connection that was
                // opened here.
                Cube.OnFilterDataSource(fDbCommand).Connection.Open();
                DataReader = fDbCommand.ExecuteReader(System.Data.CommandBehavior.CloseConnection);
            }

            int RecordCounter = 0;
            if (DataReader != null) {
                // This maps reader field positions to column ordinals by name. Fields with no
                // matching column get -1 and are skipped.
                int[] ColumnsMap = new int[DataReader.FieldCount];
                int FCount = DataReader.FieldCount;
                for (int i = 0; i < FCount; i++) {
                    string ColName = DataReader.GetName(i);
                    TDataColumn column = fColumns[ColName];
                    ColumnsMap[i] = column != null ? column.fOrdinal : -1;
                }

                // Metadata is written before any row because it sets fDataAddress, and rows are
                // appended after it.
                WriteDbMetadata();
                while (DataReader.Read()) {
                    TDataRow row = new TDataRow(this);
                    row.fRowIndex = RecordCounter++;
                    for (int i = 0; i < FCount; i++) {
                        int ColId = ColumnsMap[i];
                        // Calculated columns are never taken from the source. They are filled
                        // afterwards by CalcColumnFields or by the calculate event.
                        if (ColId >= 0 && !fColumns[ColId].fCalculated)
                            row.fdata[ColumnsMap[i]] = DataReader.IsDBNull(i) ? null : DataReader.GetValue(i);
                    }

                    // Built-in calculation runs before the user event, so the event sees the
                    // derived values.
                    if (isCalculated) CalcColumnFields(row);

                    if (isOnCalculateField) {
                        CalculateFieldArgs.fRow = row;
                        Cube.FireOnCalculateField(CalculateFieldArgs);
                    }

                    if (isFactTable) Cube.DoOnReadFactTable(row, false);

                    // The row must be written before indexing, because AddRow assigns the address
                    // that the indexes store.
                    AddRow(row);
                    PutRowInIndexes(row);
                    // The progress event fires once every ProgressEventMax rows. The count
                    // reported is the number of rows read so far.
                    if (EventArgs != null)
                        if (++ProgressEventCounter >= ProgressEventMax) {
                            EventArgs.fProcessedRecords = RecordCounter;
                            EventArgs.fCurrentRow = row;
                            Cube.FireOnReadFactTable(EventArgs);
                            ProgressEventCounter = 0;
                        }
                }

                DataReader.Close();

                // The header is written last because it holds the final row count and data
                // address.
                WriteDbHeader();

                // The memo header goes over the 512 zero bytes that WriteMemo reserved, and only
                // when a BLOB column exists.
                if (HasMemoFile) WriteMemoHeader();

                foreach (TDataIndex index in fIndexes)
                    index.Flush();

                if (fUsedInCube && RecordCounter == 0)
                    throw new OlapCubeException(string.Format(OLAPRes.rsecEmptyDataReader, fTableName));
            }
            else if (fDataCollection != null) {
                if (fUsedInCube && fDataCollection.OfType<object>().Count() < 1)
                    throw new OlapCubeException(string.Format(OLAPRes.rsecEmptyTable, fOriginalTable.TableName));

                WriteDbMetadata();

                foreach (object obj in Cube.OnFilterDataSource(fDataCollection)) {
                    TDataRow row = new TDataRow(this);
                    row.fRowIndex = RecordCounter++;
                    for (int i = 0; i < fColumns.Count; i++) {
                        // These loops stop at the first calculated column. That relies on
                        // calculated columns coming after all source columns, the same rule
                        // HasCalculatedFields depends on.
                        if (fColumns[i].fCalculated) break;
                        // Each column is read from an object property with the same name. A
                        // missing property would fail here.
                        row.fdata[i] = obj.GetType().GetProperty(fColumns[i].ColumnName).GetValue(obj, new object[] {});
                    }

                    if (isCalculated) CalcColumnFields(row);

                    if (isOnCalculateField) {
                        CalculateFieldArgs.fRow = row;
                        Cube.FireOnCalculateField(CalculateFieldArgs);
                    }

                    if (isFactTable) Cube.DoOnReadFactTable(row, false);

                    AddRow(row);
                    PutRowInIndexes(row);

                    if (EventArgs != null)
                        if (++ProgressEventCounter >= ProgressEventMax) {
                            EventArgs.fProcessedRecords = RecordCounter;
                            EventArgs.fCurrentRow = row;
                            Cube.FireOnReadFactTable(EventArgs);
                            ProgressEventCounter = 0;
                        }
                }

                WriteDbHeader();
                if (HasMemoFile) WriteMemoHeader();
                foreach (TDataIndex index in fIndexes)
                    index.Flush();
            }
            else {
                if (fUsedInCube && fOriginalTable.Rows.Count < 1)
                    throw new OlapCubeException(string.Format(OLAPRes.rsecEmptyTable, fOriginalTable.TableName));

                WriteDbMetadata();

                System.Data.DataRow r;
                var RowsCollection = Cube.OnFilterDataSource(fOriginalTable);
                for (int z = 0; z < RowsCollection.Rows.Count; z++) {
                    r = RowsCollection.Rows[z];
                    TDataRow row = new TDataRow(this);
                    row.fRowIndex = RecordCounter++;
                    for (int i = 0; i < fColumns.Count; i++) {
                        if (fColumns[i].fCalculated) break;
                        row.fdata[i] = r.IsNull(i) ? null : r[i];
                    }

                    if (isCalculated) CalcColumnFields(row);

                    if (isOnCalculateField) {
                        CalculateFieldArgs.fRow = row;
                        Cube.FireOnCalculateField(CalculateFieldArgs);
                    }

                    if (isFactTable) Cube.DoOnReadFactTable(row, false);

                    AddRow(row);
                    PutRowInIndexes(row);

                    if (EventArgs != null)
                        if (++ProgressEventCounter >= ProgressEventMax) {
                            EventArgs.fProcessedRecords = RecordCounter;
                            EventArgs.fCurrentRow = row;
                            Cube.FireOnReadFactTable(EventArgs);
                            ProgressEventCounter = 0;
                        }
                }

                WriteDbHeader();
                if (HasMemoFile) WriteMemoHeader();
                foreach (TDataIndex index in fIndexes)
                    index.Flush();
            }

            if (isFactTable && Cube.AfterReadFactTableAssigned()) {
                TAfterReadFactTableArgs evt = new TAfterReadFactTableArgs();
                evt.fDataSet = fDataSet;
                evt.fActiveTable = this;
                evt.fProcessedRecords = RecordCounter;
                Cube.FireAfterReadFactTable(evt);
            }

            // Self-relation links are looked up through the primary index, so they are set only
            // after every row is stored and indexed.
            if (fPrimaryIndex != null) CalculateSelfRelationRows();

            if (isFactTable) Cube.DoAfterReadFactTable();

            // The streams are closed once reading finishes, so later access must go through Open
            // or the lazily reopened streams.
            Close();

            // Child relations are marked resolved so that CanBeReadByActual lets dependent tables
            // read next.
            RepairTableRelations();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CalcColumnFields(TDataRow Row) {
            foreach (TDataColumn col in fColumns) {
                if (!(col.Calculated && col.fSourceColumn != null)) continue;

                TDataColumn SourceColumn = col.fSourceColumn;
                TDataRow MasterRow;
                // The source row is this row for a column of the same table. Otherwise it is the
                // master row, reached through the stored path or the direct relation.
                if (SourceColumn.fTable == this) MasterRow = Row;
                else if (col.fSourceTablePath != null) MasterRow = Row.GetMasterRow(col.fSourceTablePath);
                else MasterRow = Row.GetMasterRow(SourceColumn.fTable);

                // A missing master row or source value gives null. A date column still adds a null
                // item, keeping one item per row.
                if (MasterRow == null || MasterRow[SourceColumn] == null) {
                    Row.fdata[col.fOrdinal] = null;
                    if (col.fBIType != TBIMembersType.ltNone) col.fBIItems.Add(null);
                    continue;
                }

                if (col.fBIType != TBIMembersType.ltNone) {
                    DateTime dt = Convert.ToDateTime(MasterRow[SourceColumn]);
                    // Date columns store the member name in the row and keep the date with its
                    // numeric id in fBIItems.
                    RadarUtils.DateToMemberName(dt, col.fBIType, out double id, out string name);
                    Row.fdata[col.fOrdinal] = name;
                    col.fBIItems.Add(new TDataColumn.TBIItem(dt, id));
                    continue;
                }

                object val = MasterRow[SourceColumn];

                // Formattable values use fSourceColumnFormat with the current culture, so the text
                // depends on the machine's locale.
                if (val is IFormattable)
                    Row.fdata[col.fOrdinal] = ((IFormattable) val)
                        .ToString(col.fSourceColumnFormat, CultureInfo.CurrentCulture);
                else
                    Row.fdata[col.fOrdinal] = val.ToString();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CalculateSelfRelationRows() {
            if (fSelfRelationColumns.Count > 0) {
                First();
                TDataRow Row;
                while ((Row = ReadNext()) != null) {
                    // Looking up and setting the related row moves the shared stream, so the
                    // position is saved and restored to keep ReadNext on track.
                    long CurrentPosition = fDbStream.Position;
                    // The self-relation columns are hashed against the primary index. This assumes
                    // they line up with the primary key columns.
                    string SelfHash = Row.GenerateHash(fSelfRelationColumns);
                    TDataRow SelfRelationRow = FindPrimaryHash(SelfHash);
                    Row.SetSelfRelationRow(SelfRelationRow);
                    fDbStream.Seek(CurrentPosition, SeekOrigin.Begin);
                }

                if (fDataSet.fCube.HasChartConnection) {
                    fLevelsCount = 1;
                    First();
                    while ((Row = ReadNext()) != null) {
                        long CurrentPosition = fDbStream.Position;
                        TDataRow R = Row;
                        // Depth counts the row itself plus each ancestor. For example, a row with
                        // a parent and a grandparent counts 3. fLevelsCount keeps the deepest
                        // value.
                        int Cnt = 1;
                        while ((R = R.GetSelfRelationRow()) != null)
                            Cnt++;
                        if (Cnt > fLevelsCount) fLevelsCount = Cnt;
                        fDbStream.Seek(CurrentPosition, SeekOrigin.Begin);
                    }
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RepairTableRelations() {
            foreach (TDataRelation relation in fChildRelations)
                relation.fResolvedOnTableRead = true;
        }

        public bool Active {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return fActive;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                if (Active == value) return;

                if (value)
                    Open();
                else
                    Close();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void First() {
            // This positions the shared stream at the first row. ReadNext continues from wherever
            // the previous read stopped.
            DbReader.BaseStream.Seek(fDataAddress, SeekOrigin.Begin);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TDataRow ReadNext() {
            return ReadRow();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TDataRow GetRow(uint RowAddress) {
            return ReadRow(RowAddress);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Open() {
            if (fActive) return;
            // The row count, data address and flags come from the file header, not from serialized
            // fields.
            ReadDataAddress();
            First();
            fActive = true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Close() {
            if (fDbStream != null) {
                fDbStream.Close();
                fDbStream = null;
            }

            fDbReader = null;
            fDbWriter = null;

            if (fMemoStream != null) {
                fMemoStream.Close();
                fMemoStream = null;
            }

            fMemoReader = null;
            fMemoWriter = null;

            fActive = false;
        }

        public TDataSet DataSet {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return fDataSet;
            }
        }

        public TDataColumnCollection Columns {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return fColumns;
            }
        }

        public string TableName {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return fTableName;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                fTableName = value;
            }
        }

        public List<TDataRelation> ChildRelations {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return fChildRelations;
            }
        }

        public List<TDataRelation> ParentRelations {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return fParentRelations;
            }
        }

        public int Ordinal => fOrdinal;
        public TDataIndexCollection Indexes => fIndexes;
        public TDataIndex PrimaryIndex => fPrimaryIndex;

        public bool HasCalculatedFields {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                // This checks only the last column, relying on calculated columns always being
                // added after source columns.
                return fColumns.Count > 0 && fColumns[fColumns.Count - 1].Calculated;
            }
        }

        public bool HasPrimaryIndex {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return fPrimaryIndex != null;
            }
        }

        public System.Data.IDbCommand DbCommand {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return fDbCommand;
            }
        }

        public System.Data.IDataReader DataReader {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return fDataReader;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool FindMasterPath(TDataTable b, List<TDataRelation> result) {
            // This is a depth-first search through child relations from b. Relations are added
            // while the recursion unwinds, so the list starts with the relation whose child is
            // this table and ends at b.
            foreach (TDataRelation rel in b.fChildRelations) {
                if (rel.fChildTable == this) {
                    result.Add(rel);
                    return true;
                }
            }

            foreach (TDataRelation rel in b.fChildRelations) {
                if (FindMasterPath(rel.fChildTable, result)) {
                    result.Add(rel);
                    return true;
                }
            }

            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<TDataRelation> BuildMasterPath(TDataTable DataTable) {
            List<TDataRelation> result = new List<TDataRelation>();
            FindMasterPath(DataTable, result);
            // Null, not an empty list, means no path exists.
            return result.Count > 0 ? result : null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<TDataRelation> BuildMasterPath(string TableName) {
            TDataTable DataTable = fDataSet.fTables[TableName];
            return BuildMasterPath(DataTable);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TDataRelation FindParentRelation(TDataTable DataTable) {
            if (DataTable == null) return null;

            foreach (TDataRelation rel in fParentRelations) {
                if (rel.fParentTable == DataTable) return rel;
            }

            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TDataRelation FindParentRelation(string TableName) {
            TDataTable DataTable = fDataSet.fTables[TableName];
            if (DataTable == null) throw new OlapCubeException(string.Format(OLAPRes.rsecTableNotFound, TableName));
            return FindParentRelation(DataTable);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal List<TSortedColumnDataItem> GetSortedFieldData(int ColumnIndex, out Type ColumnType) {
            TDataColumn Column = fColumns[ColumnIndex];
            ColumnType = Column.fDataType;
            return GetSortedFieldData(Column);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal List<TSortedColumnDataItem> GetSortedFieldData(TDataColumn Column) {
            List<TSortedColumnDataItem> Result = new List<TSortedColumnDataItem>();

            First();
            TDataRow Row;
            while ((Row = ReadNext()) != null) {
                object o = Row.fdata[Column.fOrdinal];
                if (o != null) Result.Add(new TSortedColumnDataItem(o, Row.fRowIndex, Row.fRowAddress));
            }

            Result.Sort();
            return Result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private string GenerateKey(IList<object> data, List<int> KeyColumns) {
            // The key has the form ":v1:v2:". For example, values [5, "A"] give ":5:A:", and a
            // null value leaves an empty slot, as in ":5::". It must match the hashes that
            // TDataRow.GenerateHash produces for stored rows.
            StringBuilder sb = new StringBuilder(128);
            sb.Append(':');
            for (int i = 0; i < KeyColumns.Count; i++) {
                TDataColumn column = fColumns[KeyColumns[i]];
                // Values are matched by position to the index key columns, so callers pass them in
                // key-column order.
                if (data[i] == null)
                    sb.Append(':');
                else
                    sb
                       .Append(Convert.ChangeType(data[i], column.DataType))
                       .Append(':');
            }

            return sb.ToString();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TDataRow FindRow(IList<object> Values) {
            // The primary index is preferred, then the first index. A table with no indexes
            // returns null.
            if (fPrimaryIndex != null) return FindRow(fPrimaryIndex, Values);
            if (fIndexes.Count > 0) return FindRow(fIndexes[0], Values);

            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TDataRow FindRow(TDataIndex DataIndex, IList<object> Values) {
            if (DataIndex == null || DataIndex.fKeyColumns.Count == 0) return null;
            if (Values.Count < DataIndex.fKeyColumns.Count)
                throw new OlapCubeException(string.Format(OLAPRes.rsecWrongKey, TableName));

            string Hash = GenerateKey(Values, DataIndex.fKeyColumns);
            return FindHash(DataIndex, Hash);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TDataRow FindRow(string IndexName, IList<object> Values) {
            TDataIndex DataIndex = fIndexes[IndexName];
            if (DataIndex == null) throw new OlapCubeException(string.Format(OLAPRes.rsecIndexNotFound, TableName, IndexName));
            return FindRow(DataIndex, Values);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TDataRow FindRow(TDataIndex DataIndex, object Value) {
            return FindRow(DataIndex, new object[] {Value});
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TDataRow FindRow(string IndexName, object Value) {
            return FindRow(IndexName, new object[] {Value});
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TDataRow FindRow(object Value) {
            return FindRow(new object[] {Value});
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TDataRow FindRowByKeyFields(string KeyFields, IList<object> Values) {
            TDataIndex DataIndex = fIndexes.GetIndexByKeyFields(KeyFields);
            if (DataIndex == null)
                throw new OlapCubeException(string.Format(OLAPRes.rsecIndexNotFound, TableName, KeyFields));

            return FindRow(DataIndex, Values);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void IStreamedObject.WriteStream(BinaryWriter writer, object options) {
            TStreamUtils.WriteTag(writer, Tags.tgDataTable);

            // Options must be null or a boxed bool saying whether the raw .db and .ob files are
            // embedded in the stream.
            bool SaveData = options == null ? false : (bool) options;

            TStreamUtils.WriteTag(writer, Tags.tgDataTable_IncludeStreams);
            TStreamUtils.WriteBoolean(writer, SaveData);

            TStreamUtils.WriteTag(writer, Tags.tgDataTable_TableName);
            TStreamUtils.WriteString(writer, fTableName);

            if (fOriginalTable != null) {
                TStreamUtils.WriteTag(writer, Tags.tgDataTable_OriginalTable);
                TStreamUtils.WriteString(writer, fOriginalTable.TableName);
            }

            TStreamUtils.WriteStreamedObject(writer, fColumns, Tags.tgDataTable_Columns);
            TStreamUtils.WriteStreamedObject(writer, fIndexes, Tags.tgDataTable_Indexes, options);
            for (int i = 0; i < fSelfRelationColumns.Count; i++) {
                TStreamUtils.WriteTag(writer, Tags.tgDataTable_SelfRelationColumn);
                TStreamUtils.WriteInt32(writer, fSelfRelationColumns[i]);
            }

            TStreamUtils.WriteTag(writer, Tags.tgDataTable_DbStreamSize);
            // The stream size is saved so that ReadRow's bounds work on restored data before any
            // new write.
            TStreamUtils.WriteInt64(writer, fDbStreamSize);

            if (SaveData) {
                // The whole .db file is embedded, followed by the memo file only when BLOB columns
                // exist.
                TStreamUtils.WriteStream(writer, DbReadStream, Tags.tgDataTable_DbStream);
                if (HasMemoFile)
                    TStreamUtils.WriteStream(writer, MemoReadStream, Tags.tgDataTable_MemoStream);
            }

            if (fUsedInCube) {
                TStreamUtils.WriteTag(writer, Tags.tgDataTable_UsedInCube);
                TStreamUtils.WriteBoolean(writer, fUsedInCube);
            }

            if (fLevelsCount > 1) {
                TStreamUtils.WriteTag(writer, Tags.tgDataTable_LevelsCount);
                TStreamUtils.WriteInt32(writer, fLevelsCount);
            }

            TStreamUtils.WriteTag(writer, Tags.tgDataTable_EOT);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void IStreamedObject.ReadStream(BinaryReader reader, object options) {
            TStreamUtils.CheckTag(reader, Tags.tgDataTable);
            bool DataSaved = false;
            bool Exited = false;

            while (!Exited) {
                Tags tag = TStreamUtils.ReadTag(reader);
                switch (tag) {
                    case Tags.tgDataTable_TableName:
                        fTableName = TStreamUtils.ReadString(reader);
                        break;
                    case Tags.tgDataTable_OriginalTable:
                        // The original table name is read only to move past it. The bound
                        // DataTable is not restored.
                        TStreamUtils.ReadString(reader);
                        break;
                    case Tags.tgDataTable_Columns:
                        TStreamUtils.ReadStreamedObject(reader, fColumns);
                        break;
                    case Tags.tgDataTable_Indexes:
                        TStreamUtils.ReadStreamedObject(reader, fIndexes);
                        // The primary index is found again by its fixed name, because only the
                        // collection is streamed.
                        fPrimaryIndex = fIndexes[Info.rsPrimaryIndexName];
                        break;
                    case Tags.tgDataTable_SelfRelationColumn:
                        if (fSelfRelationColumns == null)
                            fSelfRelationColumns = new List<int>();

                        fSelfRelationColumns.Add(TStreamUtils.ReadInt32(reader));
                        break;
                    case Tags.tgDataTable_DbStreamSize:
                        fDbStreamSize = TStreamUtils.ReadInt64(reader);
                        break;
                    case Tags.tgDataTable_DbStream:
                    {
                        fDataSet.fWorkingDirectory.CreateDatasetDirectory();
                        FileStream Stream = GetDbWriteStream();
                        // Restored data replaces any existing file entirely.
                        Stream.SetLength(0);
                        Stream.Seek(0, SeekOrigin.Begin);
                        TStreamUtils.ReadStream(reader, Stream);
                        Stream.Flush();
                        DataSaved = true;
                        break;
                    }
                    case Tags.tgDataTable_MemoStream:
                    {
                        fDataSet.fWorkingDirectory.CreateDatasetDirectory();

                        FileStream stream = GetMemoWriteStream();
                        stream.SetLength(0);
                        stream.Seek(0, SeekOrigin.Begin);
                        TStreamUtils.ReadStream(reader, stream);
                        stream.Flush();
                        break;
                    }
                    case Tags.tgDataTable_UsedInCube:
                        fUsedInCube = TStreamUtils.ReadBoolean(reader);
                        break;
                    case Tags.tgDataTable_LevelsCount:
                        fLevelsCount = TStreamUtils.ReadInt32(reader);
                        break;
                    case Tags.tgDataTable_EOT:
                        Exited = true;
                        // The table counts as active after loading. The header is read only when
                        // data was embedded, because otherwise no file may exist.
                        fActive = true;
                        if (DataSaved) ReadDbHeader();
                        break;

                    default:
                        // Unknown tags are skipped, so reading can continue past fields this
                        // reader does not handle.
                        TStreamUtils.SkipValue(reader);
                        break;
                }
            }
        }
    }
}
