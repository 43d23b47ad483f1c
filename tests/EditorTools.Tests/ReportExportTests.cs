using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace MarcEdit.Tests
{
    public class ReportExportTests
    {
        private static void Text(Form f, string name, string value) => Editor.Field<TextBox>(f, name).Text = value;

        // Reports > Field Count in the editor window, then the window's tab-delimited report.
        [Fact]
        public void Field_count_report_of_the_open_file()
        {
            Editor.OnUi(() =>
            {
                string dir = Editor.NewDir();
                string mrk = Path.Combine(dir, "in.mrk"), report = Path.Combine(dir, "count.txt");
                File.WriteAllText(mrk, Editor.Mrk, Editor.Utf8);
                var editor = new meEditor(null);
                editor.Show();
                editor.LoadFile(mrk, false, true, false);
                Editor.Click(editor, "mnuReportsField_Click");
                var count = Editor.Open<Field_Count>();
                Assert.Equal("Field Count completed.", Editor.Field<Label>(count, "lb_status").Text);
                Editor.FileNames.Enqueue(report);
                Editor.Click(count, "button1_Click");
                editor.txt_change = false;
                editor.Dispose();
                string[] lines = File.ReadAllLines(report);
                Assert.Contains("020\t\t2\t2", lines);
                Assert.Contains("245\t\t3\t3", lines);
                Assert.Contains("\t$a\t\t3", lines);
            });
        }

        // File Characterization over a folder: one row per MARC or mnemonic file.
        [Fact]
        public void File_characterization_lists_record_counts_per_file()
        {
            Editor.OnUi(() =>
            {
                string dir = Editor.NewDir();
                Editor.MakeMarc(dir, "a", Editor.Mrk);
                File.WriteAllText(Path.Combine(dir, "notes.txt"), "not a record file");
                string report = Path.Combine(Editor.NewDir(), "report.txt");
                using (var frm = new frmFileCharacterizations())
                {
                    Editor.Field<CheckBox>(frm, "ckAllFiles").Checked = true;
                    Text(frm, "txtSource", dir);
                    Text(frm, "txtOutput", report);
                    Editor.Click(frm, "cmdProcess_Click");
                }
                string[] rows = File.ReadAllLines(report).Select(l => string.Join("\t", l.Split('\t').Take(2))).ToArray();
                Assert.Equal("Filename\tTotal Records", rows[0]);
                Assert.Equal(new[] { "a.mrc\t3", "a.mrk\t3" }, rows.Skip(1).OrderBy(r => r).ToArray());
            });
        }

        // Export Tab Delimited: 001 and 245$a of each record.
        [Fact]
        public void Export_tab_delimited_writes_chosen_fields()
        {
            Editor.OnUi(() =>
            {
                string dir = Editor.NewDir();
                string mrc = Editor.MakeMarc(dir, "in", Editor.Mrk), output = Path.Combine(dir, "out.txt");
                using (var frm = new frmExportTabDelimited())
                {
                    Text(frm, "txtTSource", mrc);
                    Text(frm, "txtTDest", output);
                    Editor.Click(frm, "cmdTNext_Click");
                    foreach (var (field, sub) in new[] { ("001", ""), ("245", "a") })
                    {
                        Editor.Field<ComboBox>(frm, "cmbTMARC").Text = field;
                        Text(frm, "txtTabSubfield", sub);
                        Editor.Click(frm, "lnkAddField_LinkClicked", new LinkLabelLinkClickedEventArgs(null));
                    }
                    Editor.Click(frm, "cmdTExport_Click");
                }
                Assert.Equal(new[] { "001\t245$a", "rec1\tFirst title", "rec2\tSecond title", "rec3\tThird title" },
                    File.ReadAllLines(output).Where(l => l.Length > 0).ToArray());
            });
        }

        // Help > Maintenance > Share Settings > Export Settings: the configuration is zipped (SharpZipLib, with the
        // code-page provider registered as SubMain registers it).
        [Fact]
        public void Export_settings_zips_the_configuration()
        {
            Editor.OnUi(() =>
            {
                string file = Path.Combine(Editor.NewDir(), "settings.export");
                using (var frm = new frmExportSettings())
                {
                    Text(frm, "txtSave", file);
                    Editor.Click(frm, "cmdExport_Click");
                }
                using (var zip = new ICSharpCode.SharpZipLib.Zip.ZipFile(file))
                    Assert.True(zip.FindEntry("configs/config.xml", true) >= 0);
            });
        }

        // Share Settings > Import Settings of an export of the shipped data files (configs/ and macros/, as the first
        // start copies them): the paths in the imported files are fixed up with no error box.
        [Fact]
        public void Settings_exported_with_the_shipped_files_import_without_an_error()
        {
            Editor.OnUi(() =>
            {
                string exe = AppDomain.CurrentDomain.BaseDirectory;
                foreach (string f in Directory.GetFiles(Path.Combine(exe, "configs")).Where(f => Path.GetFileName(f) != "config.xml"))
                    File.Copy(f, cglobal.mglobal.ConfigDataPath() + Path.GetFileName(f), true);
                Directory.CreateDirectory(cglobal.mglobal.TaskDataPath(false));
                foreach (string f in Directory.GetFiles(Path.Combine(exe, "macros")))
                    File.Copy(f, cglobal.mglobal.TaskDataPath(false) + Path.GetFileName(f), true);
                string file = Path.Combine(Editor.NewDir(), "settings.export");
                using (var frm = new frmExportSettings())
                {
                    Text(frm, "txtSave", file);
                    Editor.Click(frm, "cmdExport_Click");
                }
                lock (Editor.Messages) Editor.Messages.Clear();
                Editor.FileNames.Enqueue(file);
                Editor.Click(System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(frmMain)), "importSettingsToolStripMenuItem1_Click");
            });
            Assert.Equal(new[] { "Your settings have been imported." }, Editor.Messages);
        }
    

        // FAST headings with the open-file dialog cancelled: the run stops with its message, its status window
        // (on a thread of its own) closes, and the program goes on.
        [Fact]
        public void Fast_headings_stops_when_the_file_dialog_is_cancelled()
        {
            frmStatus status = null;
            Editor.OnUi(() =>
            {
                using (var fast = new frm_FASTHeadings())
                {
                    fast.Show();
                    // The user cancels the dialog once the status window counts records.
                    System.Threading.Tasks.Task.Run(() =>
                    {
                        for (var until = DateTime.Now.AddSeconds(30); status == null && DateTime.Now < until; System.Threading.Thread.Sleep(100))
                            try { status = Application.OpenForms.OfType<frmStatus>().LastOrDefault(s => Editor.Field<Label>(s, "lbCaption").Text.StartsWith("Records Processed")); }
                            catch (InvalidOperationException) { }
                        Editor.FileNames.Enqueue(null);
                    });
                    Editor.Click(fast, "button1_Click");
                }
            });
            Assert.Contains("File to process left blank.  Cancelled.", Editor.Messages);
            for (var until = DateTime.Now.AddSeconds(30); !status.IsDisposed && DateTime.Now < until; System.Threading.Thread.Sleep(100)) { }
            Assert.True(status.IsDisposed, "the status window is still open");
        }

        // Tools > Export Integration Settings, then Import Integration Settings into a user folder without them:
        // the ILS section (default profile included) and the OCLC section come back whole, also from the same package
        // written without whitespace between its elements.
        [Fact]
        public void Integration_settings_exported_are_imported_whole()
        {
            Editor.OnUi(() =>
            {
                string package = Path.Combine(Editor.NewDir(), "package.xml"), config = cglobal.mglobal.IntegrationConfigPath();
                string flat = Path.Combine(Path.GetDirectoryName(package), "flat.xml");
                File.WriteAllText(config, "<appsettings><integrations><ils_service>alma</ils_service><ils_alma_host>http://alma</ils_alma_host>" +
                    "<ils_default_profile>alma</ils_default_profile></integrations><oclcapi><instcode>TSTLB</instcode></oclcapi></appsettings>", Editor.Utf8);
                var export = new frmIntegrationSettingsExport();
                export.Show();
                Text(export, "txtSave", package);
                Editor.Click(export, "cmdExport_Click");
                File.WriteAllText(flat, System.Xml.Linq.XElement.Load(package).ToString(System.Xml.Linq.SaveOptions.DisableFormatting), Editor.Utf8);
                foreach (string file in new[] { package, flat })
                {
                    File.WriteAllText(config, "<appsettings></appsettings>", Editor.Utf8);
                    // The main window's menu handler, without opening the main window.
                    Editor.FileNames.Enqueue(file);
                    Editor.Click(System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(frmMain)), "importIntegrationSettingsToolStripMenuItem_Click");
                    var imported = System.Xml.Linq.XElement.Load(config);
                    Assert.Equal("alma", (string)imported.Element("integrations").Element("ils_default_profile"));
                    Assert.Equal("http://alma", (string)imported.Element("integrations").Element("ils_alma_host"));
                    Assert.Equal("TSTLB", (string)imported.Element("oclcapi").Element("instcode"));
                }
            });
        }

        // Import Integration Settings of a package cut off after its integrations section: the import reports the
        // error and does not say it completed.
        [Fact]
        public void Integration_settings_import_of_a_broken_package_reports_the_error()
        {
            Editor.OnUi(() =>
            {
                string package = Path.Combine(Editor.NewDir(), "package.xml");
                File.WriteAllText(package, "<appsettings><integrations><ils_service>alma</ils_service></integrations><oclcapi><instcode>TSTLB", Editor.Utf8);
                File.WriteAllText(cglobal.mglobal.IntegrationConfigPath(), "<appsettings></appsettings>", Editor.Utf8);
                lock (Editor.Messages) Editor.Messages.Clear();
                Editor.FileNames.Enqueue(package);
                Editor.Click(System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(frmMain)), "importIntegrationSettingsToolStripMenuItem_Click");
            });
            Assert.Equal(new[] { "Error Processing Config file.  If this continues, please review the xml file for errors." }, Editor.Messages);
        }
    }
}
