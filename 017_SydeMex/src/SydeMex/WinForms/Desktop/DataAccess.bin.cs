using System;
using System.IO;
using System.Xml.Schema;
using System.Data;
using System.Data.Common;
using System.Collections.Generic;
#if CYRITIA_WEB
using SydeMex.CyriTia.Common;
#else
using SydeMex.Common;
#endif

// ReSharper disable CheckNamespace

#if CYRITIA_WEB
namespace SydeMex.CyriTia.Web
#else
namespace SydeMex.WinForms.Desktop
#endif
{
    #region TDataRelationCollection
    // ReSharper disable once FieldCanBeMadeReadOnly.Global
    [Serializable]
    public class TDataRelationCollection : List<TDataRelation>, IStreamedObject
    {
        /// <summary>
        /// Unnamed relations get this prefix plus a running counter, for example "Relation0", then
        /// "Relation1".
        /// </summary>
        private readonly string __defaultRelationName = "Relation";
        private TDataSet fOwner;
        private int __relationIndex;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private string _GetUniqueRelationName()
        {
            // The counter goes up on every call and never goes back, so a name is never handed out
            // twice by one collection, even after Clear.
            return __defaultRelationName + __relationIndex++;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TDataRelationCollection(TDataSet DataSet)
            : base()
        {
            fOwner = DataSet;
        }

        /// <summary>
        /// Проверяет, есть ли уже такая связь в списке
        /// </summary>
        /// <param name="ParentTableName">родительская таблица</param>
        /// <param name="ChildTableName">дочерняя таблица</param>
        /// <returns>null - нет такой связи, иначе, ссылка на TDataRelation</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal TDataRelation CheckIfRelationExists(string ParentTableName, string ChildTableName)
        {
            return GetRelation(ParentTableName, ChildTableName);
        }
        /// <summary>
        /// Проверяет, есть ли уже такая связь в списке
        /// </summary>
        /// <param name="rel">Ссылка на связь GenericDataRelation</param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal TDataRelation CheckIfRelationExists(GenericDataRelation rel)
        {
            if (rel == null)
            {
                return null;
            }

            // Only the table names are compared, so two relations between the same pair of tables
            // on different columns count as the same relation.
            return CheckIfRelationExists(rel.ParentTable.TableName, rel.ChildTable.TableName);
        }

        /// <summary>
        /// Проверяет, есть ли уже такая связь в списке
        /// </summary>
        /// <param name="ParentColumn">Ссылка на родительскую колонку TDataColumn</param>
        /// <param name="ChildColumn">Ссылка на дочернюю колонку TDataColumn</param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal TDataRelation CheckIfRelationExists(TDataColumn ParentColumn, TDataColumn ChildColumn)
        {
            if (ParentColumn == null || ChildColumn == null)
            {
                return null;
            }

            var parentTableName = ParentColumn.fTable.fTableName;
            var childTableName = ChildColumn.fTable.fTableName;
            return CheckIfRelationExists(parentTableName, childTableName);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal TDataRelation CheckIfRelationExists(List<TDataColumn> ParentColumns, List<TDataColumn> ChildColumns)
        {
            if (ParentColumns == null || ChildColumns == null || ParentColumns.Count == 0 || ChildColumns.Count == 0)
            {
                return null;
            }

            // Only the first column of each list is used to find the tables; the lists are assumed
            // to belong to one parent table and one child table.
            var parentTableName = ParentColumns[0].fTable.fTableName;
            var childTableName = ChildColumns[0].fTable.fTableName;
            return CheckIfRelationExists(parentTableName, childTableName);
        }

        /// <summary>
        /// Добавить relation в список
        /// </summary>
        /// <param name="Relation"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Add(TDataRelation Relation)
        {
            if (Relation == null)
            {
                return;
            }

            // The relation is bound to this collection's owner before it is named or linked, so
            // the table lists below hold a relation that already knows its data set.
            Relation.fDataSet = fOwner;
            if (String.IsNullOrEmpty(Relation.fRelationName))
            {
                Relation.fRelationName = _GetUniqueRelationName();
            }

            // The order matters: the relation goes into this list first, then into the parent
            // table's child list and the child table's parent list. Nothing checks for duplicates
            // here; only the Add overloads that take columns do that.
            base.Add(Relation);
            Relation.ParentTable.ChildRelations.Add(Relation);
            Relation.ChildTable.ParentRelations.Add(Relation);
        }

        /// <summary>
        /// Добавить тут нового relation, но только если его такого еще нет
        /// </summary>
        /// <param name="ParentColumn">Ссылка на родительскую колонку TDataColumn</param>
        /// <param name="ChildColumn">Ссылка на дочернюю колонку TDataColumn</param>
        /// <returns>Возвращает созданную или найденную связь между колонками</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TDataRelation Add(TDataColumn ParentColumn, TDataColumn ChildColumn)
        {
            if (ParentColumn == null || ChildColumn == null)
            {
                return null;
            }

            // If a relation between the same two tables already exists, it is returned unchanged,
            // even when it uses other columns.
            var relation = CheckIfRelationExists(ParentColumn, ChildColumn);
            if (relation == null)
            {
                relation = new TDataRelation(ParentColumn, ChildColumn);
                Add(relation);
            }

            return relation;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TDataRelation Add(List<TDataColumn> ParentColumns, List<TDataColumn> ChildColumns)
        {
            if (ParentColumns == null || ChildColumns == null || ParentColumns.Count == 0 || ChildColumns.Count == 0)
            {
                return null;
            }

            var relation = CheckIfRelationExists(ParentColumns, ChildColumns);
            if (relation == null)
            {
                relation = new TDataRelation(ParentColumns, ChildColumns);
                Add(relation);
            }

            return relation;
        }

        /// <summary>
        /// Добавить тут нового relation, но только если его такого еще нет
        /// </summary>
        /// <param name="RelationName">Имя связи между колонками</param>
        /// <param name="ParentColumn">Ссылка на родительскую колонку TDataColumn</param>
        /// <param name="ChildColumn">Ссылка на дочернюю колонку TDataColumn</param>
        /// <returns>Возвращает созданную или найденную связь между колонками</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TDataRelation Add(string RelationName, TDataColumn ParentColumn, TDataColumn ChildColumn)
        {
            if (ParentColumn == null || ChildColumn == null)
            {
                return null;
            }

            // When a relation between these tables already exists, RelationName is ignored and the
            // existing relation keeps its own name.
            var relation = CheckIfRelationExists(ParentColumn, ChildColumn);
            if (relation == null)
            {
                relation = new TDataRelation(RelationName, ParentColumn, ChildColumn);
                Add(relation);
            }

            return relation;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TDataRelation GetRelation(string RelationName)
        {
            foreach (var relation in this)
            {
                // Names are compared without case under the current culture, and the first match
                // in list order is returned.
                if (String.Compare(relation.RelationName, RelationName, StringComparison.CurrentCultureIgnoreCase) == 0)
                {
                    return relation;
                }
            }

            return null;
        }

        /// <summary>
        /// Get the foreign key relationship, given parent and child DataTables.
        /// </summary>
        /// <param name="ParentTableName"></param>
        /// <param name="ChildTableName"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TDataRelation GetRelation(string ParentTableName, string ChildTableName)
        {
            foreach (var relation in this)
            {
                // The first relation in list order whose parent and child table names both match,
                // ignoring case, is returned.
                if (String.Compare(relation.ParentTable.TableName, ParentTableName, StringComparison.CurrentCultureIgnoreCase) == 0 &&
                    String.Compare(relation.ChildTable.TableName, ChildTableName, StringComparison.CurrentCultureIgnoreCase) == 0)
                {
                    return relation;
                }
            }

            return null;
        }

        /// <summary>
        /// Get the foreign key relationship, given parent and child DataTables.
        /// </summary>
        /// <param name="ParentTable"></param>
        /// <param name="ChildTable"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TDataRelation GetRelation(TDataTable ParentTable, TDataTable ChildTable)
        {
            // Both tables must be non-null; unlike the column overloads, there is no null guard
            // here.
            return this.GetRelation(ParentTable.TableName, ChildTable.TableName);
        }

        public TDataSet DataSet
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return fOwner; }
        }



        #region TStreamedObject IO
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void IStreamedObject.WriteStream(BinaryWriter writer, object options)
        {
            // The reader below expects a TObject tag first and a TEnd tag last, with relations
            // tagged as TDataRelation in between.
            TStreamUtils.WriteList(writer, this);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void IStreamedObject.ReadStream(BinaryReader reader, object options)
        {
            TStreamUtils.CheckTag(reader, Tags.tgList);
            // Loading replaces the current contents. Relations that were removed still stay in
            // their tables' parent and child lists.
            this.Clear();

            var stop = false;
            while (!stop)
            {
                var tag = TStreamUtils.ReadTag(reader);
                switch (tag)
                {
                    // The version value is read and ignored, so that the stream position stays
                    // aligned for the next tag.
                    case Tags.tgList_Count:
                        TStreamUtils.ReadInt32(reader);
                        break;
                    case Tags.tgList_Item:
                        var rel = new TDataRelation();
                        // The data set is set before reading, since the relation may need its
                        // owner to resolve table and column names.
                        rel.fDataSet = fOwner;
                        TStreamUtils.ReadStreamedObject(reader, rel);
                        // Relations that fail IsValid after loading, such as those whose tables no
                        // longer exist, are silently dropped.
                        if (rel.IsValid)
                            this.Add(rel);
                        break;
                    case Tags.tgList_EOT:
                        stop = true;
                        break;
                    default:
                        // Unknown tags are skipped whole, so that newer streams can still be read
                        // by this code.
                        TStreamUtils.SkipValue(reader);
                        break;
                }
            }
        }

        #endregion TStreamedObject IO
    }

    #endregion TDataRelationCollection
}
