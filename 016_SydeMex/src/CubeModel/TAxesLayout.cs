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
    /// Where a control's hierarchies and measures stand: the rows, columns and page (filter) axes,
    /// the details axis and the chart's colour, size and shape items, and where the measures go.
    /// </summary>
    public partial class TAxesLayout : IStreamedObject
    {
        internal TCustomOLAPControl fGrid;
        internal TObservableCollection<THierarchy> fRowAxis = new TObservableCollection<THierarchy>();
        internal TObservableCollection<THierarchy> fColumnAxis = new TObservableCollection<THierarchy>();
        internal TObservableCollection<THierarchy> fPageAxis = new TObservableCollection<THierarchy>();
        internal TObservableCollection<THierarchy> fDetailsAxis = new TObservableCollection<THierarchy>();
        /// <summary>The unique names of the hierarchies of each axis, to find them again when the cube's structure is read anew.</summary>
        internal List<string> fRowNodes = new List<string>();
        internal List<string> fColumnNodes = new List<string>();
        internal List<string> fPageNodes = new List<string>();
        internal IDescriptionable fColorAxisItem;
        internal IDescriptionable fColorForeAxisItem;
        internal IDescriptionable fSizeAxisItem;
        internal IDescriptionable fShapeAxisItem;
        internal TLayoutArea fMeasureLayout = TLayoutArea.laColumn;
        internal TMeasurePosition fMeasurePosition = TMeasurePosition.mpLast;
        // The levels and measures a chart shows on its axes.
        internal List<TLevel> fRowLevels = new List<TLevel>();
        internal List<TLevel> fColumnLevels = new List<TLevel>();
        internal TMeasure fXAxisMeasure;
        internal List<TMeasureGroup> fYAxisMeasures = new List<TMeasureGroup>();

        public TAxesLayout(TCustomOLAPControl grid)
        {
            fGrid = grid;
        }

        public TCustomOLAPControl Grid { get { return fGrid; } }

        public IList<THierarchy> RowAxis { get { return fRowAxis; } }

        public IList<THierarchy> ColumnAxis { get { return fColumnAxis; } }

        public IList<THierarchy> PageAxis { get { return fPageAxis; } }

        public IList<THierarchy> DetailsAxis { get { return fDetailsAxis; } }

        /// <summary>The axis the measures are shown on (laRow or laColumn).</summary>
        public TLayoutArea MeasureLayout
        {
            get { return fMeasureLayout; }
            set
            {
                if (fMeasureLayout == value) return;
                fMeasureLayout = value;
                Rebuild();
            }
        }

        /// <summary>Whether the measures come before or after the hierarchies of their axis.</summary>
        public TMeasurePosition MeasurePosition
        {
            get { return fMeasurePosition; }
            set
            {
                if (fMeasurePosition == value) return;
                fMeasurePosition = value;
                Rebuild();
            }
        }

        public IDescriptionable ColorBackAxisItem
        {
            get { return fColorAxisItem; }
            set { fColorAxisItem = value; ColorBackAxisItemChanged(); }
        }

        /// <summary>The WinForms controls show the colour axis' item in their view model.</summary>
        partial void ColorBackAxisItemChanged();

        public IDescriptionable ColorForeAxisItem
        {
            get { return fColorForeAxisItem; }
            set { fColorForeAxisItem = value; }
        }

        public IDescriptionable SizeAxisItem
        {
            get { return fSizeAxisItem; }
            set { fSizeAxisItem = value; }
        }

        public IDescriptionable ShapeAxisItem
        {
            get { return fShapeAxisItem; }
            set { fShapeAxisItem = value; }
        }

        private void Rebuild()
        {
            if (fGrid != null && fGrid.CellSet != null && !fGrid.IsUpdating)
                fGrid.CellSet.Rebuild();
        }

        #region Nodes

        private List<string> Names(IEnumerable<THierarchy> axis)
        {
            return axis.Select(h => h.UniqueName).ToList();
        }

        private void Resolve(List<string> names, IList<THierarchy> axis)
        {
            List<string> copy = new List<string>(names);
            axis.Clear();
            if (fGrid == null) return;
            foreach (string n in copy)
            {
                THierarchy h = fGrid.Dimensions.FindHierarchy(n);
                if (h != null && !axis.Contains(h))
                {
                    h.DefaultInit();
                    axis.Add(h);
                }
            }
        }

        /// <summary>The unique names of the hierarchies on the rows; setting them puts those hierarchies there.</summary>
        public List<string> RowNodes
        {
            get { return Names(fRowAxis); }
            set { Resolve(value, fRowAxis); fRowNodes = Names(fRowAxis); }
        }

        public List<string> ColumnNodes
        {
            get { return Names(fColumnAxis); }
            set { Resolve(value, fColumnAxis); fColumnNodes = Names(fColumnAxis); }
        }

        public List<string> PageNodes
        {
            get { return Names(fPageAxis); }
            set { Resolve(value, fPageAxis); fPageNodes = Names(fPageAxis); }
        }

        /// <summary>Called when an axis changed: its names are kept for a later reconnection.</summary>
        internal void LayoutChanged(TLayoutArea area)
        {
            switch (area)
            {
                case TLayoutArea.laRow: fRowNodes = Names(fRowAxis); break;
                case TLayoutArea.laColumn: fColumnNodes = Names(fColumnAxis); break;
                case TLayoutArea.laPage: fPageNodes = Names(fPageAxis); break;
            }
        }

        /// <summary>Every hierarchy on the rows or columns shows at least its first level.</summary>
        internal void CheckExpandedLevels()
        {
            foreach (THierarchy h in fRowAxis.Concat(fColumnAxis))
                h.DefaultInit();
        }

        internal void Clear()
        {
            fRowAxis.Clear();
            fColumnAxis.Clear();
            fPageAxis.Clear();
            fDetailsAxis.Clear();
            fRowLevels.Clear();
            fColumnLevels.Clear();
            fColorAxisItem = null;
            fColorForeAxisItem = null;
            fSizeAxisItem = null;
            fShapeAxisItem = null;
            fXAxisMeasure = null;
            fYAxisMeasures.Clear();
        }

        #endregion

        #region IStreamedObject

        void IStreamedObject.WriteStream(BinaryWriter writer, object options)
        {
            TStreamUtils.WriteTag(writer, Tags.tgLayout);
            TStreamUtils.WriteTag(writer, Tags.tgLayout_RowNodes);
            TStreamUtils.WriteObject(writer, Names(fRowAxis));
            TStreamUtils.WriteTag(writer, Tags.tgLayout_ColumnNodes);
            TStreamUtils.WriteObject(writer, Names(fColumnAxis));
            TStreamUtils.WriteTag(writer, Tags.tgLayout_PageNodes);
            TStreamUtils.WriteObject(writer, Names(fPageAxis));
            TStreamUtils.WriteInt32(writer, (int)fMeasureLayout, Tags.tgLayout_MeasureLayout);
            TStreamUtils.WriteInt32(writer, (int)fMeasurePosition, Tags.tgLayout_MeasurePosition);
            TStreamUtils.WriteTag(writer, Tags.tgLayout_EOT);
        }

        void IStreamedObject.ReadStream(BinaryReader reader, object options)
        {
            TStreamUtils.CheckTag(reader, Tags.tgLayout);
            for (Tags tag = TStreamUtils.ReadTag(reader); tag != Tags.tgLayout_EOT; tag = TStreamUtils.ReadTag(reader))
            {
                switch (tag)
                {
                    case Tags.tgLayout_RowNodes: fRowNodes = ReadNames(reader); break;
                    case Tags.tgLayout_ColumnNodes: fColumnNodes = ReadNames(reader); break;
                    case Tags.tgLayout_PageNodes: fPageNodes = ReadNames(reader); break;
                    case Tags.tgLayout_MeasureLayout: fMeasureLayout = (TLayoutArea)TStreamUtils.ReadInt32(reader); break;
                    case Tags.tgLayout_MeasurePosition: fMeasurePosition = (TMeasurePosition)TStreamUtils.ReadInt32(reader); break;
                    default: TStreamUtils.SkipValue(reader); break;
                }
            }
            RowNodes = fRowNodes;
            ColumnNodes = fColumnNodes;
            PageNodes = fPageNodes;
        }

        private static List<string> ReadNames(BinaryReader reader)
        {
            List<string> result = new List<string>();
            System.Collections.IList l = TStreamUtils.ReadObject(reader) as System.Collections.IList;
            if (l != null)
                foreach (object o in l) result.Add(Convert.ToString(o));
            return result;
        }

        #endregion
    }
}
