using System;
using System.Diagnostics;
using System.IO;

namespace Tests
{
    /// <summary>Paths of the checkout and the built programs, and a way to run them under Mono.</summary>
    public static class Repo
    {
        public static readonly string Root = FindRoot();

        static string FindRoot()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (dir != null && !File.Exists(Path.Combine(dir, "SydeMex.slnx")))
                dir = Path.GetDirectoryName(dir);
            return dir;
        }

        public static string Out(string project, string file)
        {
            return Path.Combine(Root, "out", project, file);
        }

        /// <summary>Runs a program (an .exe under mono, anything else as is) and returns its exit code and output.</summary>
        public static int Run(string program, string arguments, out string output, params string[] environment)
        {
            ProcessStartInfo psi = program.EndsWith(".exe")
                ? new ProcessStartInfo("mono", "\"" + program + "\" " + arguments)
                : new ProcessStartInfo(program, arguments);
            psi.UseShellExecute = false;
            psi.RedirectStandardOutput = true;
            psi.RedirectStandardError = true;
            psi.RedirectStandardInput = true; // Mono programs left on the test's stdin would read it
            for (int i = 0; i + 1 < environment.Length; i += 2)
                psi.EnvironmentVariables[environment[i]] = environment[i + 1];
            using (Process p = Process.Start(psi))
            {
                System.Threading.Tasks.Task<string> err = p.StandardError.ReadToEndAsync();
                output = p.StandardOutput.ReadToEnd() + err.Result;
                p.WaitForExit();
                return p.ExitCode;
            }
        }

        public static string NewTempFolder()
        {
            string dir = Path.Combine(Path.GetTempPath(), "sydemex-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }
    }
}
