using System.IO;
using System.Linq;
using System.Text;
using Xunit;

namespace marcvalidator.Tests
{
    public class ValidatorTests
    {
        private static readonly Encoding Latin = Encoding.GetEncoding(28591);

        private static string Temp(string text)
        {
            string path = Path.GetTempFileName();
            File.WriteAllText(path, text, new UTF8Encoding(false));
            return path;
        }

        // Two fixed lines (main-entry and title counts), then 260 non-repeatable and required,
        // and 245 with subfield a required.
        private static string Rules()
        {
            return Temp("1xx\t1\tMore than one main entry.\n245\t1\tTitle missing or repeated.\n" +
                "260\tNR|1\tPublication\n" +
                "245\tNR\tTitle statement\na\tNR|1\tTitle\nb\tNR\tRemainder of title\n");
        }

        private const string Ldr = "=LDR  00000nam  2200000Ia 4500\n";

        [Fact]
        public void Validate_Tags_flags_field_faults_and_malformed_lines_and_reports_the_same_when_run_again()
        {
            // rec3 has a malformed line inside and another as the last line of the file.
            string source = Temp(
                Ldr + "=001  rec1\n=245  10$aTitle one$aAgain\n=260  \\\\$aParis\n=260  \\\\$aLondon\n\n" +
                Ldr + "=001  rec2\n=245  10$bNo title proper\n=260  \\\\$aRome\n\n" +
                Ldr + "=001  rec3\nno marker\n=245  10$aClean\n=260  \\\\$aOslo\nlast line\n");
            var v = new Validator();
            int updates = 0;
            v.UpdateStatus += (s, e) => updates++;

            string report = File.ReadAllText(v.Validate_Tags(Rules(), source, false, out int err));

            Assert.Equal(0, err);
            Assert.Equal(3, updates);
            string[] blocks = report.Split(new[] { "Record #:" }, System.StringSplitOptions.RemoveEmptyEntries);
            Assert.Equal(3, blocks.Length);
            Assert.Contains("rec1", blocks[0]);
            Assert.Contains("260:  Has been marked as a non-repeating field.", blocks[0]);
            Assert.Contains("245-  $a:  Subfield cannot repeat.", blocks[0]);
            Assert.Contains("rec2", blocks[1]);
            Assert.Contains("245-  $a:  Subfield has been marked as required and is not present in this record.", blocks[1]);
            Assert.Contains("rec3", blocks[2]);
            Assert.Contains("missing the beginning of field marker (=): no marker", blocks[2]);
            Assert.Contains("missing the beginning of field marker (=): last line", blocks[2]);
            Assert.Equal(report, File.ReadAllText(v.Validate_Tags(Rules(), source, false, out err)));
        }

        [Fact]
        public void Validate_Tags_keeps_non_Latin_characters_when_it_adds_the_duplicate_header()
        {
            string source = Temp(Ldr + "=001  \u010capek\n=245  10$a\u010cesk\u00e1\n\n" + Ldr + "=001  \u010capek\n=245  10$aJin\u00e1\n\n");

            string report = File.ReadAllText(new Validator().Validate_Tags(Rules(), source, false, out int err));

            Assert.Contains("duplicate is: \u010capek", report);
            Assert.Contains("245 (if defined):  \u010cesk\u00e1", report);
        }

        [Fact]
        public void ResortOutputFile_groups_the_report_by_error()
        {
            string source = Temp(
                Ldr + "=001  rec1\n=245  10$aOne\n=260  \\\\$aA\n=260  \\\\$aB\n\n" +
                Ldr + "=001  rec2\n=245  10$aTwo\n=260  \\\\$aC\n=260  \\\\$aD\n\n");
            var v = new Validator();
            string report = v.Validate_Tags(Rules(), source, false, out int err);

            string[] lines = File.ReadAllLines(v.ResortOutputFile(report, Validator.SORT_TYPE.batch));

            int heading = System.Array.IndexOf(lines, "260:  Has been marked as a non-repeating field.");
            Assert.True(heading > -1);
            Assert.Contains("rec1", lines[heading + 1]);
            Assert.Contains("rec2", lines[heading + 2]);
            Assert.Equal("", v.ResortOutputFile(report, Validator.SORT_TYPE.record));
        }

