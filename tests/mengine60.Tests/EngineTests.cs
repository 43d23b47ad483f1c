using System;
using System.IO;
using System.Linq;
using System.Text;
using Xunit;

namespace mengine60.Tests
{
    public class EngineTests : IDisposable
    {
        static readonly Encoding Raw;
        readonly string dir = Path.Combine(Path.GetTempPath(), "mengine60_" + Guid.NewGuid().ToString("N"));

        static EngineTests()
        {
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
            Raw = Encoding.GetEncoding(1252);
        }

        public EngineTests() { Directory.CreateDirectory(dir); }
        public void Dispose() { try { Directory.Delete(dir, true); } catch { } }

        string F(string name) { return Path.Combine(dir, name); }

        // An ISO 2709 record assembled by hand: leader, directory, fields, terminators.
        static string Record(string ldr, params string[] tagAndData)
        {
            string dirs = "", data = "";
            for (int i = 0; i < tagAndData.Length; i += 2)
            {
                string v = tagAndData[i + 1] + "\u001E";
                dirs += tagAndData[i] + v.Length.ToString("0000") + data.Length.ToString("00000");
                data += v;
            }
            int baseAddr = 24 + dirs.Length + 1;
            return (baseAddr + data.Length + 1).ToString("00000") + ldr.Substring(5, 7) + baseAddr.ToString("00000")
                   + ldr.Substring(17) + dirs + "\u001E" + data + "\u001D";
        }

        static readonly string Rec1 = Record("00000cam a2200000 a 4500",
            "001", "ocm123", "008", "990101s1999    nyu           000 0 eng d",
            "245", "10\u001FaPrice list \\ 5$ :\u001Fbnotes.");
        static readonly string Rec2 = Record("00000nam a2200000 a 4500", "001", "two", "500", "  \u001FaSecond.");

        static mengine60 Engine() { return new mengine60 { UTFNormalization = NormalizationForm.FormC }; }

        [Fact]
        public void BreakGivesMnemonicLinesAndMakeGivesSameBytes()
        {
            File.WriteAllText(F("in.mrc"), Rec1, Raw);
            string src = F("in.mrc"), mrk = F("out.mrk"), back = F("back.mrc");
            int status = 0;
            Assert.Equal(1, Engine().ReadMarc(ref src, ref mrk, ref status));
            Assert.Equal(0, status);
            string[] lines = File.ReadAllLines(mrk, Raw).Where(l => l.Length > 0).ToArray();
            Assert.Equal(new[] {
                "=LDR  00140cam\\a2200061\\a\\4500",
                "=001  ocm123",
                "=008  990101s1999\\\\\\\\nyu\\\\\\\\\\\\\\\\\\\\\\000\\0\\eng\\d",
                "=245  10$aPrice list {bsol} 5{dollar} :$bnotes." }, lines);

            Assert.Equal(1, Engine().ReadMnemonic(ref mrk, ref back, ref status));
            Assert.Equal(Rec1, File.ReadAllText(back, Raw));
        }

        [Fact]
        public void Marc8CombiningDiacriticConvertsToUtf8AndBack()
        {
            // MARC-8 puts the acute (0xE2) before its letter.
            string marc8 = Record("00000nam  2200000 a 4500", "245", "00\u001FaCaf\xE2" + "e");
            File.WriteAllText(F("m8.mrc"), marc8, Raw);
            var e = Engine();
            e.CharacterConversion(F("m8.mrc"), F("u8.mrc"), 0);
            string utf8 = File.ReadAllText(F("u8.mrc"), Encoding.UTF8);
            Assert.Equal('a', utf8[9]);
            Assert.Contains("Café\u001E", utf8);

            e.CharacterConversion(F("u8.mrc"), F("back.mrc"), 1);
            Assert.Equal(marc8, File.ReadAllText(F("back.mrc"), Raw));
        }

        [Fact]
        public void Iso5426ConvertsOnItsOwnTable()
        {
            // ISO 5426 has the acute at 0xC2.
            File.WriteAllText(F("iso.mrk"), "=245  00$aCaf\xC2" + "e\n", Raw);
            string src = F("iso.mrk");
            string utf8 = File.ReadAllText(Engine().ConvertCustomEncodingEx(ref src, 5426, 1), Encoding.UTF8);
            Assert.Contains("Café", utf8.Normalize(NormalizationForm.FormC));
        }

