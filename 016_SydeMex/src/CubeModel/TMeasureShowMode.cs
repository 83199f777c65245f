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
    /// A way to show a measure's values: as they are, as percents of a total, as ranks, or as the
    /// control's OnShowMeasure event computes them (smSpecifiedByEvent).
    /// </summary>
    public class TMeasureShowMode
    {
        internal TMeasure FMeasure;
        internal TMeasureShowModeType FMode;
        internal string FCaption;
        internal bool FVisible;
        internal string FUniqueName;
        /// <summary>The time intelligence that gave the measure this mode; the engine computes its values.</summary>
        internal TIntelligence FIntelligence;

        internal TMeasureShowMode(TMeasure measure, TMeasureShowModeType mode, string caption)
        {
            FMeasure = measure;
            FMode = mode;
            FCaption = caption;
            FUniqueName = mode == TMeasureShowModeType.smSpecifiedByEvent ? caption : mode.ToString();
        }

        public TMeasure Measure { get { return FMeasure; } }

        public TMeasureShowModeType Mode { get { return FMode; } }

        public string Caption
        {
            get { return FCaption; }
            set { FCaption = value; }
        }

        public string UniqueName { get { return FUniqueName; } }

        /// <summary>The picture of the mode in menus (none by default).</summary>
        public System.Drawing.Image Bitmap { get; set; }

        public bool Visible
        {
            get { return FVisible; }
            set
            {
                if (FVisible == value) return;
                FVisible = value;
                if (FMeasure != null) FMeasure.Changed();
            }
        }

        public override string ToString()
        {
            return FCaption;
        }
    }
}
