// The start program. Stands in for a phone with the app installed: it runs the lesson server replacement
// (stubs/server) as a child process on 127.0.0.1, points the app at it (QUATERIO_SERVER) with a fresh data
// folder (QUATERIO_DATA), boots the app (002) under the Android stand-in and hands it the console: each
// screen is printed and typed commands (tap, item, menu, back, ...) drive it. The server stops on exit.
// Usage: dotnet run --project stubs/Host [-- [PORT] [--updated]]   (a free port when none is given; --updated:
// the app looks updated over an earlier install instead of freshly installed)
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using Android.Host;
using Quaterio.Droid;

namespace Quaterio.Host
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            var port = args.FirstOrDefault(a => a != "--updated");
            var address = "http://127.0.0.1:" + (port != null ? int.Parse(port) : FreePort());
            var dll = typeof(Program).Assembly.GetCustomAttributes<AssemblyMetadataAttribute>().First(a => a.Key == "LessonServer").Value;
            var start = new ProcessStartInfo("dotnet") { ArgumentList = { dll, "--urls", address }, RedirectStandardInput = true };
            start.Environment["Logging__LogLevel__Default"] = "Warning";
            var data = Directory.CreateTempSubdirectory("quaterio-").FullName;
            var server = Process.Start(start);
            void Stop()
            {
                server.Kill(true);
                Directory.Delete(data, true);
            }

            // Ctrl+C and kill signals end the program before the finally block would run.
            using (PosixSignalRegistration.Create(PosixSignal.SIGINT, context => Stop()))
            using (PosixSignalRegistration.Create(PosixSignal.SIGTERM, context => Stop()))
            {
                try
                {
                    WaitForServer(address, server);
                    Environment.SetEnvironmentVariable("QUATERIO_SERVER", address);
                    Environment.SetEnvironmentVariable("QUATERIO_DATA", data);
                    Console.WriteLine("lesson server replacement on " + address + ", app data in " + data);
                    return AndroidHost.RunConsole(typeof(AndroidApp).Assembly, Console.In, Console.Out, args.Contains("--updated"));
                }
                finally
                {
                    Stop();
                }
            }
        }

        private static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        private static void WaitForServer(string address, Process server)
        {
            using (var http = new HttpClient())
            {
                for (var tries = 0; ; tries++)
                {
                    try
                    {
                        http.GetAsync(address + "/api/viewgroup").Result.EnsureSuccessStatusCode();
                        return;
                    }
                    catch (Exception) when (tries < 150 && !server.HasExited)
                    {
                        Thread.Sleep(200);
                    }
                }
            }
        }
    }
}
