/*
 * Wraps a hierarchy, measure, level or other descriptionable model for binding, passing its names
 * straight through from the model. It raises IsFiltered when the owning grid reports a filter
 * action. The constructor subscribes to the grid of a hierarchy's dimension or of a measure.
 * CleanUp must be called to unsubscribe, and it skips a grid that has since become null.
 */
using SydeMex.Common;
using SydeMex.WinForms.GridChart;

namespace SydeMex.WinForms
{
    public class VM_Descriptionable : TViewModel<IDescriptionable>, IDescriptionable
    {
        internal TLayoutArea LayoutArea { get; private set; }

        public string DisplayName { get { return Model.DisplayName; } }
        public string Description { get { return Model.Description; } }
        public string UniqueName { get { return Model.UniqueName; } }

        public VM_Descriptionable(IDescriptionable arg, TLayoutArea ala)
            : base(arg)
        {
            LayoutArea = ala;
            if (IsHierarchy)
            {
                AsHierarchy.FDimension.FGrid.OnGridEvent += OnGridEvent;
            }
            if (IsMeasure)
            {
                AsMeasure.FGrid.OnGridEvent += OnGridEvent;
            }
        }

        public override void CleanUp()
        {
            if (IsHierarchy && AsHierarchy.FDimension.FGrid != null)
            {
                AsHierarchy.FDimension.FGrid.OnGridEvent -= OnGridEvent;
            }
            if (IsMeasure && AsMeasure.FGrid != null)
            {
                AsMeasure.FGrid.OnGridEvent -= OnGridEvent;
            }
            base.CleanUp();
        }

        private void OnGridEvent(object sender, TGridEventArgs args)
        {
            if (args.EventType == TGridEventType.geFilterAction)
            {
                RaisePropertyChanged("IsFiltered");
            }
        }

        /// <summary>
        /// A hierarchy reports its own Filtered flag, a measure counts as filtered when it carries
        /// a filter, and any other model is never filtered.
        /// </summary>
        public bool IsFiltered
        {
            get
            {
                if (IsHierarchy)
                {
                    return AsHierarchy.Filtered;
                }
                return IsMeasure && AsMeasure.Filter != null;
            }
        }

        internal bool IsHierarchy { get { return Model is THierarchy; } }
        internal bool IsMeasure { get { return Model is TMeasure; } }
        internal bool IsLevel { get { return Model is TLevel; } }

        internal TMeasure AsMeasure { get { return Model as TMeasure; } }
        internal THierarchy AsHierarchy { get { return Model as THierarchy; } }
        internal TLevel AsLevel { get { return Model as TLevel; } }

        /// <summary>
        /// Returns the grid that owns the model, or null when the model is neither a hierarchy, a
        /// measure nor a level. A level has a grid here but gets no filter subscription in the
        /// constructor.
        /// </summary>
        internal TCustomOLAPControl GetGrid()
        {
            if (IsHierarchy)
            {
                return AsHierarchy.FDimension.Grid;
            }
            if (IsMeasure)
            {
                return AsMeasure.FGrid;
            }
            if (IsLevel)
            {
                return AsLevel.Grid;
            }
            return null;
        }
    }
}
