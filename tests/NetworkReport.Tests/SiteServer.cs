/*
 * Runs a perl server script from the repository root on a loopback port, with the test's JSON in a
 * temp file. Both .NET web requests and perl LWP requests are routed through it as an HTTP proxy.
 * The constructor returns only once the port accepts connections, and Dispose ends the process.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace NetworkReport.Tests
{
    // Starts the site stand-in (stubs/sites/server.pl) on a free port with a data file of the test's own,
    // and points this process (WebClient) and the perl scripts it starts at it, as the README's settings do.
    public sealed class SiteServer : IDisposable
    {
        public static readonly string Root = FindRoot();
        readonly Process process;

        public SiteServer(string json)
        {
            string data = Path.GetTempFileName();
            File.WriteAllText(data, json);
            // Binding to port 0 makes the OS pick a free port, and the listener stops right away
            // so the script can bind that port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            process = Process.Start(new ProcessStartInfo("perl", "stubs/sites/server.pl " + port + " " + data)
            {
                WorkingDirectory = Root, UseShellExecute = false, RedirectStandardOutput = true,
            });
            // Output is redirected and drained by a no-op handler so that the child process never
            // blocks on a full pipe.
            process.OutputDataReceived += (s, e) => { };
            process.BeginOutputReadLine();
            string proxy = "http://127.0.0.1:" + port;
            Environment.SetEnvironmentVariable("http_proxy", proxy);
            Environment.SetEnvironmentVariable("https_proxy", proxy);
            // LWP reads the proxy variables only when this is set, and the CA file with the
            // hostname check turned off lets HTTPS pass through the local server.
            Environment.SetEnvironmentVariable("PERL_LWP_ENV_PROXY", "1");
            Environment.SetEnvironmentVariable("PERL_LWP_SSL_CA_FILE", Path.Combine(Root, "stubs/sites/standin.pem"));
            Environment.SetEnvironmentVariable("PERL_LWP_SSL_VERIFY_HOSTNAME", "0");
            Environment.SetEnvironmentVariable("PERL5OPT", "-I" + Path.Combine(Root, "tests/NetworkReport.Tests") + " -MNoSleep");
            WebRequest.DefaultWebProxy = new WebProxy(proxy);
            // Polls up to 100 times at 100 ms intervals, about ten seconds, before giving up.
            for (int i = 0; i < 100; i++)
            {
                try { new TcpClient("127.0.0.1", port).Close(); return; }
                catch (SocketException) { Thread.Sleep(100); }
            }
            throw new InvalidOperationException("site stand-in did not start");
        }

        static string FindRoot()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            // Moves up one parent at a time; trimming the trailing slash makes GetDirectoryName
            // return the parent instead of only dropping the separator.
            while (!File.Exists(Path.Combine(dir, "Network.sql")) || !Directory.Exists(Path.Combine(dir, "stubs")))
                dir = Path.GetDirectoryName(dir.TrimEnd('/'));
            return dir;
        }

        public void Dispose()
        {
            if (!process.HasExited) process.Kill();
            process.WaitForExit();
        }
    }
}
