using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
#if CYRITIA_WEB
using SydeMex.CyriTia.Common;
using TCustomOLAPControl = SydeMex.CyriTia.Web.TCustomOLAPGrid;
namespace SydeMex.CyriTia.Web
#else
using SydeMex.Common;
namespace SydeMex.WinForms
#endif
{
    /// <summary>
    /// Writes and reads the cube's dimensions (with their hierarchies, levels and members) and its
    /// measures, for the cube's own streams.
    /// </summary>
    internal static class TCubeMetadataStream
    {
        private static string TypeName(Type t)
        {
            return t == null ? null : t.AssemblyQualifiedName;
        }

        private static Type ToType(object o)
        {
            string s = o as string;
            return string.IsNullOrEmpty(s) ? null : Type.GetType(s, false);
        }

        internal static void WriteMeasures(BinaryWriter writer, TCubeMeasures measures)
        {
            TStreamUtils.WriteInt32(writer, measures.Count);
            foreach (TCubeMeasure m in measures)
                TStreamUtils.WriteObject(writer, new object[] { m.FDisplayName, m.FUniqueName, m.FDescription, m.FDisplayFolder,
                    m.FDataTable, m.FSourceField, TypeName(m.FSourceFieldType), m.FDefaultFormat, (int)m.FFunction,
                    m.FCalculatedByRows, m.FVisibleInTree, m.FExpression });
        }

        internal static void ReadMeasures(BinaryReader reader, TCubeMeasures measures, TCyriTia cube)
        {
            measures.Clear();
            int count = TStreamUtils.ReadInt32(reader);
            for (int i = 0; i < count; i++)
            {
                System.Collections.IList d = (System.Collections.IList)TStreamUtils.ReadObject(reader);
                TCubeMeasure m = new TCubeMeasure();
                m.Init(cube);
                m.FDisplayName = (string)d[0];
                m.FUniqueName = (string)d[1];
                m.FDescription = (string)d[2];
                m.FDisplayFolder = (string)d[3];
                m.FDataTable = (string)d[4];
                m.FSourceField = (string)d[5];
                m.FSourceFieldType = ToType(d[6]);
                m.FDefaultFormat = (string)d[7];
                m.FFunction = (TFunction)(int)d[8];
                m.FCalculatedByRows = (bool)d[9];
                m.FVisibleInTree = (bool)d[10];
                m.FExpression = (string)d[11];
                m.fMeasureID = i;
                measures.Add(m);
            }
        }

        private static object[] HierarchyData(TCubeHierarchy h)
        {
            return new object[] { h.FDisplayName, h.FUniqueName, h.FDescription, h.FDisplayFolder, h.FTotalCaption,
                h.FDataTable, h.FDisplayField, TypeName(h.FDisplayFieldType), h.FIDField, TypeName(h.FIDFieldType),
                h.FParentField, TypeName(h.FParentFieldType), h.FFormatString, (int)h.FOrigin, (int)h.FTypeOfMembers,
                (int)h.FBIMembersType, h.FCalculatedByRows, (int)h.FMemberIsNull, (int)h.FMembersWithData,
                h.FUnknownMemberName, (int)h.FDiscretizationMethod, h.FDiscretizationBucketCount,
                h.FDiscretizationBucketFormat, (int)h.FTotalAppearance, h.FTakeFiltersIntoCalculations };
        }

        private static void SetHierarchyData(TCubeHierarchy h, System.Collections.IList d)
        {
            h.FDisplayName = (string)d[0];
            h.FUniqueName = (string)d[1];
            h.FDescription = (string)d[2];
            h.FDisplayFolder = (string)d[3];
            h.FTotalCaption = (string)d[4];
            h.FDataTable = (string)d[5];
            h.FDisplayField = (string)d[6];
            h.FDisplayFieldType = ToType(d[7]);
            h.FIDField = (string)d[8];
            h.FIDFieldType = ToType(d[9]);
            h.FParentField = (string)d[10];
            h.FParentFieldType = ToType(d[11]);
            h.FFormatString = (string)d[12];
            h.FOrigin = (THierarchyOrigin)(int)d[13];
            h.FTypeOfMembers = (THierarchyDataType)(int)d[14];
            h.FBIMembersType = (TBIMembersType)(int)d[15];
            h.FCalculatedByRows = (bool)d[16];
            h.FMemberIsNull = (TMemberIsNull)(int)d[17];
            h.FMembersWithData = (TMembersWithData)(int)d[18];
            h.FUnknownMemberName = (string)d[19];
            h.FDiscretizationMethod = (TDiscretizationMethod)(int)d[20];
            h.FDiscretizationBucketCount = (int)d[21];
            h.FDiscretizationBucketFormat = (string)d[22];
            h.FTotalAppearance = (TTotalAppearance)(int)d[23];
            h.FTakeFiltersIntoCalculations = (bool)d[24];
        }

        internal static void WriteDimensions(BinaryWriter writer, TCubeDimensions dimensions)
        {
            TStreamUtils.WriteInt32(writer, dimensions.Count);
            foreach (TCubeDimension d in dimensions)
            {
                TStreamUtils.WriteObject(writer, new object[] { d.FDisplayName, d.FUniqueName, d.FDescription, (int)d.fDimensionType });
                TStreamUtils.WriteInt32(writer, d.FHierarchies.Count);
                foreach (TCubeHierarchy h in d.FHierarchies)
                {
                    TStreamUtils.WriteObject(writer, HierarchyData(h));
                    TStreamUtils.WriteObject(writer, h.FChildrenList.Select(c => (object)c.FUniqueName).ToList());
                    TStreamUtils.WriteObject(writer, h.FInfoAttributes.Select(a => (object)new object[] {
                        a.FDisplayName, a.FUniqueName, a.fDescription, a.FSourceField, TypeName(a.FSourceFieldType),
                        a.FIsDisplayModeAsColumn, a.FIsDisplayModeAsTooltip }).ToList());
                    TStreamUtils.WriteInt32(writer, h.FLevels.Count);
                    foreach (TCubeLevel l in h.FLevels)
                        WriteLevel(writer, l);
                }
            }
        }

        private static void WriteLevel(BinaryWriter writer, TCubeLevel l)
        {
            TStreamUtils.WriteObject(writer, new object[] { l.FDisplayName, l.FDescription, l.FUniqueName, l.fLevelIndex,
                l.FSourceHierarchy != null ? l.FSourceHierarchy.FUniqueName : null, (int)l.FLevelType, l.fID });
            TStreamUtils.WriteInt32(writer, l.FAllMembers.Count);
            HashSet<TCubeMember> roots = new HashSet<TCubeMember>(l.FMembers);
            foreach (TCubeMember m in l.FAllMembers)
            {
                int parentID = m.FParent != null ? m.FParent.FID : -1;
                bool parentOnLevel = m.FParent != null && m.FParent.FParentLevel == l;
                TStreamUtils.WriteObject(writer, new object[] { m.fDisplayName, m.FUniqueName, m.FShortName, m.FDescription,
                    parentID, parentOnLevel, m.FRank, m.FStringID, m.FStringParentID, m._data, m.FHideSystemGeneratedMember,
                    roots.Contains(m), m.fBIDate });
            }
        }

        internal static void ReadDimensions(BinaryReader reader, TCubeDimensions dimensions, TCyriTia cube)
        {
            dimensions.Clear();
            cube.FLevelsList.Clear();
            List<KeyValuePair<TCubeHierarchy, System.Collections.IList>> children = new List<KeyValuePair<TCubeHierarchy, System.Collections.IList>>();
            List<KeyValuePair<TCubeLevel, string>> sources = new List<KeyValuePair<TCubeLevel, string>>();
            int dcount = TStreamUtils.ReadInt32(reader);
            for (int i = 0; i < dcount; i++)
            {
                System.Collections.IList dd = (System.Collections.IList)TStreamUtils.ReadObject(reader);
                TCubeDimension d = new TCubeDimension();
                d.Init(cube);
                d.FDisplayName = (string)dd[0];
                d.FUniqueName = (string)dd[1];
                d.FDescription = (string)dd[2];
                d.fDimensionType = (TDimensionType)(int)dd[3];
                dimensions.Add(d);
                int hcount = TStreamUtils.ReadInt32(reader);
                for (int j = 0; j < hcount; j++)
                {
                    TCubeHierarchy h = new TCubeHierarchy();
                    h.Init(d);
                    SetHierarchyData(h, (System.Collections.IList)TStreamUtils.ReadObject(reader));
                    children.Add(new KeyValuePair<TCubeHierarchy, System.Collections.IList>(h, (System.Collections.IList)TStreamUtils.ReadObject(reader)));
                    foreach (System.Collections.IList a in (System.Collections.IList)TStreamUtils.ReadObject(reader))
                        h.FInfoAttributes.Add(new TInfoAttribute
                        {
                            FDisplayName = (string)a[0], FUniqueName = (string)a[1], fDescription = (string)a[2],
                            FSourceField = (string)a[3], FSourceFieldType = ToType(a[4]),
                            FIsDisplayModeAsColumn = (bool)a[5], FIsDisplayModeAsTooltip = (bool)a[6]
                        });
                    d.FHierarchies.Add(h);
                    int lcount = TStreamUtils.ReadInt32(reader);
                    TCubeLevel prev = null;
                    for (int k = 0; k < lcount; k++)
                    {
                        System.Collections.IList ld = (System.Collections.IList)TStreamUtils.ReadObject(reader);
                        TCubeLevel l = new TCubeLevel(h, null, (string)ld[0], (string)ld[1], (string)ld[2]);
                        l.fLevelIndex = (int)ld[3];
                        l.FLevelType = (THierarchyDataType)(int)ld[5];
                        l.fID = (int)ld[6];
                        l.fParentLevel = prev;
                        if (ld[4] != null) sources.Add(new KeyValuePair<TCubeLevel, string>(l, (string)ld[4]));
                        h.FLevels.Add(l);
                        ReadMembers(reader, l, prev);
                        prev = l;
                    }
                }
            }
            // Children and source hierarchies are found by unique name once all are read.
            foreach (KeyValuePair<TCubeHierarchy, System.Collections.IList> p in children)
                foreach (object o in p.Value)
                {
                    TCubeHierarchy c = dimensions.FindHierarchy((string)o);
                    if (c != null) p.Key.FChildrenList.Add(c);
                }
            foreach (KeyValuePair<TCubeLevel, string> p in sources)
            {
                TCubeHierarchy s = dimensions.FindHierarchy(p.Value);
                if (s != null)
                {
                    p.Key.FSourceHierarchy = s;
                    p.Key.FInfoAttributes = s.FInfoAttributes;
                }
            }
        }

        private static void ReadMembers(BinaryReader reader, TCubeLevel l, TCubeLevel parentLevel)
        {
            int mcount = TStreamUtils.ReadInt32(reader);
            List<int> parents = new List<int>(mcount);
            List<bool> onLevel = new List<bool>(mcount);
            for (int i = 0; i < mcount; i++)
            {
                System.Collections.IList md = (System.Collections.IList)TStreamUtils.ReadObject(reader);
                TCubeMember m = new TCubeMember(l.FHierarchy, l, (string)md[0], (string)md[3], (string)md[1], (string)md[2], false, null);
                parents.Add((int)md[4]);
                onLevel.Add((bool)md[5]);
                m.FRank = Convert.ToDouble(md[6]);
                m.FStringID = (string)md[7];
                m.FStringParentID = (string)md[8];
                m._data = md[9];
                m.FHideSystemGeneratedMember = (bool)md[10];
                if ((bool)md[11]) l.FMembers.Add(m);
                m.fBIDate = (DateTime)md[12];
            }
            for (int i = 0; i < mcount; i++)
            {
                if (parents[i] < 0) continue;
                TCubeMember m = l.FAllMembers[i];
                if (onLevel[i])
                {
                    TCubeMember p = l.GetMemberByID(parents[i]);
                    if (p == null) continue;
                    m.SetParent(p);
                    p.FChildren.Add(m);
                }
                else if (parentLevel != null)
                {
                    TCubeMember p = parentLevel.GetMemberByID(parents[i]);
                    if (p == null) continue;
                    m.SetParent(p);
                    p.FNextLevelChildren.Add(m);
                }
            }
            l.FMembersCount = l.FAllMembers.Count;
        }
    }
}
