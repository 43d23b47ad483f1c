using System;
using System.Collections;
using System.IO;
using System.Linq;
using MarcEdit;
using Xunit;

namespace EditorNetwork.Tests
{
    public class OaiHarvestTests
    {
        // A crosswalk from the OAI-PMH response to MARCXML, as the harvester's "crosswalk" setting names one.
        private static string Crosswalk()
        {
            string file = Path.Combine(Editor.Root, "oai2marcxml.xsl");
            File.WriteAllText(file,
                "<xsl:stylesheet version=\"1.0\" xmlns:xsl=\"http://www.w3.org/1999/XSL/Transform\" xmlns:marc=\"http://www.loc.gov/MARC21/slim\">" +
                "<xsl:template match=\"/\"><marc:collection><xsl:copy-of select=\"//marc:record\"/></marc:collection></xsl:template></xsl:stylesheet>", Editor.Utf8);
            return file;
        }

        // clsOAIHarvest as the harvest window calls it: ListRecords, the resumption token to the end, the crosswalk to MARCXML
        // and the result as MARC text.
        [Fact]
        public void Harvest_follows_the_resumption_token_and_returns_the_records_as_marc_text()
        {
            using (var server = Server.OaiSru(Editor.Collection("The hobbit", "History of Rome", "Rome and Carthage")))
                Editor.Run(() =>
                {
                    object oai = Activator.CreateInstance(typeof(SubMain).Assembly.GetType("MarcEdit.clsOAIHarvest"), true);
                    var args = new Hashtable { ["baseURL"] = "http://127.0.0.1:" + server.Port + "/oai", ["prefix"] = "marc21xml", ["crosswalk"] = Crosswalk() };
                    string file = (string)Editor.Call(oai, "HarvestResource", args);

                    string text = File.ReadAllText(file);
                    Assert.Equal(3, text.Split('\n').Count(l => l.StartsWith("=LDR")));
                    Assert.Contains("=245  10$aThe hobbit", text);
                    Assert.Contains("=245  10$aRome and Carthage", text);
                    Assert.Equal(3, (int)oai.GetType().GetProperty("TotalRecords").GetValue(oai));
                    Assert.Equal(1, (int)oai.GetType().GetProperty("TotalTokens").GetValue(oai));
                });
        }

        // "MarcEdit.exe /oai <job file> <destination>" over a job file as the batch harvest window writes it (flag lines, then
        // one server line a harvest: url, set, prefix code, crosswalk, from date): the records go to the destination (a .mrc
        // destination compiled to MARC), the line gets today's date as the next from date and the run is logged.
        [Fact]
        public void Oai_switch_runs_the_batch_job_and_updates_its_from_date()
        {
            using (var server = Server.OaiSru(Editor.Collection("The hobbit", "History of Rome", "Rome and Carthage")))
            {
                string job = Path.Combine(Editor.Root, "harvest.oai"), dest = Path.Combine(Editor.Root, "harvest.mrc");
                File.WriteAllText(job, "#setdata\n" + string.Join("\t", "http://127.0.0.1:" + server.Port + "/oai", "", "3", Crosswalk(), "2024-01-01") + "\n", Editor.Utf8);
                Editor.Run(() => Editor.Call(typeof(SubMain), "Main", new object[] { new[] { "/oai", job, dest } }));

                byte[] marc = File.ReadAllBytes(dest);
                Assert.Equal(3, marc.Count(b => b == 0x1D));
                Assert.Equal(int.Parse(System.Text.Encoding.ASCII.GetString(marc, 0, 5)), Array.IndexOf(marc, (byte)0x1D) + 1);
                string[] lines = File.ReadAllLines(job);
                Assert.Equal("#setdata", lines[0]);
                Assert.Equal(DateTime.Now.ToString("yyyy-MM-dd"), lines[1].Split('\t')[4]);
                Assert.Contains("Total Records Processed: 3", File.ReadAllText(job + ".log"));
            }
        }
    }
}
