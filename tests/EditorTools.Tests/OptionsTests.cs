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
    }
}
