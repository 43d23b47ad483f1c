using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using MarcEdit;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace EditorNetwork.Tests
{
    /// <summary>
    /// The editor as the tests drive it: a temporary user folder (XDG_CONFIG_HOME) with an already set-up
    /// configuration, the program's own start-up (SubMain.Main) run once, and calls on an STA thread.
    /// </summary>
    internal static class Editor
    {
        public static readonly Encoding Utf8 = new UTF8Encoding(false);
        public static readonly string Root = Path.Combine(Path.GetTempPath(), "menet_" + Guid.NewGuid().ToString("N"));
        public static readonly string Configs = Path.Combine(Root, "marcedit75", "configs");
        private static bool _started;

        /// <summary>Starts the program once (its globals, settings and language) and runs the action on an STA thread.</summary>
        public static void Run(Action action)
        {
            if (!_started)
            {
                Directory.CreateDirectory(Configs);
                File.WriteAllText(Path.Combine(Configs, "config.xml"),
                    "<?xml version=\"1.0\" encoding=\"utf-8\"?><appsettings><default><firstrun>false</firstrun></default>" +
                    "<settings><autoupdate>0</autoupdate><check4settingsonline>0</check4settingsonline></settings></appsettings>", Utf8);
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Root);
                AppDomain.CurrentDomain.DomainUnload += (s, e) => Directory.Delete(Root, true);
                // "/oai" with a job file that does not exist: the program starts up and does nothing else.
                Sta(() => typeof(SubMain).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static)
                    .Invoke(null, new object[] { new[] { "/oai", Path.Combine(Root, "none.oai") } }));
                _started = true;
            }
            Sta(action);
        }

        private static void Sta(Action action)
        {
            Exception error = null;
            var t = new Thread(() => { try { action(); } catch (Exception ex) { error = ex; } });
            t.SetApartmentState(ApartmentState.STA);
            t.Start();
            Assert.True(t.Join(TimeSpan.FromMinutes(2)), "the editor did not finish");
            if (error != null) throw new Exception("editor call failed", error);
        }

        public static object Call(object target, string method, params object[] args)
        {
            var type = target as Type ?? target.GetType();
            try { return type.GetMethod(method, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Invoke(target is Type ? null : target, args); }
            catch (TargetInvocationException ex) { throw ex.InnerException; }
        }

        public static T Field<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(target);
        }

        /// <summary>A timer on the calling thread that closes the message boxes and cancels the file dialogs the program opens, as a user would.</summary>
        public static System.Windows.Forms.Timer Dismiss()
        {
            var timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                foreach (var f in System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().ToList())
                {
                    var dialog = f.GetType().GetField("owner", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(f) as System.Windows.Forms.FileDialog;
                    if (dialog != null)
                        typeof(System.Windows.Forms.FileDialog).GetMethod("OnClickCancelButton", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(dialog, new object[] { null, EventArgs.Empty });
                    else if (f.GetType().Name == "MessageBoxForm") f.Close();
                }
            };
            timer.Start();
            return timer;
        }

        /// <summary>MARCXML records with a leader, 001, 005, 100 and 245.</summary>
        public static string Collection(params string[] titles)
        {
            var sb = new StringBuilder("<collection xmlns=\"http://www.loc.gov/MARC21/slim\">");
            for (int i = 0; i < titles.Length; i++)
                sb.Append("<record><leader>00000nam a2200000 a 4500</leader><controlfield tag=\"001\">" + (i + 1) + "</controlfield>" +
                          "<controlfield tag=\"005\">20240105120000.0</controlfield>" +
                          "<datafield tag=\"100\" ind1=\"1\" ind2=\" \"><subfield code=\"a\">Author " + (i + 1) + "</subfield></datafield>" +
                          "<datafield tag=\"245\" ind1=\"1\" ind2=\"0\"><subfield code=\"a\">" + titles[i] + "</subfield></datafield></record>");
            return sb.Append("</collection>").ToString();
        }
    }

    /// <summary>A stand-in server process (stubs/OaiSruServer, stubs/CatalogServices or yaz-ztest) on 127.0.0.1.</summary>
    internal sealed class Server : IDisposable
    {
        private readonly Process _process;
        public readonly int Port;

        public Server(string exe, string args, int port)
        {
            Port = port;
            string local = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, exe);
            bool mono = File.Exists(local) && Type.GetType("Mono.Runtime") != null;
            _process = Process.Start(new ProcessStartInfo(mono ? "mono" : File.Exists(local) ? local : exe, (mono ? "\"" + local + "\" " : "") + args)
            { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
            for (int i = 0; i < 100; i++)
            {
                try { using (new TcpClient("127.0.0.1", port)) return; }
                catch (SocketException) { Thread.Sleep(100); }
            }
            throw new InvalidOperationException(exe + " did not start");
        }

        /// <summary>stubs/OaiSruServer over the given MARCXML, two records a page.</summary>
        public static Server OaiSru(string marcxml)
        {
            string file = Path.Combine(Editor.Root, "records_" + Guid.NewGuid().ToString("N") + ".xml");
            Directory.CreateDirectory(Editor.Root);
            File.WriteAllText(file, marcxml);
            int port = FreePort();
            return new Server("OaiSruServer.exe", port + " \"" + file + "\" 2", port);
        }

        public static int FreePort()
        {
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
        }
    }
}
