/*
 * Holds a cube's fact rows, each with one member per level, a measure array and a date for every
 * temporal level, and persists them in two formats. Under .NET serialization the record list
 * itself is not serialized: OnSerializing packs it into fSerializedData as member IDs plus
 * formatter-serialized measures, OnSerialized drops that buffer, and after deserialization fCube
 * must be assigned before RestoreMembers rebuilds the records. Through IStreamedObject,
 * WriteStream and ReadStream use a tagged stream instead: count tags, then one row tag per record,
 * then an end tag. Add sizes every new item from the current level count, measure count and
 * temporal map, so these must be set before any rows are created.
 */
using System;
using System.IO;
using System.Collections.Generic;
using SydeMex.Common;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.CompilerServices;

namespace SydeMex.WinForms.Desktop
{
    // the internal fact table implementation
    [Serializable]
    internal class TInternalFactTable : IStreamedObject
    {
        /// <summary>
        /// Used to resolve member IDs back to members when reading and to check noDataSteamed when
        /// writing. It is not serialized, so it is null after deserialization until it is assigned
        /// again.
        /// </summary>
        [NonSerialized]
        internal TOLAPCube fCube;
        /// <summary>
        /// Members per record. The first constructor leaves it at zero until ReadRecords or
        /// ReadStream reads it.
        /// </summary>
        [NonSerialized]
        internal int fLevelCount;
        [NonSerialized]
        internal int fMeasureCount;

        /// <summary>
        /// Non-null only from OnSerializing to OnSerialized, or from deserialization until
        /// RestoreMembers consumes it.
        /// </summary>
        private MemoryStream fSerializedData;
        //the number of ordinal in "multi-bindng field" array of the field resulting from a temporal dimension
        //i.e. those fields that bind to 2 (from & to date fields)
        private int[] fTemporalIndexes;
        //the number of temporal dimensions
        private int fTemporalCount;

        /// <summary>
        /// Travels inside fSerializedData rather than through the serializer directly.
        /// </summary>
        [NonSerialized]
        internal List<TInternalFactTableItem> fRecords = new List<TInternalFactTableItem>();

