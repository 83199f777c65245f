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
    /// The show modes of a measure; the first is the plain value and is visible by default.
    /// </summary>
    public partial class TMeasureShowModes : List<TMeasureShowMode>
    {
        internal TMeasure FMeasure;

        internal TMeasureShowModes(TMeasure measure)
        {
            FMeasure = measure;
            Add(new TMeasureShowMode(measure, TMeasureShowModeType.smNormal, "Value") { FVisible = true });
            Add(new TMeasureShowMode(measure, TMeasureShowModeType.smPercentRowTotal, "% of row total"));
            Add(new TMeasureShowMode(measure, TMeasureShowModeType.smPercentColTotal, "% of column total"));
            Add(new TMeasureShowMode(measure, TMeasureShowModeType.smPercentParentRowItem, "% of parent row item"));
            Add(new TMeasureShowMode(measure, TMeasureShowModeType.smPercentParentColItem, "% of parent column item"));
            Add(new TMeasureShowMode(measure, TMeasureShowModeType.smRowRank, "Row rank"));
            Add(new TMeasureShowMode(measure, TMeasureShowModeType.smColumnRank, "Column rank"));
            Add(new TMeasureShowMode(measure, TMeasureShowModeType.smPercentGrandTotal, "% of grand total"));
        }

        /// <summary>Adds a mode whose values the control's OnShowMeasure event computes.</summary>
        public TMeasureShowMode Add(string caption)
        {
            TMeasureShowMode m = new TMeasureShowMode(FMeasure, TMeasureShowModeType.smSpecifiedByEvent, caption);
            Add(m);
            return m;
        }

        public TMeasureShowMode Find(string caption)
        {
            foreach (TMeasureShowMode m in this)
                if (string.Compare(m.FCaption, caption, StringComparison.CurrentCultureIgnoreCase) == 0 || m.FUniqueName == caption)
                    return m;
            return null;
        }

        public TMeasureShowMode Find(TMeasureShowModeType mode)
        {
            foreach (TMeasureShowMode m in this)
                if (m.FMode == mode) return m;
            return null;
        }

        /// <summary>The modes the control shows, in order.</summary>
        public IList<TMeasureShowMode> NativeModes
        {
            get { return this; }
        }

        public TMeasureShowMode FirstVisibleMode
        {
            get
            {
                foreach (TMeasureShowMode m in this)
                    if (m.FVisible) return m;
                return null;
            }
        }

        internal List<TMeasureShowMode> VisibleModes
        {
            get { return this.Where(m => m.FVisible).ToList(); }
        }
    }
}
