using System;
using System.IO;
using FormatHandler;
using Newtonsoft.Json.Linq;
using Xunit;

namespace OfflineLibraries.Tests
{
    public class OpenRefineTests
    {
        /// <summary>
        /// The second record has no 001 and ends with a 650 of two subfields.
        /// </summary>
        private const string MRK =
            "=LDR  00000nam  2200000   4500\n=001  rec1\n=245  10$aThe sea /$cAnn.\n=650  \\0$aWaves.\n\n" +
            "=LDR  00000nam  2200000   4500\n=245  00$aSecond.\n=650  \\0$aTides.\n=650  \\0$aSea.$xHistory.\n";

        [Fact]
        public void Records_go_to_OpenRefine_tsv_and_back()
        {
            string dir = Temp.Dir();
            string mrk = Path.Combine(dir, "in.mrk"), tsv = Path.Combine(dir, "out.tsv"), back = Path.Combine(dir, "back.mrk");
            File.WriteAllText(mrk, MRK);
            var refine = new OpenRefine();
            int status = 0;
            refine.UpdateStatus += (s, e) => status++;

            refine.ExportData(mrk, tsv, out Exception ex, OpenRefine.ExportFormats.TSV);
            Assert.Null(ex);
            string[] rows = File.ReadAllText(tsv).Replace("\r", "").Split('\n');
            Assert.Equal("Record\tTag\tIndicators\tSubfield\tValue", rows[0]);
            // The record number appears only on a record's first row. Further subfields of the
            // same field leave tag and indicators blank (row 4).
            Assert.Equal("1\tLDR\t\t\t00000nam  2200000   4500", rows[1]);
            Assert.Equal("\t245\t10\ta\tThe sea /", rows[3]);
            Assert.Equal("\t\t\tc\tAnn.", rows[4]);

            refine.ImportData(tsv, back, out ex);
            Assert.Null(ex);
            // The round trip gives back the input exactly, apart from CR and the outer newlines.
            Assert.Equal(MRK.Trim('\n'), File.ReadAllText(back).Replace("\r", "").Trim('\n'));
            // One event per record in each direction: 2 exported plus 2 imported.
            Assert.Equal(4, status);
        }

        [Fact]
        public void Json_export_lists_records_with_fields_and_subfields()
        {
            string dir = Temp.Dir();
            string mrk = Path.Combine(dir, "in.mrk"), json = Path.Combine(dir, "out.json");
            File.WriteAllText(mrk, MRK);
            new OpenRefine().ExportData(mrk, json, out Exception ex, OpenRefine.ExportFormats.JSON);
            Assert.Null(ex);

            var recs = JArray.Parse(File.ReadAllText(json));
            Assert.Equal(2, recs.Count);
            // LDR is fields[0], so the 001 is fields[1].
            Assert.Equal("rec1", (string)recs[0]["fields"][1]["value"]);
            // Record 2 holds LDR, 245, 650, 650; index 3 is the second 650.
            var f650 = recs[1]["fields"][3];
            Assert.Equal("\\0", (string)f650["indicators"]);
            Assert.Equal("x", (string)f650["subfields"][1]["code"]);
            Assert.Equal("History.", (string)f650["subfields"][1]["value"]);
        }
    }
}
