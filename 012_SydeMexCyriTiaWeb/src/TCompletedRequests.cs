/*
 * Resolves a request for cube data to a TLine from the shared TCubeEngine, and fetches data only
 * when none of the line's recorded TRequest objects already covers it. Both ProcessRequest
 * overloads follow the same order: pick a metaline from level IDs, get the line for a hierarchy
 * ID, measure and show mode, call CheckLineAlive, and scan line.fRequests with TRequest.Contains.
 * If nothing matches, they build a new TRequest and hand it to FEngine.RetrieveLine. The
 * restriction-based overload first rewrites its inputs through the grid's expand-all requests and
 * derives the level IDs with CreateLevelString.
 */
namespace SydeMex.CyriTia.Web
{
    using SydeMex.CyriTia.Common;
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using System.Text;
    
    internal class TCompletedRequests
    {
        private TCubeEngine FEngine;
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal TCompletedRequests(TCubeEngine engine)
        {
            this.FEngine = engine;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal string CreateLevelString(IList<TMember> Restriction, IList<TLevel> sources, out IList<int> LineIndexes)
        {
            SortedList<string, int> list = new SortedList<string, int>(Restriction.Count + sources.Count);
            List<TLevel> list2 = new List<TLevel>(Restriction.Count + sources.Count);
            for (int i = 0; i < Restriction.Count; i++)
            {
                TLevel level = Restriction[i].Level;
                // Add throws on a repeated key, so Restriction may hold at most one member per
                // hierarchy; a repeated hierarchy among sources instead overwrites the earlier
                // slot.
                list.Add(level.Hierarchy.UniqueName, i);
                list2.Add(level);
            }
            foreach (TLevel level2 in sources)
            {
                int index;
                if (list.TryGetValue(level2.Hierarchy.UniqueName, out index))
                {
                    list2[index] = level2;
                    continue;
                }
                list.Add(level2.Hierarchy.UniqueName, list2.Count);
                list2.Add(level2);
            }
            SortedList<int, string> list3 = new SortedList<int, string>(list2.Count);
            foreach (TLevel level3 in list2)
            {
                // Two kept levels sharing an fID would also make this Add throw.
                list3.Add(level3.CubeLevel.fID, level3.UniqueName);
            }
            StringBuilder builder = new StringBuilder();
            for (int i = 0; i < list3.Count; i++)
            {
                builder.Append(list3.Values[i]);
                builder.Append("#");
            }
            // LineIndexes is the read-only key list of list3, already in ascending fID order.
            LineIndexes = list3.Keys;
            return builder.ToString();
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal string CreateLevelString(ICubeAddress Address)
        {
            StringBuilder builder = new StringBuilder();
            for (int i = 0; i < Address.LevelsCount; i++)
            {
                builder.Append(Address.Levels(i).UniqueName);
                builder.Append("#");
            }
            return builder.ToString();
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal TLine ProcessRequest(ICubeAddress address)
        {
            TMetaLine metaline = this.FEngine.GetMetaline(address.FLevelsAndMembers.Keys);
            // If the engine holds no native data for the address's show mode, the measure's first
            // show mode is used instead; the same choice is repeated for the new TRequest so the
            // stored request matches the line.
            TLine line = metaline.GetLine(address.FHierID, address.Measure, this.FEngine.IsNativeDataPresent(address.MeasureMode) ? address.MeasureMode : address.Measure.ShowModes[0]);
            line.CheckLineAlive();
            // A recorded request that covers the address means the data was already retrieved, so
            // the line is returned without another engine call.
            foreach (TRequest request in line.fRequests)
            {
                if (request.Contains(address))
                {
                    return line;
                }
            }
            // The address's members form the whole restriction with no source levels, which
            // matches the empty hierarchy array passed to RetrieveLine.
            TRequest Request = new TRequest(address.FLevelsAndMembers.Values, new List<TLevel>(0), address.Measure, this.FEngine.IsNativeDataPresent(address.MeasureMode) ? address.MeasureMode : address.Measure.ShowModes[0]);
            this.FEngine.RetrieveLine(line, address.FLevelsAndMembers.Values, new THierarchy[0], Request);
            return line;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void PreProcessRequest(List<TMember> Restriction, List<TLevel> sources)
        {
            if (this.FEngine.Grid.CellSet.expandAllRequests.Count == 0)
            {
                return;
            }
            foreach (TCellSet.ExpandAllRequest request in this.FEngine.Grid.CellSet.expandAllRequests.Values)
            {
                if (sources.Contains(request.FLevelTo))
                {
                    foreach (TMember member in Restriction)
                    {
                        if (member.FLevel == request.FLevelFrom)
                        {
                            Restriction.Remove(member);
                            sources.Add(member.FLevel);
                            this.PreProcessRequest(Restriction, sources);
                            return;
                        }
                    }
                }
            }
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal TLine ProcessRequest(IList<TMember> Restriction_, IList<TLevel> sources_, IList<int> depthes_, TMeasure Measure, TMeasureShowMode Mode)
        {
            // Copies the inputs so that the rewriting done by PreProcessRequest never changes the
            // caller's lists.
            List<TMember> Restriction = new List<TMember>(Restriction_);
            List<TLevel> sources = new List<TLevel>(sources_);
            List<int> depthes = new List<int>(depthes_);
            this.PreProcessRequest(Restriction, sources);
            IList<int> list;
            // The level IDs come back ordered by fID and select the metaline.
            this.CreateLevelString(Restriction, sources, out list);
            TMetaLine metaline = this.FEngine.GetMetaline(list);
            TLine line = metaline.GetLine(metaline.GetHierIDFromRestriction(Restriction, sources, depthes), Measure, Mode);
            line.CheckLineAlive();
            foreach (TRequest request in line.fRequests)
            {
                if (request.Contains(Restriction, Measure, Mode))
                {
                    return line;
                }
            }
            // The hierarchy array runs parallel to sources, with one entry per source level.
            THierarchy[] hierarchyArray = new THierarchy[sources.Count];
            for (int i = 0; i < sources.Count; i++)
            {
                hierarchyArray[i] = sources[i].Hierarchy;
            }
            TRequest Request = new TRequest(Restriction, sources, Measure, Mode);
            this.FEngine.RetrieveLine(line, Restriction, hierarchyArray, Request);
            return line;
        }
    }
}