        // A binary record: leader, directory, fields, each field ended by 0x1E, record by 0x1D.
        private static string Marc(params string[] fields)
        {
            var dir = new StringBuilder();
            var data = new StringBuilder();
            foreach (string f in fields)
            {
                string body = f.Substring(3) + "\x1e";
                dir.Append(f.Substring(0, 3)).Append(body.Length.ToString("0000")).Append(data.Length.ToString("00000"));
                data.Append(body);
            }
            int baseAddr = 24 + dir.Length + 1;
            int len = baseAddr + data.Length + 1;
            return len.ToString("00000") + "nam a22" + baseAddr.ToString("00000") + " a 4500" + dir + "\x1e" + data + "\x1d";
        }

        [Fact]
        public void Validate_Tags_flags_bytes_of_a_binary_record_that_are_not_UTF8()
        {
            string source = Path.GetTempFileName();
            File.WriteAllText(source, Marc("001rec1", "24510\u001faCaf\u00e9", "260  \u001faParis"), Latin);

            string report = File.ReadAllText(new Validator().Validate_Tags(Rules(), source, true, out int err));

            Assert.Contains("245-Invalid UTF8 Characters Detected", report);
        }

        [Fact]
        public void CheckFile_writes_the_clean_and_the_error_records_apart()
        {
            string good = Marc("001rec1", "24510\u001faGood title");
            string bad = Marc("001rec2", "24510\u001faBroken title");
            bad = "99999" + bad.Substring(5);
            string source = Path.GetTempFileName();
            File.WriteAllText(source, good + bad, Latin);

            string[] result = new Validator().CheckFile(source, true);

            Assert.Equal(new[] { source + "_errors_rev.mrc", source + "_clean_rev.mrc" }, result.Skip(1));
            string log = File.ReadAllText(result[0]);
            Assert.Contains("Record Number: 2\nError: Record length doesn't match reported record length.", log);
            Assert.DoesNotContain("Record Number: 1", log);
            Assert.Equal(bad, File.ReadAllText(result[1], Latin));
            Assert.Equal(good, File.ReadAllText(result[2], Latin));
        }

        [Fact]
        public void CheckFile_writes_a_record_with_wrong_field_lengths_to_the_error_file()
        {
            string good = Marc("001rec1", "24510\u001faGood title");
            string bad = Marc("001rec2", "24510\u001faBroken title").Replace("2450017", "2450018");
            string source = Path.GetTempFileName();
            File.WriteAllText(source, good + bad, Latin);

            string[] result = new Validator().CheckFile(source, true);

            Assert.Contains("Record Number: 2\nError: Field Length doesn't match the recorded lengths", File.ReadAllText(result[0]));
            Assert.Equal(bad, File.ReadAllText(result[1], Latin));
            Assert.Equal(good, File.ReadAllText(result[2], Latin));
        }

        [Fact]
        public void Test_Structure_counts_only_the_records_whose_length_is_wrong()
        {
            string good = Marc("001rec1", "24510\u001faGood title");
            string bad = "99999" + Marc("001rec2", "24510\u001faBroken title").Substring(5);
            var v = new Validator();

            Assert.Equal(0, v.Test_Structure(Temp(good + good), out string dest, out string badFile));
            Assert.Equal("", dest);
            Assert.Equal(1, v.Test_Structure(Temp(good + bad), out dest, out badFile));
            Assert.Equal(good, File.ReadAllText(dest));
            Assert.Equal(bad, File.ReadAllText(badFile));
        }

        [Fact]
        public void ValidateMnemonic_reports_malformed_records_and_sorts_them_out_up_to_the_last_line()
        {
            string rec1 = Ldr + "=001  rec1\n=245  10$aGood\n";
            string rec2 = Ldr + "=001  rec2\n=245  10No subfields\n";
            string source = Temp(rec1 + "\n" + rec2);

            string report = File.ReadAllText(new Validator().ValidateMnemonic(source, true));

            Assert.DoesNotContain("Record #:  1 ", report);
            Assert.Contains("Record #:  2 ", report);
            Assert.Contains("Critical: Variable length fields must have subfields: =245  10No subfields.", report);
            Assert.Equal(rec1 + "\n", File.ReadAllText(source + "_clean_rev.mrk").Replace("\r", ""));
            Assert.Equal(rec2 + "\n", File.ReadAllText(source + "_errors_rev.mrk").Replace("\r", ""));
        }
    }
}
