using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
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
    /// Defines the arguments to be passed to <see cref="RadarDataSetControl.InitDataSet"/>.
    /// </summary>
    public class InitDataSetHandlerArgs
    {
        /// <exception cref="ArgumentOutOfRangeException">If <paramref name="value"/> is not valid <see cref="DbCreationMode"/> value.</exception>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void EndInit()
        {
            // The mode is read from the getter, which ignores any stored value: a user-supplied
            // reader or command factory always wins over reflection.
            var creationMode = DbCreationMode;
            switch (creationMode)
            {
                case DbCreationMode.UserCreated:
                    // A reader factory takes precedence; the command factory is only called when
                    // no reader factory is set, so at most one of DataReader and Command is
                    // filled.
                    if (CreateDataReader != null)
                        DataReader = CreateDataReader();
                    else if (CreateDbCommand != null)
                        Command = CreateDbCommand();
                    
                    break;
                case DbCreationMode.TryGetFromProperties:
                    // Reflection is repeated here, once to test and once to invoke, so the owner's
                    // property getter runs only in the second call.
                    if (CreateDataReaderFromProperties() != null)
                        DataReader = CreateDataReaderFromProperties()();
                    else if (CreateDbCommandFromProperties() != null)
                        Command = CreateDbCommandFromProperties()();
                    break;
                default:
                    // Unreachable with the current getter, which returns only the two handled
                    // modes.
                    throw new ArgumentOutOfRangeException("value");
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal InitDataSetHandlerArgs(object aPropertiesOwner, string aTableName, IEnumerable<string> usedDataColumns)
        {
            _propertiesOwner = aPropertiesOwner;
            // A connection found on the owner supplies ConnectionString; otherwise
            // ConnectionString stays null.
            if (!TryProcessCommand())
                ProcessDataTable();

            DataTableName = aTableName;
            DataColumns = usedDataColumns;
            // The query is built from the table name and columns given here, e.g. table "Order
            // Lines" and columns "Id", "Unit Price" give "SELECT Id, [Unit Price] FROM [Order
            // Lines]".
            QueryString = QuerySelectBuidler(DataTableName, DataColumns);

            // This stored value is never read back; the mode is recomputed from the two factory
            // properties.
            _dbCreationMode = DbCreationMode.TryGetFromProperties;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ProcessDataTable()
        {
            var dataTable = _propertiesOwner as DataTable;
            if (dataTable == null)
                return;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool TryProcessCommand()
        {
            // Only a non-public instance property named Connection is looked up, so a public one
            // is not found.
            var connectionProp = _propertiesOwner.GetType().GetProperty("Connection", BindingFlags.Instance | BindingFlags.NonPublic);
            if (connectionProp == null)
                return false;

            // Any value that is not an IDbConnection is treated the same as a missing property.
            var connection = connectionProp.GetValue(_propertiesOwner, new object[0]) as IDbConnection;
            if (connection == null)
                return false;

            ConnectionString = connection.ConnectionString;
            return true;
        }

        /// <summary>
        /// Builds the string suitable for <see cref="System.Data.IDbCommand.CommandText"/> property.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string QuerySelectBuidler(string aDataTableName, IEnumerable<string> aUsedDataColumns)
        {
            // Throws if aUsedDataColumns or any name in it is null, since each name is passed to
            // Contains; an empty column list yields "SELECT  FROM table".
            return
                $"SELECT {RadarUtils.Join(", ", aUsedDataColumns.Select(PrepareDataColumnName).ToList())} FROM {PrepareDataColumnName(aDataTableName)}";
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private Func<IDbCommand> CreateDbCommandFromProperties()
        {
            // Returns null when the owner has no public DbCommand property; the returned delegate
            // reads it at call time and yields null if the value is not an IDbCommand.
            if (_propertiesOwner.GetType().GetProperty("DbCommand") == null)
                return null;

            return
                () =>
                _propertiesOwner.GetType()
                                .InvokeMember("DbCommand", BindingFlags.GetProperty, null, _propertiesOwner, new object[0])
                    as IDbCommand;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private Func<IDataReader> CreateDataReaderFromProperties()
        {
            // Same pattern as the command lookup: null when there is no public DataReader
            // property, otherwise a delegate that reads it lazily.
            if (_propertiesOwner.GetType().GetProperty("DataReader") == null)
                return null;

            return
                () =>
                _propertiesOwner.GetType()
                                .InvokeMember("DataReader", BindingFlags.GetProperty, null, _propertiesOwner, new object[0])
                    as IDataReader;
        }

        /// <summary>
        /// For internal use only
        /// </summary>
        internal DbCreationMode DbCreationMode
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Either user factory being set selects UserCreated, even when the other one is
                // null.
                if (CreateDataReader != null
                    || CreateDbCommand != null)
                    return DbCreationMode.UserCreated;

                return DbCreationMode.TryGetFromProperties;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        /// <summary>
        /// Gets Connection String which was identified
        /// by <see cref="InitDataSetHandlerArgs"/> itself.
        /// </summary>
        public string ConnectionString
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set;
        }

        /// <summary>
        /// Gets Query String which was identified
        /// by <see cref="InitDataSetHandlerArgs"/> itself.
        /// </summary>
        public string QueryString
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set;
        }

        /// <summary>
        /// Gets DataTable Name which was identified
        /// by <see cref="InitDataSetHandlerArgs"/> itself.
        /// </summary>
        public string DataTableName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set;
        }

        /// <summary>
        /// Gets Data Columns Names which was identified
        /// by <see cref="InitDataSetHandlerArgs"/> itself.
        /// </summary>
        public IEnumerable<string> DataColumns
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set;
        }

        /// <summary>
        /// Specifies methods to create <see cref="IDataReader"/>
        /// </summary>
        public Func<IDataReader> CreateDataReader
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        /// <summary>
        /// Specifies methods to create <see cref="IDbCommand"/>
        /// </summary>
        public Func<IDbCommand> CreateDbCommand
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected InitDataSetHandlerArgs()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string PrepareDataColumnName(string aDataColumnName)
        {
            // Only names containing a space get bracketed, e.g. "Unit Price" becomes "[Unit
            // Price]"; names with other special characters or existing brackets pass through
            // unchanged.
            return aDataColumnName.Contains(' ')
                ? $"[{aDataColumnName}]"
                : aDataColumnName;
        }

        internal IDataReader DataReader
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set;
        }

        internal IDbCommand Command
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set;
        }

        private DbCreationMode _dbCreationMode;

        private readonly object _propertiesOwner;
    }
}
