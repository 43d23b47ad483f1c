using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MarcEdit.Tests
{
    // Drives the editor's windows the way the program opens them: on an STA thread, with the editor's
    // globals set up as SubMain sets them, in a temporary user folder (XDG_CONFIG_HOME/marcedit75).
    // A message box the code shows is closed as a user would (a Yes/No question so gets "No") and its text kept;
    // an open/save dialog gets the next name from FileNames typed in and Open/Save pressed (Cancel for a null name).
    internal static class Editor
    {
        internal static readonly Encoding Utf8 = new UTF8Encoding(false);
        internal static readonly string Root = Path.Combine(Path.GetTempPath(), "metools_" + Guid.NewGuid().ToString("N"));
        internal static readonly List<string> Messages = new List<string>();
        // File names the user types into the next open/save dialogs, in order.
        internal static readonly Queue<string> FileNames = new Queue<string>();

        static Editor()
        {
            string user = Path.Combine(Root, "marcedit75");
            Directory.CreateDirectory(Path.Combine(user, "configs"));
            File.WriteAllText(Path.Combine(user, "configs", "config.xml"),
                "<?xml version=\"1.0\" encoding=\"utf-8\"?><appsettings><default><firstrun>false</firstrun></default>" +
                "<settings><autoupdate>0</autoupdate><check4settingsonline>0</check4settingsonline></settings></appsettings>", Utf8);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Root);
        }

        internal static string NewDir()
        {
            string d = Path.Combine(Root, Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(d);
            return d;
        }

        // Three records in mnemonic form; the third repeats the first one's 020.
        internal const string Mrk =
            "=LDR  00000nam  2200000Ia 4500\r\n=001  rec1\r\n=020  \\\\$a1111\r\n=245  10$aFirst title\r\n\r\n" +
            "=LDR  00000nam  2200000Ia 4500\r\n=001  rec2\r\n=245  10$aSecond title\r\n=500  \\\\$aA note\r\n\r\n" +
            "=LDR  00000nam  2200000Ia 4500\r\n=001  rec3\r\n=020  \\\\$a1111\r\n=245  10$aThird title\r\n\r\n";

        // Builds a MARC file from mnemonic text with the editor's own engine.
        internal static string MakeMarc(string dir, string name, string mrk, int flag = 2)
        {
            string src = Path.Combine(dir, name + ".mrk"), dst = Path.Combine(dir, name + ".mrc");
            File.WriteAllText(src, mrk, Utf8);
            int protocol = 0;
            cglobal.mglobal.CreateMARCEngine().ReadMnemonic(ref src, ref dst, ref protocol, flag);
            return dst;
        }

        internal static T Field<T>(object o, string name)
        {
            for (var t = o.GetType(); t != null; t = t.BaseType)
            {
                var f = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
                if (f != null) return (T)f.GetValue(o);
            }
            throw new MissingFieldException(o.GetType().Name, name);
        }

        internal static void Click(object form, string handler, EventArgs args = null) =>
            form.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(form, new object[] { form, args ?? EventArgs.Empty });

        internal static T Open<T>() where T : Form => Application.OpenForms.OfType<T>().Last();

        // Runs the body on the one STA thread all windows share (Mono's X11 driver keeps one message queue
        // per process), with the editor's globals in place, answering message boxes.
        private static readonly System.Collections.Concurrent.BlockingCollection<Action> Queue =
            new System.Collections.Concurrent.BlockingCollection<Action>();
        private static Thread ui;

        internal static void OnUi(Action body)
        {
            if (ui == null)
            {
                ui = new Thread(() =>
                {
                    var timer = new System.Windows.Forms.Timer { Interval = 200 };
                    timer.Tick += (s, e) => AnswerMessageBoxes();
                    timer.Start();
                    Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
                    cglobal.mglobal = new mglobal();
                    cglobal.cxmlini = new cxmlini();
                    cglobal.IsWindows = false;
                    foreach (var a in Queue.GetConsumingEnumerable()) a();
                }) { IsBackground = true };
                ui.SetApartmentState(ApartmentState.STA);
                ui.Start();
            }
            Exception error = null;
            var done = new ManualResetEventSlim();
            Queue.Add(() =>
            {
                try { body(); }
                catch (TargetInvocationException ex) { error = ex.InnerException; }
                catch (Exception ex) { error = ex; }
                finally { done.Set(); }
            });
            Assert.True(done.Wait(TimeSpan.FromMinutes(2)), "the window did not finish");
            if (error != null) throw new Exception("window failed", error);
        }

        private static void AnswerMessageBoxes()
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
            {
                var dialog = f.GetType().GetField("owner", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(f) as FileDialog;
                if (dialog != null && FileNames.Count > 0)
                {
                    // A null name is the user pressing Cancel.
                    string name = FileNames.Dequeue();
                    if (name != null) Field<ComboBox>(dialog, "fileNameComboBox").Text = name;
                    typeof(FileDialog).GetMethod(name == null ? "OnClickCancelButton" : "OnClickOpenSaveButton", BindingFlags.Instance | BindingFlags.NonPublic)
                        .Invoke(dialog, new object[] { null, EventArgs.Empty });
                    continue;
                }
                if (f.GetType().Name != "MessageBoxForm") continue;
                var text = f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                lock (Messages) Messages.Add(text?.GetValue(f) as string ?? f.Text);
                var no = f.Controls.OfType<Button>().FirstOrDefault(b => b.Text == "No");
                if (no != null) no.PerformClick(); else f.Close();
            }
        }
    }
}
