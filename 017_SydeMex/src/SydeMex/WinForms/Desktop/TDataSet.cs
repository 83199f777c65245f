using System;
using System.IO;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
#if CYRITIA_WEB
using SydeMex.CyriTia.Common;
#else
using SydeMex.Common;
#endif
using System.Data.Objects;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Runtime.CompilerServices;

#if CYRITIA_WEB
namespace SydeMex.CyriTia.Web
#else
namespace SydeMex.WinForms.Desktop
#endif
{
    /// <summary>
    /// Represents cube data - tables and relations
    /// </summary>
    [Serializable]
    public class TDataSet : IStreamedObject
    {
        private TDataRelationCollection fRelations;
        internal TDataTableCollection fTables;
        [NonSerialized]
        internal TOLAPCube fCube;
        internal TWorkingDirectory fWorkingDirectory = new TWorkingDirectory();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TDataSet(TOLAPCube Cube)
        {
            fCube = Cube;
            fRelations = new TDataRelationCollection(this);
            fTables = new TDataTableCollection(this);
        }
        /// <summary>
        /// TDataSet Relations.
        /// </summary>
        public TDataRelationCollection Relations { [MethodImpl(MethodImplOptions.NoInlining)] get { return fRelations; } }
        /// <summary>
        /// TDataSet Tables.
        /// </summary>
        public TDataTableCollection Tables { [MethodImpl(MethodImplOptions.NoInlining)] get { return fTables; } }
        /// <summary>
        /// Clears TDataSet and all TDataTables in dataset.
        /// </summary>
        /// <param name="save_metadata">If TRUE, tables metadata will be saved on clear operation. Overwise, data tables and data relations will be deleted entirely.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Clear(bool save_metadata)
        {
            // Keeps the table and column definitions and drops only the rows. Indexes are reset
            // before the files are closed.
            if (save_metadata)
            {
                fTables.TruncateAllRows();

                ResetIndexes();

                CloseFiles();
                return;
            }

            // Files are closed while the tables still exist; after fTables.Clear() they could no
            // longer be reached.
            CloseFiles();

            fRelations.Clear();
            fTables.Clear();
        }
        /// <summary>
        /// Resets all table indexes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void ResetIndexes()
        {
            foreach (TDataTable table in fTables)
                table.ResetIndexes();
        }
        /// <summary>
        /// Closes work and index files.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CloseFiles()
        {
            foreach (TDataTable table in fTables)
            {
                foreach (TDataIndex index in table.Indexes)
                    index.CloseFiles();
                table.Close();
            }
        }
        /// <summary>
        /// Adds data table to data set
        /// </summary>
        /// <returns>New or Existing TDataTable</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal TDataTable AddDataTable(GenericDataTable OriginalTable)
        {
            if (OriginalTable == null)
                return null;
            if (OriginalTable.Source is DataTable)
                return AddDataTable((DataTable)OriginalTable.Source);
            if (OriginalTable.Source is TDataTable)
                return AddDataTable((TDataTable)OriginalTable.Source);
            if (OriginalTable.Source is MetaTable)
            {
                MetaTable tableMap = (MetaTable)OriginalTable.Source;
                return AddDataTable((System.Data.Linq.DataContext)fCube.fDataSource.DataSource, tableMap);
            }
            if (OriginalTable.Source is System.Data.Metadata.Edm.EntityType)
            {
                System.Data.Metadata.Edm.EntityType tableMap = (System.Data.Metadata.Edm.EntityType)OriginalTable.Source;
                return AddDataTable((ObjectContext)fCube.fDataSource.DataSource, tableMap);
            }
            throw new NotSupportedException();
        }
        /// <summary>
        /// Adds data table to data set
        /// </summary>
        /// <returns>New or Existing TDataTable</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TDataTable AddDataTable(DataTable OriginalTable)
        {
            if (OriginalTable == null)
                return null;
            // The lookup is by table name, so a second source with the same name binds to the
            // existing table and does not read its metadata again.
            TDataTable table = fTables[OriginalTable.TableName];
            
            if (table == null)
            {
                table = fTables.Add(OriginalTable.TableName);
                table.ReadTableMetadata(OriginalTable);
            }
            else
                table.BindTable(OriginalTable);

            return table;
        }
        /// <summary>
        /// Adds data table to data set
        /// </summary>
        /// <returns>New or Existing TDataTable</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TDataTable AddDataTable(TDataTable OriginalTable)
        {
            if (OriginalTable == null)
                return null;
            TDataTable table = fTables[OriginalTable.TableName];
            if (table == null)
            {
                table = fTables.Add(OriginalTable.TableName);
                table.ReadTableMetadata(OriginalTable);
            }
            else
                table.BindTable(OriginalTable);
            return table;
        }
        /// <summary>
        /// Adds data table to data set
        /// </summary>
        /// <returns>New or Existing TDataTable</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal TDataTable AddDataTable(string TableName)
        {
            TDataTable table = fTables[TableName];
            if (table == null)
                table = fTables.Add(TableName);
            return table;
        }
        /// <summary>
        /// Adds data table to data set
        /// </summary>
        /// <returns>New TDataTable</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TDataTable AddDataTable(DataTable OriginalTable, IDbCommand DbCommand)
        {
            if ((OriginalTable == null) || (DbCommand == null))
                return null;
            TDataTable table = AddDataTable(OriginalTable);
            // Only one source is active at a time: setting a command clears the reader, and each
            // other overload clears the sources it does not use.
            table.fDbCommand = DbCommand;
            table.fDataReader = null;
            return table;
        }
        /// <summary>
        /// Adds data table to data set
        /// </summary>
        /// <returns>New or Existing TDataTable</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TDataTable AddDataTable(DataContext dataContext, MetaTable tableMap)
        {
            DataTable OriginalTable = new DataTable(tableMap.TableName);
            // Association members are skipped; only plain mapped fields become columns.
            foreach (MetaDataMember column in tableMap.RowType.DataMembers)
                if (!column.IsAssociation)
                {
                    Type argsType = column.Type;
                    // Nullable<T> is unwrapped because DataColumn does not accept nullable types;
                    // null is allowed through AllowDBNull instead.
                    if (argsType.Name.StartsWith("Nullable"))
                        argsType = argsType.GetGenericArguments()[0];
                    DataColumn col = new DataColumn(column.MappedName, argsType);
                    col.AllowDBNull = column.CanBeNull;
                    OriginalTable.Columns.Add(col);
                }
            TDataTable table = AddDataTable(OriginalTable);
            table.fDbCommand = null;
            table.fDataReader = null;
            table.fDataCollection = dataContext.GetTable(tableMap.RowType.Type);
            return table;
        }
        /// <summary>
        /// Adds data table to data set
        /// </summary>
        /// <returns>New or Existing TDataTable</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TDataTable AddDataTable(ObjectContext dataContext, System.Data.Metadata.Edm.EntityType tableMap)
        {
            DataTable OriginalTable = new DataTable(tableMap.Name);
            foreach (System.Data.Metadata.Edm.EdmProperty column in tableMap.Properties)
            {
                System.Data.Metadata.Edm.PrimitiveType primType = column.TypeUsage.EdmType as System.Data.Metadata.Edm.PrimitiveType;
                // Only primitive properties become columns; complex and navigation properties are
                // skipped.
                if (primType != null)
                {
                    DataColumn col = new DataColumn(column.Name, primType.ClrEquivalentType);
                    col.AllowDBNull = column.Nullable;
                    OriginalTable.Columns.Add(col);
                }
            }
            TDataTable table = AddDataTable(OriginalTable);
            table.fDbCommand = null;
            table.fDataReader = null;
            // The entity set is taken by reflection from a context property with the same name as
            // the entity type; if no such property exists, this throws.
            table.fDataCollection = (System.Collections.IEnumerable)dataContext.GetType().GetProperty(tableMap.Name).GetValue(dataContext, new object[0]);
            return table;
        }
        /// <summary>
        /// Adds data table to data set
        /// </summary>
        /// <returns>New TDataTable</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TDataTable AddDataTable(DataTable OriginalTable, System.Collections.IEnumerable DbCollection)
        {
            if ((OriginalTable == null) || (DbCollection == null))
                return null;
            TDataTable table = AddDataTable(OriginalTable);
            table.fDbCommand = null;
            table.fDataReader = null;
            table.fDataCollection = DbCollection;
            return table;
        }
        /// <summary>
        /// Adds data table to data set
        /// </summary>
        /// <returns>New TDataTable</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TDataTable AddDataTable(DataTable OriginalTable, IDataReader DataReader)
        {
            if ((OriginalTable == null) || (DataReader == null))
                return null;
            TDataTable table = AddDataTable(OriginalTable);
            table.fDataReader = DataReader;
            table.fDbCommand = null;
            return table;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void ReadDatabaseStructure(GenericDataSet Database)
        {
            // A missing or empty table list clears everything, metadata included.
            if ((Database == null) || (Database.Tables == null) || (Database.Tables.Count == 0))
            {
                Clear(false);

                return;
            }
            foreach (GenericDataTable table in Database.Tables)
            {
                AddDataTable(table);
            }
            foreach(GenericDataRelation drel in Database.Relations)
            {
                // Relations that already exist are skipped, so reading the same structure again
                // adds no duplicates.
                if (fRelations.CheckIfRelationExists(drel) != null)
                    continue;
                List<TDataColumn> parentcol = new List<TDataColumn>();
                TDataTable pt = fTables[drel.ParentTable.TableName];
                if (pt != null)
                    foreach (GenericDataColumn clm in drel.ParentColumns)
                    {
                        TDataColumn tclm = pt.fColumns[clm.ColumnName];
                        if (tclm != null)
                            parentcol.Add(tclm);
                    }
                List<TDataColumn> childcol = new List<TDataColumn>();
                TDataTable ct = fTables[drel.ChildTable.TableName];
                if (ct != null)
                    foreach (GenericDataColumn clm in drel.ChildColumns)
                    {
                        TDataColumn tclm = ct.fColumns[clm.ColumnName];
                        if (tclm != null)
                            childcol.Add(tclm);
                    }
                // A relation is added only when at least one column on each side was matched;
                // columns that are not found are simply left out.
                if ((parentcol.Count > 0) && (childcol.Count > 0))
                {
                    fRelations.Add(parentcol, childcol);
                }
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void PrepareWorkingDirectory()
        {
            fWorkingDirectory.PrepareDatasetDirectory();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void ReadDatabase(GenericDataSet Database)
        {
            Database.InitGenericDataSet();
            PrepareWorkingDirectory();

            ReadDatabaseStructure(Database);

            // Hierarchy and measure tables must be set up after the structure is read and before
            // the used-table list is built, because that list is computed from them.
            fCube.DefineHierarchyMeasureTables();
            fCube.CheckHierarchyTables();

            IEnumerable<string> used = GetUsedTableNames();
            List<TDataTable> tablesLeft = new List<TDataTable>();
            
            tablesLeft.AddRange(fTables);

            // Reset so that relations can be marked as resolved again while the tables are read in
            // this pass.
            foreach (TDataRelation rel in fRelations)
                rel.fResolvedOnTableRead = false;

            // Each pass removes exactly one table, either one that is unused or one that can now
            // be read, and then starts over. If a pass removes nothing, the remaining tables depend
            // on each other, and the first of them other than the fact table is read anyway.
            while (tablesLeft.Count > 0)
            {
                int countBeforePass = tablesLeft.Count;
                for (int b = 0; b < tablesLeft.Count; b++ )
                {
                    TDataTable table = tablesLeft[b];
                    if (!used.Contains(table.TableName))
                    {
                        tablesLeft.RemoveAt(b);
                        break;
                    }

                    // A table is read only once the tables it depends on have been read, which
                    // gives dependency order.
                    if (!table.CanBeReadByActual(used)) continue;

                    table.ReadTable(false, false);
                    tablesLeft.RemoveAt(b);
                    break;
                }
                if (tablesLeft.Count == countBeforePass)
                {
                    TDataTable table = tablesLeft.Find(t => t != fCube.fFactTable) ?? tablesLeft[0];
                    table.ReadTable(false, false);
                    tablesLeft.Remove(table);
                }
            }

            if (fCube.AfterReadDatabaseAssigned())
            {
                TAfterReadDatabaseArgs args = new TAfterReadDatabaseArgs();
                args.fDataSet = this;
                fCube.FireAfterReadDatabase(args);
                args = null;
            }
            // Runs after the AfterReadDatabase handlers, so they still see the source in its state
            // after the read.
            Database.FinalizeAfterRead();
        }
        /// <summary>
        /// Finds column in the dataset.
        /// </summary>
        /// <param name="DataTable">Table.</param>
        /// <param name="ColumnName">Column name</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TDataColumn FindDataColumn(TDataTable DataTable, string ColumnName)
        {
            if (DataTable == null)
                return null;
            return DataTable.fColumns[ColumnName];
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TDataColumn FindDataColumn(string TableName, string ColumnName)
        {
            TDataTable tbl = fTables[TableName];
            if (tbl == null)
                return null;
            return tbl.fColumns[ColumnName];
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TDataColumn FindDataColumn(string FullColumnName)
        {
            string TName, CName;
            // The full name must split into a table part and a column part; a name that cannot be
            // split gives null.
            if (!Info.SplitFieldName(FullColumnName, out TName, out CName))
                return null;
            TDataTable tbl = fTables[TName];
            if (tbl == null) return null;
            return tbl.fColumns[CName];
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal String[] GetUsedTableNames()
        {
            // Built again on every call from the current cube and relations; nothing is cached.
            return new UsedColumns(this).Tables;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal String[] GetUsedColumnNames(string tableName)
        {
            return new UsedColumns(this).GetColumns(tableName);
        }

        #region IStreamedObject Members

        [MethodImpl(MethodImplOptions.NoInlining)]
        void IStreamedObject.WriteStream(BinaryWriter writer, object options)
        {
            if (options != null)
            {
                bool fileOptions = (bool)options;
            }
            // Tables are written before relations, between a start tag and an end tag; only the
            // table collection receives the options.
            TStreamUtils.WriteTag(writer, Tags.tgDataSet);

            TStreamUtils.WriteStreamedObject(writer, fTables, Tags.tgDataSet_Tables, options);
            TStreamUtils.WriteStreamedObject(writer, fRelations, Tags.tgDataSet_Relations);

            TStreamUtils.WriteTag(writer, Tags.tgDataSet_EOT);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        void IStreamedObject.ReadStream(BinaryReader reader, object options)
        {
            if (options != null)
            {
                bool fileOptions = (bool)options;
            }
            TStreamUtils.CheckTag(reader, Tags.tgDataSet);

            // Open work files are closed before the collections are refilled from the stream.
            CloseFiles();

            bool Finish = false;
            while (!Finish)
            {
                switch (TStreamUtils.ReadTag(reader))
                {
                    case Tags.tgDataSet_Tables:
                        if (fTables == null)
                            fTables = new TDataTableCollection(this);
                        TStreamUtils.ReadStreamedObject(reader, fTables);
                        break;
                    case Tags.tgDataSet_Relations:
                        if (fRelations == null)
                            fRelations = new TDataRelationCollection(this);
                        TStreamUtils.ReadStreamedObject(reader, fRelations);
                        break;
                    case Tags.tgDataSet_EOT:
                        Finish = true;
                        break;
                    // Unknown tags are skipped so that streams containing extra sections can still
                    // be read.
                    default:
                        TStreamUtils.SkipValue(reader);
                        break;
                }
            }
        }

        #endregion

        /// <summary>
        /// Sorted index of the tables and columns the cube uses. tables is sorted by name;
        /// columnTables and columns are parallel arrays sorted by (table index, column name), so
        /// each column entry points into tables by position. Any change to tables must renumber
        /// columnTables.
        /// </summary>
        internal struct UsedColumns
        {
            private string[] tables;
            private int[] columnTables;
            private string[] columns;
            private bool isOk;

            internal static readonly string[] EmptyStrings;
            internal static readonly int[] EmptyInts;

            [MethodImpl(MethodImplOptions.NoInlining)]
            static UsedColumns()
            {
                EmptyStrings = new string[0];
                EmptyInts = new int[0];
            }

            #region Constructors

            [MethodImpl(MethodImplOptions.NoInlining)]
            public UsedColumns(TDataSet dataSet)
            {
                // Starts from an all-default value so that, with no data set or cube, every array
                // stays null and isOk stays false; the properties then report empty arrays.
                this = new UsedColumns();
                if ((dataSet != null) && (dataSet.fCube != null))
                {
                    List<string> tableList = new List<string>();
                    List<int> columnTableList = new List<int>();
                    List<string> columnList = new List<string>();
                    string startTableName = String.Empty;
                    isOk = true;

                    // Measures run before dimensions because both may set startTableName, and
                    // whichever sets it first wins. The && isOk keeps one failed step from being
                    // hidden by a later one that succeeds.
                    isOk = AddMeasureTablesAndColumns(dataSet.fCube, tableList, columnTableList, columnList, ref startTableName) && isOk;
                    isOk = AddDimensionTablesAndColumns(dataSet.fCube, tableList, columnTableList, columnList, ref startTableName) && isOk;

                    // Relations already in the data set take priority; the data source's relations
                    // are used only when the data set has none.
                    if (dataSet.Relations.Count > 0)
                        isOk = AddTablesAndColumns(dataSet.Relations, tableList, columnTableList, columnList, startTableName) && isOk;
                    else if ((dataSet.fCube.fDataSource != null) && (dataSet.fCube.fDataSource.Relations != null) && (dataSet.fCube.fDataSource.Relations.Count > 0))
                        isOk = AddTablesAndColumns(dataSet.fCube.fDataSource.Relations, tableList, columnTableList, columnList, startTableName) && isOk;

                    // Empty results share the static empty arrays rather than allocating new ones.
                    if (tableList.Count > 0) tables = tableList.ToArray();
                    else tables = EmptyStrings;
                    if (columnTableList.Count > 0) columnTables = columnTableList.ToArray();
                    else columnTables = EmptyInts;
                    if (columnList.Count > 0) columns = columnList.ToArray();
                    else columns = EmptyStrings;
                }
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public UsedColumns(TOLAPCube cube, System.Data.DataRelationCollection relations)
            {
                this = new UsedColumns();
                if (cube != null)
                {
                    List<string> tableList = new List<string>();
                    List<int> columnTableList = new List<int>();
                    List<string> columnList = new List<string>();
                    string startTableName = String.Empty;
                    isOk = true;

                    isOk = AddMeasureTablesAndColumns(cube, tableList, columnTableList, columnList, ref startTableName) && isOk;
                    isOk = AddDimensionTablesAndColumns(cube, tableList, columnTableList, columnList, ref startTableName) && isOk;

                    if (relations != null)
                        isOk = AddTablesAndColumns(relations, tableList, columnTableList, columnList, startTableName) && isOk;

                    if (tableList.Count > 0) tables = tableList.ToArray();
                    else tables = EmptyStrings;
                    if (columnTableList.Count > 0) columnTables = columnTableList.ToArray();
                    else columnTables = EmptyInts;
                    if (columnList.Count > 0) columns = columnList.ToArray();
                    else columns = EmptyStrings;
                }
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public UsedColumns(TOLAPCube cube, IList<GenericDataRelation> relations)
            {
                this = new UsedColumns();
                if (cube != null)
                {
                    List<string> tableList = new List<string>();
                    List<int> columnTableList = new List<int>();
                    List<string> columnList = new List<string>();
                    string startTableName = String.Empty;
                    isOk = true;

                    isOk = AddMeasureTablesAndColumns(cube, tableList, columnTableList, columnList, ref startTableName) && isOk;
                    isOk = AddDimensionTablesAndColumns(cube, tableList, columnTableList, columnList, ref startTableName) && isOk;

                    if (relations != null)
                        isOk = AddTablesAndColumns(relations, tableList, columnTableList, columnList, startTableName) && isOk;

                    if (tableList.Count > 0) tables = tableList.ToArray();
                    else tables = EmptyStrings;
                    if (columnTableList.Count > 0) columnTables = columnTableList.ToArray();
                    else columnTables = EmptyInts;
                    if (columnList.Count > 0) columns = columnList.ToArray();
                    else columns = EmptyStrings;
                }
            }

            #endregion Constructors

            #region ReadOnly Properties
            public String[] Tables 
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get 
                { 
                    return tables ?? EmptyStrings; 
                } 
            }
            public Int32[] ColumnTables 
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get 
                { 
                    return columnTables ?? EmptyInts; 
                } 
            }
            public String[] Columns 
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get 
                { 
                    return columns ?? EmptyStrings; 
                } 
            }
            public bool IsOK 
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get 
                { 
                    return isOk; 
                } 
                [MethodImpl(MethodImplOptions.NoInlining)]
                internal set 
                {
                    isOk = value; 
                }
            }
            #endregion ReadOnly Properties

            #region Public Methods
            [MethodImpl(MethodImplOptions.NoInlining)]
            public String[] GetColumns(string tableName)
            {
                // Any empty part of the index means no table can have columns, so an empty array
                // is returned rather than null.
                if ((tables == null) || (tables.Length == 0) || (columnTables == null) || (columnTables.Length == 0) || (columns == null) || (columns.Length == 0))
                    return EmptyStrings;

                int table = TableIndexOf(tables, tableName);
                if (table < 0)
                    return EmptyStrings;

                int start = 0;
                int stop = columnTables.Length - 1;

                while (start <= stop)
                {
                    int middle = (start + stop) >> 1;
                    // columnTables is kept sorted ascending, so all columns of one table form a
                    // contiguous run; a binary search lands anywhere inside that run and the scans
                    // below widen it to its edges.
                    int compareResult = columnTables[middle] - table;
                    if (compareResult == 0)
                    {
                        // Start
                        int a = middle;
                        while ((a - 4 >= start) && (columnTables[a - 4] == table)) a -= 4;
                        while ((a - 1 >= start) && (columnTables[a - 1] == table)) a--;

                        // Stop
                        int b = middle;
                        while ((b + 4 <= stop) && (columnTables[b + 4] == table)) b += 4;
                        while ((b + 1 <= stop) && (columnTables[b + 1] == table)) b++;
                        // b becomes exclusive so that b - a is the run length; for a run 3..12 the
                        // result holds 10 names copied from columns[3..12].
                        b++;

                        if (a >= b)
                        {
                            return EmptyStrings;
                        }

                        string[] result = new string[b - a];
                        Array.Copy(columns, a, result, 0, b - a);

                        return result;
                    }
                    else
                        if (compareResult < 0)
                    {
                        start = middle + 1;
                    }
                    else
                    {
                        stop = middle - 1;
                    }
                }
                return EmptyStrings;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public int TableIndexOf(string name)
            {
                return TableIndexOf(tables, name);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public int ColumnIndexOf(string table, string column)
            {
                return ColumnIndexOf(tables, columnTables, columns, table, column);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal int ColumnIndexOf(int table, string column)
            {
                return ColumnIndexOf(tables, columnTables, columns, table, column);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal int TableAdd(string name)
            {
                List<string> tablesList = (((tables == null) || (tables.Length == 0)) ? new List<string>() : new List<string>(tables));
                List<int> columnsTablesList = (((columnTables == null) || (columnTables.Length == 0)) ? new List<int>() : new List<int>(columnTables));

                int index = TableAdd(tablesList, columnsTablesList, name);

                if (tablesList.Count > 0) tables = tablesList.ToArray();
                else tables = EmptyStrings;
                if (columnsTablesList.Count > 0) columnTables = columnsTablesList.ToArray();
                else columnTables = EmptyInts;

                return index;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal int ColumnAdd(string table, string column)
            {
                List<string> tablesList = (((tables == null) || (tables.Length == 0)) ? new List<string>() : new List<string>(tables));
                List<int> columnsTablesList = (((columnTables == null) || (columnTables.Length == 0)) ? new List<int>() : new List<int>(columnTables));
                List<string> columnsList = (((columns == null) || (columns.Length == 0)) ? new List<string>() : new List<string>(columns));

                int index = ColumnAdd(tablesList, columnsTablesList, columnsList, table, column);

                if (tablesList.Count > 0) tables = tablesList.ToArray();
                else tables = EmptyStrings;
                if (columnsTablesList.Count > 0) columnTables = columnsTablesList.ToArray();
                else columnTables = EmptyInts;
                if (columnsList.Count > 0) columns = columnsList.ToArray();
                else columns = EmptyStrings;

                return index;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            private int ColumnAdd(int table, string column)
            {
                List<string> tablesList = (((tables == null) || (tables.Length == 0)) ? new List<string>() : new List<string>(tables));
                List<int> columnsTablesList = (((columnTables == null) || (columnTables.Length == 0)) ? new List<int>() : new List<int>(columnTables));
                List<string> columnsList = (((columns == null) || (columns.Length == 0)) ? new List<string>() : new List<string>(columns));

                int index = ColumnAdd(tablesList, columnsTablesList, columnsList, table, column);

                if (tablesList.Count > 0) tables = tablesList.ToArray();
                else tables = EmptyStrings;
                if (columnsTablesList.Count > 0) columnTables = columnsTablesList.ToArray();
                else columnTables = EmptyInts;
                if (columnsList.Count > 0) columns = columnsList.ToArray();
                else columns = EmptyStrings;

                return index;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal void Clear()
            {
                tables = null;
                columnTables = null;
                columns = null;
            }
            #endregion Public Methods

            #region Static Methods
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static Int32 TableIndexOf(IList<string> tables, string name)
            {
                if ((tables != null) && (tables.Count > 0))
                {
                    int index;

                    // Int32.MaxValue as stop means the whole list; TableFind clamps it to the last
                    // index.
                    if (TableFind(tables, 0, Int32.MaxValue, name ?? String.Empty, out index))
                        return index;
                }
                return -1;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static Int32 ColumnIndexOf(IList<string> tables, IList<int> columnTables, IList<string> columns, string table, string column)
            {
                if ((tables != null) && (tables.Count > 0) && (columnTables != null) && (columnTables.Count > 0) && (columns != null) && (columns.Count > 0))
                {
                    int tableIndex;

                    if (TableFind(tables, 0, Int32.MaxValue, table ?? String.Empty, out tableIndex))
                    {
                        int columnIndex;

                        if (ColumnFind(columnTables, columns, 0, Int32.MaxValue, tableIndex, column ?? String.Empty, out columnIndex))
                            return columnIndex;
                    }
                }
                return -1;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static Int32 ColumnIndexOf(IList<string> tables, IList<int> columnTables, IList<string> columns, int table, string column)
            {
                if ((tables != null) && (tables.Count > 0) && (columnTables != null) && (columnTables.Count > 0) && (columns != null) && (columns.Count > 0))
                {
                    int columnIndex;

                    if (ColumnFind(columnTables, columns, 0, Int32.MaxValue, table, column ?? String.Empty, out columnIndex))
                        return columnIndex;
                }
                return -1;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static int TableAdd(IList<string> tables, IList<int> columnTables, string name)
            {
                if (tables == null)
                    return -1;

                int index;

                if (!TableFind(tables, 0, Int32.MaxValue, name ?? String.Empty, out index))
                {
                    if ((columnTables != null) && (columnTables.Count > 0))
                    {
                        // Inserting a table at index shifts every later table up by one, so each
                        // stored table index that is at or above it is increased. Walking from the
                        // end stops at the first smaller value because columnTables is sorted.
                        // Example: inserting at 1 into tables [A,C] turns columnTables [0,1,1]
                        // into [0,2,2].
                        for (int a = columnTables.Count - 1; (a >= 0) && (columnTables[a] >= index); a--)
                        {
                            columnTables[a]++;
                        }
                    }
                    // Null is stored as an empty string, matching the value used for the search,
                    // so a later lookup of null finds it.
                    tables.Insert(index, name ?? String.Empty);
                }
                return index;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static int ColumnAdd(IList<string> tables, IList<int> columnTables, IList<string> columns, string table, string column)
            {
                if ((tables == null) || (columnTables == null) || (columns == null))
                    return -1;

                int tableIndex;

                if (!TableFind(tables, 0, Int32.MaxValue, table ?? String.Empty, out tableIndex))
                {
                    if ((columnTables != null) && (columnTables.Count > 0))
                    {
                        // Same index shift as TableAdd: the table must be inserted, and the stored
                        // indexes fixed, before tableIndex is used to place the column.
                        for (int a = columnTables.Count - 1; (a >= 0) && (columnTables[a] >= tableIndex); a--)
                        {
                            columnTables[a]++;
                        }
                    }
                    tables.Insert(tableIndex, table ?? String.Empty);
                }

                int columnIndex;

                if (!ColumnFind(columnTables, columns, 0, Int32.MaxValue, tableIndex, column ?? String.Empty, out columnIndex))
                {
                    // Both lists are inserted at the same position to keep columnTables and
                    // columns parallel and sorted.
                    columnTables.Insert(columnIndex, tableIndex);
                    columns.Insert(columnIndex, column ?? String.Empty);
                }
                return columnIndex;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static int ColumnAdd(IList<string> tables, IList<int> columnTables, IList<string> columns, int table, string column)
            {
                // The table index must already exist in tables; an out-of-range index returns -1
                // and adds nothing.
                if ((tables == null) || (columnTables == null) || (columns == null) || (table < 0) || (table >= tables.Count))
                    return -1;

                int columnIndex;

                if (!ColumnFind(columnTables, columns, 0, Int32.MaxValue, table, column ?? String.Empty, out columnIndex))
                {
                    columnTables.Insert(columnIndex, table);
                    columns.Insert(columnIndex, column ?? String.Empty);
                }
                return columnIndex;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static bool TableFind(IList<string> list, int start, int stop, string name, out int index)
            {
                if (start < 0)
                    start = 0;
                if (stop > (list.Count - 1))
                    stop = (list.Count - 1);

                while (start <= stop)
                {
                    int middle = (start + stop) >> 1;
                    // String.Compare here is culture-sensitive, so the sort order of tables
                    // depends on the current culture; every insert and lookup must use this same
                    // comparison or searches will miss entries.
                    int compareResult = String.Compare(list[middle], name);
                    if (compareResult == 0)
                    {
                        index = middle;
                        return true;
                    }
                    else
                        if (compareResult < 0)
                    {
                        start = middle + 1;
                    }
                    else
                    {
                        stop = middle - 1;
                    }
                }
                // On a miss, start is the position where name would have to be inserted to keep
                // the list sorted; TableAdd and ColumnAdd rely on this to insert in place.
                index = start;

                return false;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static bool ColumnFind(IList<int> tables, IList<string> columns, int start, int stop, int table, String name, out int index)
            {
                if (start < 0)
                    start = 0;
                if (stop > (tables.Count - 1))
                    stop = (tables.Count - 1);
                // Clamps stop to the shorter of the two parallel lists so that columns[middle]
                // cannot go past the end when the lists differ in length.
                if (stop > (columns.Count))
                    stop = (columns.Count);

                while (start <= stop)
                {
                    int middle = (start + stop) >> 1;
                    // Entries are ordered first by table index and then by column name, so a
                    // (table, column) pair can be binary searched in one pass over the parallel
                    // arrays.
                    int compareResult = tables[middle] - table;

                    if (compareResult == 0)
                    {
                        compareResult = String.Compare(columns[middle], name);
                    }
                    if (compareResult == 0)
                    {
                        index = middle;
                        return true;
                    }
                    else
                        if (compareResult < 0)
                    {
                        start = middle + 1;
                    }
                    else
                    {
                        stop = middle - 1;
                    }
                }
                // On a miss, start is the insertion point that keeps the (table, column) order;
                // the caller inserts into columnTables and columns at this same index to keep them
                // parallel.
                index = start;

                return false;
            }

            #region Add Tables And Columns
            [MethodImpl(MethodImplOptions.NoInlining)]
            private static bool AddMeasureTablesAndColumns(TOLAPCube cube, IList<string> tables, IList<int> columnTables, IList<string> columns, ref string startTableName)
            {
                if ((cube == null) || (tables == null) || (columnTables == null) || (columns == null))
                    return false;

                bool isOk = true;

                // The fact table is preferred as the start table; only when it is empty does the
                // first measure with a table take its place.
                if (String.IsNullOrEmpty(startTableName))
                    startTableName = cube.FactTableName;

                if (!String.IsNullOrEmpty(startTableName))
                    TableAdd(tables, columnTables, startTableName);

                if ((cube.Measures != null) && (cube.Measures.Count > 0))
                {
                    for (int m = 0; m < cube.Measures.Count; m++)
                    {
                        TCubeMeasure measure = cube.Measures[m];
                        // A measure with no table makes the result false, but the remaining
                        // measures are still added.
                        if ((measure != null) && (!String.IsNullOrEmpty(measure.DataTable)))
                        {
                            if (String.IsNullOrEmpty(startTableName))
                                startTableName = measure.DataTable;

                            int tableIndex = TableAdd(tables, columnTables, measure.DataTable);
                            if (!String.IsNullOrEmpty(measure.SourceField))
                                ColumnAdd(tables, columnTables, columns, tableIndex, measure.SourceField);
                        }
                        else
                            isOk = false;
                    }
                }
                return isOk;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            private static bool AddDimensionTablesAndColumns(TOLAPCube cube, IList<string> tables, IList<int> columnTables, IList<string> columns, ref string startTableName)
            {
                if ((cube == null) || (tables == null) || (columnTables == null) || (columns == null))
                    return false;

                bool isOk = true;

                if (String.IsNullOrEmpty(startTableName) && !String.IsNullOrEmpty(cube.FactTableName))
                    startTableName = cube.FactTableName;

                if (!String.IsNullOrEmpty(startTableName))
                    TableAdd(tables, columnTables, startTableName);

                if ((cube.Dimensions != null) && (cube.Dimensions.Count > 0))
                {
                    for (int d = 0; d < cube.Dimensions.Count; d++)
                    {
                        TCubeDimension dimension = cube.Dimensions[d];
                        if ((dimension != null) && (dimension.Hierarchies != null) && (dimension.Hierarchies.Count > 0))
                        {
                            for (int h = 0; h < cube.Dimensions[d].Hierarchies.Count; h++)
                            {
                                TCubeHierarchy hierarchy = dimension.Hierarchies[h];
                                if ((hierarchy != null) && (!String.IsNullOrEmpty(hierarchy.DataTable)))
                                {
                                    int found = 0;
                                    int tableIndex = TableAdd(tables, columnTables, hierarchy.DataTable);
                                    if (!String.IsNullOrEmpty(hierarchy.DisplayField))
                                    {
                                        ColumnAdd(tables, columnTables, columns, tableIndex, hierarchy.DisplayField);
                                        found++;
                                    }
                                    if (!String.IsNullOrEmpty(hierarchy.IDField))
                                    {
                                        ColumnAdd(tables, columnTables, columns, tableIndex, hierarchy.IDField);
                                        found++;
                                    }
                                    if (!String.IsNullOrEmpty(hierarchy.ParentField))
                                    {
                                        ColumnAdd(tables, columnTables, columns, tableIndex, hierarchy.ParentField);
                                        found++;
                                    }
                                    // found only counts up from zero, so it is never negative and
                                    // this branch does not change isOk.
                                    if (found < 0)
                                        isOk = false;
                                }
                                else
                                    if ((hierarchy.ChildrenList == null) || (hierarchy.ChildrenList.Count <= 0))
                                {
                                    isOk = false;
                                }
                            }
                        }
                    }
                }
                return isOk;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            private static bool AddTablesAndColumns(TDataRelationCollection relations, List<string> tables, List<int> columnTables, List<string> columns, string startTableName)
            {
                if ((relations == null) || (tables == null) || (columnTables == null) || (columns == null) || String.IsNullOrEmpty(startTableName))
                    return false;

                bool isOk = true;

                // Relations only matter when more than one table is already in use and a start
                // table is known; otherwise the table and column lists are left as they are.
                if ((tables.Count > 1) && (!String.IsNullOrEmpty(startTableName)) && (relations.Count > 0))
                {
                    List<string> usefulTables = new List<string>();
                    usefulTables.Add(startTableName);

                    // Find all master tables for all useful tables
                    for (int i = 0; i < usefulTables.Count; )
                    {
                        int j = usefulTables.Count;

                        for (int m = i; m < j; m++)
                        {
                            foreach (TDataRelation rel in relations)
                                if ((rel.ChildTable.TableName == usefulTables[m]) && (!usefulTables.Contains(rel.ParentTable.TableName)))
                                {
                                    usefulTables.Add(rel.ParentTable.TableName);
                                }
                        }
                        i = j;
                    }
                    // Sorted so that the binary search in TableIndexOf below can look names up.
                    usefulTables.Sort();

                    List<string> usedTables = new List<string>();
                    usedTables.AddRange(tables);

                    // Find all details tables for all tables. Also add all fields, which participates in relation
                    for (int i = 0; i < usedTables.Count; )
                    {
                        int j = usedTables.Count;

                        for (int m = i; m < j; m++)
                        {
                            foreach (TDataRelation rel in relations)
                            {
                                if ((rel.ParentTable.TableName == usedTables[m]) && (TableIndexOf(usefulTables, rel.ChildTable.TableName) >= 0))
                                {
                                    if (!usedTables.Contains(rel.ChildTable.TableName))
                                        usedTables.Add(rel.ChildTable.TableName);

                                    //Add child's columns to column list:
                                    int tableIndex;

                                    if (!String.IsNullOrEmpty(rel.ChildTable.TableName))
                                    {
                                        tableIndex = TableAdd(tables, columnTables, rel.ChildTable.TableName);
                                        foreach (TDataColumn clm in rel.ChildColumns)
                                        {
                                            if (!String.IsNullOrEmpty(clm.ColumnName))
                                                ColumnAdd(tables, columnTables, columns, tableIndex, clm.ColumnName);
                                        }
                                    }
                                    //Add parent's columns to column list:
                                    if (!String.IsNullOrEmpty(rel.ParentTable.TableName))
                                    {
                                        tableIndex = TableAdd(tables, columnTables, rel.ParentTable.TableName);
                                        foreach (TDataColumn clm in rel.ParentColumns)
                                        {
                                            if (!String.IsNullOrEmpty(clm.ColumnName))
                                                ColumnAdd(tables, columnTables, columns, tableIndex, clm.ColumnName);
                                        }
                                    }
                                }
                            }
                        }
                        i = j;
                    }
                }
                return isOk;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            private static bool AddTablesAndColumns(System.Data.DataRelationCollection relations, List<string> tables, List<int> columnTables, List<string> columns, string startTableName)
            {
                if ((relations == null) || (tables == null) || (columnTables == null) || (columns == null) || String.IsNullOrEmpty(startTableName))
                    return false;

                bool isOk = true;

                if ((tables.Count > 1) && (!String.IsNullOrEmpty(startTableName)) && (relations.Count > 0))
                {
                    List<string> usefulTables = new List<string>();
                    usefulTables.Add(startTableName);

                    // Find all master tables for all useful tables
                    for (int i = 0; i < usefulTables.Count; )
                    {
                        int j = usefulTables.Count;

                        for (int m = i; m < j; m++)
                        {
                            foreach (System.Data.DataRelation rel in relations)
                                if ((rel.ChildTable.TableName == usefulTables[m]) && (!usefulTables.Contains(rel.ParentTable.TableName)))
                                {
                                    usefulTables.Add(rel.ParentTable.TableName);
                                }
                        }
                        i = j;
                    }
                    usefulTables.Sort();

                    List<string> usedTables = new List<string>();
                    usedTables.AddRange(tables);

                    // Find all details tables for all tables. Also add all fields, which participates in relation
                    for (int i = 0; i < usedTables.Count; )
                    {
                        int j = usedTables.Count;

                        for (int m = i; m < j; m++)
                        {
                            foreach (DataRelation rel in relations)
                            {
                                if ((rel.ParentTable.TableName == usedTables[m]) && (TableIndexOf(usefulTables, rel.ChildTable.TableName) >= 0))
                                {
                                    if (!usedTables.Contains(rel.ChildTable.TableName))
                                        usedTables.Add(rel.ChildTable.TableName);

                                    //Add child's columns to column list:
                                    int tableIndex;

                                    if (!String.IsNullOrEmpty(rel.ChildTable.TableName))
                                    {
                                        tableIndex = TableAdd(tables, columnTables, rel.ChildTable.TableName);
                                        foreach (DataColumn clm in rel.ChildColumns)
                                        {
                                            if (!String.IsNullOrEmpty(clm.ColumnName))
                                                ColumnAdd(tables, columnTables, columns, tableIndex, clm.ColumnName);
                                        }
                                    }
                                    //Add parent's columns to column list:
                                    if (!String.IsNullOrEmpty(rel.ParentTable.TableName))
                                    {
                                        tableIndex = TableAdd(tables, columnTables, rel.ParentTable.TableName);
                                        foreach (DataColumn clm in rel.ParentColumns)
                                        {
                                            if (!String.IsNullOrEmpty(clm.ColumnName))
                                                ColumnAdd(tables, columnTables, columns, tableIndex, clm.ColumnName);
                                        }
                                    }
                                }
                            }
                        }
                        i = j;
                    }
                }
                return isOk;
            }


            [MethodImpl(MethodImplOptions.NoInlining)]
            private static bool AddTablesAndColumns(IList<GenericDataRelation> relations, List<string> tables, List<int> columnTables, List<string> columns, string startTableName)
            {
                if ((relations == null) || (tables == null) || (columnTables == null) || (columns == null) || String.IsNullOrEmpty(startTableName))
                    return false;

                bool isOk = true;

                if ((tables.Count > 1) && (!String.IsNullOrEmpty(startTableName)) && (relations.Count > 0))
                {
                    List<string> usefulTables = new List<string>();
                    usefulTables.Add(startTableName);

                    // Find all master tables for all useful tables
                    for (int i = 0; i < usefulTables.Count; )
                    {
                        int j = usefulTables.Count;

                        for (int m = i; m < j; m++)
                        {
                            foreach (GenericDataRelation rel in relations)
                                if ((rel.ChildTable.TableName == usefulTables[m]) && (!usefulTables.Contains(rel.ParentTable.TableName)))
                                {
                                    usefulTables.Add(rel.ParentTable.TableName);
                                }
                        }
                        i = j;
                    }
                    // Sorted so that the binary search in TableIndexOf below can look names up.
                    usefulTables.Sort();

                    List<string> usedTables = new List<string>();
                    usedTables.AddRange(tables);

                    // Find all details tables for all tables. Also add all fields, which participates in relation
                    for (int i = 0; i < usedTables.Count; )
                    {
                        int j = usedTables.Count;

                        for (int m = i; m < j; m++)
                        {
                            foreach (GenericDataRelation rel in relations)
                            {
                                if ((rel.ParentTable.TableName == usedTables[m]) && (TableIndexOf(usefulTables, rel.ChildTable.TableName) >= 0))
                                {
                                    if (!usedTables.Contains(rel.ChildTable.TableName))
                                        usedTables.Add(rel.ChildTable.TableName);

                                    //Add child's columns to column list:
                                    int tableIndex;

                                    if (!String.IsNullOrEmpty(rel.ChildTable.TableName))
                                    {
                                        tableIndex = TableAdd(tables, columnTables, rel.ChildTable.TableName);
                                        foreach (GenericDataColumn clm in rel.ChildColumns)
                                        {
                                            if (!String.IsNullOrEmpty(clm.ColumnName))
                                                ColumnAdd(tables, columnTables, columns, tableIndex, clm.ColumnName);
                                        }
                                    }
                                    //Add parent's columns to column list:
                                    if (!String.IsNullOrEmpty(rel.ParentTable.TableName))
                                    {
                                        tableIndex = TableAdd(tables, columnTables, rel.ParentTable.TableName);
                                        foreach (GenericDataColumn clm in rel.ParentColumns)
                                        {
                                            if (!String.IsNullOrEmpty(clm.ColumnName))
                                                ColumnAdd(tables, columnTables, columns, tableIndex, clm.ColumnName);
                                        }
                                    }
                                }
                            }
                        }
                        i = j;
                    }
                }
                return isOk;
            }
            #endregion //Add Tables And Columns
            #endregion Static Methods
        }
    }
}
