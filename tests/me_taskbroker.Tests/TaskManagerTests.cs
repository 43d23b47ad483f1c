using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using Xunit;

namespace me_taskbroker.Tests
{
    public class TaskManagerTests
    {
        private static readonly Encoding Utf8 = new UTF8Encoding(false);

        private static string Source()
        {
            string path = Path.GetTempFileName();
            File.WriteAllText(path,
                "=LDR  00000nam  2200000Ia 4500\n=001  rec1\n=245  10$aOld title\n=650  \\0$aCats\n\n" +
                "=LDR  00000nam  2200000Ia 4500\n=001  rec2\n=245  10$aOld story\n=650  \\0$aDogs\n\n", Utf8);
            return path;
        }

        // The steps as the task editor saves them, one tab-split line each, read back the way
        // clsTask.RunTask hands them to the broker.
        private static ArrayList Steps(params string[] lines)
        {
            string task = Path.GetTempFileName();
            File.WriteAllLines(task, lines, Utf8);
            var steps = new ArrayList();
            foreach (string line in File.ReadAllLines(task, Utf8))
                steps.Add(line.Split('\t'));
            return steps;
        }

        [Fact]
        public void RunTaskBroker_applies_add_subfield_edit_and_delete_to_every_record()
        {
            var tm = new TaskManager { FileEncoding = Utf8 };
            int started = 0, completed = 0;
            tm.StartedRecord += (s, e) => started++;
            tm.CompletedRecord += (s, e) => completed++;
            string outFile = "", errors = "";
            int count = 0;

            bool ok = tm.RunTaskBroker(Source(), Steps(
                "ADD\t500\t\\\\$aNote added\t0\t",
                "SUBFIELD_EDIT\t245\ta\tOld\tNew\t0|1",
                "DELETE\t650\t\t1\tFalse\tFalse\tFalse\tFalse\tFalse"), ref outFile, ref errors, ref count);

            Assert.True(ok);
            Assert.Equal(2, count);
            string result = File.ReadAllText(outFile, Utf8);
            // Lines are counted so that the added 500 must appear once in each record.
            Assert.Equal(2, result.Split('\n').Count(l => l == "=500  \\\\$aNote added"));
            Assert.Contains("=245  10$aNew title", result);
            Assert.Contains("=245  10$aNew story", result);
            // The DELETE step has no find text and takes 650 out of both records.
            Assert.DoesNotContain("=650", result);
            Assert.Contains("ADD Results: 2 modifications were made.", errors);
            Assert.Contains("DELETE Results: 2 modifications were made.", errors);
            // Both records fit in one buffered batch.
            Assert.Equal(1, started);
            Assert.Equal(1, completed);
        }

        [Fact]
        public void RunTaskBroker_finds_non_ascii_text_after_a_step_wrote_the_file_decomposed()
        {
            string source = Path.GetTempFileName();
            File.WriteAllText(source,
                "=LDR  00000nam a2200000Ia 4500\n=001  rec1\n=245  10$aOne /$cAnn J\u00fcrgen M\u00fcller.\n\n" +
                "=LDR  00000nam a2200000Ia 4500\n=001  rec2\n=245  10$aTwo /$cJ\u00fcrgen M\u00fcller.\n\n", Utf8);
            // With FormD enforced, the file holds u plus a combining diaeresis after the first
            // step, while the REPLACE text holds precomposed ü.
            var tm = new TaskManager { FileEncoding = Utf8, EnforceNormalization = true, UseNormalization = NormalizationForm.FormD };
            string outFile = "", errors = "";
            int count = 0;

            bool ok = tm.RunTaskBroker(source, Steps(
                "SUBFIELD_EDIT\t245\tc\tAnn\tA.\t0|0",
                "REPLACE\tM\u00fcller\tMILLER\t0"), ref outFile, ref errors, ref count);

            Assert.True(ok);
            // Only rec1's $c contains "Ann".
            Assert.Contains("SUBFIELD_EDIT Results: 1 modifications were made.", errors);
            // Both records still match the precomposed "Müller" after the file turns decomposed.
            Assert.Contains("REPLACE Results: 2 modifications were made.", errors);
            // The expected text is decomposed because the output keeps FormD.
            Assert.Contains("=245  10$aOne /$cA. Ju\u0308rgen MILLER.", File.ReadAllText(outFile, Utf8));
        }

