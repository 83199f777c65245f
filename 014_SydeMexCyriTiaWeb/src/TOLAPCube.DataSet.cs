using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Reflection;

namespace SydeMex.CyriTia.Web
{
    // What the shared data set wrapper (GenericDataSet) asks of the cube while it reads a DataSet.
    public partial class TOLAPCube
    {
        /// <summary>Occurs when a data reader for a table of the data set is to be initialized.</summary>
        public event InitDataSetHandler OnInitDataSet;

        /// <summary>Lets the page hand the cube a data reader or command for a table (OnInitDataSet).</summary>
        protected internal virtual void InitDataReader(InitDataSetHandlerArgs e)
        {
            if (OnInitDataSet != null)
                OnInitDataSet(this, e);
        }

        /// <summary>
        /// Finds the table adapters of a typed data set: the fill methods
        /// ([DataObjectMethod(Fill)]) of the data set's assembly whose first parameter is one of
        /// its tables (given by their assembly-qualified type names).
        /// </summary>
        internal void InitTableAdapterInfo(List<string> NestedTables)
        {
            object source = fDataSource.DataSource;
            if (source == null)
                return;
            fTableAdapters.Clear();
            foreach (Type t in source.GetType().Assembly.GetTypes())
            {
                if (!t.IsClass || t.IsAbstract)
                    continue;
                foreach (MethodInfo m in t.GetMethods())
                {
                    object[] ma = m.GetCustomAttributes(typeof(DataObjectMethodAttribute), true);
                    ParameterInfo[] ps = m.GetParameters();
                    if (ma.Length == 0 || ((DataObjectMethodAttribute)ma[0]).MethodType != DataObjectMethodType.Fill || ps.Length == 0)
                        continue;
                    Type p = ps[0].ParameterType;
                    if (NestedTables.Contains(p.AssemblyQualifiedName))
                    {
                        fTableAdapters.Add(new TableAdapterInfo(((DataTable)Activator.CreateInstance(p)).TableName, t.FullName, m.Name));
                        break;
                    }
                }
            }
        }
    }
}
