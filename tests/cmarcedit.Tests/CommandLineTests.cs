using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using Xunit;

namespace cmarcedit.Tests
{
    public class CommandLineTests
    {
        private static readonly Encoding Utf8 = new UTF8Encoding(false);
        private const string Ldr = "=LDR  00000nam  2200000 a 4500\n";

        private const string Records =
            Ldr + "=001  rec1\n=020  \\\\$a0123456789\n=100  1\\$aWriter, Ann.\n=245  10$aFirst title\n\n" +
            Ldr + "=001  rec2\n=245  10$aSecond title\n\n" +
            Ldr + "=001  rec3\n=245  10$aThird title\n\n";

        private readonly string dir;

        public CommandLineTests()
        {
            dir = Path.Combine(Path.GetTempPath(), "cmarcedit_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
        }

        private string PathOf(string name) => Path.Combine(dir, name);

        private string Write(string name, string text)
        {
            File.WriteAllText(PathOf(name), text, Utf8);
            return PathOf(name);
        }

        // cmarcedit.exe's entry point (CommandLine.Main) run in this process; returns what it printed.
        private static string Run(params string[] args)
        {
            Assembly exe = Assembly.LoadFrom(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "cmarcedit.exe"));
            TextWriter console = Console.Out;
            var output = new StringWriter();
            Console.SetOut(output);
            try
            {
                exe.EntryPoint.Invoke(null, new object[] { args });
            }
            finally
            {
                Console.SetOut(console);
            }
            return output.ToString();
        }

        // Run with XDG_CONFIG_HOME at this test's folder, so the user's config folder is dir/marcedit75.
        private string RunWithConfigHome(params string[] args)
        {
            string oldConfig = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", dir);
            try
            {
                return Run(args);
            }
            finally
            {
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", oldConfig);
            }
        }

        private string Make(string mnemonic)
        {
            string mrk = Write(Guid.NewGuid().ToString("N") + ".mrk", mnemonic);
            string mrc = Path.ChangeExtension(mrk, ".mrc");
            Run("-s", mrk, "-d", mrc, "-make");
            return mrc;
        }

        private string Break(string mrc)
        {
            string mrk = Path.ChangeExtension(mrc, ".broken.mrk");
            Run("-s", mrc, "-d", mrk, "-break");
            return File.ReadAllText(mrk, Utf8);
        }

        [Fact]
        public void Break_then_make_gives_the_same_records_back()
        {
            string mrc = Make(Records);
            string output = Run("-s", mrc, "-d", PathOf("back.mrk"), "-break");
            Assert.Contains("3 records have been processed", output);
            string back = File.ReadAllText(PathOf("back.mrk"), Utf8);
            Assert.Contains("=001  rec1", back);
            Assert.Contains("=100  1\\$aWriter, Ann.", back);
            Assert.Contains("=245  10$aThird title", back);

            output = Run("-s", PathOf("back.mrk"), "-d", PathOf("again.mrc"), "-make");
            Assert.Contains("3 records have been processed", output);
            Assert.Equal(File.ReadAllBytes(mrc), File.ReadAllBytes(PathOf("again.mrc")));
        }

        [Fact]
        public void Marc_to_marcxml_and_back()
        {
            string mrc = Make(Records);
            Run("-s", mrc, "-d", PathOf("out.xml"), "-marcxml");
            string xml = File.ReadAllText(PathOf("out.xml"));
            Assert.Contains("http://www.loc.gov/MARC21/slim", xml);
            Assert.Contains("Second title", xml);

            string output = Run("-s", PathOf("out.xml"), "-d", PathOf("back.mrc"), "-xmlmarc");
            Assert.Contains("records have been processed", output);
            string back = Break(PathOf("back.mrc"));
            Assert.Contains("=245  10$aSecond title", back);
            Assert.Contains("=020  \\\\$a0123456789", back);
        }

