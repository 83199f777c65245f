using System;
using System.IO;
using System.Text;
using System.Collections.Generic;

#if CYRITIA_WEB
namespace SydeMex.CyriTia.Web
#else
namespace SydeMex.WinForms.Desktop
#endif
{
    #region TDataRow

    /// <summary>
    /// Особенности реализации:
    /// 1) удаление строки не обрабатывается
    /// </summary>
    public class TDataRow
    {
        internal TDataColumnCollection fColumns;
        internal TDataTable fTable;
        /// <summary>
        /// This is the row address of the parent row in the table's own self-relation. It is stored
        /// 4 bytes past fRowAddress in the data file.
        /// </summary>
        internal uint fSelfRelationRowAddress;
        /// <summary>
        /// These flags are stored as a ushort at fRowAddress: fIgnore sets bit 2 and fNonLeafRow
        /// sets bit 4.
        /// </summary>
        internal bool fNonLeafRow, fIgnore;

        /// <summary>
        /// данные строки
        /// </summary>
        internal Object[] fdata;

        /// <summary>
        /// номер строки в таблице 
        /// </summary>
        internal Int32 fRowIndex = -1;

        /// <summary>
        /// адрес в *.DATA файле
        /// </summary>
        internal uint fRowAddress;

        /// <summary>
        /// словарь предков для ускорения получения значения
        /// </summary>
        private Dictionary<TDataRelation, TDataRow> __parentRowCache = new Dictionary<TDataRelation, TDataRow>();

        /// <summary>
        /// словарь для кэширования значений
        /// </summary>
        private readonly Dictionary<List<TDataRelation>, TDataRow> __masterRowCache = new Dictionary<List<TDataRelation>, TDataRow>();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal String GenerateHash(List<Int32> KeyColumns)
        {
            // Each value is followed by a ':' and the key starts with one. For example, values 5
            // and "A" give ":5:A:". Values that themselves contain ':' can clash with other keys.
            var sb = new StringBuilder(128);
            sb.Append(':');
            foreach (var keyIndex in KeyColumns)
            {
                sb.Append(fdata[keyIndex]).Append(':');
            }
            return sb.ToString();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            return String.Format("{0}, {1}", fTable.fTableName, fRowIndex);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal string GenerateHash(List<TDataColumn> KeyColumns)
        {
            var sb = new StringBuilder(128);
            sb.Append(':');
            foreach (var keyCol in KeyColumns)
            {
                // The hash is taken in the order of KeyColumns, so the parent and child column
                // lists must line up position by position.
                sb.Append(fdata[keyCol.fOrdinal]).Append(':');
            }

            return sb.ToString();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void SetSelfRelationRow(TDataRow ParentRow)
        {
            if (ParentRow != null)
            {
                // The parent is marked as non-leaf and saved first, then this row's link is
                // written. Both writes go straight to the data file at the rows' addresses.
                fSelfRelationRowAddress = ParentRow.fRowAddress;
                ParentRow.fNonLeafRow = true;
                ParentRow.WriteFlags();
                WriteSelfRelationRowAddress();
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void WriteSelfRelationRowAddress()
        {
            var writer = fTable.DbWriter;

            // Offset 4 comes right after the 2-byte flags. Bytes 2 and 3 are not touched here.
            writer.BaseStream.Seek(fRowAddress + 4u, SeekOrigin.Begin);
            writer.Write(this.fSelfRelationRowAddress);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void WriteFlags()
        {
            var writer = fTable.DbWriter;

            writer.BaseStream.Seek(fRowAddress, SeekOrigin.Begin);
            // Any other flag bits already stored at this address are overwritten with zero.
            ushort flags = 0;
            if (fIgnore)
            {
                flags |= 2;
            }

            if (fNonLeafRow)
            {
                flags |= 4;
            }

            writer.Write(flags);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TDataRow GetSelfRelationRow()
        {
            // This reads the row again from disk on every call, so a new object is returned each
            // time.
            return this.fTable.ReadRow(this.fSelfRelationRowAddress);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TDataRow(TDataTable table)
        {
            fTable = table;
            fColumns = table.fColumns;
            fdata = new Object[fColumns.Count];
        }

        public TDataColumnCollection Columns
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return fColumns; }
        }

        public TDataTable Table
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return fTable; }
        }

        /// <summary>
        /// номер строки в таблице 
        /// </summary>
        public Int32 RowIndex
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return fRowIndex; }
        }

        public bool NonLeafRow
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return fNonLeafRow; }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TDataRow GetParentRow(TDataRelation aDataRelation)
        {
            if (aDataRelation == null || !aDataRelation.IsValid)
            {
                return null;
            }

            TDataRow parentRow;
            if (!__parentRowCache.TryGetValue(aDataRelation, out parentRow))
            {
                // The child row's values in the relation's child columns form the key of the
                // parent's primary index.
                var parentKey = GenerateHash(aDataRelation.fChildColumns);
                parentRow = aDataRelation.fParentTable.FindPrimaryHash(parentKey);
                __parentRowCache.Add(aDataRelation, parentRow);
            }
            return parentRow;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TDataRow GetParentRow(TDataTable DataTable)
        {
            return GetParentRow(fTable.FindParentRelation(DataTable));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TDataRow GetParentRow(String TableName)
        {
            return GetParentRow(fTable.FindParentRelation(TableName));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TDataRow GetParentRow()
        {
            // Only the first parent relation is used. A table with no parent relations gives null.
            return fTable.fParentRelations.Count > 0 ? GetParentRow(fTable.fParentRelations[0]) : null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TDataRow GetMasterRow(TDataTable DataTable)
        {
            if (DataTable == null)
            {
                return null;
            }

            var path = fTable.BuildMasterPath(DataTable);
            if (path == null)
            {
                return null;
            }

            var row = this;
            // Each step goes one relation up. The walk stops early and returns null when a link is
            // missing.
            for (var i = 0; i < path.Count; i++)
            {
                row = row.GetParentRow(path[i]);
                if (row == null)
                {
                    break;
                }
            }

            return row;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TDataRow GetMasterRow(String TableName)
        {
            // An unknown table name is passed on as whatever the tables indexer returns; a null
            // table gives null.
            return GetMasterRow(fTable.fDataSet.fTables[TableName]);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TDataRow GetMasterRow(List<TDataRelation> MasterTablePath)
        {
            return GetMasterRow_Inner2(MasterTablePath);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TDataRow GetMasterRow_Inner1(List<TDataRelation> MasterTablePath)
        {
            // A null or empty path gives null, not this row.
            if (MasterTablePath == null || MasterTablePath.Count == 0)
                return null;

            var childRow = this;
            for (var i = 0; i < MasterTablePath.Count; i++)
            {
                childRow = childRow.GetParentRow(MasterTablePath[i]);
                if (childRow == null)
                {
                    break;
                }
            }

            return childRow;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TDataRow GetMasterRow_Inner2(List<TDataRelation> MasterTablePath)
        {
            TDataRow ret = null;
            if (!__masterRowCache.TryGetValue(MasterTablePath, out ret))
            {
                ret = GetMasterRow_Inner1(MasterTablePath);
                // A null path key makes the dictionary throw here, so callers must pass a real
                // list.
                __masterRowCache.Add(MasterTablePath, ret);
            }

            return ret;
        }


        public object this[int ColumnIndex]
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return fdata[ColumnIndex]; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { fdata[ColumnIndex] = value; }
        }

        public object this[TDataColumn DataColumn]
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return fdata[DataColumn.fOrdinal];
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                fdata[DataColumn.fOrdinal] = value;
            }
        }

        public Object this[String ColumnName]
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                var column = fColumns[ColumnName];
                if (column == null)
                    throw new OlapCubeException(String.Format(OLAPRes.rsecFieldNotFound, fTable.TableName, ColumnName));

                return fdata[column.fOrdinal];
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                var column = fColumns[ColumnName];
                if (column == null)
                    throw new OlapCubeException(String.Format(OLAPRes.rsecFieldNotFound, fTable.TableName, ColumnName));

                // A calculated field's handler may give another type than its column's (a Single
                // quotient for a Double field); the row keeps the column's type, as a DataRow does.
                if (value is IConvertible && !(value is DBNull) && value.GetType() != column.fDataType && column.fDataType != null)
                    value = Convert.ChangeType(value, column.fDataType, System.Globalization.CultureInfo.InvariantCulture);
                fdata[column.fOrdinal] = value;
            }
        }
    }

    #endregion TDataRow
}
