// Part of the calc-engine stand-in (see CalcEngine.cs): a function with its least and greatest
// number of arguments.
using System;
using System.Collections.Generic;

namespace ClosedXML.Excel.CalcEngine
{
    internal class FunctionDefinition
    {
        public FunctionDefinition(int parmMin, int parmMax, Func<List<Expression>, object> function)
        {
            ParmMin = parmMin;
            ParmMax = parmMax;
            Function = function;
        }

        public int ParmMin { get; }
        public int ParmMax { get; }
        public Func<List<Expression>, object> Function { get; }
    }
}
