namespace SydeMex.CyriTia.Web
{
    /// <summary>A pair of values kept for a measure in the page state (a trend's colour and type).</summary>
    public class Wrapper<T1, T2>
    {
        public T1 Value1;
        public T2 Value2;

        internal Wrapper(T1 value1, T2 value2)
        {
            Value1 = value1;
            Value2 = value2;
        }
    }
}
