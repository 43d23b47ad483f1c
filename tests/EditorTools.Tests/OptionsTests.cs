using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace MarcEdit.Tests
{
    // Tools > Preferences: the window shows the saved settings, and OK saves what it shows.
    public class OptionsTests
    {
        private static string Setting(string name)
        {
            string value = "";
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", name, "", ref value);
            return value;
        }

        private static void OpenAndOk(System.Action<frmOptions> check)
        {
            using (var frm = new frmOptions())
            {
                frm.Show();
                check(frm);
                Editor.Click(frm, "cmd_options_ok_Click");
            }
        }

        // Locations: the MARC Tools drive path saved earlier is in its box, and OK keeps it.
        [Fact]
        public void Ok_keeps_the_saved_marc_tools_drive_path()
        {
            Editor.OnUi(() =>
            {
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "marctools_drive", "/data/marc/");
                OpenAndOk(frm => Assert.Equal("/data/marc/", Editor.Field<TextBox>(frm, "txtMARCToolsDrive").Text));
                Assert.Equal("/data/marc/", Setting("marctools_drive"));
            });
        }

        // Main Window: with eight counted start-window tools and one more ticked, OK saves the first eight.
        [Fact]
        public void Ok_saves_the_first_eight_ticked_start_window_tools()
        {
            Editor.OnUi(() =>
            {
                OpenAndOk(frm =>
                {
                    foreach (var f in typeof(frmOptions).GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public))
                        if (f.FieldType == typeof(CheckBox) && (f.Name.StartsWith("ckstart_") || f.Name.StartsWith("ck_start_") || f.Name == "ck_ExtractSelected"))
                            ((CheckBox)f.GetValue(frm)).Checked = false;
                    foreach (var name in new[] { "ckstart_delimited", "ckstart_OpenRefine", "ckstart_Explorer", "ckstart_Harvester", "ckstart_Z3950", "ckstart_Join", "ckstart_Split", "ckstart_Merge", "ck_start_hexeditor" })
                        Editor.Field<CheckBox>(frm, name).Checked = true;
                });
                string value = "";
                cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "startwindow", "UserDefined8", "", ref value);
                Assert.StartsWith("Merge\t", value);
            });
        }

        // Configure Watcher: a watcher scheduled for a time of day opens as scheduled at that time, and OK keeps it.
        [Fact]
        public void Ok_keeps_a_scheduled_watcher()
        {
            Editor.OnUi(() =>
            {
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "watcher_run_type", "1");
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "watcher_interval", "18:45");
                OpenAndOk(frm =>
                {
                    Assert.True(Editor.Field<RadioButton>(frm, "rdScheduleMonitor").Checked);
                    Assert.Equal("18:45", Editor.Field<DateTimePicker>(frm, "timepicker").Value.ToString("HH:mm"));
                });
                Assert.Equal("1", Setting("watcher_run_type"));
                Assert.Equal("18:45", Setting("watcher_interval"));
            });
        }

        // The user data folder moved to another folder: its files and subfolders are there, and what is
        // written to the user data path lands in the new folder.
        [Fact]
        public void Moved_user_folder_is_reached_through_the_user_data_path()
        {
            string root = Editor.NewDir(), moved = Path.Combine(Editor.NewDir(), "data"), user = Path.Combine(root, "marcedit75");
            Directory.CreateDirectory(Path.Combine(user, "configs"));
            File.WriteAllText(Path.Combine(user, "configs", "config.xml"), "<appsettings/>");
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", root);
            try
            {
                Editor.OnUi(() =>
                {
                    var args = new object[] { moved, null };
                    Assert.True((bool)typeof(mglobal).GetMethod("MoveUserFolder", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(cglobal.mglobal, args), (string)args[1]);
                });
            }
            finally
            {
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Editor.Root);
            }
            Assert.True(File.Exists(Path.Combine(moved, "configs", "config.xml")));
            File.WriteAllText(Path.Combine(user, "new.txt"), "");
            Assert.True(File.Exists(Path.Combine(moved, "new.txt")));
        }

        // Ease of Use: a saved custom theme whose file is gone: the window opens with Custom Themes chosen.
        [Fact]
        public void Opens_when_the_saved_theme_file_is_gone()
        {
            Editor.OnUi(() =>
            {
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "visual_theme", "gone.xml");
                OpenAndOk(frm => Assert.True(Editor.Field<RadioButton>(frm, "rd_theme_dark").Checked));
                Assert.Equal("0", Setting("visual_theme"));
            });
        }
    }
}
