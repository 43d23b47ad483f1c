using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using MarcEdit;
using Xunit;

namespace EditorNetwork.Tests
{
    public class OclcTests
    {
        // The OCLC profile saved by the options window (integrations.xml, keys encrypted).
        internal static void Profile(string key, string secret)
        {
            if (!File.Exists(Path.Combine(Editor.Configs, "integrations.xml")))
                File.WriteAllText(Path.Combine(Editor.Configs, "integrations.xml"), "<?xml version=\"1.0\" encoding=\"utf-8\"?><appsettings></appsettings>", Editor.Utf8);
            var options = new frmOptions();
            Editor.Field<TextBox>(options, "txtOCLCMetadataKey").Text = key;
            Editor.Field<TextBox>(options, "txtOCLCSecretKey").Text = secret;
            Editor.Field<TextBox>(options, "txt_InstCode").Text = "TSTLB";
            Editor.Field<ComboBox>(options, "txt_HoldingCode").Text = "MAIN";
            Editor.Call(options, "SaveOCLCProfile", "default");
            options.Dispose();
        }

        private static string Send(string records)
        {
            var form = new frmOCLCActions();
            form.Show();
            Editor.Field<TextBox>(form, "txt_Records_Bib").Text = records;
            Editor.Call(form, "RunBib", false);
            var results = Application.OpenForms.OfType<frmResults>().Last();
            string text = Editor.Field<Control>(results, "rEdit").Text;
            results.Close();
            form.Close();
            return text;
        }

        // The WorldCat actions window, bibliographic tab, Send: the records of a MARC text file are added to WorldCat.
        [Fact]
        public void Send_adds_the_records_of_a_marc_text_file_to_worldcat()
        {
            string data = Path.Combine(Editor.Root, "catalog");
            Directory.CreateDirectory(data);
            File.WriteAllText(Path.Combine(data, "keys.txt"), "oclc wskey1 secret1\n");
            string mrk = Path.Combine(Editor.Root, "new.mrk");
            File.WriteAllText(mrk, "=LDR  00000nam  2200000 a 4500\r\n=008  240105s2024    xxu           000 0 eng d\r\n=245  10$aA new book\r\n\r\n", Editor.Utf8);
            using (new Server("CatalogServices.exe", "18942 \"" + data + "\"", 18942))
                Editor.Run(() =>
                {
                    Profile("wskey1", "secret1");
                    Assert.Contains("Record {A new book} has processed successfully {oclc number: 1}", Send(mrk));
                    // A record with an OCLC number replaces that record.
                    File.WriteAllText(mrk, "=LDR  00000nam  2200000 a 4500\r\n=001  ocm1\r\n=008  240105s2024    xxu           000 0 eng d\r\n=245  10$aThe book changed\r\n\r\n", Editor.Utf8);
                    Assert.Contains("Record {The book changed} has processed successfully {oclc number: 1}", Send(mrk));
                    // A key the service refuses: each record's line gives the service's answer.
                    Profile("wskey1", "wrong");
                    Assert.Contains("WSKey or secret is not valid", Send(mrk));
                });
            XNamespace marc = "http://www.loc.gov/MARC21/slim";
            var stored = XElement.Load(Path.Combine(data, "worldcat.xml")).Elements(marc + "record").Single();
            Assert.Equal("The book changed", stored.Descendants(marc + "subfield").First().Value);
        }

        private static string Catalog(string name)
        {
            string data = Path.Combine(Editor.Root, name);
            Directory.CreateDirectory(data);
            File.WriteAllText(Path.Combine(data, "keys.txt"), "oclc wskey1 secret1\n");
            File.WriteAllText(Path.Combine(data, "worldcat.xml"), Editor.Collection("A held book").Replace("</record>",
                "<datafield tag=\"020\" ind1=\" \" ind2=\" \"><subfield code=\"a\">9780140449136</subfield></datafield>" +
                "<datafield tag=\"050\" ind1=\"0\" ind2=\"0\"><subfield code=\"a\">PA4025.A1</subfield></datafield></record>"));
            return data;
        }

