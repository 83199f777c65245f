#pragma warning disable 1591

namespace SydeMex.WinForms
{
	using System.Collections.Generic;
	using System.Web;
	using System.Windows.Forms;

    internal class ExecutedRoutedEventArgs
    {
        private object __Source;

        public object Source { get { return __Source; } }
        public ExecutedRoutedEventArgs(object AParameter)
        {
            Parameter = AParameter;
        }

        public ExecutedRoutedEventArgs(object ASource, object AParameter)
            : this(AParameter)
        {
            __Source = ASource;
        }

        public object Parameter { get;set;}
    }

}
#pragma warning restore 1591
