using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using MarcEdit;
using Xunit;

namespace EditorStart.Tests
{
    public class HeadlessWatcherTests
    {
        /// <summary>
        /// No byte-order mark, so the first line of each profile, task or record file starts with
        /// its own text.
        /// </summary>
        private static readonly Encoding Utf8 = new UTF8Encoding(false);

        // "MarcEdit.exe /headless": the tray watcher reads its profiles from _watchers.txt; when its timer
        // fires, a file dropped in the watched folder is run through the profile's task, the result is
        // written to the output folder and the original is moved to "_originals". An FTP folder (here Debian's
        // vsftpd on 127.0.0.1) is first downloaded to the user's FTPTemp folder and processed there.
        [Fact]
        public void Headless_watcher_runs_its_task_on_a_file_put_in_the_watched_folder()
        {
            string root = Path.Combine(Path.GetTempPath(), "mewatch_" + Guid.NewGuid().ToString("N"));
            string user = Path.Combine(root, "marcedit75");
            string configs = Path.Combine(user, "configs");
            string watch = Path.Combine(root, "watch");
            string output = Path.Combine(root, "out");
            string ftp = Path.Combine(root, "srv", "in");
            // "empty" is the vsftpd secure_chroot_dir, which must exist before the server starts.
            foreach (string d in new[] { configs, Path.Combine(user, "macros"), watch, output, ftp, Path.Combine(root, "empty") })
                Directory.CreateDirectory(d);
            File.WriteAllText(Path.Combine(configs, "config.xml"),
                "<?xml version=\"1.0\" encoding=\"utf-8\"?><appsettings><default><firstrun>false</firstrun></default>" +
                "<settings><autoupdate>0</autoupdate><check4settingsonline>0</check4settingsonline></settings></appsettings>", Utf8);
            // Tab-separated task step adding the 500 field the asserts look for in both outputs.
            File.WriteAllText(Path.Combine(user, "macros", "addnote.txt"), "ADD\t500\t\\\\$aNote added\t0\t\n", Utf8);
            // A profile as frmBuildWatcherProfile saves it, listed in _watchers.txt as the options window does.
            string profile = Path.Combine(configs, "watcher_w1.txt");
            File.WriteAllText(profile, "name: w1\nfolder: " + watch + "\nsubfolders: False\nfilenames: .mrk\npattern: False\n" +
                "output: " + output + "\nprocesses:\nTASK_LIST\taddnote\taddnote.txt\n", Utf8);
            string ftpProfile = Path.Combine(configs, "watcher_w2.txt");
            // Port 0 lets the OS pick a free port, released at once so vsftpd can bind it.
            int port = FreePort();
            // The FTP folder line carries user and password after tabs; the anonymous login
            // matches anonymous_enable and no_anon_password below.
            File.WriteAllText(ftpProfile, "name: w2\nfolder: ftp://127.0.0.1:" + port + "/in\tanonymous\tx\nsubfolders: False\n" +
                "filenames: \npattern: False\noutput: " + output + "\nprocesses:\nTASK_LIST\taddnote\taddnote.txt\n", Utf8);
            File.WriteAllText(Path.Combine(configs, "_watchers.txt"), "w1\t" + profile + "\nw2\t" + ftpProfile + "\n", Utf8);
            File.WriteAllText(Path.Combine(watch, "in.mrk"),
                "=LDR  00000nam  2200000Ia 4500\r\n=001  rec1\r\n=245  10$aFirst title\r\n\r\n", Utf8);
            File.WriteAllText(Path.Combine(ftp, "remote.mrk"),
                "=LDR  00000nam  2200000Ia 4500\r\n=001  rec2\r\n=245  10$aRemote title\r\n\r\n", Utf8);
            string conf = Path.Combine(root, "vsftpd.conf");
            // background=NO keeps vsftpd in the foreground, so the started Process is the server
            // itself and Kill stops it. pasv_address keeps data connections on loopback.
            File.WriteAllText(conf, string.Join("\n", "listen=YES", "listen_ipv6=NO", "listen_address=127.0.0.1", "listen_port=" + port,
                "background=NO", "anonymous_enable=YES", "local_enable=NO", "write_enable=NO", "no_anon_password=YES",
                "anon_root=" + Path.Combine(root, "srv"), "secure_chroot_dir=" + Path.Combine(root, "empty"), "seccomp_sandbox=NO",
                "pasv_enable=YES", "pasv_address=127.0.0.1", ""));

            string oldConfig = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
            // Set in-process, so the Main run below reads this root's configs.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", root);
            var server = Process.Start(new ProcessStartInfo("/usr/sbin/vsftpd", conf) { UseShellExecute = false });
            try
            {
                // Waits up to 10 s (100 × 100 ms); if the server never listens, the test goes on
                // and the FTP asserts fail.
                for (int i = 0; i < 100 && !Listening(port); i++) Thread.Sleep(100);
                // Main's exception is returned, not thrown, so null means the start and the watch
                // cycle ran without one.
                Assert.Null(RunOneWatchCycle());
            }
            finally
            {
                // Restored in finally, so a failure does not leave later tests reading this root.
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", oldConfig);
                server.Kill();
                server.WaitForExit(5000);
            }

            string[] saved = File.ReadAllLines(Path.Combine(output, "in.mrk"), Utf8);
            Assert.Contains("=245  10$aFirst title", saved);
            Assert.Contains("=500  \\\\$aNote added", saved);
            Assert.True(File.Exists(Path.Combine(watch, "_originals", "in.mrk")));
            // The original is moved, not copied, out of the watched folder.
            Assert.False(File.Exists(Path.Combine(watch, "in.mrk")));
            saved = File.ReadAllLines(Path.Combine(output, "remote.mrk"), Utf8);
            Assert.Contains("=245  10$aRemote title", saved);
            Assert.Contains("=500  \\\\$aNote added", saved);
        }

