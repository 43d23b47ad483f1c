using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Xunit;

namespace meedit60.Tests
{
    public class MeeditTests : IDisposable
    {
        private const string R1 = "=LDR  00000nam  2200000   4500\n=001  100\n=020  \\\\$a0306406152\n=245  10$aZebra tales /$cAnn.\n=500  \\\\$aFirst note.\n=650  \\0$aZebras.\n";
        private const string R2 = "=LDR  00000nam  2200000   4500\n=001  200\n=020  \\\\$a9780306406157\n=245  14$aThe apple book.\n=650  \\0$aApples.\n";
        private const string R3 = "=LDR  00000nam  2200000   4500\n=001  300\n=245  00$aMango.\n";
        private readonly List<string> files = new List<string>();
        private readonly meedit60 edit = new meedit60("");

        private string Mrk(params string[] records)
        {
            string p = Path.GetTempFileName();
            files.Add(p);
            File.WriteAllText(p, (string.Join("\n", records) + "\n").Replace("\n", Environment.NewLine), new UTF8Encoding(false));
            return p;
        }

        private List<string[]> Records(string path)
        {
            files.Add(path);
            return File.ReadAllText(path).Split(new[] { Environment.NewLine + Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries)
                .Select(r => r.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries)).Where(r => r.Length > 0).ToList();
        }

        public void Dispose()
        {
            foreach (var f in files) File.Delete(f);
        }

        [Fact]
        public void AddField_PutsFieldInTagOrder_AndMode101OnlyWhereTheTagIsAbsent()
        {
            string src = Mrk(R1, R2), field = "=500  \\\\$aAdded.";
            int n = 0;
            var recs = Records(edit.AddField(ref src, ref field, 0, ref n));
            Assert.Equal(2, n);
            Assert.Equal(new[] { "=500  \\\\$aFirst note.", "=500  \\\\$aAdded.", "=650  \\0$aZebras." }, recs[0].Skip(4));

            recs = Records(edit.AddField(ref src, ref field, 101, ref n));
            Assert.Equal(1, n);
            Assert.DoesNotContain("=500  \\\\$aAdded.", recs[0]);
            Assert.Equal("=500  \\\\$aAdded.", recs[1][4]);
        }

        [Fact]
        public void DeleteField_DeletesMatchingFields_OrWithRemoveIfNotTheOthers()
        {
            string src = Mrk(R1, R2), field = "=650", find = "zebra";
            int n = 0;
            var recs = Records(edit.DeleteField(ref src, ref field, ref find, 1, false, false, false, false, ref n));
            Assert.Equal(1, n);
            Assert.DoesNotContain(recs[0], l => l.StartsWith("=650"));
            Assert.Contains("=650  \\0$aApples.", recs[1]);

            recs = Records(edit.DeleteField(ref src, ref field, ref find, 1, false, true, false, false, ref n));
            Assert.Contains("=650  \\0$aZebras.", recs[0]);
            Assert.DoesNotContain(recs[1], l => l.StartsWith("=650"));
        }

        [Fact]
        public void EditField_ReplacesTextInTheNamedField()
        {
            string src = Mrk(R1, R2), field = "245", find = "Zebra", rep = "Horse";
            int n = 0;
            var recs = Records(edit.Edit_Field(ref src, ref field, ref find, ref rep, 0, ref n, true));
            Assert.Equal(1, n);
            Assert.Contains("=245  10$aHorse tales /$cAnn.", recs[0]);
            Assert.Contains("=650  \\0$aZebras.", recs[0]);
        }

        [Fact]
        public void EditField_InASliceIgnoresCaseButKeepsTheCaseOfOtherText()
        {
            string src = Mrk(R1), field = "245|2:11", find = "TALES", rep = "stories";
            int n = 0;
            var recs = Records(edit.Edit_Field(ref src, ref field, ref find, ref rep, (int)meedit60.TextCompare.text, ref n, true));
            Assert.Equal(1, n);
            Assert.Contains("=245  10$aZebra stories /$cAnn.", recs[0]);
        }

