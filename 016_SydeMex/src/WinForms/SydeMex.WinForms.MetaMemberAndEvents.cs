/*
 * MetaMember nodes form a tree of drill-down state: each node holds a level and a parent member,
 * and maps its child nodes to the drill action that produced them. Drillup, GetDrilledAction and
 * IsChildExists search a node's children by member or level. DoSync prunes the tree against a new
 * ordered list of levels, so only children that still fit the layout survive. WriteStream and
 * ReadStream save and load the tree as tagged records, nesting each child inside its parent. The
 * file also declares the event delegate types used by the control.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;

namespace SydeMex.WinForms {
 
internal class MetaMember : SydeMex.Common.IStreamedObject {
    
    internal TLevel Level;
    internal TMember Parent;
    internal MetaMember MetaParent;

    /// <summary>
    /// Keys are the child nodes and values are how each was drilled; every lookup by member scans
    /// the whole dictionary.
    /// </summary>
    internal Dictionary<MetaMember, SydeMex.Common.TPossibleDrillActions> DrilledMembers =
            new Dictionary<MetaMember, SydeMex.Common.TPossibleDrillActions>();

    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    internal MetaMember(TLevel level, TMember parent) {
        Level = level;
        Parent = parent;
    }

    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    internal MetaMember(MetaMember metaParent) {
        MetaParent = metaParent;
    }

    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    internal void Drillup(TMember m) {
        MetaMember dm = null;
        foreach (KeyValuePair<MetaMember, SydeMex.Common.TPossibleDrillActions> kvp in DrilledMembers)
            if (kvp.Key.Parent == m) {
                dm = kvp.Key;
                break;
            }

        if (dm == null)
            return;

        DrilledMembers.Remove(dm);
    }

    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    internal SydeMex.Common.TPossibleDrillActions GetDrilledAction(TMember m, out MetaMember meta) {
        foreach (KeyValuePair<MetaMember, SydeMex.Common.TPossibleDrillActions> kvp in DrilledMembers) {
            if (kvp.Key.Parent == m) {
                meta = kvp.Key;
                return kvp.Value;
            }
        }

        meta = null;
        return new SydeMex.Common.TPossibleDrillActions();
    }

    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    internal bool DoSync(List<TLevel> levels, int curIndex) {
        if (curIndex >= levels.Count)
            return true;

        int curLevelIndex = levels.IndexOf(Level);
        if (curLevelIndex < 0 || levels[curIndex] != Level) {
            DrilledMembers.Clear();
            return false;
        }

        Dictionary<MetaMember, SydeMex.Common.TPossibleDrillActions> dm =
            new Dictionary<MetaMember, SydeMex.Common.TPossibleDrillActions>();

        foreach (KeyValuePair<MetaMember, SydeMex.Common.TPossibleDrillActions> kvp in DrilledMembers) {
            
            if (kvp.Value == SydeMex.Common.TPossibleDrillActions.esParentChild) {
                // Parent-child children stay on the same level, so they are synced at the same
                // index and kept whatever the recursive call returns.
                kvp.Key.DoSync(levels, curIndex);
                dm.Add(kvp.Key, kvp.Value);
            } else if (curLevelIndex != levels.Count - 1) {
          
                if (kvp.Value == SydeMex.Common.TPossibleDrillActions.esNextLevel) {
                    TLevel nextLevel = levels[curLevelIndex + 1];
                    if (nextLevel == kvp.Key.Level) {
                        dm.Add(kvp.Key, kvp.Value);
                        kvp.Key.DoSync(levels, curIndex + 1);
                    }
                }
                else if (kvp.Value == SydeMex.Common.TPossibleDrillActions.esNextHierarchy) {
                   
                    // If no later level is in a different hierarchy, nextLevel stays null and the
                    // child is kept only when its own Level is null.
                    TLevel nextLevel = null;
                    int firstIndex = curLevelIndex + 1;
                    for (int i = curLevelIndex + 1; i < levels.Count; i++)
                        if (levels[i].Hierarchy != Level.Hierarchy) {
                            nextLevel = levels[i];
                            firstIndex = i;
                            break;
                        }

                    if (nextLevel == kvp.Key.Level) {
                        dm.Add(kvp.Key, kvp.Value);
                        kvp.Key.DoSync(levels, firstIndex);
                    }
                }
            }
        }

        // A new dictionary is swapped in rather than removing entries during enumeration.
        DrilledMembers = dm;

        return true;
    }

    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    internal bool IsChildExists(TLevel nl, TMember m) {
        return DrilledMembers.Any(item => item.Key.Level == nl && item.Key.Parent == m);
    }

    #region IStreamedObject Members

    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    void SydeMex.Common.IStreamedObject.WriteStream(BinaryWriter writer, object options) {
        SydeMex.Common.TStreamUtils.WriteTag(writer, SydeMex.Common.Tags.tgMetaMember);

        SydeMex.Common.TStreamUtils.WriteTag(writer, SydeMex.Common.Tags.tgMetaMember_Level);
        SydeMex.Common.TStreamUtils.WriteString(writer, Level.UniqueName);
        // Only written when Parent is set. The level is written before the children, which
        // ReadStream relies on.
        if (Parent != null) {
            SydeMex.Common.TStreamUtils.WriteTag(writer, SydeMex.Common.Tags.tgMetaMember_Member);
            SydeMex.Common.TStreamUtils.WriteString(writer, Parent.UniqueName);
        }

        if (DrilledMembers.Count > 0) {
            SydeMex.Common.TStreamUtils.WriteTag(writer, SydeMex.Common.Tags.tgMetaMember_Drilled);
            SydeMex.Common.TStreamUtils.WriteInt32(writer, DrilledMembers.Count);
            foreach (KeyValuePair<MetaMember, SydeMex.Common.TPossibleDrillActions> kvp in DrilledMembers) {
                SydeMex.Common.TStreamUtils.WriteStreamedObject(writer, kvp.Key);
                SydeMex.Common.TStreamUtils.WriteInt32(writer, (int)kvp.Value);
            }
        }

        SydeMex.Common.TStreamUtils.WriteTag(writer, SydeMex.Common.Tags.tgMetaMember_EOT);
    }

    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    void SydeMex.Common.IStreamedObject.ReadStream(BinaryReader reader, object options) {
        // options must be the owning control, because level names are resolved through its
        // Dimensions; any other object makes the cast throw.
        TCustomOLAPControl pivot = (TCustomOLAPControl)options;

        // Clearing first means reading into an existing node replaces its children instead of
        // adding to them.
        DrilledMembers.Clear();

        SydeMex.Common.TStreamUtils.CheckTag(reader, SydeMex.Common.Tags.tgMetaMember);

        bool stop = false;
        while (!stop) {
            SydeMex.Common.Tags tag = SydeMex.Common.TStreamUtils.ReadTag(reader);
            switch (tag) {
                case SydeMex.Common.Tags.tgMetaMember_Level:
                    Level = pivot.Dimensions.FindLevel(SydeMex.Common.TStreamUtils.ReadString(reader));
                    break;
                case SydeMex.Common.Tags.tgMetaMember_Member:
                    if (MetaParent == null)
                        throw new Exception("Unexpected member.");
                    // The member is found through the parent node's Level, which was read earlier
                    // in the parent's own record.
                    Parent = MetaParent.Level.FindMember(SydeMex.Common.TStreamUtils.ReadString(reader));
                    break;
                case SydeMex.Common.Tags.tgMetaMember_Drilled:
                    int dnum = SydeMex.Common.TStreamUtils.ReadInt32(reader);
                    for (int dii = 0; dii < dnum; dii++) {
                        MetaMember meta = new MetaMember(this);
                        SydeMex.Common.TStreamUtils.ReadStreamedObject(reader, meta, options);
                        SydeMex.Common.TPossibleDrillActions action = (SydeMex.Common.TPossibleDrillActions)SydeMex.Common.TStreamUtils.ReadInt32(reader);
                        DrilledMembers.Add(meta, action);
                    }
                    break;
                case SydeMex.Common.Tags.tgMetaMember_EOT:
                    stop = true;
                    break;
                default:
                    // Unknown tags are skipped, so a stream with extra records still reads.
                    SydeMex.Common.TStreamUtils.SkipValue(reader);
                    break;
            }
        }
    }
    #endregion
}

/// <summary>
/// Each delegate passes the sender and its own argument type; TPivotEventHandler types the sender
/// as the control.
/// </summary>
public delegate void TAllowDisplayMemberEvent(object sender, TAllowDisplayMemberArgs args);

public delegate void TCalcMemberEvent(object Sender, TCalcMemberArgs EventArgs);

public delegate void TInitHierarchyEvent(object Sender, TEventInitHierarchyArgs EventArgs);

public delegate void TMemberSortEvent(object Sender, TEventMemberSortArgs EventArgs);

public delegate void TOLAPGridEvent(object Sender, TGridEventArgs EventArgs);

public delegate void TPivotEventHandler(TCustomOLAPControl grid, TPivotEventArgs e);

public delegate void TShowMeasureEvent(object Sender, TShowMeasureArgs EventArgs);

}