        // A file the watcher's task leaves unchanged (here its task file lists no steps) gets no output, and the
        // file itself is kept: moved to "_originals" like every file the watcher has taken.
        [Fact]
        public void Headless_watcher_keeps_a_file_its_task_did_not_change()
        {
            string root = Path.Combine(Path.GetTempPath(), "mewatchkeep_" + Guid.NewGuid().ToString("N"));
            string user = Path.Combine(root, "marcedit75");
            string configs = Path.Combine(user, "configs");
            string watch = Path.Combine(root, "watch");
            string output = Path.Combine(root, "out");
            foreach (string d in new[] { configs, Path.Combine(user, "macros"), watch, output })
                Directory.CreateDirectory(d);
            File.WriteAllText(Path.Combine(configs, "config.xml"),
                "<?xml version=\"1.0\" encoding=\"utf-8\"?><appsettings><default><firstrun>false</firstrun></default>" +
                "<settings><autoupdate>0</autoupdate><check4settingsonline>0</check4settingsonline></settings></appsettings>", Utf8);
            File.WriteAllText(Path.Combine(user, "macros", "empty.txt"), "", Utf8);
            string profile = Path.Combine(configs, "watcher_w1.txt");
            File.WriteAllText(profile, "name: w1\nfolder: " + watch + "\nsubfolders: False\nfilenames: .mrk\npattern: False\n" +
                "output: " + output + "\nprocesses:\nTASK_LIST\tempty\tempty.txt\n", Utf8);
            File.WriteAllText(Path.Combine(configs, "_watchers.txt"), "w1\t" + profile + "\n", Utf8);
            string record = "=LDR  00000nam  2200000Ia 4500\r\n=001  rec1\r\n=245  10$aFirst title\r\n\r\n";
            File.WriteAllText(Path.Combine(watch, "in.mrk"), record, Utf8);

            string oldConfig = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", root);
            try
            {
                Assert.Null(RunOneWatchCycle());
            }
            finally
            {
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", oldConfig);
            }

            // An unchanged file gives no output file at all.
            Assert.Empty(Directory.GetFiles(output));
            // The kept original is the exact text written, line endings included.
            Assert.Equal(record, File.ReadAllText(Path.Combine(watch, "_originals", "in.mrk"), Utf8));
        }

