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
    /// A condition on a measure's values: cells whose aggregated values (or fact rows whose values)
    /// do not meet it are left out.
    /// </summary>
    public class TMeasureFilter
    {
        internal TMeasure FMeasure;
        internal TOLAPFilterCondition fCondition = TOLAPFilterCondition.fcEqual;
        internal string FFirstValue;
        internal string FSecondValue;
        internal TMeasureFilterRestriction FRestrictsTo = TMeasureFilterRestriction.mfrAggregatedValues;

        public TMeasureFilter(TMeasure measure)
        {
            FMeasure = measure;
        }

        public TMeasureFilter(TMeasure measure, TOLAPFilterCondition condition, string firstValue, string secondValue)
        {
            FMeasure = measure;
            fCondition = condition;
            FFirstValue = firstValue;
            FSecondValue = secondValue;
        }

        public TMeasure Measure { get { return FMeasure; } }

        public TOLAPFilterCondition FilterCondition
        {
            get { return fCondition; }
            set { fCondition = value; }
        }

        public string FirstValue
        {
            get { return FFirstValue; }
            set { FFirstValue = value; }
        }

        public string SecondValue
        {
            get { return FSecondValue; }
            set { FSecondValue = value; }
        }

        /// <summary>Whether the condition applies to the fact rows or to the aggregated cells.</summary>
        public TMeasureFilterRestriction RestrictsTo
        {
            get { return FRestrictsTo; }
            set { FRestrictsTo = value; }
        }

        public string Description
        {
            get { return FMeasure.DisplayName + " " + fCondition + " " + FFirstValue + (FSecondValue != null ? " " + FSecondValue : ""); }
        }
    }
}