        [Fact]
        public void Iso5426ChoiceBreaksOnItsOwnTable()
        {
            // As MARC Tools' break and MARC to MARCXML with "5426" chosen do.
            File.WriteAllText(F("iso.mrc"), Record("00000nam  2200000 a 4500", "100", "1 \u001FaRen\xC2" + "ee"), Raw);
            string src = F("iso.mrc"), mrk = F("iso.mrk");
            int status = 0;
            var e = Engine();
            e.UserDefined_Encoding = Encoding.GetEncoding(5426);
            Assert.Equal(1, e.ReadMarc(ref src, ref mrk, ref status, 4));
            Assert.Contains("$aRenée", File.ReadAllText(mrk, Encoding.UTF8));
            Assert.False(e.UsedErrorHandler);
            string xml = F("iso.xml");
            Assert.Equal(1, e.ReadMARCXML(ref src, ref xml, true, ref status));
            Assert.Contains(">Renée<", File.ReadAllText(xml, Encoding.UTF8));
        }

        [Fact]
        public void MarcToMarcXmlAndBackKeepsTheRecord()
        {
            File.WriteAllText(F("in.mrc"), Rec1, Raw);
            string src = F("in.mrc"), xml = F("out.xml"), back = F("back.mrc");
            int status = 0;
            var e = Engine();
            Assert.Equal(1, e.ReadMARCXML(ref src, ref xml, true, ref status));
            string x = File.ReadAllText(xml);
            Assert.Contains("<marc:subfield code=\"a\">Price list \\ 5$ :</marc:subfield>", x);

            string noXslt = null;
            Assert.Equal(1, e.ReadMARCXMLtoMARC(ref xml, ref back, ref noXslt, ref status));
            Assert.Equal(0, status);
            Assert.Equal(Rec1, File.ReadAllText(back, Raw));
        }

        [Fact]
        public void MarcToJsonAndBackKeepsTheRecords()
        {
            File.WriteAllText(F("in.mrc"), Rec1 + Rec2, Raw);
            string src = F("in.mrc"), json = F("out.json"), back = F("back.mrc");
            int status = 0;
            var e = Engine();
            Assert.Equal(2, e.ReadMARCtoJSON(ref src, ref json, ref status));
            Assert.Contains("\"a\": \"Price list \\\\ 5$ :\"", File.ReadAllText(json));
            Assert.Equal(2, e.ReadJSONtoMARC(ref json, ref back, ref status));
            Assert.Equal(Rec1 + Rec2, File.ReadAllText(back, Raw));
        }

        [Fact]
        public void XsltRunsWithTheMsxmlEngine()
        {
            File.WriteAllText(F("in.xml"), "<books><book>MARC</book><book>XML</book></books>");
            File.WriteAllText(F("t.xsl"),
                "<xsl:stylesheet version=\"1.0\" xmlns:xsl=\"http://www.w3.org/1999/XSL/Transform\">" +
                "<xsl:output method=\"text\"/><xsl:template match=\"/\"><xsl:value-of select=\"count(//book)\"/>:" +
                "<xsl:value-of select=\"$sourcefile != ''\"/></xsl:template><xsl:param name=\"sourcefile\"/></xsl:stylesheet>");
            string src = F("in.xml"), dest = F("out.txt"), xsl = F("t.xsl");
            int status = 0;
            var e = Engine();
            e.Set_XSLT_Engine = mengine60.XSLT_ENGINE.MSXML;
            Assert.Equal(0, e.ReadXMLtoXML(ref src, ref dest, ref xsl, ref status));
            Assert.Equal("2:true", File.ReadAllText(dest));

            string missing = F("none.xsl");
            Assert.Equal(-10, e.ReadXMLtoXML(ref src, ref dest, ref missing, ref status));
        }

        [Fact]
        public void XQueryGetsEachParameter()
        {
            File.WriteAllText(F("in.xml"), "<books/>");
            File.WriteAllText(F("q.xqy"), "declare variable $baseuri external; declare variable $serialization external; " +
                "<r>{$baseuri}|{$serialization}</r>");
            string src = F("in.xml"), dest = F("out.xml"), module = "", xq = F("q.xqy");
            var args = new System.Collections.Hashtable { ["baseuri"] = "http://example.org/", ["serialization"] = "rdfxml" };
            int err = 0;
            Assert.True(Engine().ProcessXQuery(ref src, ref dest, ref module, ref xq, 1, args, ref err));
            Assert.Contains("<r>http://example.org/|rdfxml</r>", File.ReadAllText(dest));
        }