        [Fact]
        public void Xml_to_marc_batches_convert_each_file_of_the_folder()
        {
            string folder = PathOf("batch");
            Directory.CreateDirectory(folder);
            Run("-s", Make(Records), "-d", Path.Combine(folder, "a.xml"), "-marcxml");
            File.Copy(Path.Combine(folder, "a.xml"), Path.Combine(folder, "b.xml"));
            Run("-s", folder, "-d", "xml", "-xmlmarc", "-batch");
            Assert.Contains("=245  10$aSecond title", Break(Path.Combine(folder, "b.mrc")));
            Run("-s", folder, "-d", ".xml", "-xmltomarc", "-batch");
            Assert.Contains("=245  10$aSecond title", Break(Path.Combine(folder, "processed_files", "b.mrc")));
        }

        [Fact]
        public void Bibframe_maps_title_creator_and_identifiers()
        {
            string mrc = Make(Records);
            string output = Run("-s", mrc, "-d", PathOf("out.rdf"), "-bibframe", "-baseuri", "http://example.org/");
            Assert.Contains("Process has been completed.", output);

            string rdf = File.ReadAllText(PathOf("out.rdf"));
            Assert.Contains("<bf:Work rdf:about=\"http://example.org/rec1#Work\">", rdf);
            Assert.Contains("<bf:instanceOf rdf:resource=\"http://example.org/rec1#Work\" />", rdf);
            Assert.Contains("<bf:mainTitle>First title</bf:mainTitle>", rdf);
            Assert.Contains("<rdfs:label>Writer, Ann.</rdfs:label>", rdf);
            Assert.Contains("<rdf:value>0123456789</rdf:value>", rdf);
        }

        [Fact]
        public void Split_then_join()
        {
            string mrc = Make(Records);
            string parts = PathOf("parts") + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(parts);
            Run("-s", mrc, "-d", parts, "-split", "-records", "1");
            string[] files = Directory.GetFiles(parts).OrderBy(f => f).ToArray();
            Assert.Equal(3, files.Length);

            Run("-s", string.Join(";", files), "-d", PathOf("joined.mrc"), "-join");
            string joined = Break(PathOf("joined.mrc"));
            Assert.Contains("=245  10$aFirst title", joined);
            Assert.Contains("=245  10$aSecond title", joined);
            Assert.Contains("=245  10$aThird title", joined);
        }

        [Fact]
        public void Task_file_edits_every_record()
        {
            string mrc = Make(Records);
            string task = Write("add_note.txt", "ADD\t500\t\\\\$aChecked\t0\t\nSUBFIELD_EDIT\t245\ta\ttitle\tname\t0|1\n");
            Run("-s", mrc, "-d", PathOf("tasked.mrc"), "-task", task);

            string result = Break(PathOf("tasked.mrc"));
            Assert.Equal(3, result.Split('\n').Count(l => l.TrimEnd() == "=500  \\\\$aChecked"));
            Assert.Contains("=245  10$aSecond name", result);
        }

