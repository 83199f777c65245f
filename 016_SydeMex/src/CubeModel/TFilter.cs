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
    /// A text or date condition on the members of a level (TLevel.Filter).
    /// </summary>
    public partial class TFilter
    {
        internal TLevel FLevel;
        internal TOLAPFilterType FFilterType;
        internal TOLAPFilterCondition FFilterCondition;
        internal string FFirstValue;
        internal string FSecondValue;

        public TFilter(TLevel level, TOLAPFilterType filterType, TOLAPFilterCondition condition, string firstValue, string secondValue)
        {
            FLevel = level;
            FFilterType = filterType;
            FFilterCondition = condition;
            FFirstValue = firstValue;
            FSecondValue = secondValue;
        }

        public TLevel Level { get { return FLevel; } }

        public TOLAPFilterType FilterType
        {
            get { return FFilterType; }
            set { FFilterType = value; }
        }

        public TOLAPFilterCondition FilterCondition
        {
            get { return FFilterCondition; }
            set { FFilterCondition = value; }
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
    }
}
