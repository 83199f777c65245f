using System;
using System.Windows.Forms;

namespace DEMO.DESKTOP
{
  static class Program
  {
    [STAThread]
    static void Main()
    {
      Application.EnableVisualStyles();
      Application.SetCompatibleTextRenderingDefault(false);
      // An error in a command shows the error window, whose Ignore goes on (as on Windows): Mono shows
      // it only in a session it takes for interactive, never on Linux, and else ends the program
      Application.ThreadException += (s, e) => { using (ThreadExceptionDialog d = new ThreadExceptionDialog(e.Exception)) d.ShowDialog(); };
      Application.Run(new TfmMain());
    }
  }
}
