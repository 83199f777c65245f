/*
 * Holds a cube's fact rows and moves them in and out of two binary formats. Each row has a member
 * per level, measure values and optional per-level dates. For .NET serialization, the
 * OnSerializing hook packs the rows into a private MemoryStream and OnSerialized drops it again.
 * After deserialization, RestoreMembers must be called once fCube is assigned, to rebuild the rows
 * from that buffer. The IStreamedObject pair writes a tagged stream instead, storing members as
 * IDs with -1 for none and resolving them back through the cube's level list. Both constructors
 * map each date-typed or BI-typed level to a slot in a compact per-row date array, which Add hands
 * to every new row.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using SydeMex.CyriTia.Common;

namespace SydeMex.CyriTia.Web
{
    /// <summary>
    /// Only stream, dateIndexes and dateCount are serialized by the formatter. The cube link, both
    /// counts and the rows are rebuilt from stream by RestoreMembers.
    /// </summary>
    [Serializable]
    internal class TInternalFactTable : IStreamedObject
    {
        [NonSerialized]
        internal TOLAPCube fCube;
        [NonSerialized]
        internal int fLevelCount;
        [NonSerialized]
        internal int fMeasureCount;

        /// <summary>
        /// Holds the packed rows only between serialization and RestoreMembers, and is null at
        /// other times.
        /// </summary>
        private MemoryStream stream;
        /// <summary>
        /// Per-level slot into a row's date storage, -1 for levels without dates; for example,
        /// levels [dates, plain, dates] give [0, -1, 1] and dateCount 2. This stays null if the
        /// constructor found no usable level list.
        /// </summary>
        private int[] dateIndexes;
        private int dateCount;

        [NonSerialized]
        internal List<TInternalFactTableItem> fRecords = new List<TInternalFactTableItem>();

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void WriteRecords(BinaryWriter writer)
        {
            int id;
            writer.Write(fRecords.Count);
            writer.Write(fLevelCount);
            writer.Write(fMeasureCount);

            foreach (TInternalFactTableItem record in fRecords)
            {
                writer.Write(record.fIgnore);
                foreach (TCubeMember member in record.fMembers)
                {
                    if (member != null)
                        id = member.ID;
                    else
                        id = -1;
                    writer.Write(id);
                }

                writer.Write(record.fMeasures.Length);
                foreach (object measure in record.fMeasures)
                    TStreamUtils.WriteObject(writer, measure);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ReadRecords(BinaryReader reader)
        {
            fRecords = new List<TInternalFactTableItem>();

            int cnt = reader.ReadInt32();
            fLevelCount = reader.ReadInt32();
            fMeasureCount = reader.ReadInt32();
            List<TCubeLevel> levels = fCube.FLevelsList;
            for (int i = 0; i < cnt; ++i)
            {
                TInternalFactTableItem record = Add();
                record.fIgnore = reader.ReadBoolean();
                for (int j = 0; j < fLevelCount; ++j)
                {
                    int id = reader.ReadInt32();
                    if (id >= 0)
                    {
                        TCubeLevel level = levels[j];

                        TCubeMember member = level.GetMemberByID(id);
                        record.fMembers[j] = member;
                    }
                    else
                        record.fMembers[j] = null;
                }

                // The measure array is sized from the stream rather than from fMeasureCount, and
                // it replaces the array that Add allocated.
                object[] measures = new object[reader.ReadInt32()];
                for (int k = 0; k < measures.Length; ++k)
                    measures[k] = TStreamUtils.ReadObject(reader);
                record.fMeasures = measures;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void RestoreMembers()
        {
            stream.Position = 0;
            BinaryReader reader = new BinaryReader(stream);

            ReadRecords(reader);
            stream = null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [OnSerializing]
        private void Serializing(StreamingContext context)
        {
            stream = new MemoryStream();

            BinaryWriter writer = new BinaryWriter(stream);

            WriteRecords(writer);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [OnSerialized]
        private void Serialized(StreamingContext context)
        {
            stream = null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal TInternalFactTable(TOLAPCube Cube)
        {
            fCube = Cube;
            if (Cube != null && Cube.FLevelsList != null && Cube.FLevelsList.Count > 0)
            {
                int cnt = Cube.FLevelsList.Count;
                dateIndexes = new int[cnt];
                for (int i = 0; i < cnt; ++i)
                    if (Cube.FLevelsList[i].FLevelType == THierarchyDataType.htDates || Cube.FLevelsList[i].BIMembersType != TBIMembersType.ltNone)
                    {
                        dateIndexes[i] = dateCount;
                        dateCount++;
                    }
                    else
                        dateIndexes[i] = -1;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal TInternalFactTable(TOLAPCube Cube, int LevelCount, int MeasureCount)
        {
            if (LevelCount == 0)
                throw new OlapCubeException(String.Format(OLAPRes.rsecNoHierarchiesInCube));
            fCube = Cube;
            fLevelCount = LevelCount;
            fMeasureCount = MeasureCount;
            if (Cube != null && Cube.FLevelsList != null && Cube.FLevelsList.Count == LevelCount)
            {
                dateIndexes = new int[LevelCount];
                for (int i = 0; i < LevelCount; ++i)
                    if (Cube.FLevelsList[i].FLevelType == THierarchyDataType.htDates || Cube.FLevelsList[i].BIMembersType != TBIMembersType.ltNone)
                    {
                        dateIndexes[i] = dateCount;
                        dateCount++;
                    }
                    else
                        dateIndexes[i] = -1;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal TInternalFactTableItem Add()
        {
            TInternalFactTableItem item = new TInternalFactTableItem(fLevelCount, fMeasureCount, dateIndexes, dateCount);
            fRecords.Add(item);
            return item;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Clear()
        {
            fRecords.Clear();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void IStreamedObject.WriteStream(BinaryWriter writer, object options)
        {
            TStreamUtils.WriteTag(writer, Tags.tgInternalFactTable);

            TStreamUtils.WriteTag(writer, Tags.tgInternalFactTable_RecordCount);
            TStreamUtils.WriteInt32(writer, fRecords.Count);
            TStreamUtils.WriteTag(writer, Tags.tgInternalFactTable_LevelCount);
            TStreamUtils.WriteInt32(writer, fLevelCount);
            TStreamUtils.WriteTag(writer, Tags.tgInternalFactTable_MeasureCount);
            TStreamUtils.WriteInt32(writer, fMeasureCount);

            // When noDataSteamed is nonzero, only the counts and EOT are written, so a reader gets
            // an empty table.
            if (fCube.noDataSteamed == 0)
            {
                if (dateCount > 0)
                {
                    TStreamUtils.WriteTag(writer, Tags.tgInternalFactTable_DateCount);
                    TStreamUtils.WriteInt32(writer, dateCount);
                }

                for (int x = 0; x < fRecords.Count; x++)
                {
                    TInternalFactTableItem record = fRecords[x];
                    TStreamUtils.WriteTag(writer, Tags.tgInternalFactTable_Row);
                    writer.Write(record.fIgnore);
                    foreach (TCubeMember member in record.fMembers)
                    {
                        int id;
                        if (member != null)
                            id = member.ID;
                        else
                            id = -1;
                        writer.Write(id);
                    }

                    foreach(object measure in record.fMeasures)
                        TStreamUtils.WriteObject(writer, measure);
                    if (dateCount > 0)
                        for (int i = 0; i < dateIndexes.Length; ++i)
                            if (dateIndexes[i] >= 0)
                                writer.Write(record.GetDate(i).ToBinary());
                }
            }

            TStreamUtils.WriteTag(writer, Tags.tgInternalFactTable_EOT);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void IStreamedObject.ReadStream(BinaryReader reader, object options)
        {
            bool datesSteamed = false;
            TStreamUtils.CheckTag(reader, Tags.tgInternalFactTable);
            
            // fRecords is NonSerialized, so after formatter deserialization it can be null here.
            if (fRecords == null)
                fRecords = new List<TInternalFactTableItem>();
            else
                fRecords.Clear();

            bool done = false;
            while (!done)
            {
                Tags tag = TStreamUtils.ReadTag(reader);
                switch (tag)
                {
                    case Tags.tgInternalFactTable_RecordCount:
                        {
                            TStreamUtils.ReadInt32(reader);
                        }
                        break;
                    case Tags.tgInternalFactTable_LevelCount:
                        fLevelCount = TStreamUtils.ReadInt32(reader);
                        break;
                    case Tags.tgInternalFactTable_MeasureCount:
                        fMeasureCount = TStreamUtils.ReadInt32(reader);
                        break;
                    // The writer emits DateCount before any Row, so datesSteamed is already set
                    // when the rows are parsed.
                    case Tags.tgInternalFactTable_DateCount:
                        int cnt = TStreamUtils.ReadInt32(reader);
                        datesSteamed = cnt > 0;
                        break;
                    case Tags.tgInternalFactTable_Row:
                        {
                            // Add sizes the row from fLevelCount and fMeasureCount, so the
                            // LevelCount and MeasureCount tags must already have been read.
                            TInternalFactTableItem record = Add();
                            record.fIgnore = reader.ReadBoolean();
                            List<TCubeLevel> levels = fCube.FLevelsList;
                            for (int i = 0; i < fLevelCount; ++i)
                            {
                                int id = reader.ReadInt32();
                                if (id >= 0)
                                {
                                    TCubeLevel level = levels[i];

                                    TCubeMember member = null;
                                    // If the level cannot resolve an ID and throws, the slot is
                                    // left null and reading continues.
                                    try
                                    {
                                        member = level.GetMemberByID(id);
                                    }
                                    catch { }
                                    record.fMembers[i] = member;
                                }
                                else
                                    record.fMembers[i] = null;
                            }

                            // The row format has no measure length, so the count comes from the
                            // MeasureCount tag, matching the writer.
                            for (int i = 0; i < fMeasureCount; ++i)
                                record.fMeasures[i] = TStreamUtils.ReadObject(reader);

                            // Dates are read only when the stream announced them and this table
                            // also has date slots. The date layouts of writer and reader must
                            // match, or the following bytes are misread.
                            if (datesSteamed)
                                if (dateCount > 0)
                                    for (int i = 0; i < dateIndexes.Length; ++i)
                                        if (dateIndexes[i] >= 0)
                                            record.SetDate(i, DateTime.FromBinary(reader.ReadInt64()));
                        }
                        break;
                    case Tags.tgInternalFactTable_EOT:
                        done = true;
                        break;
                    default:
                        TStreamUtils.SkipValue(reader);
                        break;
                }
            }
        }
    }
}
