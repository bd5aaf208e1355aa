using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using Xunit;

namespace Quaterio.Tests
{
    /// <summary>
    /// The lesson server replacement (stubs/server) on a free 127.0.0.1 port, run as a child process.
    /// QUATERIO_SERVER points the app at it and QUATERIO_DATA at a fresh cache folder.
    /// </summary>
    public class LessonServerFixture : IDisposable
    {
        private Process server;

        /// <summary>For example http://127.0.0.1:40123 (no trailing slash).</summary>
        public string BaseAddress { get; }

        public LessonServerFixture()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            BaseAddress = "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            Environment.SetEnvironmentVariable("QUATERIO_SERVER", BaseAddress);
            Environment.SetEnvironmentVariable("QUATERIO_DATA", Path.Combine(Path.GetTempPath(), "quaterio-tests-" + Guid.NewGuid()));
            Start();
        }

        /// <summary>Starts the server on BaseAddress and waits until it answers.</summary>
        public void Start()
        {
            var dll = typeof(LessonServerFixture).Assembly.GetCustomAttributes<AssemblyMetadataAttribute>()
                .First(a => a.Key == "LessonServer").Value;
            var start = new ProcessStartInfo("dotnet") { ArgumentList = { dll, "--urls", BaseAddress } };
            start.Environment["Logging__LogLevel__Default"] = "Warning";
            server = Process.Start(start);
            using (var http = new HttpClient())
            {
                for (var tries = 0; ; tries++)
                {
                    try
                    {
                        http.GetAsync(BaseAddress + "/api/viewgroup").Result.EnsureSuccessStatusCode();
                        return;
                    }
                    catch (Exception) when (tries < 150 && !server.HasExited)
                    {
                        Thread.Sleep(200);
                    }
                }
            }
        }

        /// <summary>Stops the server; Start brings it back on the same address.</summary>
        public void Stop()
        {
            server.Kill(true);
            server.WaitForExit();
        }

        public void Dispose() => Stop();
    }

    /// <summary>Tests that use the server share one instance and run one after another.</summary>
    [CollectionDefinition(Name)]
    public class LessonServerCollection : ICollectionFixture<LessonServerFixture>
    {
        public const string Name = "LessonServer";
    }
}