        [Fact]
        public void Task_batch_takes_only_the_files_of_the_ext()
        {
            string folder = PathOf("tasks");
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "a.mrk"), Records, Utf8);
            File.Copy(Make(Records), Path.Combine(folder, "b.mrc"));
            string task = Write("note.txt", "ADD\t500\t\\\\$aChecked\t0\t\n");
            Run("-s", folder, "-d", PathOf("out") + Path.DirectorySeparatorChar, "-task", task, "-batch", "-ext", ".mrk");
            Assert.Equal(new[] { "a.mrk" }, Directory.GetFiles(PathOf("out")).Select(Path.GetFileName));
        }

        [Fact]
        public void Task_removes_isbd_punctuation_by_the_rules_file_in_the_config_folder()
        {
            // The step names a file in the user's config folder (marcedit75/configs under XDG_CONFIG_HOME).
            Directory.CreateDirectory(PathOf("marcedit75/configs"));
            Write("marcedit75/configs/remove_isbd_punc.txt", "# 245 a: trailing slash\n245$a\t\\s*/$\t\n");
            string mrk = Write("isbd.mrk", Ldr + "=001  rec1\n=245  10$aFirst title /$cAnn Writer.\n\n");
            string task = Write("isbd.txt", "REMOVEISBD\tremove_isbd_punc.txt\n");
            RunWithConfigHome("-s", mrk, "-d", PathOf("isbd_out.mrk"), "-task", task);

            Assert.Contains("=245  10$aFirst title$cAnn Writer.", File.ReadAllText(PathOf("isbd_out.mrk"), Utf8));
        }

        [Fact]
        public void Task_without_a_config_folder_cleans_by_the_shipped_rules_in_the_shadow_folder()
        {
            // XDG_CONFIG_HOME without marcedit75: the rule files are read from shadow/configs beside the exe.
            string mrk = Write("shadow.mrk", "=LDR  00000nam a2200000 a 4500\n=001  rec1\n=245  10$aTitle /$cby “me”.\n\n");
            string task = Write("shadow.txt", "REMOVEISBD\tremove_isbd_punc.txt\nCLEANSMARTCHARACTERS\tsmartlist.txt\n");
            RunWithConfigHome("-s", mrk, "-d", PathOf("shadow_out.mrk"), "-task", task);

            Assert.Contains("=245  10$aTitle$cby \"me\"\n", File.ReadAllText(PathOf("shadow_out.mrk"), Utf8).Replace("\r", ""));
        }

        [Fact]
        public void Collections_lists_the_shipped_linked_data_profile_in_the_config_folder()
        {
            // No -rules: the profile the editor ships and copies into marcedit75/configs (under XDG_CONFIG_HOME).
            Directory.CreateDirectory(PathOf("marcedit75/configs"));
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "configs", "linked_data_profile.xml"), PathOf("marcedit75/configs/linked_data_profile.xml"));
            string output = RunWithConfigHome("-collections");

            Assert.Contains("Collection Name: Library of Congress Subject Headings", output);
            Assert.Contains("Collection Identifier: lcsh", output);
        }

        [Fact]
        public void Validate_with_a_rules_file_reports_rule_breaks()
        {
            string mrk = Write("v.mrk", Ldr + "=001  rec1\n=245  10$bNo title proper\n\n" + Ldr + "=001  rec2\n=245  10$aFine\n\n");
            // Main-entry and title count lines first, then 245 with subfield a required.
            string rules = Write("rules.txt", "1xx\t1\tMore than one main entry.\n245\t1\tTitle missing or repeated.\n245\tNR\tTitle statement\na\tNR|1\tTitle\nb\tNR\tRemainder of title\n");
            string output = Run("-s", mrk, "-d", PathOf("report.txt"), "-validate", "-rules", rules);

            Assert.Contains("Report has been saved to", output);
            string report = File.ReadAllText(PathOf("report.txt"));
            Assert.Contains("rec1", report);
            Assert.Contains("245-  $a:  Subfield has been marked as required", report);
            Assert.DoesNotContain("rec2", report);
        }

        [Fact]
        public void Marccount_and_fieldcount_report_the_file()
        {
            string mrc = Make(Records);
            Assert.Equal("3", Run("-s", mrc, "-marccount").Trim().Split('\n').Last().Trim());

            string output = Run("-s", mrc, "-d", PathOf("fields.txt"), "-fieldcount", "tab");
            Assert.Contains("Field Report Process has completed.", output);
            string report = File.ReadAllText(PathOf("fields.txt"));
            Assert.Contains("245", report);
            Assert.Contains("020", report);

            Run("-s", mrc, "-d", PathOf("fields.xml"), "-fieldcount", "xml");
            Assert.Equal("3", System.Xml.Linq.XDocument.Load(PathOf("fields.xml")).Root.Attribute("records").Value);
        }

        [Fact]
        public void Character_converts_marc8_to_utf8()
        {
            // {acute}e is a MARC-8 combining acute before the e.
            string mrc = Make(Ldr + "=001  rec1\n=245  10$aCaf{acute}e\n\n");
            string output = Run("-s", mrc, "-d", PathOf("utf8.mrc"), "-character", "-encoding", "marc8,utf8");
            Assert.Contains("Process has been completed", output);

            byte[] data = File.ReadAllBytes(PathOf("utf8.mrc"));
            Assert.Equal((byte)'a', data[9]);
            string text = Utf8.GetString(data).Normalize(NormalizationForm.FormC);
            Assert.Contains("Café", text);
        }

        [Fact]
        public void Character_converts_marc8_to_a_code_page()
        {
            string mrc = Make(Records);
            Run("-s", mrc, "-d", PathOf("cp1252.mrc"), "-character", "-encoding", "marc8,1252");

            string result = Break(PathOf("cp1252.mrc"));
            Assert.Contains("=245  10$aFirst title", result);
            Assert.Contains("=245  10$aThird title", result);
        }

        [Fact]
        public void View_pretty_of_a_file_it_cannot_break_leaves_the_file()
        {
            // A record cut short: no end-of-record mark, so the break gives no records.
            string mrc = Make(Records);
            byte[] data = File.ReadAllBytes(mrc);
            File.WriteAllBytes(mrc, data.Take(60).ToArray());
            Run("-s", mrc, "-view", "-pretty");

            Assert.True(File.Exists(mrc));
        }

        [Fact]
        public void Task_output_is_normalized_only_when_the_setting_asks_for_it()
        {
            Directory.CreateDirectory(PathOf("marcedit75/configs"));
            string mrk = Write("norm.mrk", Ldr + "=001  rec1\n=100  1\\$aM\u00fcller, Ann.\n\n");
            string task = Write("norm.txt", "ADD\t500\t\\\\$aChecked\t0\t\n");
            foreach (string force in new[] { "false", "true" })
            {
                Write("marcedit75/configs/config.xml", "<?xml version=\"1.0\" encoding=\"utf-8\"?><appsettings><settings>" +
                    "<forceNormalization>" + force + "</forceNormalization><utfnotation>kd</utfnotation></settings></appsettings>");
                RunWithConfigHome("-s", mrk, "-d", PathOf("norm_" + force + ".mrk"), "-task", task);
            }

            Assert.Contains("$aM\u00fcller, Ann.", File.ReadAllText(PathOf("norm_false.mrk"), Utf8), StringComparison.Ordinal);
            Assert.Contains("$aMu\u0308ller, Ann.", File.ReadAllText(PathOf("norm_true.mrk"), Utf8), StringComparison.Ordinal);
        }

        // A plain HTTP server on 127.0.0.1: /ok answers 200, /moved a 302 to /ok, anything else 404.
        // (Sockets, not HttpListener: under Mono HttpListener fails once the engine has registered
        // the code-page encoding provider.)
        private static TcpListener StartServer(out string root)
        {
            var server = new TcpListener(IPAddress.Loopback, 0);
            server.Start();
            string rootUrl = "http://127.0.0.1:" + ((IPEndPoint)server.LocalEndpoint).Port + "/";
            root = rootUrl;
            new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        using (TcpClient client = server.AcceptTcpClient())
                        using (NetworkStream stream = client.GetStream())
                        {
                            var reader = new StreamReader(stream, Encoding.ASCII);
                            string path = reader.ReadLine().Split(' ')[1];
                            while (!string.IsNullOrEmpty(reader.ReadLine())) { }
                            string status = path == "/ok" ? "200 OK" : path == "/moved" ? "302 Found\r\nLocation: " + rootUrl + "ok" : "404 Not Found";
                            byte[] answer = Encoding.ASCII.GetBytes("HTTP/1.1 " + status + "\r\nContent-Length: 0\r\nConnection: close\r\n\r\n");
                            stream.Write(answer, 0, answer.Length);
                        }
                    }
                }
                catch (SocketException) { }
                catch (ObjectDisposedException) { }
            }) { IsBackground = true }.Start();
            return server;
        }

        [Fact]
        public void Verify_url_reports_each_link_status()
        {
            TcpListener server = StartServer(out string root);
            try
            {
                string mrk = Write("urls.mrk", Ldr + "=001  url1\n=245  10$aLinked\n=856  40$u" + root + "ok\n=856  40$u" + root + "gone\n=856  40$u" + root + "moved\n\n");
                string output = Run("-s", mrk, "-d", PathOf("urls.html"), "-verify-url");
                Assert.Contains("Results saved to", output);

                string report = File.ReadAllText(PathOf("urls.html"));
                Assert.Contains("<td>200</td>", report);
                Assert.Contains("<td>404</td>", report);
                Assert.Contains("<td>302</td>", report);
                Assert.Contains(root + "gone", report);
                // Only $u of the fields is a URL, not a control field's text.
                Assert.DoesNotContain("<td>0</td>", report);

                Run("-s", mrk, "-d", PathOf("urls.xml"), "-verify-url", "-verify-url-report-type", "xml");
                Assert.Contains("status=\"404\"", File.ReadAllText(PathOf("urls.xml")));
            }
            finally
            {
                server.Stop();
            }
        }

        [Fact]
        public void Buildlinks_adds_the_uris_of_known_headings()
        {
            string data = PathOf("linked");
            Directory.CreateDirectory(data);
            File.WriteAllText(Path.Combine(data, "authorities.xml"), "<collection xmlns=\"http://www.loc.gov/MARC21/slim\">" +
                "<record><controlfield tag=\"001\">n79021164</controlfield><datafield tag=\"100\" ind1=\"1\" ind2=\" \"><subfield code=\"a\">Writer, Ann.</subfield></datafield></record>" +
                "<record><controlfield tag=\"001\">sh85021262</controlfield><datafield tag=\"150\" ind1=\" \" ind2=\" \"><subfield code=\"a\">Cats</subfield></datafield></record></collection>");
            string mrc = Make(Ldr + "=001  rec1\n=100  1\\$aWriter, Ann.\n=245  10$aFirst title\n=650  \\0$aCats.\n=650  \\0$aDogs.\n\n");
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CatalogServices.exe");
            bool onMono = Type.GetType("Mono.Runtime") != null;
            var standIn = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(onMono ? "mono" : exe,
                (onMono ? "\"" + exe + "\" " : "") + "18938 \"" + data + "\"") { UseShellExecute = false, RedirectStandardOutput = true });
            try
            {
                standIn.StandardOutput.ReadLine(); // the "listening" line
                string output = Run("-s", mrc, "-d", PathOf("linked.mrc"), "-buildlinks", "-options", "lcid,autodetect");
                Assert.Contains("Linked Data Process has been completed.", output);

                string linked = Break(PathOf("linked.mrc"));
                Assert.Contains("=100  1\\$aWriter, Ann.$0http://127.0.0.1:18938/authorities/names/n79021164", linked);
                Assert.Contains("=650  \\0$aCats.$0http://127.0.0.1:18938/authorities/subjects/sh85021262", linked);
                Assert.Contains("=650  \\0$aDogs.", linked.Split('\n').Select(l => l.TrimEnd()));
            }
            finally
            {
                standIn.Kill();
                standIn.WaitForExit(5000);
            }
        }

        [Fact]
        public void Missing_source_file_gives_the_programs_message()
        {
            string output = Run("-s", PathOf("missing.mrc"), "-d", PathOf("x.mrk"), "-break");
            Assert.Contains("An error has occurred while processing your file.", output);
            Assert.DoesNotContain("Exception", output);
        }
    }
}
