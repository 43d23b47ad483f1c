using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace OaiSru.Tests
{
    /// <summary>Starts and stops the stand-in servers on free ports of 127.0.0.1.</summary>
    internal sealed class Server : IDisposable
    {
        /// <summary>
        /// Three records whose 005 dates rise. At two records a page, the third record is alone on
        /// the second page.
        /// </summary>
        private const string Records =
            "<collection xmlns=\"http://www.loc.gov/MARC21/slim\">" +
            "<record><controlfield tag=\"001\">1</controlfield><controlfield tag=\"005\">20240105120000.0</controlfield>" +
            "<datafield tag=\"020\" ind1=\" \" ind2=\" \"><subfield code=\"a\">0-261-10221-4</subfield></datafield>" +
            "<datafield tag=\"100\" ind1=\"1\" ind2=\" \"><subfield code=\"a\">Tolkien, J. R. R.</subfield></datafield>" +
            "<datafield tag=\"245\" ind1=\"1\" ind2=\"4\"><subfield code=\"a\">The hobbit</subfield></datafield></record>" +
            "<record><controlfield tag=\"001\">2</controlfield><controlfield tag=\"005\">20240310120000.0</controlfield>" +
            "<datafield tag=\"100\" ind1=\"1\" ind2=\" \"><subfield code=\"a\">Gibbon, Edward.</subfield></datafield>" +
            "<datafield tag=\"245\" ind1=\"1\" ind2=\"0\"><subfield code=\"a\">History of Rome</subfield></datafield></record>" +
            "<record><controlfield tag=\"001\">3</controlfield><controlfield tag=\"005\">20240620120000.0</controlfield>" +
            "<datafield tag=\"245\" ind1=\"0\" ind2=\"0\"><subfield code=\"a\">Rome and Carthage</subfield></datafield></record>" +
            "</collection>";

        private readonly Process _process;
        private readonly string _file;

        private Server(string exe, string args, int port, string file)
        {
            Port = port;
            _file = file;
            _process = Process.Start(new ProcessStartInfo(exe, args) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
            // Polls up to 100 times at 100 ms, about 10 s, until a TCP connect succeeds. Only then
            // is the server known to listen.
            for (int i = 0; i < 100; i++)
            {
                try { using (new TcpClient("127.0.0.1", port)) return; }
                catch (SocketException) { Thread.Sleep(100); }
            }
            throw new InvalidOperationException(exe + " did not start");
        }

        public int Port { get; }

        /// <summary>stubs/OaiSruServer over three MARCXML records, two records a page.</summary>
        public static Server OaiSru()
        {
            // The temp file lives as long as the server and is deleted in Dispose.
            string file = Path.GetTempFileName();
            File.WriteAllText(file, Records);
            int port = FreePort();
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "OaiSruServer.exe");
            bool mono = Type.GetType("Mono.Runtime") != null;
            // The arguments are the port, the records file and the page size 2.
            return new Server(mono ? "mono" : exe, (mono ? "\"" + exe + "\" " : "") + port + " \"" + file + "\" 2", port, file);
        }

        /// <summary>A port nothing listens on.</summary>
        public static int FreePort()
        {
            // Port 0 lets the system choose an unused port. After Stop it is free only at that
            // moment, not reserved.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        public void Dispose()
        {
            _process.Kill();
            _process.WaitForExit(5000);
            // Null check, since _file may not be set.
            if (_file != null) File.Delete(_file);
        }
    }
}