        [Fact]
        public void Subfields_AreEditedAddedAndRemoved()
        {
            string src = Mrk(R1, R2);
            var args = new[] { "=245", "c", "Ann.", "Bob." };
            var mode = new[] { 0, 1 };
            int n = 0;
            Assert.Contains("=245  10$aZebra tales /$cBob.", Records(edit.Edit_Subfield(ref src, ref args, ref mode, ref n))[0]);
            Assert.Equal(1, n);

            args = new[] { "=650", "2", "", "lcsh" };
            mode = new[] { 102, 1 };
            var recs = Records(edit.Edit_Subfield(ref src, ref args, ref mode, ref n));
            Assert.Equal(2, n);
            Assert.Contains("=650  \\0$aApples.$2lcsh", recs[1]);

            args = new[] { "=245", "c", "", "  " };
            var rm = new[] { 107, 1, 0 };
            Assert.Contains("=245  10$aZebra tales /", Records(edit.Remove_Subfield(ref src, ref args, ref rm, ref n))[0]);
            Assert.Equal(1, n);
        }

        [Fact]
        public void EditSubfield_RegexSeesTheCodeLetterFirst_AsTheCasePatternsExpect()
        {
            string src = Mrk(R1);
            var args = new[] { "=245", "a", "(.)(.*)", "$1ucase($+)" };
            var mode = new[] { 0, (int)meedit60.TextCompare.RegularExpression };
            int n = 0;
            Assert.Contains("=245  10$aZEBRA TALES /$cAnn.", Records(edit.Edit_Subfield(ref src, ref args, ref mode, ref n))[0]);
        }

        [Fact]
        public void ChangeIndicators_SetsTheSecondIndicatorWhereTheFirstMatches()
        {
            string src = Mrk(R1, R2);
            var args = new[] { "=245", "1*", "", "*0" };
            int n = 0;
            var recs = Records(edit.Change_Indicators(ref src, ref args, ref n, true));
            Assert.Equal(2, n);
            Assert.Contains("=245  10$aThe apple book.", recs[1]);
        }

        [Fact]
        public void CopyAndSwap_DuplicateOrMoveFieldData()
        {
            string src = Mrk(R1), find = "";
            var copy = new[] { "=650", "=690", "false", "false", "" };
            int n = 0;
            var recs = Records(edit.Copy_Fields(ref src, ref copy, ref find, ref n, true));
            Assert.Equal(1, n);
            Assert.Equal(new[] { "=650  \\0$aZebras.", "=690  \\0$aZebras." }, recs[0].Skip(5));

            var from = new[] { "500", "**", "a", "", "0" };
            var to = new[] { "590", "**", "a", "", "False" };
            var opts = new[] { 0, 0, 1, 0 };
            recs = Records(edit.Swap_Fields(ref src, ref from, ref to, ref opts, ref n));
            Assert.Equal(1, n);
            Assert.DoesNotContain(recs[0], l => l.StartsWith("=500"));
            Assert.Equal("=590  \\\\$aFirst note.", recs[0][4]);
        }

        [Fact]
        public void CopyField_PutsTheCopyOfAControlFieldOnItsOwnLine()
        {
            string src = Mrk(R1), find = "100";
            var copy = new[] { "=001", "=590", "false", "false", "" };
            int n = 0;
            var recs = Records(edit.Copy_Fields(ref src, ref copy, ref find, ref n, true));
            Assert.Equal(1, n);
            Assert.Contains("=001  100", recs[0]);
            Assert.Contains("=590  \\\\$a100", recs[0]);

            copy = new[] { "=001", "=590", "false", "true", "101" };
            recs = Records(edit.Copy_Fields(ref src, ref copy, ref find, ref n, true));
            Assert.Contains("=590  \\\\$a101", recs[0]);
        }

