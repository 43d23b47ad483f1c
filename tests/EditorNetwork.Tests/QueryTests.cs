using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using MarcEdit;
using Xunit;

namespace EditorNetwork.Tests
{
    public class QueryTests
    {
        // The Z39.50/SRU client's database list (mebatch_db.xml in the user's configs) with the selected database.
        private static void Databases(string current, string services)
        {
            File.WriteAllText(Path.Combine(Editor.Configs, "mebatch_db.xml"),
                "<?xml version=\"1.0\" encoding=\"utf-8\"?><mebatch_db><config><current_id>" + current + "</current_id><limit>10</limit></config>" +
                services + "</mebatch_db>", Editor.Utf8);
        }

        // The search window's Search button on the selected database: the rows listed and the records kept for download.
        // The options, when given, are set in the window before the search.
        private static (List<string> records, string[] rows) Search(string keyword, Action<frmQueryLite> options = null)
        {
            var form = new frmQueryLite();
            form.Show();
            Application.DoEvents();
            Editor.Field<TextBox>(form, "txtKeyword").Text = keyword;
            options?.Invoke(form);
            Editor.Call(form, "ScmdSingle_Click", form, EventArgs.Empty);
            Assert.Equal(Cursors.Default, form.Cursor);
            var rows = Editor.Field<ListView>(form, "SlstResults").Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text).ToArray();
            var records = Editor.Field<List<string>>(form, "_recordlist");
            form.Close();
            return (records, rows);
        }

        // yaz-ztest answers a numeric term with that many USMARC records.
        [Fact]
        public void Z3950_search_lists_and_keeps_the_records_of_the_target()
        {
            int port = Server.FreePort();
            using (new Server("yaz-ztest", "-S -l /dev/null tcp:127.0.0.1:" + port, port))
                Editor.Run(() =>
                {
                    Databases("1", "<service id=\"1\"><name>ztest</name><host>127.0.0.1</host><port>" + port + "</port><database>Default</database>" +
                                   "<syntax>USMARC</syntax><type>z39.50</type></service>");
                    var (records, rows) = Search("3");
                    Assert.Equal(3, records.Count);
                    Assert.All(records, r => Assert.Equal(int.Parse(r.Substring(0, 5)), r.Length));
                    Assert.Equal(3, rows.Length);
                });
        }

