#if !CYRITIA_WEB
using SydeMex.WinForms.Desktop;
#endif
using System.Data;
using System.Data.Linq.Mapping;
using System.Data.Metadata.Edm;
using System;

#if CYRITIA_WEB
namespace SydeMex.CyriTia.Web
#else
namespace SydeMex.WinForms.Desktop
#endif
{
    /// <summary>
    /// Wraps a column from any of the supported sources; the getters branch on the runtime type of
    /// Source and throw for any other type.
    /// </summary>
    public class GenericDataColumn
    {
        internal object Source { get; private set;}

        

        public GenericDataColumn(DataColumn dc, GenericDataTable table)
        {
            Source = dc;
            Table = table;
        }

        internal GenericDataColumn(TDataColumn dc, GenericDataTable table)
        {
            Source = dc;
            Table = table;
        }

        public GenericDataColumn(MetaDataMember dc, GenericDataTable table)
        {
            Source = dc;
            Table = table;
        }

        public GenericDataColumn(EdmProperty dc, GenericDataTable table)
        {
            Source = dc;
            Table = table;
        }


        public string ColumnName
        {
            get
            {
                if (Source is DataColumn)
                {
                    return ((DataColumn)Source).ColumnName;
                }
                if (Source is MetaDataMember)
                {
                    return ((MetaDataMember)Source).MappedName;
                }
                if (Source is EdmProperty)
                {
                    return ((EdmProperty)Source).Name;
                }
                if (Source is TDataColumn)
                {
                    return ((TDataColumn)Source).ColumnName;
                }
                throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Only a plain DataColumn has a real caption; the other sources return their column name.
        /// </summary>
        public string Caption
        {
            get
            {
                if (Source is DataColumn)
                {
                    return ((DataColumn)Source).Caption;
                }
                if (Source is MetaDataMember)
                {
                    return ((MetaDataMember)Source).MappedName;
                }
                if (Source is EdmProperty)
                {
                    return ((EdmProperty)Source).Name;
                }
                if (Source is TDataColumn)
                {
                    return ((TDataColumn)Source).ColumnName;
                }
                throw new NotImplementedException();
            }
        }

        public GenericDataTable Table
        {
            get;
            private set;
        }

        public Type DataType
        {
            get
            {
                if (Source is DataColumn)
                {
                    return ((DataColumn)Source).DataType;
                }
                if (Source is MetaDataMember)
                {
                    Type t = ((MetaDataMember)Source).Type;
                    // Nullable<T> is unwrapped to T, so int? reports Int32.
                    if (t.Name.StartsWith("Nullable"))
                        t = t.GetGenericArguments()[0];
                    return t;
                }
                if (Source is EdmProperty)
                {
                    // Assumes a primitive property; a complex or enum type makes this cast throw.
                    return ((PrimitiveType)((EdmProperty)Source).TypeUsage.EdmType).ClrEquivalentType;
                }
                if (Source is TDataColumn)
                {
                    return ((TDataColumn)Source).DataType;
                }
                throw new NotImplementedException();
            }
        }
    }
}
