using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
#if CYRITIA_WEB
using SydeMex.CyriTia.Common;
#else
using SydeMex.Common;
#endif
#if !CYRITIA_WEB
using SydeMex.WinForms.Desktop;
#endif
using System.Data;
using System.Reflection;
using System.Data.Linq;
using System.Data.Objects;
using System.Data.Metadata.Edm;
using System.Data.Common;

#if CYRITIA_WEB
namespace SydeMex.CyriTia.Web
#else
namespace SydeMex.WinForms.Desktop
#endif
{
    /// <summary>
    /// Wraps a DataSet, a typed DataSet-like source, a LINQ to SQL DataContext or an Entity
    /// Framework ObjectContext behind one model of tables and relations.
    /// </summary>
    public class GenericDataSet
    {
        /// <summary>
        /// Tries Type.GetType first, then each loaded assembly by full name, then scans all types
        /// for a matching assembly-qualified name; returns null if nothing matches.
        /// </summary>
        static internal Type LookingForType(string name)
        {
            Type res = Type.GetType(name);
            if (res != null) return res;
            Assembly[] asm = AppDomain.CurrentDomain.GetAssemblies();
            foreach (var item in asm)
            {
                try { res = item.GetType(name); }
                catch (ArgumentException) { res = null; }
                if (res != null) return res;
            }
            
            // The reverse scan stops at the first match, so later-loaded assemblies take
            // precedence in this pass.
            for (int i = asm.Length - 1; i >= 0 && res == null; i --)
                res = asm[i].GetTypes().FirstOrDefault(item => item.AssemblyQualifiedName == name);

            return res;
        }

        private object source;
        /// <summary>
        /// DATASOURCE (DataSet, Model Object, ConnectionString, n.t.c)
        /// </summary>
        public object Source 
        {
            get
            {                
                return source;
            }
            private set
            {
                source = value;
            }
        }

        private DataTable schema;
        public DataTable Schema
        {
            get { return schema; }
            set { schema = value; }
        }

        private object data;
        public object Data
        {
            get { return data; }
            set { data = value; }
        }

        internal object DataSource;

        private TOLAPCube cube;
        public TOLAPCube Cube
        {
            get
            {
                return cube;
            }
            private set
            {
                cube = value;
            }
        }

        private bool fModelClassesInit = false;
        internal List<DataTable> fFilledTablesList;

        private bool ModelClassesInit
        {
            get { return fModelClassesInit; }
            set
            {
                if (fModelClassesInit == value) return;
                fModelClassesInit = value;
            }
        }

        /// <summary>
        /// A string containing "[" is ignored entirely: the cube and source stay as they were.
        /// </summary>
        internal void SetSource(object src, TOLAPCube cube)
        {
            if (src is string && ((string)src).Contains("[")) return;

            Cube = cube;

            // A null or empty source clears the cube's table positions and adapters, and then
            // carries on.
            if ((src is string && ((string)src).IsNullOrEmpty()) || src == null)
            {
                Cube.CubeTablePositions.Clear();
                Cube.TableAdapters.Clear();
            }

            Source = src;

            ModelClassesInit = false;
            // A string source is a type name; an instance is created from it, and an unresolved
            // name throws.
            if (src is string)
            {
                Type type = LookingForType(src as string);
                if (type == null)
                    throw new Exception("Cannot resolve the following type name: " + ((string)src));
                if (type.BaseType == typeof(System.Data.Linq.DataContext))
                {
                    // DataContext subclasses are created through their one-string constructor,
                    // here with an empty string.
                    DataSource = Activator.CreateInstance(type, new object[] { "" });
                }
                else
                {
                    DataSource = Activator.CreateInstance(type);
                }

                if (DataSource is DataSet && cube.IsDesignMode)
                    cube.ApplyDataSet(type);

                ModelClassesInit = true;
            }
            else
            {
                ModelClassesInit = true;
                DataSource = src;
            }
            // The source must be set first, because InitGenericDataSet branches on its runtime
            // type.
            InitGenericDataSet();
        }

        internal void InitGenericDataSet()
        {

            // Without a source, only the Schema table, if there is one, is exposed, with no
            // relations.
            if (DataSource == null)
            {
                Relations = new List<GenericDataRelation>();
                Tables = new GenericDataTableCollection();
                if (Schema != null)
                {
                    Tables.Add(new GenericDataTable(Schema));
                }
                return;
            }

            if (DataSource is DataSet)
            {
                DataSet ds = (DataSet)DataSource;

                // The used tables are filled before the generic tables are built, so the wrappers
                // see loaded data.
                if (ModelClassesInit)
                {
                    i_FullModelClassesInit();
                }

                Tables = new GenericDataTableCollection();
                foreach (DataTable tbl in ds.Tables)
                {
                    Tables.Add(new GenericDataTable(tbl));
                }



                Relations = new List<GenericDataRelation>(ds.Relations.Count);
                foreach (DataRelation dr in ds.Relations)
                {
                    Relations.Add(new GenericDataRelation(dr, this));
                }
                return;
            }

            if (DataSource is TDataSet)
            {
                TDataSet ds = (TDataSet)DataSource;

                Tables = new GenericDataTableCollection();
                foreach (TDataTable tbl in ds.Tables)
                {
                    Tables.Add(new GenericDataTable(tbl));
                }

                Relations = new List<GenericDataRelation>(ds.Relations.Count);
                foreach (TDataRelation dr in ds.Relations)
                {
                    Relations.Add(new GenericDataRelation(dr, this));
                }
                return;
            }

            if (DataSource is DataContext)
            {
                DataContext ds = (DataContext)DataSource;
                Tables = new GenericDataTableCollection();
                List<System.Data.Linq.Mapping.MetaAssociation> associations
                    = new List<System.Data.Linq.Mapping.MetaAssociation>();

                foreach (var tbl in ds.Mapping.GetTables())
                {
                    // Each table adds its associations to the shared list while it is being
                    // wrapped.
                    Tables.Add(new GenericDataTable(tbl, associations));
                }

                Relations = new List<GenericDataRelation>();
                // Associations whose two members have the same declaring type are left out of the
                // relations.
                foreach (var a in associations.Where(item => 
                    item.ThisMember.DeclaringType != item.OtherMember.DeclaringType))
                {
                    Relations.Add(new GenericDataRelation(a, this));
                }
                return;
            }

            if (DataSource is ObjectContext)
            {
                ObjectContext ds = (ObjectContext)DataSource;
                // The first CSpace container is fetched here, and First throws if there is none.
                var a = ds.MetadataWorkspace.GetItems<EntityContainer>(DataSpace.CSpace).First();

                
                Tables = new GenericDataTableCollection();
                foreach (var tbl in ds.MetadataWorkspace.GetItems<EntityType>(DataSpace.CSpace))
                {
                    Tables.Add(new GenericDataTable(tbl));
                }
                
                Relations = new List<GenericDataRelation>();
                foreach (var a1 in ds.MetadataWorkspace.GetItems<AssociationType>(DataSpace.CSpace)
                    .Where(a2 => IsRelation(a2)))
                {

                    Relations.Add(new GenericDataRelation(a1, this));
                }
                return;
            }

            // Any other source type is not supported and throws.
            throw new NotImplementedException();
        }

        /// <summary>
        /// Entity Framework associations become relations only when they have a referential
        /// constraint, are not many-to-many and do not link a type to itself.
        /// </summary>
        private bool IsRelation(AssociationType a)
        {
            if (a.ReferentialConstraints.Count < 1)
                return false;
            if (a.AssociationEndMembers[0].RelationshipMultiplicity == RelationshipMultiplicity.Many &&
                a.AssociationEndMembers[1].RelationshipMultiplicity == RelationshipMultiplicity.Many)
                return false;
            if (a.AssociationEndMembers[0].TypeUsage.EdmType.Name == a.AssociationEndMembers[1].TypeUsage.EdmType.Name)
                return false;
            return true;
        }

        #region FILL DATASET


        /// <summary>
        /// Does nothing in design mode. Otherwise it loads only the tables the cube uses, first
        /// through the reader or command returned by InitDataReader, then through table adapters.
        /// </summary>
        private void i_FullModelClassesInit()
        {
            DataSet ds = (DataSet)DataSource;


            if (Cube.IsDesignMode) return;


            List<string> lst = new List<string>();

            string[] entList = Cube.fDataSet.GetUsedTableNames();
            TDataSet.UsedColumns usedCols = new TDataSet.UsedColumns(Cube.fDataSet);

            foreach (DataTable table in ds.Tables)
            {
                if (entList.Contains(table.TableName))
                {
                    InitDataSetHandlerArgs initArgs = new InitDataSetHandlerArgs(table,
                        table.TableName, GetColumns(table.TableName));
                    Cube.InitDataReader(initArgs);
                    initArgs.EndInit();
                    if (initArgs.DataReader != null)
                    {
                        Cube.AddDataTable(table, initArgs.DataReader);
                        lst.Add(table.TableName);
                    }
                    else if (initArgs.Command != null)
                    {
                        Cube.AddDataTable(table, initArgs.Command);
                        lst.Add(table.TableName);
                    }
                }
            }


            fFilledTablesList = new List<DataTable>();


            // Adapter info is discovered only once, and not while the cube is busy initialising.
            if (Cube.TableAdapters.Count == 0 && !Cube.IsInitBusy)
            {

                InitTableAdapters();


            }
            foreach (TableAdapterInfo info in Cube.TableAdapters)
            {
                // Tables already handled by the first loop are skipped; adapter types that cannot
                // be resolved are skipped as well.
                if (entList.Contains(info.TableName) && !lst.Contains(info.TableName))
                {
                    Type type = LookingForType(info.AdapterType);

                    if(type == null)
                    {
                        continue;
                    }
                    object taInstance = Activator.CreateInstance(type);

                    InitDataSetHandlerArgs initArgs = new InitDataSetHandlerArgs(taInstance,
                        info.TableName, GetColumns(info.TableName));
                    Cube.InitDataReader(initArgs);
                    initArgs.EndInit();
                    if (initArgs.DataReader != null)
                    {
                        Cube.AddDataTable(ds.Tables[info.TableName], initArgs.DataReader);
                        continue;
                    }
                    else if (initArgs.Command != null)
                    {
                        Cube.AddDataTable(ds.Tables[info.TableName], initArgs.Command);
                        continue;
                    }


                    // Falls back to calling the adapter's fill method by name with the table; only
                    // tables filled this way are cleared after reading.
                    type.InvokeMember(  info.MethodName,
                        BindingFlags.InvokeMethod, null,
                        taInstance, new object[] { ds.Tables[info.TableName] });
                    fFilledTablesList.Add(ds.Tables[info.TableName]);
                }
            }
        }

        /// <summary>
        /// The exclude argument is ignored; every column of the table is returned.
        /// </summary>
        private IEnumerable<string> GetColumns(string tableName, string[] exclude = null)
        {
            return ((DataSet)DataSource).
                   Tables[tableName].Columns.Cast<DataColumn>().
                   Select(x => x.ColumnName);
        }

        #endregion FILL DATASET

        /// <summary>
        /// Collects the nested DataTable subclasses of the cube's DataSet type, which may be given
        /// as a type name, and registers them only if any are found.
        /// </summary>
        private void InitTableAdapters()
        {
            System.Collections.Generic.List<string> initInfo = new System.Collections.Generic.List<string>();

            Type sourceType = Cube.DataSet.GetType();
            if (sourceType == typeof(string))
            {
                sourceType = LookingForType((string)Cube.DataSet);
            }
            foreach (Type nestedTable in sourceType.GetNestedTypes())
            {
                if (nestedTable.IsSubclassOf(typeof(DataTable)))
                {
                    initInfo.Add(nestedTable.AssemblyQualifiedName);
                }
            }
            if (initInfo.Count == 0)
            {
                return;
            }
            Cube.InitTableAdapterInfo(initInfo);
        }

        /// <summary>
        /// Empties only the tables this class filled itself, and only once, because the list is
        /// reset to null afterwards.
        /// </summary>
        private void ClearTables()
        {
            if (fFilledTablesList == null) return;
            foreach (DataTable table in fFilledTablesList)
            {
                table.Clear();
            }
            fFilledTablesList = null;
        }

        #region Generic Structure

        public GenericDataTableCollection Tables
        {
            get;
            private set;
        }

        public List<GenericDataRelation> Relations
        {
            get;
            private set;
        }

        #endregion Generic Structure

        internal void FinalizeAfterRead()
        {
            if (DataSource is DataSet)
            {
                ClearTables();
            }
        }
    }
}
