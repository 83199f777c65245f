// Part of the calc-engine stand-in (see CalcEngine.cs): one argument of a function, here a value.
namespace ClosedXML.Excel.CalcEngine
{
    internal class Expression
    {
        readonly object _value;

        public Expression(object value)
        {
            _value = value;
        }

        public virtual object Evaluate()
        {
            return _value;
        }
    }
}
