/*
 * Wraps one named function entry as a descriptionable item: the key is the unique name and also
 * selects the localized resources, so key SUM reads statfuncDisplayNameSUM and
 * statfuncDescriptionSUM.
 */
#region

using System.Collections.Generic;
using SydeMex.Common;
using ClosedXML.Excel;
using ClosedXML.Excel.CalcEngine;

#endregion

namespace SydeMex.WinForms.Analysis
{
	internal class StatFunction : IDescriptionable
	{
        private KeyValuePair<string, FunctionDefinition> fFunction;

        public StatFunction(KeyValuePair<string, FunctionDefinition> x)
        {
            this.fFunction = x;
        }

        public string DisplayName => RadarUtils.GetResStr($"statfuncDisplayName{fFunction.Key}");

        public string Description => RadarUtils.GetResStr($"statfuncDescription{fFunction.Key}");

        public string UniqueName => fFunction.Key;
	}
}
