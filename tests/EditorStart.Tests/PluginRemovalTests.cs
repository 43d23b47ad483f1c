using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using MarcEdit;
using Xunit;

namespace EditorStart.Tests
{
    public class PluginRemovalTests
    {
        // Plug-ins > Plug-in Manager after a start: a plug-in DLL copied into plugins75 is listed among the third-party
        // plug-ins; ticked and removed with Remove, it is deleted at the next start, before the plug-ins load.
        [Fact]
        public void Plugin_ticked_and_removed_is_gone_after_the_next_start()
        {
            string root = Path.Combine(Path.GetTempPath(), "meplugins_" + Guid.NewGuid().ToString("N"));
            string plugins = Path.Combine(root, "marcedit75", "plugins75"), dll = Path.Combine(plugins, "ia2hathitrust.dll");
            Directory.CreateDirectory(plugins);
            Directory.CreateDirectory(Path.Combine(root, "marcedit75", "configs"));
            File.WriteAllText(Path.Combine(root, "marcedit75", "configs", "config.xml"),
                "<?xml version=\"1.0\" encoding=\"utf-8\"?><appsettings><default><firstrun>false</firstrun></default>" +
                "<settings><autoupdate>0</autoupdate><check4settingsonline>0</check4settingsonline></settings></appsettings>");
            // A plug-in shipped next to the test assembly, copied in as a user would install it.
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ia2hathitrust.dll"), dll);
            string old = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", root);
            var listed = new List<string>();
            // "/oai" with a job file that does not exist: the program starts up and does nothing else.
            Action start = () => typeof(SubMain).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static)
                .Invoke(null, new object[] { new[] { "/oai", Path.Combine(root, "none.oai") } });
            try
            {
                // The first start sets up the globals the plug-in manager reads.
                Sta(start);
                // Each step runs on its own STA thread, bounded to one minute, with its exception
                // rethrown here.
                Sta(() =>
                {
                    // The "removed at the next start" message box is closed as a user would.
                    var timer = new System.Windows.Forms.Timer { Interval = 200 };
                    // Matched by type name; left open, the message box would hold PerformClick in
                    // its modal loop.
                    timer.Tick += (s, e) => Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList().ForEach(f => f.Close());
                    timer.Start();
                    using (var form = new frmPluginManager())
                    {
                        form.Show();
                        var list = (ListView)Field(form, "lstInstalled");
                        foreach (ListViewItem item in list.Items)
                        {
                            // Sub-item 1 holds the plug-in's name as listed.
                            listed.Add(item.SubItems[1].Text);
                            item.Checked = true;
                        }
                        ((Button)Field(form, "cmdRemove")).PerformClick();
                    }
                    timer.Stop();
                });
                // Only the copied DLL is third-party, so it is the one plug-in listed and ticked.
                Assert.Equal(new[] { "ia2hathitrust" }, listed);
                // The deletion happens at this second start, before the plug-ins load.
                Sta(start);
            }
            finally
            {
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", old);
            }
            // Checked only after the second start, not after Remove.
            Assert.False(File.Exists(dll));
        }

        private static object Field(object o, string name) =>
            o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);

        private static void Sta(Action action)
        {
            Exception error = null;
            var t = new Thread(() => { try { action(); } catch (Exception ex) { error = ex; } });
            t.SetApartmentState(ApartmentState.STA);
            t.Start();
            Assert.True(t.Join(TimeSpan.FromMinutes(1)), "the program did not finish");
            Assert.Null(error);
        }
    }
}