        [Fact]
        public void FindAndReplace_PlainAndRegex()
        {
            string src = Mrk(R1, R2), find = "zebra", rep = "Horse", q = "";
            int n = 0;
            var hits = edit.Find_Special(ref src, ref find, (int)meedit60.TextCompare.CaseInsensitive, ref n);
            Assert.Equal(2, n);
            Assert.Equal(1L, ((meedit60.Find_Enum)hits[0]).record_number);

            var recs = Records(edit.Replace_Special(ref src, ref find, ref rep, (int)meedit60.TextCompare.CaseInsensitive, ref q, 0, ref n, true));
            Assert.Equal(2, n);
            Assert.Contains("=650  \\0$aHorses.", recs[0]);

            find = @"\$a(\w+)s\.$";
            rep = "$$a$1.";
            recs = Records(edit.Replace_Special(ref src, ref find, ref rep, (int)meedit60.TextCompare.RegEx, ref q, 0, ref n, true));
            Assert.Equal(2, n);
            Assert.Contains("=650  \\0$aZebra.", recs[0]);
            Assert.Contains("=650  \\0$aApple.", recs[1]);
        }

        [Fact]
        public void Replace_KeepsTheLastLineOfAFileWithoutAClosingBlankLine()
        {
            string src = Mrk(R1, R3), find = "mango", rep = "Papaya", q = "";
            File.WriteAllText(src, File.ReadAllText(src).TrimEnd());
            int n = 0;
            var recs = Records(edit.Replace_Special(ref src, ref find, ref rep, (int)meedit60.TextCompare.CaseInsensitive, ref q, 0, ref n, true));
            Assert.Equal(1, n);
            Assert.Equal("=245  00$aPapaya.", recs[1].Last());
        }

        [Fact]
        public void ConditionalReplace_FoldsAndAndOrTermsOntoTheFirstTerm()
        {
            string src = Mrk(R1, R2), find = "$a", rep = "$x", q = "zebra AND apple AND tales";
            int n = 0;
            var recs = Records(edit.Replace_Special(ref src, ref find, ref rep, (int)meedit60.TextCompare.CaseInsensitive, ref q, (int)meedit60.TextCompare.text, ref n, true));
            Assert.Contains("=245  10$aZebra tales /$cAnn.", recs[0]);

            q = "zebra OR mango";
            recs = Records(edit.Replace_Special(ref src, ref find, ref rep, (int)meedit60.TextCompare.CaseInsensitive, ref q, (int)meedit60.TextCompare.text, ref n, true));
            Assert.Contains("=245  10$xZebra tales /$cAnn.", recs[0]);
            Assert.Contains("=245  14$aThe apple book.", recs[1]);
        }

        [Fact]
        public void Merge_AddsFieldsFromTheRecordWithTheSameIsbn()
        {
            string src = Mrk(R1, R2), save = Path.GetTempFileName();
            string merge = Mrk("=LDR  00000nam  2200000   4500\n=020  \\\\$a0-306-40615-2 (pbk.)\n=245  10$aOther.\n=650  \\0$aHorses.\n");
            edit.MergeOptions = new meedit60.Merge_Options { f020_a = true };
            int merged = edit.Merge_MARC21_Records(src, save, merge, "=marc21", -1, "650,", true, "020$a", 0.7, false, false);
            var recs = Records(save);
            Assert.Equal(1, merged);
            Assert.Equal(new[] { "=650  \\0$aZebras.", "=650  \\0$aHorses." }, recs[0].Skip(5));
            Assert.Contains("=245  10$aZebra tales /$cAnn.", recs[0]);
            Assert.DoesNotContain("=650  \\0$aHorses.", recs[1]);
        }

        [Fact]
        public void SortByTitle_SkipsNonFilingCharacters()
        {
            string src = Mrk(R1, R2, R3);
            var recs = Records(edit.SortByTitle(ref src, "  245$a", true, false));
            Assert.Equal(new[] { "=001  200", "=001  300", "=001  100" }, recs.Select(r => r[1]));
        }

        [Fact]
        public void IsValidRegexPattern_ReportsAnInvalidPatternWithItsText()
        {
            var (ok, message) = edit.IsValidRegexPattern("(abc");
            Assert.False(ok);
            Assert.StartsWith("Invalid regular expression: (abc", message);
            Assert.True(edit.IsValidRegexPattern(@"\d+").Item1);
        }
    }
}
