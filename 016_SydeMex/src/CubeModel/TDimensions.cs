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
    /// The dimensions of a control, with the searches the programs use to find a hierarchy.
    /// </summary>
    public class TDimensions : List<TDimension>, IStreamedObject
    {
        internal TCustomOLAPControl FGrid;

        public TDimensions(TCustomOLAPControl grid)
        {
            FGrid = grid;
        }

        public TCustomOLAPControl Grid { get { return FGrid; } }

        public TDimension Find(string uniqueName)
        {
            foreach (TDimension d in this)
                if (d.UniqueName == uniqueName) return d;
            return null;
        }

        public TDimension FindByDisplayName(string displayName)
        {
            foreach (TDimension d in this)
                if (string.Compare(d.DisplayName, displayName, StringComparison.CurrentCultureIgnoreCase) == 0)
                    return d;
            return null;
        }

        /// <summary>The hierarchy with that unique name, such as "[Time]" or a GUID.</summary>
        public THierarchy FindHierarchy(string uniqueName)
        {
            foreach (TDimension d in this)
            {
                THierarchy h = d.FHierarchies.Find(uniqueName);
                if (h != null) return h;
            }
            return null;
        }

        public THierarchy FindHierarchyByDisplayName(string displayName)
        {
            foreach (TDimension d in this)
            {
                THierarchy h = d.FHierarchies.FindByDisplayName(displayName);
                if (h != null) return h;
            }
            return null;
        }

        public TLevel FindLevel(string uniqueName)
        {
            foreach (TDimension d in this)
                foreach (THierarchy h in d.FHierarchies)
                {
                    TLevel l = h.Levels.Find(uniqueName);
                    if (l != null) return l;
                }
            return null;
        }

        public TMember FindMember(string uniqueName)
        {
            foreach (TDimension d in this)
                foreach (THierarchy h in d.FHierarchies)
                {
                    TMember m = h.FindMemberByUniqueName(uniqueName);
                    if (m != null) return m;
                }
            return null;
        }

        /// <summary>Drops the members of every hierarchy; they are made again from the cube.</summary>
        internal void ClearMembers()
        {
            foreach (TDimension d in this)
                foreach (THierarchy h in d.FHierarchies)
                    h.ResetHierarchy();
        }

        /// <summary>Removes the groups made in every hierarchy.</summary>
        public void DeleteGroups()
        {
            foreach (TDimension d in this)
                foreach (THierarchy h in d.FHierarchies)
                    h.DeleteGroups();
            Changed();
        }

        /// <summary>Removes the calculated members made in every hierarchy.</summary>
        public void DeleteCalculatedMembers()
        {
            foreach (TDimension d in this)
                foreach (THierarchy h in d.FHierarchies)
                    h.DeleteCalculatedMembers();
            Changed();
        }

        private void Changed()
        {
            if (FGrid == null) return;
            if (FGrid.Engine != null) FGrid.Engine.Clear();
            if (FGrid.CellSet != null && !FGrid.IsUpdating)
                FGrid.CellSet.Rebuild();
        }

        /// <summary>Rebinds the dimensions and hierarchies to the cube after a read from a stream.</summary>
        internal void RestoreAfterSerialization(TCustomOLAPControl grid)
        {
            TCyriTia cube = grid != null ? grid.Cube : null;
            if (cube == null) return;
            foreach (TDimension d in this)
            {
                if (d.FCubeDimension == null)
                    d.FCubeDimension = cube.Dimensions.Find(d.FUniqueName);
                if (d.FCubeDimension == null) continue;
                foreach (THierarchy h in d.FHierarchies)
                    if (h.FCubeHierarchy == null)
                    {
                        TCubeHierarchy ch = d.FCubeDimension.FHierarchies.Find(h.FUniqueName);
                        if (ch != null) h.InitHierarchyProperties(ch);
                    }
            }
        }

        void IStreamedObject.WriteStream(BinaryWriter writer, object options)
        {
            TStreamUtils.WriteList(writer, this, options);
        }

        void IStreamedObject.ReadStream(BinaryReader reader, object options)
        {
            TStreamUtils.CheckTag(reader, Tags.tgList);
            for (Tags tag = TStreamUtils.ReadTag(reader); tag != Tags.tgList_EOT; tag = TStreamUtils.ReadTag(reader))
            {
                if (tag != Tags.tgList_Item)
                {
                    TStreamUtils.SkipValue(reader);
                    continue;
                }
                TDimension d = new TDimension(FGrid);
                TStreamUtils.ReadStreamedObject(reader, d, options);
                TDimension old = Find(d.UniqueName);
                if (old != null)
                {
                    // The hierarchies read replace the settings of the existing ones.
                    foreach (THierarchy h in d.FHierarchies)
                    {
                        THierarchy oh = old.FHierarchies.Find(h.FUniqueName);
                        if (oh == null) { h.FDimension = old; old.FHierarchies.Add(h); }
                        else
                        {
                            int i = old.FHierarchies.IndexOf(oh);
                            h.FDimension = old;
                            old.FHierarchies[i] = h;
                        }
                    }
                }
                else
                    Add(d);
            }
        }
    }
}
