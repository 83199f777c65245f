/*
 * Wraps one relation from any of three metadata sources: an ADO.NET DataRelation, a LINQ to SQL
 * MetaAssociation or an Entity Framework AssociationType. It resolves the relation's parent and
 * child ends to the GenericDataTable and GenericDataColumn wrappers held by the owning
 * GenericDataSet. Each property branches on the runtime type of Source, and any other type throws
 * NotImplementedException. DataRelation and MetaAssociation ends are matched by reference against
 * each wrapper's Source, while AssociationType ends are matched by table and column name. Lookups
 * use First, so a missing wrapper throws InvalidOperationException.
 */
using System.Data;
using System.Data.Metadata.Edm;
using System.Data.Linq.Mapping;
using System.Data.Linq;
using System.Linq;
using System;
namespace SydeMex.CyriTia.Web
{
	/// <summary>
	/// Represents a relation between one table and another table(main table).
	/// </summary>
	/// <property name="ChildTable" type="GenericDataTable">Nested table</property>
	/// <property name="ParentTable" type="GenericDataTable">Main table</property>
	/// <property name="ChildColumns" type="System.Collections.Generic.List&lt;GenericDataColumn&gt;">Nested table columns forming the key used to create the relation</property>
	/// <property name="ParentColumns" type="System.Collections.Generic.List&lt;GenericDataColumn&gt;">Main table columns forming the key used to create the relation</property>
	public class GenericDataRelation
	{
		/// <summary>
		/// Typed as object so that one field can hold whichever of the three relation kinds the
		/// constructor received. Table and column wrappers compare their own Source against it by
		/// reference.
		/// </summary>
		internal object Source { get; private set; }
		public GenericDataSet DataSet { get; private set; }

		public GenericDataRelation(DataRelation dr, GenericDataSet ds)
		{
			Source = dr;
			DataSet = ds;
		}

		public GenericDataRelation(MetaAssociation dr, GenericDataSet ds)
		{
			Source = dr;
			DataSet = ds;
		}

		public GenericDataRelation(AssociationType dr, GenericDataSet ds)
		{
			Source = dr;
			DataSet = ds;
		}
		
		public GenericDataTable ChildTable {
			get {
				if (Source is DataRelation)
					return DataSet.Tables.Where(item => item.Source == (object)((DataRelation)Source).ChildTable).First();
				else if (Source is MetaAssociation)
					return DataSet.Tables.Where(item => item.Source == (object)((MetaAssociation)Source).OtherType.Table).First();
				else if (Source is AssociationType)
				{
					var dr = (AssociationType)Source;
					// Only the first referential constraint is used. If its ToRole is the many
					// end, the child is that role's element type; otherwise the FromRole is taken
					// as the child. For example, a one-to-many constraint whose ToRole is Order
					// makes Order the child table.
					var name = dr.ReferentialConstraints[0].ToRole.RelationshipMultiplicity == RelationshipMultiplicity.Many ? ((EntityType)dr.ReferentialConstraints[0].ToRole.TypeUsage.EdmType.MetadataProperties["ElementType"].Value).Name : ((EntityType)dr.ReferentialConstraints[0].FromRole.TypeUsage.EdmType.MetadataProperties["ElementType"].Value).Name;
					return DataSet.Tables.Where(item => item.TableName == name).First();
				}
				else
					throw new NotImplementedException();
			}
		}

		public GenericDataTable ParentTable {
			get {
				if (Source is DataRelation)
					return DataSet.Tables.Where(item => item.Source == (object)((DataRelation)Source).ParentTable).First();
				else if (Source is MetaAssociation)
					return DataSet.Tables.Where(item => item.Source == (object)((MetaAssociation)Source).ThisMember.DeclaringType.Table).First();
				else if (Source is AssociationType)
				{
					var dr = (AssociationType)Source;
					// Mirrors the child rule: with a many ToRole the FromRole's type is the
					// parent, otherwise the ToRole's type is.
					var name = dr.ReferentialConstraints[0].ToRole.RelationshipMultiplicity == RelationshipMultiplicity.Many ? ((EntityType)dr.ReferentialConstraints[0].FromRole.TypeUsage.EdmType.MetadataProperties["ElementType"].Value).Name : ((EntityType)dr.ReferentialConstraints[0].ToRole.TypeUsage.EdmType.MetadataProperties["ElementType"].Value).Name;
					return DataSet.Tables.Where(item => item.TableName == name).First();
				}
				else
					throw new NotImplementedException();
			}
		}

		public GenericDataColumn[] ChildColumns {
			get {
				// The table is resolved first, so a missing child table throws before any column
				// is looked up.
				var t = ChildTable;
				if (Source is DataRelation) {
					var dr = (DataRelation)Source;
					// Key columns are mapped in their original order, so this array lines up
					// position by position with ParentColumns.
					return dr.ChildColumns.Select(item => t.Columns.First(ii => (object)item == ii.Source)).ToArray();
				} else if (Source is MetaAssociation) {
					var dr = (MetaAssociation)Source;
					return dr.OtherKey.Select(item => t.Columns.First(ii => (object)item == ii.Source)).ToArray();
				} else if (Source is AssociationType) {
					var dr1 = (AssociationType)Source;
					// Picks the same side that ChildTable picked, so the property names are looked
					// up in the table just resolved and must equal ColumnName exactly.
					if ((dr1.ReferentialConstraints[0].ToRole.RelationshipMultiplicity == RelationshipMultiplicity.Many))
						return dr1.ReferentialConstraints[0].ToProperties.Select(item => t.Columns.First(ii => item.Name == ii.ColumnName)).ToArray();
					else
						return dr1.ReferentialConstraints[0].FromProperties.Select(item => t.Columns.First(ii => item.Name == ii.ColumnName)).ToArray();
				} else
					throw new NotImplementedException();
			}
		}

		public GenericDataColumn[] ParentColumns {
			get {
				var t = ParentTable;
				if (Source is DataRelation) {
					var dr = (DataRelation)Source;
					return dr.ParentColumns.Select(item => t.Columns.First(ii => (object)item == ii.Source)).ToArray();
				} else if (Source is MetaAssociation) {
					var dr = (MetaAssociation)Source;
					// ThisKey belongs to the member's declaring type, which is the same end that
					// ParentTable resolves.
					return dr.ThisKey.Select(item => t.Columns.First(ii => (object)item == ii.Source)).ToArray();
				} else if (Source is AssociationType) {
					var dr1 = (AssociationType)Source;
					if ((dr1.ReferentialConstraints[0].ToRole.RelationshipMultiplicity == RelationshipMultiplicity.Many))
						return dr1.ReferentialConstraints[0].FromProperties.Select(item => t.Columns.First(ii => item.Name == ii.ColumnName)).ToArray();
					else
						return dr1.ReferentialConstraints[0].ToProperties.Select(item => t.Columns.First(ii => item.Name == ii.ColumnName)).ToArray();
				} else
					throw new NotImplementedException();
			}
		}
	}
}