        [Fact]
        public void SaxonFallbackReadsAllTheTransformProgramWrites()
        {
            // A message for each book, then a stop at the empty one: Saxon fails, and the Transform program
            // beside the engine, tried next, writes more than a pipe holds.
            File.WriteAllText(F("in.xml"), "<books>" + string.Concat(Enumerable.Repeat("<book>MARC</book>", 6000)) + "<book/></books>");
            File.WriteAllText(F("t.xsl"),
                "<xsl:stylesheet version=\"2.0\" xmlns:xsl=\"http://www.w3.org/1999/XSL/Transform\">" +
                "<xsl:template match=\"book\"><xsl:message>Book <xsl:number/>: <xsl:value-of select=\".\"/></xsl:message></xsl:template>" +
                "<xsl:template match=\"book[not(node())]\"><xsl:message terminate=\"yes\">Book <xsl:number/> is empty</xsl:message></xsl:template></xsl:stylesheet>");
            string tool = Path.Combine(Path.GetDirectoryName(typeof(mengine60).Assembly.Location), "saxon", "Transform.exe");
            Directory.CreateDirectory(Path.GetDirectoryName(tool));
            File.WriteAllText(tool, "#!/bin/sh\nexec java -cp /usr/share/java/Saxon-HE.jar net.sf.saxon.Transform \"$@\"\n");
            System.Diagnostics.Process.Start("chmod", "+x \"" + tool + "\"").WaitForExit();
            try
            {
                string src = F("in.xml"), dest = F("out.xml"), xsl = F("t.xsl");
                int status = 0;
                var e = Engine();
                e.Set_XSLT_Engine = mengine60.XSLT_ENGINE.SAXON;
                var run = System.Threading.Tasks.Task.Run(() => e.ReadXMLtoXML(ref src, ref dest, ref xsl, ref status));
                Assert.True(run.Wait(60000));
                Assert.Equal(-6, run.Result);
                Assert.StartsWith("Book 1: MARC", e.XSLTError);
                Assert.Contains("Book 6001 is empty", e.XSLTError);
            }
            finally { Directory.Delete(Path.GetDirectoryName(tool), true); }
        }

        [Fact]
        public void BadDirectoryIsBrokenLooselyAndReported()
        {
            // The 245 entry claims 99 bytes: the directory no longer fits the data.
            string bad = Rec2.Replace("50000120", "50000990");
            var e = Engine();
            int err = 0;
            string text = e.MarcBreak(bad, 1, ref err);
            Assert.Equal(-8, err);
            Assert.True(e.UsedErrorHandler);
            Assert.Contains("=500  \\\\$aSecond.", text);

            // An unreadable leader gives "" (the validator's "Leader Data invalid").
            err = 0;
            Assert.Equal("", e.MarcBreak("short\u001D", 1, false, ref err));
            Assert.Equal(-8, err);

            File.WriteAllText(F("bad.mrc"), Rec1 + bad, Raw);
            string src = F("bad.mrc"), mrk = F("bad.mrk");
            int status = 0;
            var e2 = Engine();
            Assert.Equal(2, e2.ReadMarc(ref src, ref mrk, ref status));
            Assert.True(e2.UsedErrorHandler);
            Assert.Contains("Record 2: Directory is not valid", e2.MARCEngine_Corrected_Record_List);
        }

        [Fact]
        public void DataAfterTheLastRecordNeedsUnsafeMode()
        {
            File.WriteAllText(F("tail.mrc"), Rec1 + Rec2.TrimEnd('\u001D'), Raw);
            string src = F("tail.mrc"), mrk = F("tail.mrk");
            int status = 0;
            var e = Engine();
            Assert.Equal(1, e.ReadMarc(ref src, ref mrk, ref status));
            Assert.Equal(-5000, status);

            status = 0;
            e.READMARC_UNSAFE = true;
            Assert.Equal(2, e.ReadMarc(ref src, ref mrk, ref status));
            Assert.Equal(0, status);
        }
    }
}
