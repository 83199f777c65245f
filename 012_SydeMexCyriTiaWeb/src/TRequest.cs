/*
 * Records which slice of data a line has retrieved: the restriction members' unique names, an int
 * array of member and source level IDs, a measure and a show mode. TCompletedRequests builds one
 * for each engine retrieval, and later calls Contains to ask whether a new request or cell address
 * is already covered. Through IStreamedObject, the object also writes itself to a tagged binary
 * stream and reads itself back. On reading, it resolves the measure and mode against a grid.
 */
namespace SydeMex.CyriTia.Web
{
    using SydeMex.CyriTia.Common;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.IO;
    using System.Runtime.CompilerServices;
    
    [Serializable]
    internal class TRequest : IStreamedObject
    {
        private string[] fMembers;
        private int[] fLevels;
        internal TMeasureShowMode fMode;
        private TMeasure fMeasure;
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal TRequest(IList<TMember> Restriction, IList<TLevel> sources, TMeasure measure, TMeasureShowMode Mode)
        {
            this.fMode = Mode;
            this.fMeasure = measure;
            this.fMembers = new string[Restriction.Count];
            this.fLevels = new int[sources.Count + Restriction.Count];
            for (int i = 0; i < Restriction.Count; i++)
            {
                TMember member = Restriction[i];
                this.fMembers[i] = member.UniqueName;
                this.fLevels[i] = member.ID;
            }
            for (int j = 0; j < sources.Count; j++)
            {
                this.fLevels[j + Restriction.Count] = sources[j].ID;
            }
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal bool Contains(IList<TMember> Static, TMeasure measure, TMeasureShowMode Mode)
        {
            if (this.fMode != Mode)
            {
                return false;
            }
            if (measure != this.fMeasure)
            {
                return false;
            }
            // Working copy: each match removes one occurrence, so whatever is left is a stored
            // member that the caller's request lacks.
            List<string> list = new List<string>(this.fMembers);
            foreach (TMember member in Static)
            {
                if (list.Contains(member.UniqueName))
                {
                    list.Remove(member.UniqueName);
                }
            }
            return list.Count == 0;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal bool Contains(ICubeAddress Address)
        {
            if (Address.Measure != this.fMeasure)
            {
                return false;
            }
            List<string> list = new List<string>(this.fMembers);
            foreach (TMember member in Address.FLevelsAndMembers.Values)
            {
                if (list.Contains(member.UniqueName))
                {
                    list.Remove(member.UniqueName);
                    continue;
                }
                TMember parent = member.Parent;
                if (parent != null)
                {
                    list.Remove(parent.UniqueName);
                }
            }
            return list.Count == 0;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal TRequest()
        {
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        void IStreamedObject.WriteStream(BinaryWriter writer, object options)
        {
            TStreamUtils.WriteTag(writer, Tags.tgRequest);
            TStreamUtils.WriteTag(writer, Tags.tgRequest_Members);
            TStreamUtils.WriteInt32(writer, this.fMembers.Length);
            for (int i = 0; i < this.fMembers.Length; i++)
            {
                TStreamUtils.WriteString(writer, this.fMembers[i]);
            }
            TStreamUtils.WriteTag(writer, Tags.tgRequest_Levels);
            TStreamUtils.WriteInt32(writer, this.fLevels.Length);
            for (int j = 0; j < this.fLevels.Length; j++)
            {
                TStreamUtils.WriteInt32(writer, this.fLevels[j]);
            }
            TStreamUtils.WriteTag(writer, Tags.tgRequest_Measure);
            TStreamUtils.WriteString(writer, this.fMeasure.UniqueName);
            TStreamUtils.WriteTag(writer, Tags.tgRequest_MeasureMode);
            TStreamUtils.WriteGuid(writer, this.fMode.fUniqueName);
            TStreamUtils.WriteTag(writer, Tags.tgRequest_EOT);
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        void IStreamedObject.ReadStream(BinaryReader reader, object options)
        {
            // options must be the TCustomOLAPGrid whose Measures resolve the stored measure name.
            TCustomOLAPGrid grid = (TCustomOLAPGrid) options;
            TStreamUtils.CheckTag(reader, Tags.tgRequest);
            bool flag = false;
            // Tags are read until the end tag, so sections can arrive in any order; each array
            // section reads its count and then that many values.
            while (!flag)
            {
                Tags tags = TStreamUtils.ReadTag(reader);
                Tags tags2 = tags;
                switch (tags2)
                {
                    case Tags.tgRequest_Levels:
                    {
                        this.fLevels = new int[TStreamUtils.ReadInt32(reader)];
                        for (int j = 0; j < this.fLevels.Length; j++)
                        {
                            this.fLevels[j] = TStreamUtils.ReadInt32(reader);
                        }
                        continue;
                    }
                    case Tags.tgRequest_Members:
                    {
                        this.fMembers = new string[TStreamUtils.ReadInt32(reader)];
                        for (int i = 0; i < this.fMembers.Length; i++)
                        {
                            this.fMembers[i] = TStreamUtils.ReadString(reader);
                        }
                        continue;
                    }
                    case Tags.tgRequest_Measure:
                    {
                        // The mode section relies on fMeasure, so it resolves only if the measure
                        // section comes first, which is the order WriteStream uses.
                        this.fMeasure = grid.Measures.Find(TStreamUtils.ReadString(reader));
                        continue;
                    }
                    case Tags.tgRequest_MeasureMode:
                    {
                        // Without a measure the GUID is still read so the stream stays aligned on
                        // the next tag, and fMode keeps its previous value.
                        if (this.fMeasure != null)
                        {
                            this.fMode = this.fMeasure.ShowModes.ShowModeById(TStreamUtils.ReadGuid(reader));
                        }
                        else
                        {
                            TStreamUtils.ReadGuid(reader);
                        }
                        continue;
                    }
                }
                // Tags not handled above reach this switch: the end tag stops the loop, and any
                // other tag has its value skipped so an unknown section does not break reading.
                switch (tags2)
                {
                    case Tags.tgRequest_EOT:
                        flag = true;
                        break;
                    default:
                        TStreamUtils.SkipValue(reader);
                        break;
                }
            }
        }
    }
}
