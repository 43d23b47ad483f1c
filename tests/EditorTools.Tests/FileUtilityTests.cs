using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace MarcEdit.Tests
{
    public class FileUtilityTests
    {
        private static string Text(Form f, string name, string value) => Editor.Field<TextBox>(f, name).Text = value;

        private static string[] Break(string mrc)
        {
            string mrk = mrc + ".mrk";
            int status = 0;
            cglobal.mglobal.CreateMARCEngine().ReadMarc(ref mrc, ref mrk, ref status, 4);
            return File.ReadAllLines(mrk, Editor.Utf8);
        }

        // MARC Join (files picked one by one) and MARC Split (records per file).
        [Fact]
        public void Join_and_split_marc_files()
        {
            Editor.OnUi(() =>
            {
                string dir = Editor.NewDir();
                string a = Editor.MakeMarc(dir, "a", Editor.Mrk);
                string b = Editor.MakeMarc(dir, "b", Editor.Mrk.Replace("rec", "new"));
                string joined = Path.Combine(Editor.NewDir(), "joined.mrc");
                using (var join = new frmMARCJoin())
                {
                    Text(join, "txtJoinDest", a + "|" + b);
                    Text(join, "txtJoinSource", joined);
                    Editor.Click(join, "cmdJoinProcess_Click");
                }
                string[] ids = { "=001  rec1", "=001  rec2", "=001  rec3", "=001  new1", "=001  new2", "=001  new3" };
                Assert.Equal(ids, Break(joined).Where(l => l.StartsWith("=001")).ToArray());

                // Joining a folder asks for the extensions when none are given, then joins the matching files.
                string folderJoined = Path.Combine(Editor.NewDir(), "folder.mrc"), trailing = Path.Combine(Editor.NewDir(), "trailing.mrc");
                using (var join = new frmMARCJoin())
                {
                    Editor.Field<CheckBox>(join, "ck_JoinIndividual").Checked = false;
                    Text(join, "txtJoinDest", dir);
                    Text(join, "txtJoinSource", folderJoined);
                    Text(join, "txtJoinFileExtension", "");
                    Editor.Click(join, "cmdJoinProcess_Click");
                    Assert.Equal(0, new FileInfo(folderJoined).Exists ? new FileInfo(folderJoined).Length : 0);
                    Assert.Contains("Please enter the file extension(s) of the files to join (e.g. mrc;dat).", Editor.Messages);
                    Text(join, "txtJoinFileExtension", ".mrc");
                    Editor.Click(join, "cmdJoinProcess_Click");
                    // A trailing ';' in the extensions joins the same files, not every file in the folder.
                    Text(join, "txtJoinSource", trailing);
                    Text(join, "txtJoinFileExtension", ".mrc;");
                    Editor.Click(join, "cmdJoinProcess_Click");
                }
                Assert.Equal(ids.Length, Break(folderJoined).Count(l => l.StartsWith("=001")));
                Assert.Equal(File.ReadAllBytes(folderJoined), File.ReadAllBytes(trailing));

                string parts = Path.Combine(Path.GetDirectoryName(joined), "parts");
                Directory.CreateDirectory(parts);
                using (var split = new frmMARCSplit())
                {
                    Text(split, "txtSplitSource", joined);
                    Text(split, "txtSplitDest", parts + Path.DirectorySeparatorChar);
                    Text(split, "txtSplitNumber", "4");
                    Editor.Click(split, "cmdSplitProcess_Click");
                }
                string[] files = Directory.GetFiles(parts).OrderBy(f => f).ToArray();
                Assert.Equal(2, files.Length);
                Assert.Equal(4, Break(files[0]).Count(l => l.StartsWith("=LDR")));
                Assert.Equal(new[] { "=001  new2", "=001  new3" }, Break(files[1]).Where(l => l.StartsWith("=001")).ToArray());
            });
        }

        // Select MARC Records: load a file, select by a search, export the selection, then delete it; a search and
        // export after that take the record the list shows.
        [Fact]
        public void Select_export_and_delete_records()
        {
            Editor.OnUi(() =>
            {
                string dir = Editor.NewDir();
                string mrc = Editor.MakeMarc(dir, "in", Editor.Mrk);
                string picked = Path.Combine(dir, "picked.mrk"), rest = Path.Combine(dir, "rest.mrk"), again = Path.Combine(dir, "again.mrk");
                string text = Path.Combine(dir, "text.mrk"), fromText = Path.Combine(dir, "fromtext.mrk");
                using (var select = new frmSelectMARCRecords())
                {
                    select.Show(); // shown, so its list draws its check boxes while exporting and deleting
                    Text(select, "txtSource", mrc);
                    Editor.Click(select, "cmdImport_Click");
                    Text(select, "txt_Find", "Second");
                    Editor.Click(select, "cmdFind_Click");
                    Editor.FileNames.Enqueue(picked);
                    Editor.Click(select, "cmdExport_Click");
                    Editor.FileNames.Enqueue(rest);
                    Editor.Click(select, "cmdfDelete_Click");
                    Text(select, "txt_Find", "Third");
                    Editor.Click(select, "cmdFind_Click");
                    Editor.FileNames.Enqueue(again);
                    Editor.Click(select, "cmdExport_Click");
                    File.WriteAllText(text, Editor.Mrk.Replace("rec", "txt"));
                    Text(select, "txtSource", text);
                    Editor.Click(select, "cmdImport_Click");
                    Text(select, "txt_Find", "Second");
                    Editor.Click(select, "cmdFind_Click");
                    Editor.FileNames.Enqueue(fromText);
                    Editor.Click(select, "cmdExport_Click");
                }
                Assert.Contains("1 records have been selected.", Editor.Messages);
                Assert.Equal(new[] { "=001  txt2" }, File.ReadAllLines(fromText).Where(l => l.StartsWith("=001")).ToArray());
                Assert.Equal(new[] { "=001  rec2" }, File.ReadAllLines(picked).Where(l => l.StartsWith("=001")).ToArray());
                Assert.Equal(new[] { "=001  rec1", "=001  rec3" }, File.ReadAllLines(rest).Where(l => l.StartsWith("=001")).ToArray());
                Assert.Equal(new[] { "=001  rec3" }, File.ReadAllLines(again).Where(l => l.StartsWith("=001")).ToArray());
            });
        }

        // Select MARC Records with the list sorted by its display column: a search of the whole records checks and
        // exports the record that matched, not the one that now sits in its file position.
        [Fact]
        public void Select_by_a_whole_record_search_after_sorting_the_list()
        {
            Editor.OnUi(() =>
            {
                string dir = Editor.NewDir();
                string mrc = Editor.MakeMarc(dir, "in", Editor.Mrk.Replace("First title", "Zebra").Replace("Second title", "Apple")
                    .Replace("Third title", "Mango"));
                string picked = Path.Combine(dir, "picked.mrk");
                using (var select = new frmSelectMARCRecords())
                {
                    select.Show();
                    Text(select, "txtSource", mrc);
                    Editor.Click(select, "cmdImport_Click");
                    Editor.Click(select, "lstItems_ColumnClick", new ColumnClickEventArgs(1));
                    Editor.Field<CheckBox>(select, "ck_find_all").Checked = true;
                    Text(select, "txt_Find", "rec3");
                    Editor.Click(select, "cmdFind_Click");
                    Editor.FileNames.Enqueue(picked);
                    Editor.Click(select, "cmdExport_Click");
                }
                Assert.Equal(new[] { "=001  rec3" }, File.ReadAllLines(picked).Where(l => l.StartsWith("=001")).ToArray());
            });
        }

        // Deduplicate on the 020, keeping the first record of each match.
        [Fact]
        public void Dedup_removes_later_records_with_the_same_020()
        {
            Editor.OnUi(() =>
            {
                string dir = Editor.NewDir();
                string mrc = Editor.MakeMarc(dir, "in", Editor.Mrk);
                string output = Path.Combine(dir, "dedup.mrk");
                using (var dedup = new frmDedup())
                {
                    Text(dedup, "txtField", "020");
                    Editor.Field<ComboBox>(dedup, "cmb_files").Items.Add(mrc);
                    Text(dedup, "txt_dup_save", output);
                    Editor.Click(dedup, "cmdOK_Click");
                }
                Assert.Contains("Files have been processed.", Editor.Messages);
                Assert.Equal(new[] { "=001  rec1", "=001  rec2" }, File.ReadAllLines(output).Where(l => l.StartsWith("=001")).ToArray());
            });
        }

        // Extract Differences: records of the updated file sorted by leader status against the existing IDs.
        [Fact]
        public void Extract_differences_sorts_new_changed_and_deleted_records()
        {
            Editor.OnUi(() =>
            {
                string dir = Editor.NewDir();
                string existing = Path.Combine(dir, "old.mrk"), updated = Path.Combine(dir, "new.mrk");
                File.WriteAllText(existing, Editor.Mrk, Editor.Utf8);
                File.WriteAllText(updated,
                    "=LDR  00000cam  2200000Ia 4500\r\n=001  rec1\r\n=245  10$aFirst title, revised\r\n\r\n" +
                    "=LDR  00000dam  2200000Ia 4500\r\n=001  rec2\r\n\r\n" +
                    "=LDR  00000nam  2200000Ia 4500\r\n=001  rec9\r\n=245  10$aNew title\r\n", Editor.Utf8);
                string save = Path.Combine(dir, "out");
                using (var diff = new frmExtractDifferences())
                {
                    Text(diff, "txt_orig_file", existing);
                    Text(diff, "txt_updated_file", updated);
                    Text(diff, "txt_save_path", save);
                    Text(diff, "txt_id", "001");
                    Editor.Click(diff, "cmd_process_Click");
                }
                // A typed folder (no trailing separator) is created and receives the three files.
                Assert.Contains("=245  10$aNew title", File.ReadAllLines(Path.Combine(save, "new_records.mrk")));
                Assert.Contains("=245  10$aFirst title, revised", File.ReadAllLines(Path.Combine(save, "modified_records.mrk")));
                Assert.Equal(new[] { "rec2", "rec3" }, File.ReadAllLines(Path.Combine(save, "deleted.txt")));
            });
        }

        // MARC Merge of two .mrc files on 001: the merge file's 500 goes into the source record with the same 001.
        [Fact]
        public void Merge_marc_files_on_001()
        {
            Editor.OnUi(() =>
            {
                string dir = Editor.NewDir();
                string source = Editor.MakeMarc(dir, "source", Editor.Mrk);
                string merge = Editor.MakeMarc(dir, "merge", "=LDR  00000nam  2200000Ia 4500\r\n=001  rec3\r\n=500  \\\\$aMerged note\r\n\r\n");
                string save = Path.Combine(dir, "merged.mrc");
                using (var frm = new frmUtilities())
                {
                    Text(frm, "txt_merge_Source", source);
                    Text(frm, "txt_merge_merge", merge);
                    Text(frm, "txt_merge_save", save);
                    Editor.Field<ComboBox>(frm, "cmb_merge_id").Text = "001";
                    Editor.Click(frm, "button2_Click");
                }
                string[] merged = Break(save);
                Assert.Equal(3, merged.Count(l => l.StartsWith("=LDR")));
                Assert.Equal("=500  \\\\$aMerged note", merged.SkipWhile(l => l != "=001  rec3").Skip(3).First());
            });
        }

        // Batch Process Records, From MARC to JSON with Include Subfolders, over a picked folder (no trailing
        // separator): the files of the folder and of its subfolder are converted into its processed_files.
        [Fact]
        public void Batch_marc_to_json_converts_the_files_of_subfolders()
        {
            Editor.OnUi(() =>
            {
                string dir = Editor.NewDir();
                Editor.MakeMarc(dir, "a", Editor.Mrk);
                Editor.MakeMarc(Directory.CreateDirectory(Path.Combine(dir, "sub")).FullName, "b", Editor.Mrk);
                using (var frm = new frmBatchProcessRecords())
                {
                    frm.Show();
                    Text(frm, "txt_BSource", dir);
                    Text(frm, "txt_BFile", ".mrc");
                    Editor.Field<ComboBox>(frm, "cmb_Functions").SelectedIndex = 4;
                    Editor.Field<CheckBox>(frm, "ckBatchProcessSubfolders").Checked = true;
                    Editor.Click(frm, "cmdBProcess_Click");
                }
                Assert.Equal(new[] { "a.json", "b.json" }, Directory.GetFiles(Path.Combine(dir, "processed_files")).Select(Path.GetFileName).OrderBy(n => n));
            });
        }
    }
}
