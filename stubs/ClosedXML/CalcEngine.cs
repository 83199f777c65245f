// Stand-in for ClosedXML's formula calc engine (ClosedXML.Excel.CalcEngine), which the ClosedXML
// package keeps internal. It holds only what TOLAPAnalysis and StatFunction call: the table of
// Excel's statistical functions over a list of values (the selected data cells), each taking one
// or more arguments. A name that is not in the table reads as null.
using System;
using System.Collections.Generic;
using System.Linq;

namespace ClosedXML.Excel.CalcEngine
{
    internal class CalcEngine
    {
        public FunctionTable Functions { get; } = new FunctionTable();

        public CalcEngine()
        {
            Register("SUM", a => Numbers(a, false).Sum());
            Register("AVERAGE", a => Average(Numbers(a, false)));
            Register("AVERAGEA", a => Average(Numbers(a, true)));
            Register("COUNT", a => (double)Numbers(a, false).Count);
            Register("COUNTA", a => (double)a.Count(e => !IsBlank(e.Evaluate())));
            Register("COUNTBLANK", a => (double)a.Count(e => IsBlank(e.Evaluate())));
            Register("MAX", a => Extreme(Numbers(a, false), true));
            Register("MAXA", a => Extreme(Numbers(a, true), true));
            Register("MIN", a => Extreme(Numbers(a, false), false));
            Register("MINA", a => Extreme(Numbers(a, true), false));
            Register("STDEV", a => Sqrt(Variance(Numbers(a, false), true)));
            Register("STDEVA", a => Sqrt(Variance(Numbers(a, true), true)));
            Register("STDEVP", a => Sqrt(Variance(Numbers(a, false), false)));
            Register("STDEVPA", a => Sqrt(Variance(Numbers(a, true), false)));
            Register("VAR", a => Variance(Numbers(a, false), true));
            Register("VARA", a => Variance(Numbers(a, true), true));
            Register("VARP", a => Variance(Numbers(a, false), false));
            Register("VARPA", a => Variance(Numbers(a, true), false));
        }

        void Register(string name, Func<List<Expression>, object> function)
        {
            Functions.Add(name, new FunctionDefinition(1, int.MaxValue, function));
        }

        /// <summary>Excel's error value for a division by zero (an average or variance of too few numbers).</summary>
        const string DivByZero = "#DIV/0!";

        static bool IsBlank(object v)
        {
            return v == null || v is DBNull || (v is string s && s.Length == 0);
        }

        /// <summary>
        /// The numbers among the values. The "A" functions also count text as 0 and logical values
        /// as 1 or 0; blanks never count.
        /// </summary>
        static List<double> Numbers(List<Expression> args, bool countAll)
        {
            var res = new List<double>();
            foreach (var e in args)
            {
                var v = e.Evaluate();
                if (IsBlank(v)) continue;
                if (v is bool b) { if (countAll) res.Add(b ? 1 : 0); }
                else if (v is string || v is char) { if (countAll) res.Add(0); }
                else if (v is IConvertible c && !(v is DateTime)) res.Add(c.ToDouble(null));
                else if (countAll) res.Add(0);
            }
            return res;
        }

        static object Average(List<double> n)
        {
            return n.Count == 0 ? (object)DivByZero : n.Average();
        }

        static object Extreme(List<double> n, bool max)
        {
            return n.Count == 0 ? 0.0 : (max ? n.Max() : n.Min());
        }

        static object Variance(List<double> n, bool sample)
        {
            int d = sample ? n.Count - 1 : n.Count;
            if (d <= 0) return DivByZero;
            double mean = n.Average();
            return n.Sum(x => (x - mean) * (x - mean)) / d;
        }

        static object Sqrt(object v)
        {
            return v is double d ? Math.Sqrt(d) : v;
        }

        internal class FunctionTable : Dictionary<string, FunctionDefinition>
        {
            public FunctionTable() : base(StringComparer.OrdinalIgnoreCase) { }

            public new FunctionDefinition this[string name]
            {
                get { FunctionDefinition f; return TryGetValue(name, out f) ? f : null; }
            }
        }
    }
}