        // Download tab: the records of the OCLC numbers go to a MARC file; Holdings tab: holdings set and unset on the file's records.
        [Fact]
        public void Downloaded_records_get_holdings_set_and_unset()
        {
            string data = Catalog("holdings"), mrc = Path.Combine(Editor.Root, "downloaded.mrc"), held = Path.Combine(data, "holdings.txt");
            using (new Server("CatalogServices.exe", "18942 \"" + data + "\"", 18942))
                Editor.Run(() =>
                {
                    Profile("wskey1", "secret1");
                    var form = new frmOCLCActions();
                    form.Show();
                    Editor.Field<TextBox>(form, "txt_Numbers").Text = "1";
                    Editor.Field<TextBox>(form, "txt_SaveFile").Text = mrc;
                    Editor.Call(form, "RunDownload");
                    Assert.Contains("A held book", File.ReadAllText(mrc));
                    Editor.Field<TextBox>(form, "txt_Records_Holdings").Text = mrc;
                    Editor.Call(form, "RunHoldings", true);
                    Assert.Equal("1 TSTLB", File.ReadAllText(held).Trim());
                    Editor.Call(form, "RunHoldings", false);
                    Assert.Equal("", File.ReadAllText(held).Trim());
                    foreach (var f in Application.OpenForms.OfType<Form>().Where(f => f is frmResults || f is frmOCLCActions).ToList()) f.Close();
                });
        }

        // Local bibliographic data from the record editor: the editor stays open, the actions window sends its records.
        [Fact]
        public void Local_bib_data_is_sent_from_the_record_editor()
        {
            string data = Catalog("lbd"), mrk = Path.Combine(Editor.Root, "local.mrk");
            File.WriteAllText(mrk, "=LDR  00000nam  2200000 a 4500\r\n=008  240105s2024    xxu           000 0 eng d\r\n=245  10$aLocal notes\r\n\r\n", Editor.Utf8);
            using (new Server("CatalogServices.exe", "18942 \"" + data + "\"", 18942))
                Editor.Run(() =>
                {
                    Profile("wskey1", "secret1");
                    var editor = new meEditor(null);
                    editor.Show();
                    editor.LoadFile(mrk, false, true, false);
                    Editor.Call(editor, "mnuOCLCLocalBibData_Click", editor, EventArgs.Empty);
                    Assert.False(editor.IsDisposed);
                    var form = Application.OpenForms.OfType<frmOCLCActions>().Last();
                    Editor.Call(form, "RunBib", false);
                    foreach (var f in Application.OpenForms.OfType<Form>().Where(f => f is frmResults || f is frmOCLCActions).ToList()) f.Close();
                    editor.Close();
                });
            Assert.Contains("Local notes", File.ReadAllText(Path.Combine(data, "lbd.xml")));
        }

        // Classify from the record editor, at the address the program's settings give: the class number goes into the record.
        [Fact]
        public void Classify_puts_the_class_number_into_the_record()
        {
            string data = Catalog("classify"), mrk = Path.Combine(Editor.Root, "classify.mrk");
            File.WriteAllText(mrk, "=LDR  00000nam  2200000 a 4500\r\n=020  \\\\$a9780140449136\r\n=245  10$aThe Odyssey\r\n\r\n", Editor.Utf8);
            using (new Server("CatalogServices.exe", "18942 \"" + data + "\"", 18942))
                Editor.Run(() =>
                {
                    Profile("wskey1", "secret1");
                    var editor = new meEditor(null);
                    editor.Show();
                    editor.LoadFile(mrk, false, true, false);
                    var form = new frmClassify(editor);
                    form.Show();
                    Editor.Field<TextBox>(form, "txtNumber").Text = "9780140449136";
                    Editor.Call(form, "cmdSearch_Click", form, EventArgs.Empty);
                    Editor.Call(form, "cmdInsert_Click", form, EventArgs.Empty);
                    Assert.Contains("=050  \\4$aPA4025.A1", Editor.Field<Control>(editor, "rtxt_Edit").Text);
                    form.Close();
                    editor.txt_change = false;
                    editor.Close();
                });
        }

        private static string Field(string tag, string ind2, params string[] subfields) =>
            "<datafield tag=\"" + tag + "\" ind1=\" \" ind2=\"" + ind2 + "\">" +
            string.Concat(subfields.Select(s => "<subfield code=\"" + s[0] + "\">" + s.Substring(1) + "</subfield>")) + "</datafield>";

        private static string Record(string id, params string[] fields) =>
            "<record><leader>00000nam a2200000 a 4500</leader><controlfield tag=\"001\">" + id + "</controlfield>" + string.Concat(fields) + "</record>";

