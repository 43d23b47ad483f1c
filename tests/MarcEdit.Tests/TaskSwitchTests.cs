using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using Xunit;

namespace MarcEdit.Tests
{
    public class TaskSwitchTests
    {
        private static readonly Encoding Utf8 = new UTF8Encoding(false);

        // An already set-up user folder's config.xml (no first-run wizard), with the online checks off.
        private const string SetUpConfig =
            "<?xml version=\"1.0\" encoding=\"utf-8\"?><appsettings><default><firstrun>false</firstrun></default>" +
            "<settings><autoupdate>0</autoupdate><check4settingsonline>0</check4settingsonline></settings></appsettings>";

        // The program as started by "MarcEdit.exe /task <task> <input> <output> <log>": a hidden
        // editor loads the input, runs the task file from the task folder and saves the result.
        [Fact]
        public void Task_switch_runs_the_task_on_the_loaded_file_and_saves_it()
        {
            string root = Path.Combine(Path.GetTempPath(), "metask_" + Guid.NewGuid().ToString("N"));
            string user = Path.Combine(root, "marcedit75");
            Directory.CreateDirectory(Path.Combine(user, "configs"));
            Directory.CreateDirectory(Path.Combine(user, "macros"));
            File.WriteAllText(Path.Combine(user, "configs", "config.xml"), SetUpConfig, Utf8);
            string task = Path.Combine(user, "macros", "addnote.txt");
            File.WriteAllText(task, "ADD\t500\t\\\\$aNote added\t0\t\n", Utf8);
            string input = Path.Combine(root, "in.mrk");
            File.WriteAllText(input,
                "=LDR  00000nam  2200000Ia 4500\r\n=001  rec1\r\n=245  10$aFirst title\r\n\r\n" +
                "=LDR  00000nam  2200000Ia 4500\r\n=001  rec2\r\n=245  10$aSecond title\r\n\r\n", Utf8);
            string output = Path.Combine(root, "out.mrk");
            string log = Path.Combine(root, "task.log");

            RunMain(root, new[] { "/task", task, input, output, log }, "the task run did not finish");

            string[] saved = File.ReadAllLines(output, Utf8);
            Assert.Equal(2, saved.Count(l => l.StartsWith("=LDR")));
            Assert.Equal(2, saved.Count(l => l == "=500  \\\\$aNote added"));
            Assert.Contains("=245  10$aFirst title", saved);
            Assert.Contains("=245  10$aSecond title", saved);
            Assert.Contains("ADD Results: 2 modifications were made.", File.ReadAllText(log));
        }

        // "MarcEdit.exe /oai job out.mrc" with a job file line that has only the base URL: the run ends and the
        // job file, rewritten as it goes, still holds every entry (here the servers do not answer).
        [Fact]
        public void Oai_switch_keeps_every_job_entry_when_a_line_has_only_the_base_url()
        {
            string root = Path.Combine(Path.GetTempPath(), "meoai_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(root, "marcedit75", "configs"));
            File.WriteAllText(Path.Combine(root, "marcedit75", "configs", "config.xml"), SetUpConfig, Utf8);
            string job = Path.Combine(root, "job.oai");
            File.WriteAllText(job, "http://127.0.0.1:9/short\nhttp://127.0.0.1:9/full\t\t3\tcrosswalk.xsl\n", Utf8);

            RunMain(root, new[] { "/oai", job, Path.Combine(root, "out.mrc") }, "the harvest did not finish");

            string[] entries = File.ReadAllLines(job, Utf8);
            Assert.Equal(new[] { "http://127.0.0.1:9/short", "http://127.0.0.1:9/full" }, entries.Select(l => l.Split('\t')[0]).ToArray());
            Assert.Equal("crosswalk.xsl", entries[1].Split('\t')[3]);
        }

        // The program's Main with these arguments on an STA thread, with root as the settings folder
        // (XDG_CONFIG_HOME); it must end within 2 minutes without throwing.
        private static void RunMain(string root, string[] args, string stillRunning)
        {
            string oldConfig = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", root);
            Exception error = null;
            try
            {
                MethodInfo main = typeof(SubMain).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static);
                var t = new Thread(() =>
                {
                    try { main.Invoke(null, new object[] { args }); }
                    catch (Exception ex) { error = ex; }
                });
                t.SetApartmentState(ApartmentState.STA);
                t.Start();
                Assert.True(t.Join(TimeSpan.FromMinutes(2)), stillRunning);
            }
            finally
            {
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", oldConfig);
            }
            Assert.Null(error);
        }
    }
}