        // Zebra (Debian's idzebra-2.0) with a profile that calls its records UTF-8 hands their bytes on unconverted:
        // "Ren", MARC-8 acute, "ee" and the code page 1252 "Renée" both come in as the UTF-8 "Renée" (decomposed, the editor's default form).
        [Theory]
        [InlineData("MARC8", "Ren\u00E2ee")]
        [InlineData("1252 (US/Western European)", "Ren\u00E9e")]
        public void Z3950_search_decodes_the_records_by_the_chosen_character_set(string charset, string title)
        {
            string dir = Path.Combine(Editor.Root, "zebra_" + Guid.NewGuid().ToString("N")), f = "10\u001FaSample " + title + "\u001E";
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "zebra.cfg"), "profilePath: " + dir + ":/usr/share/idzebra-2.0/tab\nrecordType: grs.marc.usmarc\nattset: bib1.att\n");
            File.WriteAllText(Path.Combine(dir, "usmarc.abs"), "encoding utf-8\n" + File.ReadAllText("/usr/share/idzebra-2.0/tab/usmarc.abs"));
            File.WriteAllBytes(Path.Combine(dir, "r.mrc"), Encoding.GetEncoding(1252).GetBytes(
                (38 + f.Length).ToString("00000") + "nam  2200037 a 4500245" + f.Length.ToString("0000") + "00000\u001E" + f + "\u001D"));
            Process.Start(new ProcessStartInfo("zebraidx", "-c zebra.cfg -l /dev/null update r.mrc") { WorkingDirectory = dir, UseShellExecute = false }).WaitForExit();
            int port = Server.FreePort();
            using (new Server("zebrasrv", "-S -l /dev/null -w " + dir + " -c " + dir + "/zebra.cfg tcp:127.0.0.1:" + port, port))
                Editor.Run(() =>
                {
                    Databases("3", "<service id=\"3\"><name>zebra</name><host>127.0.0.1</host><port>" + port + "</port><database>Default</database>" +
                                   "<syntax>USMARC</syntax><type>z39.50</type><toUTF8>1</toUTF8><ilscharset>" + charset + "</ilscharset></service>");
                    var (records, rows) = Search("sample");
                    Assert.Equal(new[] { "Sample Rene\u0301e" }, rows);
                    Assert.Contains("aSample Rene\u0301e\u001E", Encoding.UTF8.GetString(Encoding.GetEncoding(1252).GetBytes(records[0])));
                });
        }

        [Fact]
        public void Sru_search_lists_and_keeps_the_records_of_the_server()
        {
            using (var server = Server.OaiSru(Editor.Collection("The hobbit", "History of Rome", "Rome and Carthage")))
                Editor.Run(() =>
                {
                    Databases("2", "<service id=\"2\"><name>local sru</name><host>127.0.0.1:" + server.Port + "/sru</host><syntax>marcxml</syntax>" +
                                   "<type>sru</type><structure>1.1</structure></service>");
                    var (records, rows) = Search("rome");
                    Assert.Equal(new[] { "History of Rome", "Rome and Carthage" }, rows);
                    Assert.Equal(2, records.Count);
                    Assert.Contains("Rome and Carthage", records[1]);
                });
        }

        // An SRU server that cannot be reached: the search shows "Query Error" and ends with nothing found.
        [Fact]
        public void Sru_search_of_an_unreachable_server_ends_with_no_records()
        {
            Editor.Run(() =>
            {
                Databases("2", "<service id=\"2\"><name>gone sru</name><host>127.0.0.1:" + Server.FreePort() + "/sru</host><syntax>marcxml</syntax>" +
                               "<type>sru</type><structure>1.1</structure></service>");
                using (Editor.Dismiss())
                {
                    var (records, rows) = Search("rome");
                    Assert.Empty(records);
                    Assert.Empty(rows);
                }
            });
        }

        // Three SRU databases, records converted to MARC, the most complete copy kept: the third database's longer copy
        // of "Rome and Carthage" (same 001) takes the place of the second database's copy, "History of Rome" stays.
        [Fact]
        public void Most_complete_search_replaces_the_matching_record_with_its_longer_copy()
        {
            string longer = Editor.Collection("Greek myths", "Rome and Carthage").Replace("</datafield></record></collection>",
                "</datafield><datafield tag=\"500\" ind1=\" \" ind2=\" \"><subfield code=\"a\">Longer copy.</subfield></datafield></record></collection>");
            using (var none = Server.OaiSru(Editor.Collection("The hobbit")))
            using (var first = Server.OaiSru(Editor.Collection("History of Rome", "Rome and Carthage")))
            using (var second = Server.OaiSru(longer))
                Editor.Run(() =>
                {
                    Databases("1;2;3", string.Concat(new[] { none, first, second }.Select((s, i) => "<service id=\"" + (i + 1) + "\"><name>sru " + (i + 1) +
                        "</name><host>127.0.0.1:" + s.Port + "/sru</host><syntax>marcxml</syntax><type>sru</type><structure>1.1</structure></service>")));
                    var (records, rows) = Search("rome", form =>
                    {
                        Editor.Call(form, "preferencesToolStripMenuItem_Click", form, EventArgs.Empty);
                        Editor.Field<RadioButton>(form, "rdDownloadMostComplete").Checked = true;
                        Editor.Field<CheckBox>(form, "ckConvert2Marc").Checked = true;
                    });
                    Assert.Equal(new[] { "History of Rome", "Rome and Carthage" }, rows);
                    Assert.Equal(2, records.Count);
                    Assert.Contains("History of Rome", records[0]);
                    Assert.Contains("Longer copy.", records[1]);
                });
        }
    }
}