        /// <summary>
        /// Builds the temporal map from the cube's levels but leaves the level and measure counts
        /// at zero, so those must come from a later read before rows are added.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal TInternalFactTable(TOLAPCube Cube)
        {
            fCube = Cube;
            if (Cube != null && Cube.FLevelsList != null && Cube.FLevelsList.Count > 0)
            {
                //we know here the number of dimensions and levels, go to the multibinding array filling part
                int LevelCount = Cube.FLevelsList.Count;
                // Example: levels [dates, plain, BI-typed] give fTemporalIndexes [0, -1, 1] and
                // fTemporalCount 2, numbering temporal levels consecutively in level order.
                fTemporalIndexes = new int[LevelCount];
                for (int i = 0; i < LevelCount; ++i)
                {
                    // A level counts as temporal if its data type is htDates or it has any BI
                    // member type other than ltNone.
                    if ((Cube.FLevelsList[i].FLevelType == THierarchyDataType.htDates) || (Cube.FLevelsList[i].BIMembersType != TBIMembersType.ltNone))
                    {
                        //this is a level of a temporal dimension <=> the fact binds to two fields, Since-date & Till-date
                        fTemporalIndexes[i] = fTemporalCount; fTemporalCount += 1;
                    }
                    else
                        //<=> not a temporal dimension
                        fTemporalIndexes[i] = -1;
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal TInternalFactTable(TOLAPCube Cube, int LevelCount, int MeasureCount)
        {
            // A cube with zero levels is rejected before any state is set.
            if (LevelCount == 0)
                throw new OlapCubeException(string.Format(OLAPRes.rsecNoHierarchiesInCube));
            fCube = Cube;
            fLevelCount = LevelCount;
            fMeasureCount = MeasureCount;

            //this is the same code fragment as the one in the constructor above, but with levelCount & measureCount specified:
            //see the comment above
            if ((Cube != null) && (Cube.FLevelsList != null) && (Cube.FLevelsList.Count == LevelCount))
            {
                //we know here the number of dimensions and levels, go to the multibinding array filling part
                fTemporalIndexes = new int[LevelCount];
                // The map is built only when the cube's level list length equals LevelCount;
                // otherwise fTemporalIndexes stays null and fTemporalCount stays 0.
                for (int i = 0; i < LevelCount; ++i)
                {
                    if ((Cube.FLevelsList[i].FLevelType == THierarchyDataType.htDates) || (Cube.FLevelsList[i].BIMembersType != TBIMembersType.ltNone))
                    {
                        //this is a level of a temporal dimension <=> the fact binds to two fields, Since-date & Till-date
                        fTemporalIndexes[i] = fTemporalCount; fTemporalCount += 1;
                    }
                    else
                        //<=> not a temporal dimension
                        fTemporalIndexes[i] = -1;
                }
            }
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        private void WriteRecords(BinaryWriter a)
        {
            BinaryFormatter formatter = new BinaryFormatter();
            // The header order here (record count, level count, measure count) must match the
            // order in which ReadRecords reads it back.
            a.Write(fRecords.Count);
            a.Write(fLevelCount);
            a.Write(fMeasureCount);
            int memberId;
            foreach (TInternalFactTableItem item in fRecords)
            {
                a.Write(item.fIgnore);
                foreach (TCubeMember member in item.fMembers)
                {
                    // A missing member is stored as -1 so the reader can tell it apart from a
                    // valid ID, which is zero or greater.
                    if (member != null)
                        memberId = member.ID;
                    else
                        memberId = -1;
                    a.Write(memberId);
                }
                // The measures follow each record's member IDs as one formatter-serialized object
                // array in the same stream.
                formatter.Serialize(a.BaseStream, item.fMeasures);
            }
            formatter = null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ReadRecords(BinaryReader a)
        {
            BinaryFormatter formatter = new BinaryFormatter();
            // Records are created through Add after the counts are read, so each item is sized by
            // the stored counts rather than the ones in place before.
            fRecords = new List<TInternalFactTableItem>();
            int recordCount = a.ReadInt32();
            fLevelCount = a.ReadInt32();
            fMeasureCount = a.ReadInt32();

            // This needs fCube set, since member IDs are resolved through its levels by position.
            List<TCubeLevel> levels = fCube.FLevelsList;
            TInternalFactTableItem item;
            int levelIndex, memberId;
            for (int recordIndex = 0; recordIndex < recordCount; ++recordIndex)
            {
                item = Add();
                item.fIgnore = a.ReadBoolean();
                for (levelIndex = 0; levelIndex < fLevelCount; ++levelIndex)
                {
                    memberId = a.ReadInt32();
                    if (memberId >= 0)
                    {
                        TCubeMember member = levels[levelIndex].GetMemberByID(memberId);
                        item.fMembers[levelIndex] = member;
                    }
                    else
                        item.fMembers[levelIndex] = null;
                }
                // Reads back exactly one object array per record, matching the single Serialize
                // call per record in WriteRecords.
                item.fMeasures = (object[])formatter.Deserialize(a.BaseStream);
            }
            formatter = null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void RestoreMembers()
        {
            // The stream is left positioned at its end after writing or deserialization, so it is
            // rewound before reading.
            fSerializedData.Position = 0;
            ReadRecords(new BinaryReader(fSerializedData));
            // The buffer is released after one use, so calling this a second time would fail on
            // the null stream.
            fSerializedData = null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [OnSerializing]
        private void OnSerializing(StreamingContext context)
        {
            // The buffer is filled just before the serializer captures the fields, so
            // fSerializedData carries the records.
            fSerializedData = new MemoryStream();
            WriteRecords(new BinaryWriter(fSerializedData));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [OnSerialized]
        private void OnSerialized(StreamingContext context)
        {
            // The buffer is dropped once serialization completes, so it is not kept alongside the
            // live records.
            fSerializedData = null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal TInternalFactTableItem Add()
        {
            // The new item shares this table's fTemporalIndexes array and receives fTemporalCount.
            TInternalFactTableItem item = new TInternalFactTableItem(fLevelCount, fMeasureCount, fTemporalIndexes, fTemporalCount);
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
            // When noDataSteamed is non-zero, only the three counts and the end tag are written,
            // and no rows.
            if (fCube.noDataSteamed == 0)
            {
                // The date count tag is written only when dates exist. The reader uses it to
                // decide whether each row carries date values.
                if (fTemporalCount > 0)
                {
                    //number of temporal dimensions, if any
                    TStreamUtils.WriteTag(writer, Tags.tgInternalFactTable_DateCount);
                    TStreamUtils.WriteInt32(writer, fTemporalCount);
                }

                for (int recordIndex = 0; recordIndex < fRecords.Count; recordIndex++)
                {
                    int memberId;
                    TStreamUtils.WriteTag(writer, Tags.tgInternalFactTable_Row);
                    var record = fRecords[recordIndex];
                    // Row layout: ignore flag, one Int32 member ID per member (-1 for null), the
                    // measures, then the optional dates.
                    writer.Write(record.fIgnore);
                    foreach (var member in record.fMembers)
                    {
                        if (member != null)
                            memberId = member.ID;
                        else
                            memberId = -1;
                        writer.Write(memberId);
                    }
                    // Measures go through WriteObject here rather than BinaryFormatter, so each
                    // one is read back individually by ReadObject.
                    foreach (object measure in record.fMeasures)
                        TStreamUtils.WriteObject(writer, measure);

                    // One DateTime.ToBinary value is written per temporal level, in level order.
                    if (fTemporalCount > 0)
                        //write Since & Till for every temporal dimension
                        for (int i = 0; i < fTemporalIndexes.Length; ++i)
                            if (fTemporalIndexes[i] >= 0)
                                writer.Write(record.GetDate(i).ToBinary());
                }
            }

            TStreamUtils.WriteTag(writer, Tags.tgInternalFactTable_EOT);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void IStreamedObject.ReadStream(BinaryReader reader, object options)
        {
            // Stays false for streams written without a date count tag, so rows from such streams
            // are read without dates.
            bool datesAreValid = false;     //this will help us to read the fact items with and without the temporal dimension specifications

            TStreamUtils.CheckTag(reader, Tags.tgInternalFactTable);
            // Reading replaces any existing records rather than appending to them.
            if (fRecords == null)
                fRecords = new List<TInternalFactTableItem>();
            else
                fRecords.Clear();
            bool finished = false;
            while (!finished)
            {
                // Tags are read until the end tag. Unknown tags have their value skipped, so extra
                // tags in the stream do not break reading.
                var tag = TStreamUtils.ReadTag(reader);
                switch (tag)
                {
                    case Tags.tgInternalFactTable_RecordCount:
                        int fRecordsCount = TStreamUtils.ReadInt32(reader);
                        break;
                    case Tags.tgInternalFactTable_LevelCount:
                        // The level and measure counts must precede any row tag, because Add sizes
                        // each item from them and the row loop reads that many values.
                        fLevelCount = TStreamUtils.ReadInt32(reader);
                        break;
                    case Tags.tgInternalFactTable_MeasureCount:
                        fMeasureCount = TStreamUtils.ReadInt32(reader);
                        break;
                    case Tags.tgInternalFactTable_DateCount:
                        datesAreValid = TStreamUtils.ReadInt32(reader) > 0;
                        break;
                    case Tags.tgInternalFactTable_Row:
                        TInternalFactTableItem item = Add();
                        item.fIgnore = reader.ReadBoolean();
                        // Member IDs are resolved through the current cube's levels by index, so
                        // the cube must have at least fLevelCount levels.
                        List<TCubeLevel> levels = fCube.FLevelsList;
                        for (int levelIndex = 0; levelIndex < fLevelCount; ++levelIndex)
                        {
                            int memberId = reader.ReadInt32();
                            if (memberId >= 0)
                            {
                                TCubeMember member = null;
                                // If the lookup throws, the exception is caught and the member is
                                // stored as null; the rest of the row is still read.
                                try
                                {
                                    member = levels[levelIndex].GetMemberByID(memberId);
                                }
                                catch
                                {
                                }
                                item.fMembers[levelIndex] = member;
                            }
                            else
                                item.fMembers[levelIndex] = null;
                        }
                        for (int measureIndex = 0; measureIndex < fMeasureCount; ++measureIndex)
                            item.fMeasures[measureIndex] = TStreamUtils.ReadObject(reader);

                        // Dates are read only if the stream declared them and this table's cube
                        // also has temporal levels. Per row, the reader expects exactly as many
                        // values as this table's map marks temporal.
                        if (datesAreValid && (fTemporalCount > 0))
                            //read Since & Till for every temporal dimension
                            for (int i = 0; i < fTemporalIndexes.Length; ++i)
                                if (fTemporalIndexes[i] >= 0)
                                    item.SetDate(i, DateTime.FromBinary(reader.ReadInt64()));
                        break;
                    case Tags.tgInternalFactTable_EOT:
                        finished = true;
                        break;
                    default:
                        // SkipValue consumes the value of an unrecognized tag so the next ReadTag
                        // starts at a tag boundary.
                        TStreamUtils.SkipValue(reader);
                        break;
                }
            }
        }
    }
}
