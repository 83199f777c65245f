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
    /// The arguments of a control's OnCalcMember event: the handler computes the value of a cell of
    /// a calculated member (ReturnData) and may give its text (ReturnValue).
    /// </summary>
    public class TCalcMemberArgs : EventArgs
    {
        internal TEvaluator FEvaluator;
        internal TCalculatedMember FMember;

        public TCalcMemberArgs(TEvaluator evaluator, TCalculatedMember member)
        {
            FEvaluator = evaluator;
            FMember = member;
        }

        /// <summary>The address of the cell and the means to read other cells.</summary>
        public TEvaluator Evaluator { get { return FEvaluator; } }

        public TCalculatedMember Member { get { return FMember; } }

        /// <summary>The value of the cell.</summary>
        public object ReturnData { get; set; }

        /// <summary>The text of the cell; the value formatted by the measure when null.</summary>
        public string ReturnValue { get; set; }
    }
}
