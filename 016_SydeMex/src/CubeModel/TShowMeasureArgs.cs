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
    /// The arguments of a control's OnShowMeasure event: the handler computes the value of a cell in
    /// a show mode made for the event (smSpecifiedByEvent) from the cell's plain value.
    /// </summary>
    public class TShowMeasureArgs : EventArgs
    {
        internal TEvaluator FEvaluator;
        internal TMeasureShowMode FShowMode;
        internal object FOriginalData;
        internal string FOriginalValue;
        internal List<TMember> FRowSiblings = new List<TMember>();
        internal List<TMember> FColumnSiblings = new List<TMember>();

        public TShowMeasureArgs(TEvaluator evaluator, TMeasureShowMode showMode, object originalData, string originalValue)
        {
            FEvaluator = evaluator;
            FShowMode = showMode;
            FOriginalData = originalData;
            FOriginalValue = originalValue;
            ReturnData = originalData;
            ReturnValue = originalValue;
        }

        public TEvaluator Evaluator { get { return FEvaluator; } }

        public TMeasureShowMode ShowMode { get { return FShowMode; } }

        /// <summary>The plain value of the cell.</summary>
        public object OriginalData { get { return FOriginalData; } }

        public string OriginalValue { get { return FOriginalValue; } }

        /// <summary>The members beside the cell's member in its row (the column members of the same parent).</summary>
        public List<TMember> RowSiblings { get { return FRowSiblings; } }

        /// <summary>The members beside the cell's member in its column.</summary>
        public List<TMember> ColumnSiblings { get { return FColumnSiblings; } }

        public object ReturnData { get; set; }

        public string ReturnValue { get; set; }
    }
}
