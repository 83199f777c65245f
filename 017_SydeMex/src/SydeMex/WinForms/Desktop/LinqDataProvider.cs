using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Linq;
using System.Data.Linq.Mapping;

#if CYRITIA_WEB
namespace SydeMex.CyriTia.Web
#else
namespace SydeMex.WinForms.Desktop
#endif
{
	/// <summary>
	/// Wraps one link between two tables from one of four source kinds. Every member picks its
	/// branch by the runtime type of Source and throws NotSupportedException for any other kind.
	/// </summary>
	public class GenericDataRelation
    {
        /// <summary>
        /// Set only by the constructors, so the kind of source cannot change after construction.
        /// </summary>
        internal object Source { get; private set; }
        public GenericDataSet DataSet { get; private set; }
        public GenericDataRelation(System.Data.DataRelation dr, GenericDataSet ds) { Source = dr; DataSet = ds; }
        internal GenericDataRelation(TDataRelation dr, GenericDataSet ds) { Source = dr; DataSet = ds; }
        public GenericDataRelation(System.Data.Linq.Mapping.MetaAssociation dr, GenericDataSet ds) { Source = dr; DataSet = ds; }
        public GenericDataRelation(System.Data.Metadata.Edm.AssociationType dr, GenericDataSet ds) { Source = dr; DataSet = ds; }
        public GenericDataTable ChildTable
        {
            get
            {
                if (Source is System.Data.DataRelation)
                {
                    var dr = (System.Data.DataRelation)Source;
                    // First throws if the data set holds no wrapper for this table. Matching is by
                    // reference to the wrapped source object.
                    return DataSet.Tables.First(item => item.Source == dr.ChildTable );
                }
                if (Source is TDataRelation)
                {
                    var dr = (TDataRelation)Source;
                    return DataSet.Tables.First(item => item.Source == dr.ChildTable);
                }
                if (Source is System.Data.Linq.Mapping.MetaAssociation)
                {
                    var dr = (System.Data.Linq.Mapping.MetaAssociation)Source;
                    // For a mapped association, OtherType is the child side and the declaring type
                    // of ThisMember is the parent side.
                    return DataSet.Tables.First(item => item.Source == dr.OtherType.Table);
                }
                if (Source is System.Data.Metadata.Edm.AssociationType)
                {
                    var dr = (System.Data.Metadata.Edm.AssociationType)Source;
                    // Only the first referential constraint is read. When its ToRole is Many, the
                    // ToRole entity is the child; otherwise the roles are swapped and the FromRole
                    // entity is the child. ParentTable applies the same test the other way round,
                    // so the two always name opposite ends.
                    var name =
                        dr.ReferentialConstraints[0].ToRole.RelationshipMultiplicity == System.Data.Metadata.Edm.RelationshipMultiplicity.Many
                        ? ((System.Data.Metadata.Edm.EntityType)dr.ReferentialConstraints[0].ToRole.TypeUsage.EdmType.MetadataProperties["ElementType"].Value).Name
                        : ((System.Data.Metadata.Edm.EntityType)dr.ReferentialConstraints[0].FromRole.TypeUsage.EdmType.MetadataProperties["ElementType"].Value).Name;
                    // Entity tables are found by TableName, not by Source, because the table is
                    // reached through the entity type name.
                    return DataSet.Tables.First(item => item.TableName == name);
                }
                throw new NotSupportedException();
            }
        }
        public GenericDataTable ParentTable
        {
            get
            {
                if (Source is System.Data.DataRelation)
                {
                    var dr = (System.Data.DataRelation)Source;
                    return DataSet.Tables.First(item => item.Source == dr.ParentTable);
                }
                if (Source is TDataRelation)
                {
                    var dr = (TDataRelation)Source;
                    return DataSet.Tables.First(item => item.Source == dr.ParentTable);
                }
                if (Source is System.Data.Linq.Mapping.MetaAssociation)
                {
                    var dr = (System.Data.Linq.Mapping.MetaAssociation)Source;
                    return DataSet.Tables.First(item => item.Source == dr.ThisMember.DeclaringType.Table);
                }
                if (Source is System.Data.Metadata.Edm.AssociationType)
                {
                    var dr = (System.Data.Metadata.Edm.AssociationType)Source;
                    // Mirror of ChildTable: a Many ToRole makes the FromRole entity the parent. If
                    // this test changes, it must change in ChildTable, ChildColumns and
                    // ParentColumns too.
                    var name =
                        dr.ReferentialConstraints[0].ToRole.RelationshipMultiplicity == System.Data.Metadata.Edm.RelationshipMultiplicity.Many
                        ? ((System.Data.Metadata.Edm.EntityType)dr.ReferentialConstraints[0].FromRole.TypeUsage.EdmType.MetadataProperties["ElementType"].Value).Name
                        : ((System.Data.Metadata.Edm.EntityType)dr.ReferentialConstraints[0].ToRole.TypeUsage.EdmType.MetadataProperties["ElementType"].Value).Name;

                    return DataSet.Tables.First(item => item.TableName == name);
                }
                throw new NotSupportedException();
            }
        }
        public GenericDataColumn[] ChildColumns
        {
            get
            {
                // The table is resolved first, and each key column is looked up only among that
                // table's columns. A column missing from the wrapped table makes First throw
                // InvalidOperationException.
                var t = ChildTable;
                if (Source is System.Data.DataRelation)
                {
                    return ((System.Data.DataRelation)Source).ChildColumns
                        .Select(item => t.Columns.First(ii => item == ii.Source)).ToArray();
                }
                if (Source is TDataRelation)
                {
                    return ((TDataRelation)Source).ChildColumns
                        .Select(item => t.Columns.First(ii => item == ii.Source)).ToArray();
                }
                if (Source is System.Data.Linq.Mapping.MetaAssociation)
                {
                    // OtherKey and ThisKey keep the member order of the association, so child and
                    // parent columns pair up by index.
                    return ((System.Data.Linq.Mapping.MetaAssociation)Source).OtherKey
                        .Select(item => t.Columns.First(ii => item == ii.Source)).ToArray();
                }
                if (Source is System.Data.Metadata.Edm.AssociationType)
                {
                    var dr = (System.Data.Metadata.Edm.AssociationType)Source;
                    // The key properties follow the same role choice as ChildTable. With a Many
                    // ToRole, ToProperties are the child keys. Properties are matched to columns
                    // by name, so a column renamed in the table no longer matches and First
                    // throws.
                    return
                        dr.ReferentialConstraints[0].ToRole.RelationshipMultiplicity == System.Data.Metadata.Edm.RelationshipMultiplicity.Many
                        ? dr.ReferentialConstraints[0].ToProperties
                            .Select(item => t.Columns.First(ii => item.Name == ii.ColumnName)).ToArray()
                        : dr.ReferentialConstraints[0].FromProperties
                            .Select(item => t.Columns.First(ii => item.Name == ii.ColumnName)).ToArray();
                }
                throw new NotSupportedException();
            }
        }
        public GenericDataColumn[] ParentColumns
        {
            get
            {
                var t = ParentTable;
                if (Source is System.Data.DataRelation)
                {
                    return ((System.Data.DataRelation)Source).ParentColumns
                        .Select(item => t.Columns.First(ii => item == ii.Source)).ToArray();
                }
                if (Source is TDataRelation)
                {
                    return ((TDataRelation)Source).ParentColumns
                        .Select(item => t.Columns.First(ii => item == ii.Source)).ToArray();
                }
                if (Source is System.Data.Linq.Mapping.MetaAssociation)
                {
                    return ((System.Data.Linq.Mapping.MetaAssociation)Source).ThisKey
                        .Select(item => t.Columns.First(ii => item == ii.Source)).ToArray();
                }
                if (Source is System.Data.Metadata.Edm.AssociationType)
                {
                    var dr = (System.Data.Metadata.Edm.AssociationType)Source;
                    // With a Many ToRole, FromProperties are the parent keys, matching the side
                    // that ParentTable picked.
                    return
                        dr.ReferentialConstraints[0].ToRole.RelationshipMultiplicity == System.Data.Metadata.Edm.RelationshipMultiplicity.Many
                        ? dr.ReferentialConstraints[0].FromProperties
                            .Select(item => t.Columns.First(ii => item.Name == ii.ColumnName)).ToArray()
                        : dr.ReferentialConstraints[0].ToProperties
                            .Select(item => t.Columns.First(ii => item.Name == ii.ColumnName)).ToArray();

                }
                throw new NotSupportedException();
            }
        }
	}

    public class GenericDataTableCollection : System.Collections.Generic.List<GenericDataTable>
    {
        /// <summary>
        /// Returns null when no table has this name. With duplicate names, the first one added
        /// wins. The comparison is ordinal and case-sensitive.
        /// </summary>
        public GenericDataTable this[string value] { get { return this.FirstOrDefault(item => item.TableName == value); } }
    }

    /// <summary>
    /// Error type raised for cube failures.
    /// </summary>
    public class OlapCubeException : ApplicationException
    {
        public OlapCubeException() {}
        public OlapCubeException(string message) : base(message) {}
    }
}
