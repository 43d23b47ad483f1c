using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using MarcEdit;
using Xunit;

// The tests open windows from threads of their own: one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace EditorStart.Tests
{
    public class FirstStartTests
    {
        // A fresh account (no ~/.config yet): the first start makes the user data folder and walks the
        // startup wizard to its end, pressing Next, Skip Migration and Finish as a user would.
        [Fact]
        public void First_start_on_a_fresh_account_makes_the_user_folder_and_walks_the_wizard()
        {
            string config = Path.Combine(Path.GetTempPath(), "mefresh_" + Guid.NewGuid().ToString("N"), ".config");
            string old = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", config);
            var pages = new List<string>();
            var t = new Thread(() =>
            {
                cglobal.mglobal = new mglobal();
                cglobal.cxmlini = new cxmlini();
                var timer = new System.Windows.Forms.Timer { Interval = 300 };
                timer.Tick += (s, e) =>
                {
                    var f = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.Visible);
                    if (f == null) return;
                    pages.Add(f.Name);
                    string handler = f.Name == "frmWizardStart" ? "cmdNext_Click" : f.Name == "frmWizardStartPage4" ? "cmdFinish_Click" : null;
                    // Clicked after this tick returns: a page opened by the click runs its own modal loop.
                    f.BeginInvoke(new Action(() => f.GetType().GetMethod(handler ?? "lnkSkip_LinkClicked", BindingFlags.Instance | BindingFlags.NonPublic)
                        .Invoke(f, new object[] { f, handler != null ? EventArgs.Empty : null })));
                };
                timer.Start();
                var migrations = typeof(mglobal).Assembly.GetType("MarcEdit.clsMigrations");
                migrations.GetMethod("IsFirstRun", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Activator.CreateInstance(migrations, true), null);
                timer.Stop();
            });
            t.SetApartmentState(ApartmentState.STA);
            t.Start();
            bool ended = t.Join(TimeSpan.FromMinutes(1));
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", old);
            Assert.True(ended, "the wizard did not end: " + string.Join(",", pages));
            Assert.Equal(new[] { "frmWizardStart", "frmWizardMigrationData", "frmWizardStartPage4" }, pages.Distinct());
            Assert.True(Directory.Exists(Path.Combine(config, "marcedit75", "temp")));
        }
    }
}
