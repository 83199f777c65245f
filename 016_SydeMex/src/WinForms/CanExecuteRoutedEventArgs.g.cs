#pragma warning disable 1591

namespace SydeMex.WinForms
{
	using System.Collections.Generic;
	using System.Web;
	using System.Windows.Forms;

    using SydeMex.WinForms.Grid;

    internal class CanExecuteRoutedEventArgs
    {
        public bool CanExecute { get; set; }

    }

}
#pragma warning restore 1591
