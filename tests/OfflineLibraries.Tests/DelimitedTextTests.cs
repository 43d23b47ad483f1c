using System.IO;
using meparsemarkup;
using Xunit;

namespace OfflineLibraries.Tests
{
    public class DelimitedTextTests
    {
        /// <summary>
        /// Tab is a zero-based column. "\\\\" is two backslashes, meaning two blank indicators in
        /// mnemonic form.
        /// </summary>
        private static delimitedText.T_Fields Rule(int tab, string field, string ind = "\\\\", string punc = "", int constant = 0, int repeatable = 0)
        {
            return new delimitedText.T_Fields { lng_Tab = tab, str_MARC_Field = field, str_Indicators = ind, str_Punc = punc, lng_Constant = constant, lng_Repeatable = repeatable };
        }

        private static string[] Records(string mrk)
        {
            // Strips CR and the outer newlines, then splits on blank lines. With CRLF left in, the
            // split would not find records.
            return File.ReadAllText(mrk).Replace("\r", "").Trim('\n').Split(new[] { "\n\n" }, System.StringSplitOptions.None);
        }

        [Fact]
        public void Three_column_file_becomes_mnemonic_records_by_the_mapping()
        {
            string dir = Temp.Dir();
            string txt = Path.Combine(dir, "in.txt"), mrk = Path.Combine(dir, "out.mrk");
            // With the '"' qualifier, the quoted field keeps its tab and "" becomes one quote.
            File.WriteAllText(txt, "9780002\tDoe, Jane\tSecond title\n9780001\tSmith, John\t\"Tabs\tand \"\"quotes\"\"\"\n");
            int columns = -1;
            Assert.True(helpers.IsDelimited(txt, ref columns));
            Assert.Equal(3, columns);

            var parser = new delimitedText { TextQualifier = "\"" };
            int status = 0;
            parser.UpdateStatus += (s, e) => status++;
            // The rules are given out of order. Fields still come out in tag order (020, 100,
            // 245), and "." is added to 245$a.
            Assert.True(parser.processFile2MARC(txt, mrk, new[] { Rule(2, "245$a", "10", "."), Rule(0, "020$a"), Rule(1, "100$a", "1\\") }, null, true));

            string[] recs = Records(mrk);
            Assert.Equal(2, recs.Length);
            // UpdateStatus fires once per record.
            Assert.Equal(2, status);
            string[] lines = recs[1].Split('\n');
            Assert.Equal("=LDR  00000nam  2200000   4500", lines[0]);
            Assert.StartsWith("=008  ", lines[1]);
            // "=008  " is 6 characters plus a 40-character 008, making 46.
            Assert.Equal(46, lines[1].Length);
            Assert.Equal(new[] { "=020  \\\\$a9780001", "=100  1\\$aSmith, John", "=245  10$aTabs\tand \"quotes\"." }, new[] { lines[2], lines[3], lines[4] });
        }

        [Fact]
        public void Short_row_gives_a_record_without_the_missing_columns()
        {
            string dir = Temp.Dir();
            string txt = Path.Combine(dir, "in.txt"), mrk = Path.Combine(dir, "out.mrk");
            // "only" has one column. The empty line yields no record, so four lines make three
            // records.
            File.WriteAllText(txt, "a1\tb1\tc1\nonly\n\na3\tb3\tc3\n");
            int columns = -1;
            Assert.True(helpers.IsDelimited(txt, ref columns));
            var rules = new[] { Rule(0, "100$a"), Rule(1, "101$a"), Rule(2, "102$a") };
            Assert.True(new delimitedText().processFile2MARC(txt, mrk, rules, null, false));

            string[] recs = Records(mrk);
            Assert.Equal(3, recs.Length);
            // The 008 is read back from the record itself, so only the end is pinned. The short
            // row stops at 100, with no empty 101 or 102.
            Assert.EndsWith("=008  " + recs[1].Split('\n')[1].Substring(6) + "\n=100  \\\\$aonly", recs[1]);
            Assert.Contains("=102  \\\\$ac3", recs[2]);
            Assert.False(helpers.IsDelimited(mrk, ref columns));
        }

        [Fact]
        public void Xml_profile_joins_repeats_constants_and_sets_nonfiling_characters()
        {
            string dir = Temp.Dir();
            string xml = Path.Combine(dir, "in.xml"), profile = Path.Combine(dir, "p.xprofile"), articles = Path.Combine(dir, "articles.txt"), mrk = Path.Combine(dir, "out.mrk");
            File.WriteAllText(xml, "<items><item id=\"7\"><title>The sea</title><creator>Ann</creator><subject>Waves</subject><subject>Tides</subject></item></items>");
            File.WriteAllText(articles, "a\nan\nthe\n");

            var parser = new delimitedText();
            string[] preview = parser.parseXMLAsDelimitedPreview(xml, "item", 3, false, false);
            Assert.Equal(new[] { "title\tcreator\tsubject", "The sea\tAnn\tWaves; Tides" }, preview);

            // Profile columns are separated by U+001E: column, indicators, field, punctuation,
            // constant flag, repeatable flag.
            const char RS = '\x001E';
            // With #CALC_NONFILING and the articles list, "The " sets the second indicator to 4
            // (three letters plus the space). #SORT puts the fields in tag order.
            File.WriteAllText(profile, "#SORT\n#CALC_NONFILING\n#RECORD_NODE=item\n" +
                "0" + RS + "10" + RS + "*245$a" + RS + " /" + RS + "0" + RS + "0\n" +
                "1" + RS + "10" + RS + "*245$c" + RS + "." + RS + "0" + RS + "0\n" +
                "2" + RS + "\\0" + RS + "650$a" + RS + "." + RS + "0" + RS + "1\n" +
                "9" + RS + "\\\\" + RS + "500$aFrom XML." + RS + "" + RS + "1" + RS + "0\n");
            Assert.True(parser.ProcessProfile(xml, mrk, profile, articles), parser.LastError);

            string[] lines = Records(mrk)[0].Split('\n');
            Assert.Equal(new[] { "=245  14$aThe sea /$cAnn.", "=500  \\\\$aFrom XML.", "=650  \\0$aWaves.$aTides." }, new[] { lines[2], lines[3], lines[4] });
        }

        [Fact]
        public void Json_preview_reads_the_records_under_the_chosen_key()
        {
            string json = Path.Combine(Temp.Dir(), "in.json");
            File.WriteAllText(json, "{\"meta\":{\"n\":2},\"docs\":[{\"title\":\"A\",\"date\":\"2020-01-02\",\"tags\":[\"x\",\"y\"]},{\"title\":\"B\",\"who\":{\"name\":\"Lee\"}}]}");
            var parser = new delimitedText();
            // Nested keys are joined with "/" and array values with "; ". A missing key gives an
            // empty cell. Header columns follow first-seen order.
            Assert.Equal(new[] { "title\tdate\ttags\twho/name", "A\t2020-01-02\tx; y\t", "B\t\t\tLee" }, parser.parseJsonAsDelimitedPreview(json, "docs", 3));
        }

        [Fact]
        public void Unreadable_source_is_reported_through_LastError()
        {
            var parser = new delimitedText();
            // A missing source returns false with LastError set, not an exception.
            Assert.False(parser.processFile2MARC(Path.Combine(Temp.Dir(), "missing.txt"), Path.Combine(Temp.Dir(), "o.mrk"), new delimitedText.T_Fields[0], null, false));
            Assert.NotEqual("", parser.LastError);
        }
    }
}
