using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.Xml.Serialization;
using System.Drawing.Design;


#nullable enable
#if CYRITIA_WEB
namespace SydeMex.CyriTia.Web
#else
namespace SydeMex.WinForms.Desktop
#endif
{
    /// <summary>
    /// Uniform view over one table definition; Source holds the wrapped object and decides which
    /// branch TableName and PrimaryKey take.
    /// </summary>
    public class GenericDataTable
    {
        internal object? Source { get; private set; } = null;

        internal GenericDataTable(System.Data.DataTable dt)
        {
            Source = dt;
            Columns = new List<GenericDataColumn>(dt.Columns.Count);
            foreach (System.Data.DataColumn dc in dt.Columns)
            {
                Columns.Add(new GenericDataColumn(dc, this));
            }
        }

        internal GenericDataTable(TDataTable dt)
        {
            Source = dt;
            Columns = new List<GenericDataColumn>(dt.Columns.Count);
            foreach (TDataColumn dc in dt.Columns)
            {
                Columns.Add(new GenericDataColumn(dc, this));
            }

        }


        internal GenericDataTable(System.Data.Linq.Mapping.MetaTable dt, List<System.Data.Linq.Mapping.MetaAssociation> rels)
        {
            Source = dt;
            Columns = new List<GenericDataColumn>();
            // Columns are built in member order; the list is not presized because associations are
            // skipped.
            foreach (System.Data.Linq.Mapping.MetaDataMember m in dt.RowType.DataMembers)
            {
                if (m.IsAssociation)
                {
                    // Only associations whose own key is the primary key are collected, and they
                    // go into the caller's list, so one list can gather relationships across
                    // several tables.
                    if (m.Association.ThisKeyIsPrimaryKey)
                        rels.Add(m.Association);
                }
                else Columns.Add(new GenericDataColumn(m, this));
            }
        }

        internal GenericDataTable(System.Data.Metadata.Edm.EntityType dt)
        {
            Source = dt;
            Columns = new List<GenericDataColumn>(dt.Properties.Count);
            foreach (System.Data.Metadata.Edm.EdmProperty p in dt.Properties)
            {
                Columns.Add(new GenericDataColumn(p, this));
            }
        }

        public string TableName
        {
            get {
                if (Source is System.Data.DataTable)
                    return ((System.Data.DataTable)Source).TableName;
                else if (Source is System.Data.Linq.Mapping.MetaTable)
                    return ((System.Data.Linq.Mapping.MetaTable)Source).TableName;
                else if (Source is System.Data.Metadata.Edm.EntityType)
                    return ((System.Data.Metadata.Edm.EntityType)Source).Name;
                else if (Source is TDataTable)
                    return ((TDataTable)Source).TableName;
                else throw new NotImplementedException();
            }
        }

        public List<GenericDataColumn> Columns { get; private set; }

        public GenericDataColumn[] PrimaryKey {
            get
            {
                if (Source is System.Data.DataTable)
                    return ((System.Data.DataTable)Source).PrimaryKey.Select(a => Columns.First(ii => ii.Source == a)).ToArray();
                else if (Source is TDataTable)
                    return ((TDataTable)Source).GetPrimaryKey().Select(a => Columns.First(ii => ii.Source == a)).ToArray();
                else if (Source is System.Data.Linq.Mapping.MetaTable)
                    return ((System.Data.Linq.Mapping.MetaTable)Source).RowType.DataMembers.Where(item => item.IsPrimaryKey).Select(a => Columns.First(ii=>ii.Source==a)).ToArray();
                else if (Source is System.Data.Metadata.Edm.EntityType)
                    return ((System.Data.Metadata.Edm.EntityType)Source).KeyMembers.Select(a => Columns.First(ii => ii.Source == a)).ToArray();
                else throw new NotImplementedException();

            }
        }
    }
}
