using System;
using System.ComponentModel;
using System.Xml.Serialization;
#if CYRITIA_WEB
using SydeMex.CyriTia.Common;
using TCustomOLAPControl = SydeMex.CyriTia.Web.TCustomOLAPGrid;
namespace SydeMex.CyriTia.Web
#else
using SydeMex.Common;
namespace SydeMex.WinForms
#endif
{
    /// <summary>A measure's filter as a saved layout keeps it.</summary>
    public class TSerializedMeasure
    {
        public TSerializedMeasure()
        {
        }

        internal TSerializedMeasure(TMeasure measure)
        {
            UniqueName = measure.UniqueName;
            if (measure.Filter != null)
                Filter = new TSerializedMeasureFilter(measure.Filter);
        }

        [XmlAttribute]
        public string UniqueName { get; set; }

        [DefaultValue(null)]
        public TSerializedMeasureFilter Filter { get; set; }
    }

    /// <summary>The condition of a measure filter as a saved layout keeps it.</summary>
    public class TSerializedMeasureFilter
    {
        public TSerializedMeasureFilter()
        {
        }

        internal TSerializedMeasureFilter(TMeasureFilter filter)
        {
            Condition = filter.FilterCondition;
            FirstValue = filter.FirstValue;
            SecondFalue = filter.SecondValue;
            RestrictsTo = filter.RestrictsTo;
        }

        [XmlAttribute]
        public TOLAPFilterCondition Condition { get; set; }

        [XmlAttribute]
        public string FirstValue { get; set; }

        /// <summary>The second value of a range condition.</summary>
        [XmlAttribute]
        public string SecondFalue { get; set; }

        [XmlAttribute]
        public TMeasureFilterRestriction RestrictsTo { get; set; }
    }
}
