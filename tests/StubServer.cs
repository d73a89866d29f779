/*
 * Starts the stub app as a child dotnet process on a free loopback port and waits until it
 * answers; xunit makes one instance for the "stub" collection, so its tests share one set of
 * stores, and disposal kills the process tree.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Threading;
using Xunit;

namespace com.galnotia.sw.client.proxy.dotnet.tests
{
    /// <summary>
    /// Starts the back end's replacement (stubs/, built with the tests) on a free loopback port
    /// before the tests of the "stub" collection and stops it after them.
    /// </summary>
    public class StubServer : IDisposable
    {
        private readonly Process process;

        public string ConnectionString { get; }

        public StubServer()
        {
            // Port 0 lets the OS pick a free port, which is read back and released for the stub to
            // bind.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var url = $"http://127.0.0.1:{((IPEndPoint)listener.LocalEndpoint).Port}";
            listener.Stop();
            ConnectionString = $"server={url}";

            var start = new ProcessStartInfo("dotnet") { RedirectStandardOutput = true };
            start.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "Stubs.dll"));
            start.ArgumentList.Add("--urls");
            start.ArgumentList.Add(url);
            process = Process.Start(start);
            process.BeginOutputReadLine();

            using (var httpClient = new HttpClient())
            {
                // Once tries reaches 100, after ten seconds of sleeps, the filter stops matching
                // and the failure escapes the constructor.
                for (var tries = 0; ; tries++)
                {
                    try
                    {
                        // Any HTTP answer, even 404, means the stub listens; a refused connection
                        // surfaces from Wait as AggregateException.
                        httpClient.GetAsync(url).Wait();
                        return;
                    }
                    catch (AggregateException) when (tries < 100)
                    {
                        Thread.Sleep(100);
                    }
                }
            }
        }

        public void Dispose()
        {
            process.Kill(true);
            process.WaitForExit();
        }
    }

    [CollectionDefinition("stub")]
    public class StubCollection : ICollectionFixture<StubServer>
    {
    }
}