        // Options off / End Watcher: the running "MarcEdit.exe /headless" process is found through the process id
        // it records, and ended; afterwards no watcher counts as running, so the options may start a new one.
        [Fact]
        public void Running_watcher_is_found_and_shut_down()
        {
            string root = Path.Combine(Path.GetTempPath(), "mewatchstop_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(root, "marcedit75", "configs"));
            File.WriteAllText(Path.Combine(root, "marcedit75", "configs", "config.xml"),
                "<?xml version=\"1.0\" encoding=\"utf-8\"?><appsettings><default><firstrun>false</firstrun></default>" +
                "<settings><autoupdate>0</autoupdate><check4settingsonline>0</check4settingsonline></settings></appsettings>", Utf8);
            // The watcher runs as its own mono process, which gets the config root through its
            // environment.
            var start = new ProcessStartInfo("mono", "\"" + typeof(SubMain).Assembly.Location + "\" /headless") { UseShellExecute = false };
            start.EnvironmentVariables["XDG_CONFIG_HOME"] = root;
            string oldConfig = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
            // The test process uses the same root, so mglobal looks in the folder where the child
            // records its process id.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", root);
            cglobal.mglobal = new mglobal();
            var watcher = Process.Start(start);
            try
            {
                // Up to 30 s for the child to start and record its id.
                for (int i = 0; i < 300 && !cglobal.mglobal.IsWatcherRunning(); i++) Thread.Sleep(100);
                Assert.True(cglobal.mglobal.IsWatcherRunning());
                cglobal.mglobal.ShutDownWatcher();
                Assert.True(watcher.WaitForExit(10000));
                Assert.False(cglobal.mglobal.IsWatcherRunning());
            }
            finally
            {
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", oldConfig);
                // Killed only if ShutDownWatcher left it running or an assert failed first.
                if (!watcher.HasExited) watcher.Kill();
            }
        }

        private static int FreePort()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        private static bool Listening(int port)
        {
            // A completed connect means the server listens; a refused one throws SocketException.
            try { using (new TcpClient("127.0.0.1", port)) return true; }
            catch (SocketException) { return false; }
        }

        // Starts "/headless" as the program does, lets the watcher form run one watch cycle as its timer
        // would, then closes it; returns what Main threw.
        private static Exception RunOneWatchCycle()
        {
            Exception error = null;
            var t = new Thread(() =>
            {
                try { typeof(SubMain).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { new[] { "/headless" } }); }
                catch (Exception ex) { error = ex; }
            });
            t.SetApartmentState(ApartmentState.STA);
            t.Start();
            Form watcher = null;
            // Up to 60 s, ending early if Main's thread has stopped, for example after it threw;
            // NotNull then fails.
            for (int i = 0; i < 600 && watcher == null && t.IsAlive; i++)
            {
                Thread.Sleep(100);
                // IsHandleCreated is required before Invoke can run code on the form's thread.
                watcher = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f is frmHeadless && f.IsHandleCreated);
            }
            Assert.NotNull(watcher);
            // Called directly from this test thread with null sender and args; no timer is waited
            // for.
            typeof(frmHeadless).GetMethod("GTimer_Elapsed", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(watcher, new object[] { null, null });
            // Mono leaves the closed form's tray icon to a finalizer that fails once X is gone: disposed here.
            var tray = (NotifyIcon)typeof(frmHeadless).GetField("notifyIcon1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(watcher);
            // Runs on Main's thread; closing the form ends its message loop, so Main returns and
            // the thread can be joined.
            watcher.Invoke(new Action(() => { tray.Dispose(); watcher.Close(); }));
            Assert.True(t.Join(TimeSpan.FromMinutes(1)), "the watcher did not close");
            return error;
        }
    }
}
