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
    /// The aggregated values of one measure over the levels of a metaline: one value per
    /// combination of members. The cube's engine fills it (RetrieveLine2) on first use.
    /// </summary>
    [Serializable]
    public abstract partial class TLine
    {
        [NonSerialized]
        internal TMetaLine fM;
        internal string fID;
        internal string fMeasureID;
        [NonSerialized]
        internal TMeasure fMeasure;
        [NonSerialized]
        internal TMeasureShowMode fMode;
        internal int fHierID;
        /// <summary>The depth in its parent-child tree that each level's members are counted at.</summary>
        internal int[] fDepthes;
        [NonSerialized]
        internal Dictionary<string, Dictionary<long, MembersListStorage>> fSortedData;
        [NonSerialized]
        internal Tuple<double, double> FRange;

        internal TLine(TMetaLine MetaLine, string ID, string MeasureID, TMeasureShowMode Mode, int HierID)
        {
            fM = MetaLine;
            fID = ID;
            fMeasureID = MeasureID;
            fMode = Mode;
            fHierID = HierID;
            if (MetaLine.FGrid != null)
                fMeasure = MetaLine.FGrid.Measures.Find(MeasureID);
            fDepthes = new int[MetaLine.fLevels.Count];
            for (int i = 0; i < fDepthes.Length; i++)
                fDepthes[i] = (HierID >> (4 * (i % 8))) & 0xF;
        }

        protected TLine()
        {
        }

        internal TMeasure Measure { get { return fMeasure; } }

        internal List<TLevel> Levels { get { return fM.fLevels; } }

        internal TCustomOLAPControl Grid { get { return fM.FGrid; } }

        /// <summary>Reads the line's values through the cube's engine.</summary>
        internal void DoRetrieveData()
        {
            ClearData();
            fSortedData = null;
            FRange = null;
            TCubeEngine engine = fM.FGrid.Engine;
            if (engine != null)
                engine.RetrieveLine2(new Dictionary<TLevel, HashSet<TMember>>(), this);
        }

        internal abstract void ClearData();

        internal virtual bool GetCell(ICubeAddress Address, out object Value)
        {
            Value = null;
            return false;
        }

        /// <summary>The members of MembersList's level that have data with the other members of the address.</summary>
        internal virtual IEnumerable<TMember> GetMembersList(ICubeAddress a, TMembers MembersList)
        {
            return MembersList;
        }

        internal abstract List<TCubeDataNumeric> RetrieveCubeData(List<TMember> restriction);

        internal abstract bool GetNumericData(long lineIdx, out double data);

        internal abstract bool GetNumericData(long lineIdx, out double data, out string formatted);

        internal virtual void DoDeserialize()
        {
        }

        internal virtual void StartMergeSeries(int estimatedCount)
        {
        }

        internal virtual void EndMergeSeries()
        {
        }

        internal virtual Tuple<double, double> GetRange()
        {
            return FRange;
        }
    }
}
