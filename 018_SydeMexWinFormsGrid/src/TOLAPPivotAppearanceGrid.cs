using SydeMex.Common;

namespace SydeMex.WinForms.Grid
{
	/// <summary>
	/// Class determines an appearance settings for grid, that shows measures area.
	/// </summary>
	public class TOLAPPivotAppearanceGrid : TOLAPPivotAppearance
    {
        /// <exclude />
        internal override void Reset()
        {
            // The base reset runs first, so the measures list image removed afterwards is not
            // brought back by it.
            base.Reset();
            TSkinFactoryBase.SetWithoutImage(PivotList, PivotMeasureList);
        }

        /// <exclude />
        public TOLAPPivotAppearanceGrid()
            : base()
        {
            // These three entries back PivotMeasureList, PivotMeasureItem and
            // PivotMeasurePosition; each accessor reads its entry by key.
            Properties.Add(TPivotElement.pcMeasuresList, new SydeMex.Common.TSettings());
            Properties.Add(TPivotElement.pcSingleMeasure, new SydeMex.Common.TSettings());
            Properties.Add(TPivotElement.pcSelectMeasureInfo, new SydeMex.Common.TSettings());
            // Only the measures list gets a default image; Reset removes it again through
            // SetWithoutImage.
            Properties[TPivotElement.pcMeasuresList].Image = TCommonWF.GetResBitmap("MeasuresRoot");
        }

        /// <summary>
        /// Returns the measure list settings.
        /// </summary>
        internal TSettings PivotMeasureList
        {
            get { return this[TPivotElement.pcMeasuresList]; }
            set { this[TPivotElement.pcMeasuresList] = value; }
        }

        /// <summary>
        /// Gets or sets the text settings for each measure.
        /// </summary>
        /// <value>The pivot measure item.</value>
        public TSettings PivotMeasureItem
        {
            get { return this[TPivotElement.pcSingleMeasure]; }
            set { this[TPivotElement.pcSingleMeasure] = value; }
        }

        /// <summary>
        /// Gets or sets the measures' selecting order number.
        /// </summary>
        /// <value>The pivot measure position.</value>
        public TSettings PivotMeasurePosition
        {
            get { return this[TPivotElement.pcSelectMeasureInfo]; }
            set { this[TPivotElement.pcSelectMeasureInfo] = value; }
        }
    }
}
