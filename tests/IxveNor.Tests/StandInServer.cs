using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using IxveNor.Client;

namespace IxveNor.Tests
{
    /// <summary>Starts the IxveNor stand-in server (stubs/IxveNorServer) on a free local port with user "admin", password "secret".</summary>
    public sealed class StandInServer : IDisposable, IServerClientSettingsProvider
    {
        private readonly Process _process;

        public StandInServer()
        {
            // Port 0 lets the OS choose a free port. The listener is stopped again so the server
            // process can bind that port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Url = $"http://127.0.0.1:{port}";

            var exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "IxveNorServer.exe");
            var onMono = Type.GetType("Mono.Runtime") != null;
            // Under Mono, the exe runs through the mono runtime with its quoted path as the first
            // argument, followed by the port and user:password.
            _process = Process.Start(new ProcessStartInfo(onMono ? "mono" : exe, (onMono ? $"\"{exe}\" " : "") + $"{port} admin:secret")
            {
                UseShellExecute = false, RedirectStandardOutput = true
            });
            // This blocks until the server prints its first line, so no test sends a request
            // before the server is up.
            _process.StandardOutput.ReadLine(); // the "listening" line
        }

        public string Url { get; }

        public ServerClientSettings GetServerClientSettings() => new ServerClientSettings { ServerUrl = new Uri(Url) };

        public void Reset() { }

        public void Dispose()
        {
            // The process is killed, then the fixture waits up to 5 seconds for it to exit.
            _process.Kill();
            _process.WaitForExit(5000);
        }
    }
}
