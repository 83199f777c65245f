/*
 * Runs the repository's web start script as a child process for the life of a test. The script is
 * configured through environment variables: a tab-separated file of virtual directories and two
 * loopback ports chosen just before launch. Requests go to BaseUrl and are retried while the
 * servers start and compile. Dispose signals the script so it can stop the servers.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Tests
{
    /// <summary>
    /// Serves virtual directories with the README's web start command (scripts/web-start.sh) on free
    /// ports of 127.0.0.1, and stops it again.
    /// </summary>
    public sealed class WebSite : IDisposable
    {
        readonly Process server;
        public readonly string BaseUrl;

        public WebSite(params string[] nameAndFolder)
        {
            string run = Repo.NewTempFolder();
            string vroots = Path.Combine(run, "vroots");
            string lines = "";
            // Arguments come in name, folder pairs. The i + 1 bound drops a trailing unpaired
            // name, so ("A", "/a", "B") writes only the line A, tab, /a.
            for (int i = 0; i + 1 < nameAndFolder.Length; i += 2)
                lines += nameAndFolder[i] + "\t" + nameAndFolder[i + 1] + "\n";
            File.WriteAllText(vroots, lines);
            // The first port ends up in BaseUrl; the second is only handed to the script as
            // FCGI_PORT.
            int port = FreePort(), fcgi = FreePort();
            ProcessStartInfo psi = new ProcessStartInfo(Path.Combine(Repo.Root, "scripts", "web-start.sh"));
            psi.UseShellExecute = false;
            psi.RedirectStandardOutput = true;
            psi.RedirectStandardError = true;
            psi.RedirectStandardInput = true; // Mono programs left on the test's stdin would read it
            psi.EnvironmentVariables["IIS_VROOTS"] = vroots;
            psi.EnvironmentVariables["WEB_PORT"] = port.ToString();
            psi.EnvironmentVariables["FCGI_PORT"] = fcgi.ToString();
            psi.EnvironmentVariables["WEB_RUN"] = Path.Combine(run, "web");
            server = Process.Start(psi);
            BaseUrl = "http://127.0.0.1:" + port + "/";
        }

        /// <summary>
        /// Listening on port 0 makes the OS pick an unused loopback port, which is read back before
        /// the listener is stopped.
        /// </summary>
        static int FreePort()
        {
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        /// <summary>GETs a page, waiting while the servers start and the site compiles.</summary>
        public string Get(string path)
        {
            return Request(path, null, null);
        }

        /// <summary>
        /// A null method sends a plain GET. Any other method writes body as a form-encoded request.
        /// Up to 60 attempts are made one second apart, each with a 120-second timeout. Only
        /// failures with no response or a 502 are retried; other HTTP errors propagate at once.
        /// After the last attempt, the final WebException becomes the inner exception.
        /// </summary>
        public string Request(string path, string method, string body, CookieContainer cookies = null)
        {
            Exception last = null;
            for (int attempt = 0; attempt < 60; attempt++)
            {
                try
                {
                    HttpWebRequest req = (HttpWebRequest)WebRequest.Create(BaseUrl + path);
                    req.Timeout = 120000;
                    // Passing the same container on every call carries session cookies from one
                    // request to the next.
                    req.CookieContainer = cookies;
                    if (method != null)
                    {
                        req.Method = method;
                        req.ContentType = "application/x-www-form-urlencoded";
                        using (StreamWriter w = new StreamWriter(req.GetRequestStream()))
                            w.Write(body);
                    }
                    using (WebResponse resp = req.GetResponse())
                    using (StreamReader r = new StreamReader(resp.GetResponseStream()))
                        return r.ReadToEnd();
                }
                catch (WebException e) when (e.Response == null || ((HttpWebResponse)e.Response).StatusCode == HttpStatusCode.BadGateway)
                {
                    last = e;
                    Thread.Sleep(1000);
                }
            }
            throw new Exception("the site did not answer " + path, last);
        }

        public void Dispose()
        {
            // TERM to the script alone: its trap stops nginx and the FastCGI server
            try { Process.Start("kill", "-TERM " + server.Id).WaitForExit(); } catch { }
            // After the signal, waits at most ten seconds for the script to exit.
            server.WaitForExit(10000);
        }
    }
}
