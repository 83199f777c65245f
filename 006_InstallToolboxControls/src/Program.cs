/*
 * Creates or removes an IIS virtual directory named CyriTiaSample under local site 1, picking the
 * action from the first argument and taking the physical path from the second. Both actions catch
 * every exception, so the process ends normally either way.
 */
using System;
using System.EnterpriseServices.Internal;
using System.Threading;
using System.Runtime.CompilerServices;

namespace InstallToolboxControls
{
    class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            Program objThis = new Program();
           // With fewer than two arguments, or any other first argument, neither branch runs and
           // nothing happens; matching ignores case, so "-install" also installs.
           if (args.Length > 1 && args[0].Equals("-Install", StringComparison.CurrentCultureIgnoreCase))
               objThis.InstallControl(args);
           else if
			  (args.Length > 1 && args[0].Equals("-UnInstall", StringComparison.CurrentCultureIgnoreCase))
				objThis.UninstallControl(args);
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }

        private void InstallControl(string[] args)
        {
            string path = args[1];
            Console.WriteLine("Please wait...");
            try
            {
                Console.Write("Creating IIS virtual directory... ");
                IISVirtualRoot objIISVirtualRoot = new IISVirtualRoot();
                string sOutputCommandLine;
                // Metabase path of the site with ID 1 under the local W3SVC service, so the
                // directory is always named CyriTiaSample under that site's root.
                objIISVirtualRoot.Create("IIS://localhost/W3SVC/1/Root", path, "CyriTiaSample", out sOutputCommandLine);
                Console.WriteLine("Done.");
            }
            catch
            {
                Console.WriteLine("Failure!");
            }
            Thread.Sleep(800);

        }

        private void UninstallControl(string[] args)
        {
            try
            {
                IISVirtualRoot objIISVirtualRoot = new IISVirtualRoot();
                string sOutputCommandLine;
                // Gets args[1] in the slot where Create gets the physical path, with the same site
                // root and name; unlike install, failure prints nothing.
                objIISVirtualRoot.Delete("IIS://localhost/W3SVC/1/Root", args[1], "CyriTiaSample", out sOutputCommandLine);
            }
            catch
            {
            }
        }

    }
}