        [Fact]
        public void RunTaskBroker_reports_an_unknown_step_and_runs_the_others_by_file()
        {
            var tm = new TaskManager { FileEncoding = Utf8, OverrideBroker = true };
            int completed = 0;
            tm.CompletedRecord += (s, e) => completed++;
            string outFile = "", errors = "";
            int count = 0;

            bool ok = tm.RunTaskBroker(Source(), Steps(
                "NOSUCHSTEP\tx",
                "REPLACE\trec1\trecord one\t1\t\t0\tFalse"), ref outFile, ref errors, ref count);

            Assert.True(ok);
            // Step numbers count from 1. The unknown step is reported and the rest still run.
            Assert.Contains("Task step 1 (NOSUCHSTEP) is not a task this broker can run and was skipped.", errors);
            Assert.Contains("REPLACE Results: 1 modifications were made.", errors);
            Assert.Contains("=001  record one", File.ReadAllText(outFile, Utf8));
            // With OverrideBroker the event fires twice here, against once for the buffered batch
            // in the first test.
            Assert.Equal(2, completed);
        }

        [Fact]
        public void RunTaskBroker_runs_swap_smart_character_case_and_sort_steps_over_the_whole_file()
        {
            string smart = Path.GetTempFileName();
            // Each line is find, tab, replacement. "D.gs" sits under the regex heading, so it
            // matches "Dogs" as a pattern.
            File.WriteAllText(smart, "Cats\tFelines\n# regex entries\nD.gs\tCanines\n# basic entries\nstory\tXX\n", Utf8);
            var tm = new TaskManager { FileEncoding = Utf8, OverrideBroker = true, SmartCharactersFile = smart };
            string outFile = "", errors = "";
            int count = 0;

            bool ok = tm.RunTaskBroker(Source(), Steps(
                "SWAP\t650\t\ta\t\t690\t\ta\t0\t0\t1\t\t0\t0\t0",
                "CLEANSMARTCHARACTERS\tsmartlist.txt",
                "LOWERCASE\t245$a",
                "SORTBY\tTITLE\t  245$a"), ref outFile, ref errors, ref count);

            Assert.True(ok);
            string result = File.ReadAllText(outFile, Utf8);
            Assert.DoesNotContain("=650", result);
            Assert.Contains("=690  \\0$aFelines", result);
            Assert.Contains("=690  \\0$aCanines", result);
            // LOWERCASE on 245$a turns "Old story" into "old story".
            Assert.Contains("=245  10$aold story", result);
            Assert.Contains("SWAP Results: 2 modifications were made.", errors);
            Assert.DoesNotContain("skipped", errors);
            // Sorted by title across the file: "old story" before "old title".
            Assert.True(result.IndexOf("=001  rec2") < result.IndexOf("=001  rec1"));
        }

        [Fact]
        public void RunTaskBroker_links_the_headings_the_linked_data_step_selects()
        {
            // The LC service stand-in (stubs/CatalogServices) on the port App.config names.
            string data = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(data);
            File.WriteAllText(Path.Combine(data, "authorities.xml"), "<collection xmlns=\"http://www.loc.gov/MARC21/slim\"><record>" +
                "<controlfield tag=\"001\">sh85021262</controlfield><datafield tag=\"150\" ind1=\" \" ind2=\" \"><subfield code=\"a\">Cats</subfield></datafield></record></collection>");
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CatalogServices.exe");
            bool onMono = Type.GetType("Mono.Runtime") != null;
            // Port 18936 must match App.config. It differs from 18937 in BuildLinksTests, so both
            // classes can run at the same time.
            var standIn = Process.Start(new ProcessStartInfo(onMono ? "mono" : exe, (onMono ? "\"" + exe + "\" " : "") + "18936 \"" + data + "\"")
            { UseShellExecute = false, RedirectStandardOutput = true });
            try
            {
                // This blocks until the service writes its first line, so no lookup goes out
                // before it listens.
                standIn.StandardOutput.ReadLine(); // the "listening" line
                var tm = new TaskManager { FileEncoding = Utf8, LinkedDataRulesFilePath = Path.Combine(data, "missing_profile.xml") };
                string outFile = "", errors = "";
                int count = 0;

                // As the task editor writes it: names off, subjects on, no VIAF or work id, 3xx off.
                bool ok = tm.RunTaskBroker(Source(), Steps("LINKEDDATA\t0\t1\t0\t0\t001\t0\t"), ref outFile, ref errors, ref count);

                Assert.True(ok);
                Assert.DoesNotContain("skipped", errors);
                string[] result = File.ReadAllLines(outFile, Utf8);
                // "Cats" is in authorities.xml and gains a $0 built from its 001. "Dogs" is not
                // and stays unlinked.
                Assert.Contains("=650  \\0$aCats$0http://127.0.0.1:18936/authorities/subjects/sh85021262", result);
                Assert.Contains("=650  \\0$aDogs", result);
            }
            finally
            {
                // The kill sits in finally so the service process never outlives a failed
                // assertion.
                standIn.Kill();
                standIn.WaitForExit(5000);
            }
        }
    }
}
