using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace MarcEdit.Tests
{
    // The editor keeps its state in statics, so these run one after another.
    [Collection("editor")]
    public class EditorTests : IDisposable
    {
        private static readonly Encoding Utf8 = new UTF8Encoding(false);
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
        private readonly string _root = Path.Combine(Path.GetTempPath(), "meedit_" + Guid.NewGuid().ToString("N"));
        private readonly string _oldConfig = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");

        public EditorTests()
        {
            // An already set-up user folder (no first-run wizard), online checks off, two records a page.
            string user = Path.Combine(_root, "marcedit75");
            Directory.CreateDirectory(Path.Combine(user, "configs"));
            File.WriteAllText(Path.Combine(user, "configs", "config.xml"),
                "<?xml version=\"1.0\" encoding=\"utf-8\"?><appsettings><default><firstrun>false</firstrun></default>" +
                "<settings><autoupdate>0</autoupdate><check4settingsonline>0</check4settingsonline>" +
                "<recordsperpage>2</recordsperpage></settings></appsettings>", Utf8);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", _root);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", _oldConfig);
            try { Directory.Delete(_root, true); } catch (IOException) { }
        }

        private string Records(string name, int count)
        {
            string path = Path.Combine(_root, name);
            var sb = new StringBuilder();
            for (int i = 1; i <= count; i++)
                sb.Append("=LDR  00000nam  2200000Ia 4500\r\n=001  rec" + i + "\r\n=245  10$aTitle number " + i + "\r\n\r\n");
            File.WriteAllText(path, sb.ToString(), Utf8);
            return path;
        }

        private static object Get(object o, string name)
        {
            var f = o.GetType().GetField(name, Any);
            return f != null ? f.GetValue(o) : o.GetType().GetProperty(name, Any).GetValue(o);
        }

        private static void Set(object o, string name, object value)
        {
            object member = o.GetType().GetField(name, Any)?.GetValue(o);
            if (member is CheckBox box) box.Checked = (bool)value;
            else if (member is Control c) c.Text = (string)value;
            else o.GetType().GetProperty(name, Any).SetValue(o, value);
        }

        private static object Call(object o, string name, params object[] args) =>
            o.GetType().GetMethods(Any).First(m => m.Name == name && m.GetParameters().Length == args.Length).Invoke(o, args);

        private static void Click(object form, string handler) => Call(form, handler, form, EventArgs.Empty);

        private static string Text(meEditor ed) => ((RichTextBox)Get(ed, "rtxt_Edit")).Text;

        // The window a menu item of the editor opened.
        private static T Opened<T>() where T : Form => Application.OpenForms.OfType<T>().Last();

        // Answers the editor's prompts while it runs: the input box takes the text and OK, a message box is closed.
        private static System.Windows.Forms.Timer Answer(string input)
        {
            var timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                    if (f is InputBox box) { Set(box, "txtInput", input); ((Button)Get(box, "btnOK")).PerformClick(); }
                    else if (f.GetType().Name == "MessageBoxForm") f.Close();
            };
            timer.Start();
            return timer;
        }

        // The program as started by "MarcEdit.exe /e <file>": the editor window loads the file, then
        // the steps run on its thread as the user's clicks would, and the user closes the window.
        private static void RunEditor(string file, Action<meEditor> steps)
        {
            cglobal.hasLoaded = null;
            Exception error = null;
            MethodInfo main = typeof(SubMain).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static);
            var done = UiThread.Start(() =>
            {
                try { main.Invoke(null, new object[] { new[] { "/e", file } }); }
                catch (Exception ex) { error = ex; }
            });
            try
            {
                meEditor ed = null;
                var until = DateTime.Now.AddMinutes(1);
                while (ed == null)
                {
                    Assert.True(DateTime.Now < until && !done.IsSet, "the editor did not load the file: " + error);
                    Thread.Sleep(200);
                    var e = cglobal.hasLoaded as meEditor;
                    if (e != null && e.IsHandleCreated && (bool)e.Invoke((Func<bool>)(() =>
                            e.Loaded_File == file && !Application.OpenForms.OfType<frmStatus>().Any())))
                        ed = e;
                }
                ed.Invoke((MethodInvoker)(() => steps(ed)));
            }
            finally
            {
                if (cglobal.hasLoaded is meEditor e && e.IsHandleCreated)
                    e.BeginInvoke((MethodInvoker)e.Close);
                Assert.True(done.Wait(TimeSpan.FromSeconds(30)), "the editor did not close");
            }
            Assert.Null(error);
        }

        [Fact]
        public void Open_page_edit_and_save_a_file_larger_than_a_page()
        {
            string file = Records("five.mrk", 5);
            RunEditor(file, ed =>
            {
                // Page one holds two of the five records.
                Assert.Equal(3L, (long)Get(ed, "MaxPage"));
                Assert.Contains("=001  rec2", Text(ed));
                Assert.DoesNotContain("=001  rec3", Text(ed));

                Click(ed, "btnNext_Click");
                Assert.Contains("=001  rec3", Text(ed));
                Assert.DoesNotContain("=001  rec2", Text(ed));

                Set(ed, "rtxt_Edit", Text(ed).Replace("Title number 4", "Edited title"));
                Click(ed, "mnuFileSave_Click");
            });

            string[] saved = File.ReadAllLines(file, Utf8);
            Assert.Equal(5, saved.Count(l => l.StartsWith("=LDR")));
            Assert.Contains("=245  10$aEdited title", saved);
            Assert.DoesNotContain("=245  10$aTitle number 4", saved);
            Assert.Contains("=245  10$aTitle number 5", saved);
        }

        // Edit > Display Right to Left after an unsaved edit on the second page, then File > Save: the edit is saved.
        [Fact]
        public void Right_to_left_display_keeps_unsaved_edits()
        {
            string file = Records("five.mrk", 5);
            RunEditor(file, ed =>
            {
                Click(ed, "btnNext_Click");
                Set(ed, "rtxt_Edit", Text(ed).Replace("Title number 4", "Edited title"));
                Click(ed, "mnuEditRTL_Click");
                Assert.Contains("Edited title", Text(ed));
                Click(ed, "mnuFileSave_Click");
            });

            string[] saved = File.ReadAllLines(file, Utf8);
            Assert.Contains("=245  10$aEdited title", saved);
            Assert.Contains("=245  10$aTitle number 5", saved);
        }

        // Edit > Replace with "Match case": Replace All changes only the text written in that case.
        [Fact]
        public void Replace_all_with_match_case_keeps_other_cases()
        {
            string file = Records("three.mrk", 3);
            RunEditor(file, ed =>
            {
                Click(ed, "mnuEditReplace_Click");
                var frm = Opened<FindReplace>();
                Set(frm, "SuppressMessages", true); // as a task run: the count goes to the editor, not a message box
                Set(frm, "txt_R_Find", "number");
                Set(frm, "txt_R_Replace", "no.");
                Set(frm, "ck_R_Case", true);
                Set(ed, "rtxt_Edit", Text(ed).Replace("Title number 1", "Title NUMBER 1"));
                Click(frm, "cmd_R_All_Click");
                frm.Close();
                Click(ed, "mnuFileSave_Click");
            });

            string[] saved = File.ReadAllLines(file, Utf8);
            Assert.Contains("=245  10$aTitle NUMBER 1", saved);
            Assert.Contains("=245  10$aTitle no. 2", saved);
            Assert.Contains("=245  10$aTitle no. 3", saved);
        }

        // Edit > Replace, Replace pressed twice: the second press replaces the next match, not the text just put in.
        [Fact]
        public void Replace_pressed_twice_moves_on_to_the_next_match()
        {
            string file = Records("three.mrk", 3);
            RunEditor(file, ed =>
            {
                Click(ed, "mnuEditReplace_Click");
                var frm = Opened<FindReplace>();
                Set(frm, "txt_R_Find", "number");
                Set(frm, "txt_R_Replace", "numbers");
                Click(frm, "cmd_R_Replace_Click");
                Click(frm, "cmd_R_Replace_Click");
                frm.Close();
                Click(ed, "mnuFileSave_Click");
            });

            string[] saved = File.ReadAllLines(file, Utf8);
            Assert.Contains("=245  10$aTitle numbers 1", saved);
            Assert.Contains("=245  10$aTitle numbers 2", saved);
        }

        // Edit > Find with direction Up selects the match before the caret.
        [Fact]
        public void Find_up_selects_the_match_before_the_caret()
        {
            string file = Records("three.mrk", 3);
            RunEditor(file, ed =>
            {
                Click(ed, "mnuEditFind_Click");
                var frm = Opened<FindReplace>();
                var box = (RichTextBox)Get(ed, "rtxt_Edit");
                box.SelectionStart = Text(ed).IndexOf("Title number 2");
                ((RadioButton)Get(frm, "rd_up")).Checked = true;
                Set(frm, "txt_F_Find", "Title");
                Call(frm, "ProcessFindRequest", true, true);
                Assert.Equal(Text(ed).IndexOf("Title number 1"), box.SelectionStart);
                frm.Close();
            });
        }

        // Edit > Find again runs the action of the tab the Find window shows: on its Find tab the next match is
        // selected and nothing is replaced, on its Replace tab the match is replaced.
        [Fact]
        public void Find_menu_again_finds_on_the_find_tab_and_replaces_on_the_replace_tab()
        {
            string file = Records("three.mrk", 3);
            string found = null, afterFind = null, afterReplace = null;
            RunEditor(file, ed =>
            {
                var box = (RichTextBox)Get(ed, "rtxt_Edit");
                Click(ed, "mnuEditFind_Click");
                var frm = ed.gFindReplace;
                Set(frm, "SuppressMessages", true);
                Click(frm, "cmdReplaceNav_Click");
                Set(frm, "txt_R_Find", "number");
                Set(frm, "txt_R_Replace", "no.");
                Click(frm, "cmdNav_Find_Click");
                Click(ed, "mnuEditFind_Click");
                found = box.SelectedText;
                afterFind = Text(ed);

                Click(frm, "cmdReplaceNav_Click");
                box.SelectionStart = 0;
                Click(ed, "mnuEditFind_Click");
                afterReplace = Text(ed);
                frm.Close();
                ed.txt_change = false; // "No" to saving the changes
            });

            Assert.Equal("number", found);
            Assert.DoesNotContain("no.", afterFind);
            Assert.Contains("Title no. 1", afterReplace);
        }

        // Tools > Add/Delete field: the field is added to every record of the file, not only the page shown.
        [Fact]
        public void Add_field_window_adds_the_field_to_every_record()
        {
            string file = Records("three.mrk", 3);
            RunEditor(file, ed =>
            {
                Click(ed, "mnuToolsAdd_Click");
                var frm = Opened<frmBatchEdit>();
                Set(frm, "SuppressMessages", true);
                Set(frm, "cmd_A_Field", "500");
                Set(frm, "txt_AddDelete", "\\\\$aLocal note");
                Click(frm, "cmd_A_Add_Click");
                frm.Close();
                Click(ed, "mnuFileSave_Click");
            });

            string[] saved = File.ReadAllLines(file, Utf8);
            Assert.Equal(3, saved.Count(l => l == "=500  \\\\$aLocal note"));
            Assert.Equal(3, saved.Count(l => l.StartsWith("=245")));
        }

        // Plug-ins > Plug-in Manager: a plug-in library put in the user's plug-in folder is loaded at
        // start, listed by the manager and started as its Plug-ins menu entry does (type <name>.Connection).
        [Fact]
        public void Plugin_manager_loads_and_starts_a_plugin_from_the_plugin_folder()
        {
            // The build puts the bundled plug-ins beside the program, where plugins75.txt names them.
            string program = Path.GetDirectoryName(typeof(SubMain).Assembly.Location);
            foreach (var name in new[] { "veltetia", "xmleditor", "ia2hathitrust", "homosaurus", "oclc_helper", "ris_to_marc" })
                Assert.True(File.Exists(Path.Combine(program, name + ".dll")), name);

            Exception error = null;
            string listed = null, started = null;
            var done = UiThread.Start(() =>
            {
                try
                {
                    cglobal.mglobal = new mglobal();
                    cglobal.cxmlini = new cxmlini();
                    Directory.CreateDirectory(cglobal.mglobal.PluginPath());
                    File.Copy(Path.Combine(program, "ris_to_marc.dll"), cglobal.mglobal.PluginPath() + "ris_to_marc.dll");
                    cglobal.mglobal.ReLoadPlugins();

                    using (var manager = new frmPluginManager())
                    {
                        manager.Show();
                        listed = string.Join(",", ((ListView)Get(manager, "lstInstalled")).Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text));
                        Click(manager, "cmdClose_Click");
                    }

                    var plugin = (mglobal.plugin_funct)mglobal.domains["ris_to_marc"];
                    Assert.True(cglobal.mglobal.RunPlugin(plugin.assembly));
                    var window = Application.OpenForms.Cast<Form>().Single(f => f.GetType().FullName == "ris_to_marc.frmMain");
                    started = window.GetType().Assembly.Location;
                    window.Close();
                }
                catch (Exception ex) { error = ex; }
            });
            Assert.True(done.Wait(TimeSpan.FromMinutes(1)));
            Assert.Null(error);
            Assert.Equal("ris_to_marc", listed);
            Assert.Equal(Path.Combine(_root, "marcedit75", "plugins75", "ris_to_marc.dll"), started);
        }

        // File > Save five times (one page, saved from the text box) writes the same file as one Save.
        [Fact]
        public void Saving_five_times_writes_the_same_file_as_saving_once()
        {
            string file = Records("two.mrk", 2);
            var saves = new System.Collections.Generic.List<string>();
            RunEditor(file, ed =>
            {
                for (int i = 0; i < 5; i++)
                {
                    ed.txt_change = true;
                    Click(ed, "mnuFileSave_Click");
                    saves.Add(File.ReadAllText(file, Utf8));
                }
            });
            Assert.Equal(saves[0], saves[4]);
        }

        // Edit > Undo after opening another file leaves that file as it was loaded.
        [Fact]
        public void Undo_after_opening_another_file_changes_nothing_in_it()
        {
            string first = Records("first.mrk", 2), second = Records("second.mrk", 2);
            RunEditor(first, ed =>
            {
                var box = (RichTextBox)Get(ed, "rtxt_Edit");
                box.Select(box.Text.IndexOf("Title number 2"), 5);
                box.SelectedText = "Edited";
                Click(ed, "mnuFileClose_Click");
                ed.txt_change = false; // "No" to saving the changes
                ed.LoadFile(second); // File > Open with the second file picked
                string loaded = Text(ed);
                Click(ed, "mnuEditUndo_Click");
                ed.txt_change = false;
                Assert.Equal(loaded, Text(ed));
            });
        }

        // Tools > Generate Control Numbers with "Always insert": a record that holds a 001 gets the new one on a line of its own.
        [Fact]
        public void Always_inserted_control_number_goes_on_its_own_line()
        {
            string file = Records("three.mrk", 3);
            RunEditor(file, ed =>
            {
                var frm = new frmControlNumb { pCaller = ed }; // what mnuToolsControlNumber_Click shows
                frm.Show();
                Set(frm, "ckgenerate", true);
                Set(frm, "ck_repeat", true);
                Set(frm, "txt_prefix", "ctl");
                Set(frm, "txt_digit", "7");
                Set(frm, "txt_length", "3");
                Click(frm, "button1_Click");
                frm.Close();
                Click(ed, "mnuFileSave_Click");
            });

            string[] saved = File.ReadAllLines(file, Utf8);
            Assert.Contains("=001  rec1", saved);
            Assert.Contains("=001  ctl007", saved);
            Assert.Contains("=001  ctl009", saved);
        }

        // Tools > Generate Control Numbers on a file whose last line is a field (no blank line after it): marking the
        // record numbers keeps the last record, and so does numbering a new 035, which numbers it too.
        [Fact]
        public void Control_numbers_keep_the_last_record_of_a_file_without_a_closing_blank_line()
        {
            foreach (bool label in new[] { true, false })
            {
                string file = Records("two.mrk", 2);
                File.WriteAllText(file, File.ReadAllText(file, Utf8).TrimEnd() + "\r\n", Utf8);
                RunEditor(file, ed =>
                {
                    var frm = new frmControlNumb { pCaller = ed };
                    frm.Show();
                    Set(frm, label ? "ck_label" : "ckgenerate", true);
                    Set(frm, "txt_field_subfield", "035");
                    Set(frm, "txt_prefix", "ctl");
                    Set(frm, "txt_digit", "7");
                    Set(frm, "txt_length", "3");
                    Click(frm, "button1_Click");
                    Click(ed, "mnuFileSave_Click");
                });

                string[] saved = File.ReadAllLines(file, Utf8);
                Assert.Contains("=245  10$aTitle number 2", saved);
                Assert.Contains(label ? "# Record Number: 2" : "=035  ctl008", saved);
            }
        }

        // Task editor, Edit on a saved Cutter step, then Process: the step is saved again as it was, with its main
        // entry or custom field and its Cutter order.
        [Fact]
        public void Edited_cutter_step_keeps_its_options()
        {
            Exception error = null;
            var steps = new[] { "lccutter\t090\t0\t0\tmain\t", "sanborncutter\t090\t1\t1\t650\tRiver" };
            var edited = new System.Collections.Generic.List<string>();
            var done = UiThread.Start(() =>
            {
                try
                {
                    cglobal.mglobal = new mglobal();
                    cglobal.cxmlini = new cxmlini();
                    var timer = new System.Windows.Forms.Timer { Interval = 200 };
                    timer.Tick += (s, e) =>
                    {
                        var cutter = Application.OpenForms.OfType<frmGenerateCutters>().FirstOrDefault();
                        if (cutter == null) return;
                        Click(cutter, "cmdProcess_Click");
                        cutter.Close();
                    };
                    timer.Start();
                    using (var editor = new frmTaskEditor())
                    {
                        editor.Show();
                        var list = (ListBox)Get(editor, "lstTasks");
                        foreach (string step in steps)
                        {
                            list.Items.Add(step);
                            list.ClearSelected();
                            list.SelectedIndex = list.Items.Count - 1;
                            Click(editor, "btn_edit_Click");
                            edited.Add((string)list.Items[list.Items.Count - 1]);
                        }
                        typeof(frmTaskEditor).GetField("iList", Any).SetValue(editor, list.Items.Count); // as saved, so closing asks nothing
                    }
                    timer.Stop();
                }
                catch (Exception ex) { error = ex; }
            });
            Assert.True(done.Wait(TimeSpan.FromMinutes(1)));
            Assert.Null(error);
            Assert.Equal(steps, edited);
        }

        // Tools > Swap Title to 776$t on a file whose last line is a field (no blank line after it): every field stays and
        // the last record gets its title too.
        [Fact]
        public void Swap_title_keeps_the_last_field_of_a_file_without_a_closing_blank_line()
        {
            string file = Records("two.mrk", 2);
            File.WriteAllText(file, File.ReadAllText(file, Utf8).TrimEnd() + "\r\n", Utf8);
            RunEditor(file, ed =>
            {
                var answer = Answer("776$t");
                Click(ed, "swapTitleToolStripMenuItem_Click");
                answer.Stop();
                Click(ed, "mnuFileSave_Click");
            });

            string[] saved = File.ReadAllLines(file, Utf8);
            Assert.Contains("=245  10$aTitle number 2", saved);
            Assert.Contains("=776  0\\$tTitle number 1", saved);
            Assert.Contains("=776  0\\$tTitle number 2", saved);
        }

        // Tools > Manage Tasks: a task the manager saved is listed under Tools > Assigned Tasks once the manager closes.
        [Fact]
        public void Task_saved_in_the_task_manager_shows_in_assigned_tasks()
        {
            string file = Records("three.mrk", 3);
            RunEditor(file, ed =>
            {
                var timer = new System.Windows.Forms.Timer { Interval = 200 };
                timer.Tick += (s, e) =>
                {
                    var manager = Application.OpenForms.OfType<frmTaskManager>().FirstOrDefault();
                    if (manager == null) return;
                    timer.Stop();
                    Directory.CreateDirectory(cglobal.mglobal.TaskDataPath(false));
                    File.WriteAllText(cglobal.mglobal.TaskDataPath(false) + "_tasks.txt", "New task\ttasksfile-1.txt\t\n", Utf8); // as the manager saves it
                    manager.Close();
                };
                timer.Start();
                Click(ed, "mnutoolmanageAutomate_Click");
                var tasks = ((ToolStripMenuItem)Get(ed, "mnuToolsAssignedTasks")).DropDownItems[0] as ToolStripMenuItem;
                Assert.Contains("New task", tasks.DropDownItems.Cast<ToolStripItem>().Select(i => i.Text));
            });
        }

        // Tools > Transliteration > From Russian over the whole file: only the record with Cyrillic gets an 880.
        [Fact]
        public void From_russian_adds_880_fields_only_to_records_with_cyrillic()
        {
            string file = Records("two.mrk", 2);
            File.WriteAllText(file, File.ReadAllText(file, Utf8).Replace("Title number 1", "Война и мир"), Utf8);
            RunEditor(file, ed =>
            {
                var ok = new System.Windows.Forms.Timer { Interval = 200 }; // answers "Updated file has been loaded."
                ok.Tick += (s, e) => Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList().ForEach(f => f.Close());
                ok.Start();
                Click(ed, "fromRussianToolStripMenuItem1_Click");
                var frm = Opened<frmTransliterate>();
                Set(frm, "ckProcessFile", true);
                Click(frm, "button1_Click");
                ok.Stop();
                Click(ed, "mnuFileSave_Click");
            });

            string[] saved = File.ReadAllLines(file, Utf8);
            Assert.Contains("=880  10$6245-01$aVoĭna i mir", saved);
            Assert.Single(saved, l => l.StartsWith("=880"));
        }

        // Edit > Transfer Fields from the first record into the record with 001 "rec2": the field goes in before the
        // target's higher tag, and the other records stay as they were. A second transfer with the Transfer To box
        // left empty changes no record.
        [Fact]
        public void Transfer_fields_copies_a_field_into_the_target_record_and_keeps_the_others()
        {
            string file = Records("two.mrk", 2);
            File.WriteAllText(file, File.ReadAllText(file, Utf8).Replace("=001  rec1\r\n", "=001  rec1\r\n=100  1\\$aAuthor, A.\r\n"), Utf8);
            RunEditor(file, ed =>
            {
                var ok = new System.Windows.Forms.Timer { Interval = 200 }; // answers the window's message boxes
                ok.Tick += (s, e) => Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList().ForEach(f => f.Close());
                ok.Start();
                ((RichTextBox)Get(ed, "rtxt_Edit")).SelectionStart = 0;
                Click(ed, "mnucEditMenuTransferFields_Click");
                var frm = Opened<frmtransferfields>();
                Set(frm, "txt_transfer_001", "rec2");
                Set(frm, "txt_transfer_fields", "=100");
                Click(frm, "button1_Click");
                Set(frm, "txt_transfer_001", "");
                Set(frm, "txt_transfer_fields", "=245");
                Click(frm, "button1_Click");
                ok.Stop();
                Click(ed, "mnuFileSave_Click");
            });

            string[] saved = File.ReadAllLines(file, Utf8).Where(l => l.Length > 0).ToArray();
            Assert.Equal(new[] { "=LDR  00000nam  2200000Ia 4500", "=001  rec1", "=100  1\\$aAuthor, A.", "=245  10$aTitle number 1",
                "=LDR  00000nam  2200000Ia 4500", "=001  rec2", "=100  1\\$aAuthor, A.", "=245  10$aTitle number 2" }, saved);
        }

        // Edit > Word Wrap on, caret on the 245 below a long wrapped 500: Tools > Transliteration > From Bulgarian opens its
        // window with the 245 line.
        [Fact]
        public void Transliteration_takes_the_caret_line_when_long_lines_wrap()
        {
            string file = Records("one.mrk", 1);
            string note = "=500  \\\\$a" + string.Join(" ", Enumerable.Repeat("Long note", 150));
            File.WriteAllText(file, File.ReadAllText(file, Utf8).Replace("=001  rec1", "=001  rec1\r\n" + note), Utf8);
            RunEditor(file, ed =>
            {
                var box = (RichTextBox)Get(ed, "rtxt_Edit");
                if (!box.WordWrap)
                    Click(ed, "mnuEditWrap_Click");
                box.SelectionStart = box.Text.IndexOf("Title number 1");
                Click(ed, "fromBulgarianToolStripMenuItem_Click");
                var frm = Opened<frmTransliterate>();
                Assert.Equal("=245  10$aTitle number 1", ((Control)Get(frm, "txtSource")).Text.Trim());
                frm.Close();
            });
        }

        [Fact]
        public void Bundled_plugins_listed_by_the_plugin_manager_get_their_menu_names()
        {
            cglobal.mglobal = new mglobal();
            cglobal.cxmlini = new cxmlini();
            // plugins75.txt as the plug-in manager's Save writes it for the six bundled plug-ins, relative to the
            // program folder (here the test runner's, so the path leads to the build's copies).
            string rel = new Uri(cglobal.mglobal.AppPath()).MakeRelativeUri(new Uri(Path.GetDirectoryName(typeof(SubMain).Assembly.Location) + "/")).ToString();
            File.WriteAllText(cglobal.mglobal.ConfigDataPath() + "plugins75.txt", string.Concat(new[] { "veltetia", "xmleditor", "homosaurus",
                "ris_to_marc", "oclc_helper", "ia2hathitrust" }.Select(n => "ck\t" + rel + n + ".dll\n")), Utf8);
            cglobal.mglobal.ReLoadPlugins();
            Assert.Equal("Generate Metadata -- AI Derived Metadata,Homosaurus Vocabulary Processor,Internet Archive => HathiTrust Packager," +
                "OCLC Connexion Bib File Reader,RIS => MARC Plugin,XML Editor",
                string.Join(",", mglobal.domains.Values.Cast<mglobal.plugin_funct>().Select(p => p.name).OrderBy(n => n, StringComparer.Ordinal)));
        }

        // Preferences > Ease of Use > Custom Themes "Dark", OK (the program starts again): the editor window and its
        // record text take the theme's colours.
        [Fact]
        public void Chosen_theme_colours_the_editor_window()
        {
            string themes = Path.Combine(_root, "marcedit75", "themes"), config = Path.Combine(_root, "marcedit75", "configs", "config.xml");
            Directory.CreateDirectory(themes);
            File.Copy(Path.Combine(Path.GetDirectoryName(typeof(SubMain).Assembly.Location), "themes", "dark.xml"), Path.Combine(themes, "dark.xml"));
            File.WriteAllText(config, File.ReadAllText(config, Utf8).Replace("<settings>", "<settings><visual_theme>dark.xml</visual_theme>"), Utf8);
            RunEditor(Records("one.mrk", 1), ed =>
            {
                Assert.Equal(ColorTranslator.FromHtml("#2D2D30").ToArgb(), ed.BackColor.ToArgb());
                Assert.Equal(ColorTranslator.FromHtml("#1E1E1E").ToArgb(), ((RichTextBox)Get(ed, "rtxt_Edit")).BackColor.ToArgb());
            });
        }

        // MarcNext > BIBFRAME Testbed, offline (the check's request goes to a closed port here): the online check sets the
        // window's status on the window's own thread, so no layout of the window (nor of its links) runs on another one.
        [Fact]
        public void Bibframe_online_check_sets_the_status_on_the_window_thread()
        {
            Exception error = null;
            bool? onWindowThread = null;
            File.Copy(Path.Combine(Path.GetDirectoryName(typeof(SubMain).Assembly.Location), "configs", "bibframeknownformats.txt"),
                Path.Combine(_root, "marcedit75", "configs", "bibframeknownformats.txt"));
            var proxy = System.Net.WebRequest.DefaultWebProxy;
            System.Net.WebRequest.DefaultWebProxy = new System.Net.WebProxy("http://127.0.0.1:1");
            var done = UiThread.Start(() =>
            {
                try
                {
                    cglobal.mglobal = new mglobal();
                    cglobal.cxmlini = new cxmlini();
                    using (var frm = new frmBibframe())
                    {
                        Thread window = Thread.CurrentThread;
                        ((Label)Get(frm, "lbStatus")).TextChanged += (s, e) => onWindowThread = Thread.CurrentThread == window;
                        frm.Show();
                        for (var until = DateTime.Now.AddSeconds(30); onWindowThread == null && DateTime.Now < until; Thread.Sleep(50))
                            Application.DoEvents();
                    }
                }
                catch (Exception ex) { error = ex; }
            });
            Assert.True(done.Wait(TimeSpan.FromMinutes(1)));
            System.Net.WebRequest.DefaultWebProxy = proxy;
            Assert.Null(error);
            Assert.True(onWindowThread);
        }

        // MarcNext > BIBFRAME Testbed, profile BibFrame2 and then BibFrame1: the BibFrame1 serializations can be chosen again.
        [Fact]
        public void Bibframe1_profile_lists_the_serializations_after_bibframe2()
        {
            Exception error = null;
            object[] serializations = null;
            File.Copy(Path.Combine(Path.GetDirectoryName(typeof(SubMain).Assembly.Location), "configs", "bibframeknownformats.txt"),
                Path.Combine(_root, "marcedit75", "configs", "bibframeknownformats.txt"));
            var done = UiThread.Start(() =>
            {
                try
                {
                    cglobal.mglobal = new mglobal();
                    cglobal.cxmlini = new cxmlini();
                    using (var frm = new frmBibframe())
                    {
                        frm.Show();
                        var profile = (ComboBox)Get(frm, "cmbProfile");
                        profile.SelectedIndex = 1;
                        profile.SelectedIndex = 0;
                        serializations = ((ComboBox)Get(frm, "cmbSerialization")).Items.Cast<object>().ToArray();
                    }
                }
                catch (Exception ex) { error = ex; }
            });
            Assert.True(done.Wait(TimeSpan.FromMinutes(1)));
            Assert.Null(error);
            Assert.Equal(new object[] { "RDFXML", "RDFXML-raw", "NTriple", "JSON", "exhibitJSON" }, serializations);
        }

        // Edit > Insert/Edit 008 > Edit, and Export Tab Delimited's second step: their buttons show their captions.
        [Fact]
        public void Buttons_of_the_008_and_export_windows_show_their_captions()
        {
            Exception error = null;
            var blank = new System.Collections.Generic.List<string>();
            var done = UiThread.Start(() =>
            {
                try
                {
                    cglobal.mglobal = new mglobal();
                    cglobal.cxmlini = new cxmlini();
                    foreach (Form frm in new Form[] { new frm008(), new frmExportTabDelimited() })
                        using (frm)
                        {
                            frm.Show();
                            foreach (string name in new[] { "cmd_Ok", "cmd_Close", "cmd_tab2_back", "cmdTExport", "cmdTClose" })
                                if (frm.GetType().GetField(name, Any)?.GetValue(frm) is Button b && !Caption(b))
                                    blank.Add(name);
                        }
                }
                catch (Exception ex) { error = ex; }
            });
            Assert.True(done.Wait(TimeSpan.FromMinutes(1)));
            Assert.Null(error);
            Assert.Empty(blank);
        }

        // Whether a button draws its caption: dark text inside its border.
        private static bool Caption(Button b)
        {
            using (var bmp = new Bitmap(b.Width, b.Height))
            {
                b.DrawToBitmap(bmp, new Rectangle(Point.Empty, b.Size));
                for (int x = 6; x < b.Width - 6; x++)
                    for (int y = 4; y < b.Height - 4; y++)
                        if (bmp.GetPixel(x, y).GetBrightness() < 0.4f) return true;
            }
            return false;
        }
    }
}
