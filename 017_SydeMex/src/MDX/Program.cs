using System;
using System.Windows.Forms;
using SydeMex.WinForms;
using MDX;

namespace MDX
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // The parameterless constructor is used here, so no grid is supplied to the form.
            Application.Run(new FormulaEditorForm());
        }
    }

}
