using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace SydeMex.Demo.Silverlight
{
    public partial class App : Application
    {

        public App()
        {
            this.Startup += this.Application_Startup;
            this.Exit += this.Application_Exit;
            this.UnhandledException += this.Application_UnhandledException;

            InitializeComponent();
        }

        private void Application_Startup(object sender, StartupEventArgs e)
        {
            this.RootVisual = new MainPage();
        }

        private void Application_Exit(object sender, EventArgs e)
        {

        }

        private void Application_UnhandledException(object sender, ApplicationUnhandledExceptionEventArgs e)
        {
        	// If the app is running outside of the debugger then report the exception using
		    // the browser's exception mechanism. On IE this will display it a yellow alert 
		    // icon in the status bar and Firefox will display a script error.
		    if (!System.Diagnostics.Debugger.IsAttached) {

			    // Marking it handled keeps the plugin running; the report is queued on the
			    // dispatcher so it runs after this handler returns.
			    e.Handled = true;
                Deployment.Current.Dispatcher.BeginInvoke(delegate { ReportErrorToDOM(e); });
		    }
        }
        private void ReportErrorToDOM(ApplicationUnhandledExceptionEventArgs e)
        {
            // A failure while reporting is swallowed so the error path cannot raise a second
            // unhandled exception.
            try
            {
                string errorMsg = e.ExceptionObject.Message + e.ExceptionObject.StackTrace;
                // Backslashes must be doubled first, or the "\n" sequences added below would be
                // doubled too.
                errorMsg = errorMsg.Replace(@"\", @"\\");
                // The text sits inside a double-quoted script literal, so double quotes become
                // single quotes and line breaks become escapes.
                errorMsg = errorMsg.Replace('"', '\'').Replace("\r\n", @"\n");

                System.Windows.Browser.HtmlPage.Window.Eval("throw new Error(\"Unhandled Error in Silverlight Application " + errorMsg + "\");");
            }
            catch (Exception)
            {
            }
        }
    }
}