        // Generate > FAST Headings over a MARC text file, at the addresses the program's settings give: a record found by its
        // OCLC number, and one whose ISBN the work holds as another standard number (024) next to an unknown 035 number,
        // get the work's FAST headings, the first at the end of a record with no later field; so do a record with an unknown 010
        // and a 776 $w(DLC) of a known LCCN, and one with two 024s, the second known.
        [Fact]
        public void Fast_headings_are_added_to_records_found_by_oclc_number_or_standard_number()
        {
            string data = Catalog("fast"), mrk = Path.Combine(Editor.Root, "fast.mrk"), saved = Path.Combine(Editor.Root, "fast_out.mrk");
            const string Marc = "<collection xmlns=\"http://www.loc.gov/MARC21/slim\">";
            File.WriteAllText(Path.Combine(data, "worldcat.xml"), Marc +
                Record("1001", Field("050", "4", "aPA4025.A1"), Field("245", "0", "aThe Odyssey"), Field("650", "7", "aHeroes", "0(OCoLC)fst00955163", "2fast")) +
                Record("1003", Field("024", " ", "a9780000000011"), Field("050", "4", "aSF523"), Field("245", "0", "aKeeping bees"), Field("650", "7", "aBees", "0(OCoLC)fst00830000", "2fast")) +
                Record("1004", Field("010", " ", "a2002022222"), Field("024", " ", "a012345678905"), Field("050", "4", "aQL737"), Field("650", "7", "aWhales", "0(OCoLC)fst01172000", "2fast")) +
                "</collection>");
            File.WriteAllText(Path.Combine(data, "authorities.xml"), Marc +
                Record("fst00955163", Field("150", " ", "aHeroes")) + Record("fst00830000", Field("150", " ", "aBees")) + Record("fst01172000", Field("150", " ", "aWhales")) + "</collection>");
            File.WriteAllText(mrk, "=LDR  00000nam  2200000 a 4500\r\n=001  ocm1001\r\n=245  10$aThe Odyssey.\r\n\r\n" +
                "=LDR  00000nam  2200000 a 4500\r\n=035  \\\\$a(OCoLC)70000\r\n=020  \\\\$a9780000000011\r\n=245  10$aKeeping bees.\r\n=700  1\\$aKeeper, Cy.\r\n\r\n" +
                "=LDR  00000nam  2200000 a 4500\r\n=010  \\\\$a2001011111\r\n=245  10$aWhales.\r\n=776  08$w(DLC)2002022222\r\n\r\n" +
                "=LDR  00000nam  2200000 a 4500\r\n=024  1\\$a111111111117\r\n=024  1\\$a012345678905\r\n=245  10$aWhale songs.\r\n\r\n");
            var names = new Queue<string>(new[] { mrk, saved });
            var messages = new List<string>();
            using (new Server("CatalogServices.exe", "18942 \"" + data + "\"", 18942))
                Editor.Run(() =>
                {
                    Profile("wskey1", "secret1");
                    // The open and save dialogs get the file names typed in; message boxes are closed and their text kept.
                    var timer = new Timer { Interval = 200 };
                    timer.Tick += (s, e) =>
                    {
                        foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                        {
                            var dialog = f.GetType().GetField("owner", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(f) as FileDialog;
                            if (dialog != null && names.Count > 0)
                            {
                                ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog)).Text = names.Dequeue();
                                typeof(FileDialog).GetMethod("OnClickOpenSaveButton", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(dialog, new object[] { null, EventArgs.Empty });
                            }
                            else if (f.GetType().Name == "MessageBoxForm")
                            {
                                messages.Add((string)f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(f));
                                f.Close();
                            }
                        }
                    };
                    timer.Start();
                    var form = new frm_FASTHeadings();
                    form.Show();
                    Editor.Call(form, "button1_Click", form, EventArgs.Empty);
                    timer.Stop();
                });
            Assert.Equal(new[] { "Call numbers found and inserted: 4" }, messages);
            string[] lines = File.ReadAllLines(saved);
            Assert.Contains("=650  \\7$aHeroes$0(OCoLC)fst00955163$2fast", lines);
            Assert.Contains("=650  \\7$aBees$0(OCoLC)fst00830000$2fast", lines);
            Assert.Equal(2, lines.Count(l => l == "=650  \\7$aWhales$0(OCoLC)fst01172000$2fast"));
        }
    }
}
