using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace MarcEdit.Tests
{
    // The windows over the data files the editor ships beside MarcEdit.exe (configs/), copied into the user folder
    // as the first start copies them.
    public class DataFileTests
    {
        /// <summary>
        /// Any copy left in the user folder by an earlier test is overwritten, because all tests
        /// share one folder. Each test so starts from the shipped content.
        /// </summary>
        private static void Ship(params string[] names)
        {
            foreach (string name in names)
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "configs", name), cglobal.mglobal.ConfigDataPath() + name, true);
        }

        // Edit > Insert/Edit 008 > Edit in the record editor opens the 008/006 editor on the field under the caret.
        [Fact]
        public void Record_editor_opens_the_008_editor()
        {
            Editor.OnUi(() =>
            {
                string mrk = Path.Combine(Editor.NewDir(), "in.mrk");
                File.WriteAllText(mrk, "=LDR  00000nam  2200000Ia 4500\r\n=008  200101s2020\\\\\\\\xxu\\\\\\\\\\\\\\\\\\\\\\\\000\\0\\eng\\d\r\n\r\n", Editor.Utf8);
                var editor = new meEditor(null);
                editor.Show();
                editor.LoadFile(mrk, false, true, false);
                var box = Editor.Field<RichTextBox>(editor, "rtxt_Edit");
                box.WordWrap = false;
                box.SelectionStart = box.GetFirstCharIndexFromLine(1);
                string dtst = null;
                // The menu handler does not return while the 008 window is open. That window is
                // read and closed from this timer, which ticks in the window's own message loop,
                // so dtst is set by the time Click returns.
                var timer = new Timer { Interval = 200 };
                timer.Tick += (s, e) =>
                {
                    var f = Application.OpenForms.OfType<frm008>().FirstOrDefault();
                    if (f == null) return;
                    timer.Stop();
                    dtst = Editor.Field<TextBox>(f, "txtDtSt").Text;
                    f.Close();
                };
                timer.Start();
                Editor.Click(editor, "mnuEdit008Edit_Click");
                editor.txt_change = false;
                editor.Dispose();
                // In "200101s2020..." position 06, right after the six-digit date, is 's', and
                // txtDtSt is expected to show it.
                Assert.Equal("s", dtst);
            });
        }

        // XML Functions window: a new crosswalk is added to the shipped function list and saved.
        [Fact]
        public void Xml_function_list_saves_a_new_function()
        {
            Editor.OnUi(() =>
            {
                Ship("function_list.dat");
                // Points the window at the shipped list, since an earlier test may have set
                // another file name.
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "configs", "xml_function_list", "function_list.dat");
                // Opened as MARC Tools opens it (modal, over its window); filled in and saved once it shows.
                var timer = new Timer { Interval = 200 };
                timer.Tick += (s, e) =>
                {
                    var frm = Application.OpenForms.OfType<frm_xmlfunctions>().FirstOrDefault();
                    if (frm == null) return;
                    timer.Stop();
                    Editor.Field<TextBox>(frm, "txtFunctionName").Text = "MARC21XML=>Copy";
                    Editor.Field<TextBox>(frm, "txtXSLTPath").Text = "copy.xsl";
                    Editor.Field<ComboBox>(frm, "cmbOriginalFormat").SelectedIndex = 1;
                    Editor.Field<ComboBox>(frm, "cmbFinalFormat").SelectedIndex = 2;
                    Editor.Click(frm, "cmdSave_Click");
                };
                timer.Start();
                using (var main = new Form())
                {
                    main.Show();
                    // ShowDialog returns only once the save closes the window. If the window stays
                    // open, OnUi fails the test after two minutes.
                    new frm_xmlfunctions().ShowDialog(main);
                }
                string[] lines = File.ReadAllLines(cglobal.mglobal.ConfigDataPath() + "function_list.dat");
                Assert.StartsWith("MARC21XML=>Dublin Core\tMARC21slim2OAIDC.xsl\t1\t2", lines[0]);
                Assert.StartsWith("MARC21XML=>Copy\tcopy.xsl\t1\t2", lines[1]);
            });
        }

        // XML Functions window with a function list file that does not exist yet: the first function saved makes it.
        [Fact]
        public void Xml_function_list_saves_the_first_function_to_a_new_list()
        {
            Editor.OnUi(() =>
            {
                // A fresh name, so the list file cannot already exist in the shared user folder.
                string list = "functions_" + Guid.NewGuid().ToString("N") + ".dat";
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "configs", "xml_function_list", list);
                Exception error = null;
                var timer = new Timer { Interval = 200 };
                timer.Tick += (s, e) =>
                {
                    var frm = Application.OpenForms.OfType<frm_xmlfunctions>().FirstOrDefault();
                    if (frm == null) return;
                    timer.Stop();
                    Editor.Field<TextBox>(frm, "txtFunctionName").Text = "MARC21XML=>Copy";
                    Editor.Field<TextBox>(frm, "txtXSLTPath").Text = "copy.xsl";
                    Editor.Field<ComboBox>(frm, "cmbOriginalFormat").SelectedIndex = 1;
                    Editor.Field<ComboBox>(frm, "cmbFinalFormat").SelectedIndex = 2;
                    // On failure the window is closed, so ShowDialog returns and the exception
                    // fails Assert.Null rather than causing a two-minute timeout.
                    try { Editor.Click(frm, "cmdSave_Click"); }
                    catch (Exception ex) { error = ex; frm.Close(); }
                };
                timer.Start();
                using (var main = new Form())
                {
                    main.Show();
                    new frm_xmlfunctions().ShowDialog(main);
                }
                Assert.Null(error);
                string[] lines = File.ReadAllLines(cglobal.mglobal.ConfigDataPath() + list);
                // Exactly one line, because the new file holds only the function just saved.
                Assert.StartsWith("MARC21XML=>Copy\tcopy.xsl\t1\t2", Assert.Single(lines));
            });
        }

        // RDA Helper from the main window on a file: the shipped abbreviations are spelled out.
        [Fact]
        public void Rda_helper_spells_out_the_shipped_abbreviations()
        {
            Editor.OnUi(() =>
            {
                Ship("rda_abbrev.txt");
                string dir = Editor.NewDir(), src = Path.Combine(dir, "in.mrk"), dst = Path.Combine(dir, "out.mrk");
                File.WriteAllText(src, "=LDR  00000nam  2200000Ia 4500\r\n=250  \\\\$a2nd ed.\r\n=300  \\\\$a123 p. :$bill.\r\n\r\n", Editor.Utf8);
                using (var frm = new frmRDA())
                {
                    frm.Show();
                    // The first file dialog the processing shows gets src and the next one gets
                    // dst, so the order of these two names matters.
                    Editor.FileNames.Enqueue(src);
                    Editor.FileNames.Enqueue(dst);
                    Editor.Click(frm, "cmdProcess_Click");
                }
                string text = File.ReadAllText(dst);
                Assert.Contains("=250  \\\\$a2nd edition", text);
                // "ed." becomes "edition", "p." becomes "pages" and "ill." becomes
                // "illustrations".
                Assert.Contains("=300  \\\\$a123 pages :$billustrations", text);
            });
        }

        // MARC Validator: "Default MARC21" puts the shipped marcrules.txt in the Rules box; a repeated 245 $a is found.
        [Fact]
        public void Validator_opens_with_the_shipped_rules_and_finds_an_error()
        {
            Editor.OnUi(() =>
            {
                Ship("marcrules.txt");
                string mrk = Path.Combine(Editor.NewDir(), "in.mrk");
                File.WriteAllText(mrk, Editor.Mrk.Replace("=245  10$aThird title", "=245  10$aThird$aAgain"), Editor.Utf8);
                using (var frm = new frmvalidator())
                {
                    frm.Show();
                    var rules = Editor.Field<ComboBox>(frm, "txt_Rules");
                    // DoEvents lets any queued updates to the Rules box run before its text is
                    // checked.
                    rules.SelectedIndex = 0;
                    Application.DoEvents();
                    Assert.Equal(cglobal.mglobal.ConfigDataPath() + "marcrules.txt", rules.Text);
                    Editor.Field<TextBox>(frm, "txt_Source").Text = mrk;
                    Editor.Field<RadioButton>(frm, "opt_validate").Checked = true;
                    Editor.Click(frm, "cmd_Ok_Click");
                    var results = Editor.Open<frmResults>();
                    string report = Editor.Field<Control>(results, "rEdit").Text;
                    results.Close();
                    Assert.Contains("rec3", report);
                    Assert.Contains("245-  $a:  Subfield cannot repeat.", report);
                }
            });
        }
        // Z39.50/SRU client, Actions > Add New Z39.50 Server: the server goes into the shipped server list under its id.
        [Fact]
        public void Z3950_client_adds_a_new_server()
        {
            Editor.OnUi(() =>
            {
                Ship("mebatch_db.xml");
                var timer = new Timer { Interval = 200 };
                timer.Tick += (s, e) =>
                {
                    var pref = Application.OpenForms.OfType<frm_z3950_preferences>().FirstOrDefault();
                    if (pref == null) return;
                    timer.Stop();
                    Editor.Field<TextBox>(pref, "txtName").Text = "Local catalogue";
                    Editor.Field<TextBox>(pref, "txtHost").Text = "127.0.0.1";
                    Editor.Field<TextBox>(pref, "txtPort").Text = "2100";
                    Editor.Click(pref, "cmdSave_Click");
                };
                timer.Start();
                using (var frm = new frmQueryLite())
                {
                    frm.Show();
                    Editor.Click(frm, "addNewZ3950ServerToolStripMenuItem_Click");
                }
                var db = new System.Xml.XmlDocument();
                db.Load(cglobal.mglobal.MEBatchPath());
                Assert.Equal("2", db.SelectSingleNode("/mebatch_db/config/id").InnerText);
                Assert.Equal("127.0.0.1", db.SelectSingleNode("/mebatch_db/service[@id='1']/host").InnerText);
                // Message boxes are closed automatically. Without this check, a failure reported
                // only in a box would go unnoticed.
                Assert.DoesNotContain("Unable to create new databases.", Editor.Messages);
            });
        }
        // MarcNext > BIBFRAME Testbed: the window opens over the shipped known-formats list and converts a MARC file.
        [Fact]
        public void Bibframe_window_opens_and_converts_a_marc_file()
        {
            Editor.OnUi(() =>
            {
                Ship("bibframeknownformats.txt");
                string dir = Editor.NewDir(), mrc = Editor.MakeMarc(dir, "in", Editor.Mrk), rdf = Path.Combine(dir, "out.rdf");
                using (var frm = new frmBibframe())
                {
                    frm.Show();
                    Editor.Field<TextBox>(frm, "txtSource").Text = mrc;
                    Editor.Field<TextBox>(frm, "txtSave").Text = rdf;
                    Editor.Field<ComboBox>(frm, "cmbFileType").SelectedIndex = 0;
                    // The stylesheet beside the program (the test runner is not the program's folder).
                    Editor.Field<TextBox>(frm, "xqueryPath").Text = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "xslt", "bibframe2", "marc2bibframe2.xsl");
                    Editor.Click(frm, "cmdProcess_Click");
                }
                string text = File.ReadAllText(rdf);
                // With the default base URI and 001 as the id field, record rec2 is named base URI
                // + "/rec2#Work".
                Assert.Contains("<bf:Work rdf:about=\"http://www.example.com/rec2#Work\">", text);
                Assert.Contains("<bf:mainTitle>Second title</bf:mainTitle>", text);
            });
        }
        // BIBFRAME window converts a record, its "Convert BIBFrame 2 MARC" link opens MARC Tools on "BIBFrame RDF=>MARC",
        // which makes the record again through the shipped bibframe2marc.xsl.
        [Fact]
        public void Bibframe_record_comes_back_to_marc_through_the_shipped_stylesheet()
        {
            Editor.OnUi(() =>
            {
                string dir = Editor.NewDir(), rdf = Path.Combine(dir, "out.rdf"), back = Path.Combine(dir, "back.mrc"), xslt = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "xslt");
                string mrc = Editor.MakeMarc(dir, "in", "=LDR  00000nam  2200000Ia 4500\r\n=001  bf1\r\n=020  \\\\$a9780306406157\r\n=100  1\\$aHolm, Ingrid.\r\n" +
                    "=245  10$aRiver charts :$ba guide /$cIngrid Holm.\r\n=264  \\1$aNew York :$bBrook Press,$c2020.\r\n=300  \\\\$a212 pages ;$c24 cm\r\n" +
                    "=650  \\0$aStreams$vGuides.\r\n=700  1\\$aLund, Per.\r\n\r\n");
                // The MARC-making stylesheet is also taken from beside the program.
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "bibframe_marc2xslt", Path.Combine(xslt, "bibframe2marc.xsl"));
                var frm = new frmBibframe();
                Editor.Field<TextBox>(frm, "txtSource").Text = mrc;
                Editor.Field<TextBox>(frm, "txtSave").Text = rdf;
                Editor.Field<ComboBox>(frm, "cmbFileType").SelectedIndex = 0;
                // The base URI and id field the window shows on first start (Process saves them).
                Editor.Field<TextBox>(frm, "txtbaseuri").Text = "http://www.example.com";
                Editor.Field<TextBox>(frm, "txt_idfield").Text = "001";
                Editor.Field<TextBox>(frm, "xqueryPath").Text = Path.Combine(xslt, "bibframe2", "marc2bibframe2.xsl");
                Editor.Click(frm, "cmdProcess_Click");
                // The link opens MARC Tools, and Open picks the most recently opened frmTools.
                Editor.Click(frm, "lnkBibFrame_LinkClicked", new LinkLabelLinkClickedEventArgs(null));
                using (var tools = Editor.Open<frmTools>())
                {
                    Assert.Equal("BIBFrame RDF=>MARC", Editor.Field<ComboBox>(tools, "lst_XML").Text);
                    Editor.Field<TextBox>(tools, "txt_Source").Text = rdf;
                    Editor.Field<TextBox>(tools, "txt_Dest").Text = back;
                    Editor.Click(tools, "cmdExecute_Click");
                }
                string mrk = back + ".mrk";
                int status = 0;
                cglobal.mglobal.CreateMARCEngine().ReadMarc(ref back, ref mrk, ref status, 4);
                string[] lines = File.ReadAllLines(mrk, Editor.Utf8);
                // Skip(1) drops the leader, since the input leader holds 00000 as its length while
                // the rebuilt record carries its real one. The blank lines between records are
                // dropped as well.
                Assert.Equal(new[] { "=001  bf1", "=020  \\\\$a9780306406157", "=100  1\\$aHolm, Ingrid.", "=245  10$aRiver charts :$ba guide /$cIngrid Holm.",
                    "=264  \\1$aNew York :$bBrook Press,$c2020.", "=300  \\\\$a212 pages ;$c24 cm", "=650  \\0$aStreams$vGuides.", "=700  1\\$aLund, Per." },
                    lines.Skip(1).Where(l => l.Length > 0));
            });
        }

        // Preferences > New theme: the theme builder saves into the shipped themes folder and the theme list shows it.
        [Fact]
        public void Theme_builder_saves_a_theme_that_the_theme_list_shows()
        {
            Editor.OnUi(() =>
            {
                // Ship covers only configs. Themes live in their own folder, which may not exist
                // yet.
                Directory.CreateDirectory(cglobal.mglobal.ThemeDataPath());
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "themes", "dark.xml"), cglobal.mglobal.ThemeDataPath() + "dark.xml", true);
                var timer = new Timer { Interval = 200 };
                timer.Tick += (s, e) =>
                {
                    var builder = Application.OpenForms.OfType<frmThemeBuilder>().FirstOrDefault();
                    if (builder == null) return;
                    timer.Stop();
                    Editor.Field<TextBox>(builder, "txtName").Text = "Sea";
                    Editor.Click(builder, "cmdSave_Click");
                };
                timer.Start();
                using (var frm = new frmOptions())
                {
                    frm.Show();
                    Editor.Click(frm, "lnkNewTheme_LinkClicked", new LinkLabelLinkClickedEventArgs(null));
                    var themes = Editor.Field<ComboBox>(frm, "cmb_theme_picker").Items.Cast<string>();
                    // The items are sorted because their order is not part of the check. "Dark"
                    // comes from the copied dark.xml.
                    Assert.Equal(new[] { "Dark", "Sea" }, themes.OrderBy(t => t));
                }
            });
        }
        // OAI Harvesting > Batch Harvester > Create Batch Job: the window lists the servers of the shipped harvester.txt
        // (shipped empty) and saves the chosen ones as a job.
        [Fact]
        public void Batch_harvester_creates_a_job_from_the_server_list()
        {
            Editor.OnUi(() =>
            {
                Ship("harvester.txt");
                // A tab-separated server line with an empty second field. The job file must hold
                // it unchanged.
                string server = "http://127.0.0.1:8160/oai\t\t3\toai2marcxml.xsl", job = Path.Combine(Editor.NewDir(), "job.oai");
                // harvester.txt ships empty, so this is the only server the window can list.
                File.AppendAllText(cglobal.mglobal.ConfigDataPath() + "harvester.txt", server + "\n");
                using (var frm = new frmHarvestBatch())
                {
                    frm.Show();
                    var list = Editor.Field<ListBox>(frm, "lst_collections");
                    Assert.Equal(1, list.Items.Count);
                    list.SelectedIndex = 0;
                    Editor.FileNames.Enqueue(job);
                    Editor.Click(frm, "cmdCreate_Click");
                }
                Assert.Equal(new[] { server }, File.ReadAllLines(job));
            });
        }
        // MARC Tools, MARC21XML=>MARC21 through the stylesheet (marcxml_sax 0): the shipped MARCXML-to-mnemonic
        // stylesheet makes the records, and no "Unable to locate" warning comes.
        [Fact]
        public void Marcxml_to_marc_runs_through_the_shipped_stylesheet()
        {
            Editor.OnUi(() =>
            {
                // {dollar} is a mnemonic escape that the round trip through MARCXML must keep.
                string dir = Editor.NewDir(), mrc = Editor.MakeMarc(dir, "in", Editor.Mrk.Replace("A note", "Costs {dollar}5")), xml = Path.Combine(dir, "in.xml"), back = Path.Combine(dir, "back.mrc");
                int status = 0;
                cglobal.mglobal.CreateMARCEngine().ReadMARCXML(ref mrc, ref xml, true, ref status);
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "marcxml_sax", "0");
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "xslt", "marcxml", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "xslt", "MARC21slim2Mnemonic.xsl"));
                // The setting is put back to 1 even on failure, because later tests run on the
                // same config.
                try
                {
                    using (var tools = new frmTools())
                    {
                        tools.Show();
                        Editor.Field<ComboBox>(tools, "lst_XML").SelectedIndex = 3;
                        Editor.Field<TextBox>(tools, "txt_Source").Text = xml;
                        Editor.Field<TextBox>(tools, "txt_Dest").Text = back;
                        Editor.Click(tools, "cmdExecute_Click");
                    }
                }
                finally { cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "marcxml_sax", "1"); }
                Assert.DoesNotContain(Editor.Messages, m => m.StartsWith("Unable to locate"));
                string mrk = back + ".mrk";
                cglobal.mglobal.CreateMARCEngine().ReadMarc(ref back, ref mrk, ref status, 4);
                string[] lines = File.ReadAllLines(mrk, Editor.Utf8);
                // Three leaders means all three records of Mrk came back.
                Assert.Equal(3, lines.Count(l => l.StartsWith("=LDR  ")));
                Assert.Contains("=245  10$aSecond title", lines);
                Assert.Contains("=500  \\\\$aCosts {dollar}5", lines);
            });
        }

        // Record editor, Edit > Clean ISBD Punctuation (answering No to updating the list): the shipped rules take
        // the ISBD punctuation off the subfields.
        [Fact]
        public void Record_editor_cleans_isbd_punctuation_by_the_shipped_rules()
        {
            // Both the " /" before $c and the closing "." are removed.
            Assert.Equal("=245  10$aTitle$cby X", EditorMenu("remove_isbd_punc.txt", "mnuEditShortCutFieldEditCleanISBDPunct_Click", "=245  10$aTitle /$cby X."));
        }

        // Record editor, Edit > Clean Smart Characters: the shipped list puts plain quotes for curly ones.
        [Fact]
        public void Record_editor_cleans_smart_characters_by_the_shipped_list()
        {
            // Both curly double quotes become ", and the curly apostrophe becomes '.
            Assert.Equal("=500  \\\\$a\"Quoted\" it's", EditorMenu("smartlist.txt", "mnuEditShortcutFieldEditCleanSmartChars_Click", "=500  \\\\$a\u201cQuoted\u201d it\u2019s"));
        }

        // MARC Tools over an XML profile as the XML profiler wizard registers it with final format MARC (end type 0), asking
        // for nonfiling characters: the MARC file is written, and the shipped article list sets the 245's second indicator.
        [Fact]
        public void Xml_profile_sets_nonfiling_indicators_by_the_shipped_articles()
        {
            Editor.OnUi(() =>
            {
                Ship("function_list.dat", "delimited_filing_chars.txt");
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "configs", "xml_function_list", "function_list.dat");
                string dir = Editor.NewDir(), xml = Path.Combine(dir, "in.xml"), profile = Path.Combine(dir, "p.xprofile"), mrc = Path.Combine(dir, "out.mrc");
                File.WriteAllText(xml, "<items><item><title>The sea</title></item></items>");
                File.WriteAllText(profile, "#CALC_NONFILING\n#RECORD_NODE=item\n" + string.Join("\u001E", "0", "10", "245$a", "", "0", "0") + "\n");
                // Appended after the shipped entries. The last column, end type 0, makes the final
                // format MARC.
                File.AppendAllText(cglobal.mglobal.ConfigDataPath() + "function_list.dat", "Items=>MARC\t" + profile + "\t2\t0\n");
                using (var tools = new frmTools())
                {
                    tools.Show();
                    var list = Editor.Field<ComboBox>(tools, "lst_XML");
                    // Selected by name, since the entry's position depends on the shipped list.
                    list.SelectedIndex = list.Items.IndexOf("Items=>MARC");
                    Editor.Field<TextBox>(tools, "txt_Source").Text = xml;
                    Editor.Field<TextBox>(tools, "txt_Dest").Text = mrc;
                    Editor.Click(tools, "cmdExecute_Click");
                }
                string mrk = mrc + ".mrk";
                int status = 0;
                cglobal.mglobal.CreateMARCEngine().ReadMarc(ref mrc, ref mrk, ref status, 4);
                // Second indicator 4 skips "The " (three letters and a space) when filing.
                Assert.Contains("=245  14$aThe sea", File.ReadAllLines(mrk, Editor.Utf8));
            });
        }

        private static string EditorMenu(string file, string handler, string field)
        {
            string line = null;
            Editor.OnUi(() =>
            {
                Ship(file);
                string mrk = Path.Combine(Editor.NewDir(), "in.mrk");
                File.WriteAllText(mrk, "=LDR  00000nam  2200000Ia 4500\r\n" + field + "\r\n\r\n", Editor.Utf8);
                var editor = new meEditor(null);
                editor.Show();
                editor.LoadFile(mrk, false, true, false);
                Editor.Click(editor, handler);
                line = Editor.Field<RichTextBox>(editor, "rtxt_Edit").Lines[1];
                editor.txt_change = false;
                editor.Dispose();
            });
            return line;
        }
    }
}
