using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;
using UglyToad.PdfPig.Fonts.Standard14Fonts;
using UglyToad.PdfPig.Writer;
using Xunit;

namespace Plugins.Tests
{
    public class PluginTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "plugins-tests-" + Guid.NewGuid().ToString("N"));

        public PluginTests() { Directory.CreateDirectory(_dir); }

        public void Dispose() { Directory.Delete(_dir, true); }

        private string PathOf(string name) => Path.Combine(_dir, name);

        [Fact]
        public void RisFileBecomesMnemonicRecords()
        {
            File.WriteAllText(PathOf("in.ris"),
                "TY  - JOUR\nAU  - Smith, John\nAU  - Roe, Ann\nTI  - Harbour records\n  of the north\nT2  - Port Studies\n" +
                "VL  - 5\nIS  - 2\nSP  - 10\nEP  - 20\nPY  - 1923\nSN  - 1234-5678\nKW  - shipping\nER  - \n" +
                "TY  - BOOK\nTI  - A $5 guide\nPB  - Acme\nCY  - Boston\nPY  - 2001/05/01\nSN  - 9780000000002\nER  - \n");

            Assert.Equal(2, ris_to_marc.frmMain.ConvertFile(PathOf("in.ris"), PathOf("out.mrk")));
            string[] recs = File.ReadAllText(PathOf("out.mrk")).Split(new[] { "\r\n\r\n", "\n\n" }, StringSplitOptions.RemoveEmptyEntries);

            Assert.Contains("=LDR  00000nab  2200000uu 4500", recs[0]);
            Assert.Contains("=100  1\\$aSmith, John$eauthor.", recs[0]);
            Assert.Contains("=700  1\\$aRoe, Ann$eauthor.", recs[0]);
            Assert.Contains("=245  10$aHarbour records of the north.", recs[0]);
            Assert.Contains("=773  0\\$tPort Studies$gVol. 5, no. 2, p. 10-20", recs[0]);
            Assert.Contains("=022  \\\\$a1234-5678", recs[0]);
            Assert.Contains("=653  \\\\$ashipping", recs[0]);

            Assert.Contains("=LDR  00000nam  2200000uu 4500", recs[1]);
            Assert.Contains("=245  00$aA {dollar}5 guide.", recs[1]);
            Assert.Contains("=264  \\1$aBoston :$bAcme,$c2001.", recs[1]);
            Assert.Contains("=020  \\\\$a9780000000002", recs[1]);
            Assert.Matches(@"=008  \d{6}s2001\\{4}xx\\{18}und\\d\r?\n", recs[1]);
        }

        [Fact]
        public void InternetArchiveItemsBecomeHathiTrustRecords()
        {
            Directory.CreateDirectory(PathOf("ia"));
            File.WriteAllText(Path.Combine(_dir, "ia", "harbour00smit_meta.xml"),
                "<metadata><identifier>harbour00smit</identifier><title>Harbour records</title><creator>Smith, John</creator>" +
                "<date>1923-01-01</date><publisher>Port Press</publisher><language>eng</language><volume>v. 2</volume></metadata>");

            Assert.Equal(1, ia2hathitrust.frmMain.ConvertFolder(PathOf("ia"), PathOf("out.mrk")));
            string rec = File.ReadAllText(PathOf("out.mrk"));
            Assert.Contains("=001  harbour00smit", rec);
            Assert.Contains("=035  \\\\$a(IA)harbour00smit", rec);
            Assert.Contains("=100  1\\$aSmith, John", rec);
            Assert.Contains("=264  \\1$bPort Press,$c1923.", rec);
            Assert.Contains("=856  40$uhttps://archive.org/details/harbour00smit", rec);
            Assert.Contains("=955  \\\\$bharbour00smit$vv. 2", rec);
        }

        [Fact]
        public void VocabularyBecomesAuthorityRecords()
        {
            File.WriteAllText(PathOf("v3.jsonld"),
                "{\"@graph\":[" +
                "{\"@id\":\"https://homosaurus.org/v3/homoit0000001\",\"dc:identifier\":\"homoit0000001\",\"skos:prefLabel\":[{\"@value\":\"Familles\",\"@language\":\"fr\"},{\"@value\":\"Families\",\"@language\":\"en\"}]}," +
                "{\"@id\":\"https://homosaurus.org/v3/homoit0000002\",\"skos:prefLabel\":\"Queer families\",\"skos:altLabel\":[\"Rainbow families\"]," +
                "\"skos:broader\":{\"@id\":\"https://homosaurus.org/v3/homoit0000001\"}}]}");

            Assert.Equal(2, homosaurus.frmMain.ConvertVocabulary(PathOf("v3.jsonld"), PathOf("out.mrk")).Result);
            string text = File.ReadAllText(PathOf("out.mrk"));
            Assert.Contains("=150  \\\\$aFamilies", text);
            Assert.Contains("=001  homoit0000002", text);
            Assert.Contains("=024  7\\$ahttps://homosaurus.org/v3/homoit0000002$2uri", text);
            Assert.Contains("=450  \\\\$aRainbow families", text);
            Assert.Contains("=550  \\\\$wg$aFamilies$0https://homosaurus.org/v3/homoit0000001", text);
        }

        [Fact]
        public void DocumentIsDescribedThroughOllamaAsMarcXmlAndTabDelimited()
        {
            var listener = AIServices.Program.Start(11434);
            try
            {
                veltetia.Connection.CONFIG_PATH = _dir;
                veltetia.Connection.SetStaticVariables();
                veltetia.Connection.FirstRun();
                var variables = typeof(veltetia.Connection).Assembly.GetType("veltetia.variables");
                variables.GetMethod("LoadVariables").Invoke(null, null);

                var builder = new PdfDocumentBuilder();
                var page = builder.AddPage(UglyToad.PdfPig.Content.PageSize.A4);
                page.AddText("Harbour report by John Smith 1923 harbour shipping harbour", 12, new UglyToad.PdfPig.Core.PdfPoint(50, 700),
                             builder.AddStandard14Font(Standard14Font.Helvetica));
                File.WriteAllBytes(PathOf("report.pdf"), builder.Build());

                Assert.Equal(1, veltetia.frmMain.ProcessFiles(PathOf("report.pdf"), "Ollama", "gemma3:1b", veltetia.clsAI.FILE_OUTPUT.marcxml, PathOf("out.xml")).Result);
                var xml = new XmlDocument();
                xml.Load(PathOf("out.xml"));
                var ns = new XmlNamespaceManager(xml.NameTable);
                ns.AddNamespace("marc", "http://www.loc.gov/MARC21/slim");
                Assert.Equal("Smith, John", xml.SelectSingleNode("//marc:datafield[@tag='100']/marc:subfield[@code='a']", ns).InnerText);
                Assert.StartsWith("Harbour report by John Smith", xml.SelectSingleNode("//marc:datafield[@tag='245']/marc:subfield", ns).InnerText);
                Assert.Equal("1923", xml.SelectSingleNode("//marc:datafield[@tag='264'][@ind2='4']/marc:subfield", ns).InnerText);
                Assert.Equal("1 pages", xml.SelectSingleNode("//marc:datafield[@tag='300']/marc:subfield", ns).InnerText);
                Assert.Equal("harbour", xml.SelectSingleNode("//marc:datafield[@tag='690']/marc:subfield", ns).InnerText);

                Assert.Equal(1, veltetia.frmMain.ProcessFiles(PathOf("report.pdf"), "Ollama", "gemma3:1b", veltetia.clsAI.FILE_OUTPUT.tabbed, PathOf("out.txt")).Result);
                string[] row = File.ReadAllLines(PathOf("out.txt"))[1].Split('\t');
                Assert.Equal("Smith, John;", row[1]);
                Assert.Equal("harbour;report;smith;", row[3]);
                Assert.Equal("[publisher unknown]", row[4]);
                Assert.Equal("1923", row[5]);
            }
            finally { listener.Stop(); }
        }

        [Fact]
        public void DeleteBlockDropsOnlyTheMatchingBlocks()
        {
            File.WriteAllText(PathOf("in.xml"),
                "<collection><name type=\"A &amp; B &lt;1&gt; &quot;x&quot;\">A &amp; B</name><note><![CDATA[Kept <text>]]></note>" +
                "<record><title>Alpha</title></record><record><title>Beta</title></record></collection>");
            var form = new xmleditor.frmXMLEditor_DeleteBlock();
            typeof(xmleditor.frmXMLEditor_DeleteBlock).GetMethod("LoadXmlFile", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { PathOf("in.xml") });
            MethodInfo delete = typeof(xmleditor.frmXMLEditor_DeleteBlock).GetMethod("DeleteXMLBlock", BindingFlags.NonPublic | BindingFlags.Instance);
            Type matchType = typeof(xmleditor.frmXMLEditor_DeleteBlock).GetNestedType("MATCH_TYPE", BindingFlags.NonPublic);

            object[] args = { PathOf("in.xml"), "record", "BETA", Enum.Parse(matchType, "caseless"), null };
            Assert.True((bool)delete.Invoke(form, args));
            var xml = new XmlDocument();
            xml.Load((string)args[4]);
            Assert.Equal("A & B", xml.SelectSingleNode("/collection/name").InnerText.Trim());
            Assert.Equal("A & B <1> \"x\"", xml.SelectSingleNode("/collection/name/@type").Value);
            Assert.Equal("Kept <text>", xml.SelectSingleNode("/collection/note").InnerText.Trim());
            Assert.Equal(1, xml.SelectNodes("/collection/record").Count);
            Assert.Equal("Alpha", xml.SelectSingleNode("/collection/record/title").InnerText);

            args = new object[] { PathOf("in.xml"), "record", "BETA", Enum.Parse(matchType, "matchcase"), null };
            Assert.False((bool)delete.Invoke(form, args));

            // A pattern that does not parse is reported in a message box when Process Records is clicked.
            T Field<T>(string name) => (T)typeof(xmleditor.frmXMLEditor_DeleteBlock).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
            var tree = Field<System.Windows.Forms.TreeView>("PreviewTree");
            tree.SelectedNode = tree.Nodes[tree.Nodes.Count - 1];
            Field<System.Windows.Forms.CheckBox>("ckRegEx").Checked = true;
            Field<System.Windows.Forms.TextBox>("txtFind").Text = "(Beta";
            string message = null;
            var timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                foreach (var f in System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                {
                    message = (string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
                    f.Close();
                }
            };
            timer.Start();
            typeof(xmleditor.frmXMLEditor_DeleteBlock).GetMethod("button1_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { form, EventArgs.Empty });
            timer.Dispose();
            Assert.StartsWith("Invalid regular expression: (Beta", message);
            form.Dispose();
        }
    }
}
