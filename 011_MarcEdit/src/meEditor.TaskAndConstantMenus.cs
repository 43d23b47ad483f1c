/*
 * Loads two tab-separated text files from the task data folder into the editor's menus.
 * SetTaskData turns each task line into a menu item whose Tag holds the task file, files
 * "group|name" entries under alphabetically placed submenus using GetInsertIndex and GetMenuIndex,
 * and fills up to twenty fixed shortcut slots and the taskfiles array. It then copies the
 * assigned-tasks menu onto the toolbar dropdown, and tmenu_Click later runs the task named in a
 * clicked item's Tag. SetConstantData fills ten constant-string slots and the constantfiles array
 * in the same way, and creates an empty file if none exists.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace MarcEdit
{
    public partial class meEditor
    {
        // ==================== SetTaskData ====================

        public void SetTaskData()
        {
            // Most failures in the body, including a malformed line, are caught by the outer
            // catch, which logs them rather than showing them.
            try
            {
                // Holds the group names that already have a submenu, so a second line with the
                // same group adds to that submenu instead of creating another.
                List<string> intValue = new List<string>();
                // A missing task file is only logged, and every menu and slot keeps its current
                // state.
                if (!File.Exists(cglobal.mglobal.TaskDataPath(false) + "_tasks.txt"))
                {
                    cglobal.mglobal.LogError("No task file was found in the SetTaskData Function");
                    return;
                }

                // The reader is opened before the size check, so the empty-file branch must close
                // it.
                StreamReader sr = new StreamReader(cglobal.mglobal.TaskDataPath(false) + "_tasks.txt", Encoding.UTF8);

                // An empty file returns before the reset below, so slots from an earlier load stay
                // as they were.
                if (new FileInfo(cglobal.mglobal.TaskDataPath(false) + "_tasks.txt").Length == 0)
                {
                    sr.Close();
                    return;
                }

                // All twenty shortcut slots are reset before reading, so a slot whose line was
                // removed from the file does not keep its old label; a Tag of false marks the slot
                // as unassigned.
                task1.Text = "1) Undefined Task";   task2.Text = "2) Undefined Task";   task3.Text = "3) Undefined Task";
                task4.Text = "4) Undefined Task";   task5.Text = "5) Undefined Task";   task6.Text = "6) Undefined Task";
                task7.Text = "7) Undefined Task";   task8.Text = "8) Undefined Task";   task9.Text = "9) Undefined Task";
                task10.Text = "10) Undefined Task"; task11.Text = "11) Undefined Task"; task12.Text = "12) Undefined Task";
                task13.Text = "13) Undefined Task"; task14.Text = "14) Undefined Task"; task15.Text = "15) Undefined Task";
                task16.Text = "16) Undefined Task"; task17.Text = "17) Undefined Task"; task18.Text = "18) Undefined Task";
                task19.Text = "19) Undefined Task"; task20.Text = "20) Undefined Task";
                task1.Enabled = false;   task2.Enabled = false;   task3.Enabled = false;   task4.Enabled = false;   task5.Enabled = false;
                task6.Enabled = false;   task7.Enabled = false;   task8.Enabled = false;   task9.Enabled = false;   task10.Enabled = false;
                task11.Enabled = false;  task12.Enabled = false;  task13.Enabled = false;  task14.Enabled = false;  task15.Enabled = false;
                task16.Enabled = false;  task17.Enabled = false;  task18.Enabled = false;  task19.Enabled = false;  task20.Enabled = false;
                task1.Visible = false;   task2.Visible = false;   task3.Visible = false;   task4.Visible = false;   task5.Visible = false;
                task6.Visible = false;   task7.Visible = false;   task8.Visible = false;   task9.Visible = false;   task10.Visible = false;
                task11.Visible = false;  task12.Visible = false;  task13.Visible = false;  task14.Visible = false;  task15.Visible = false;
                task16.Visible = false;  task17.Visible = false;  task18.Visible = false;  task19.Visible = false;  task20.Visible = false;
                task1.Tag = false;       task2.Tag = false;       task3.Tag = false;       task4.Tag = false;       task5.Tag = false;
                task6.Tag = false;       task7.Tag = false;       task8.Tag = false;       task9.Tag = false;       task10.Tag = false;
                task11.Tag = false;      task12.Tag = false;      task13.Tag = false;      task14.Tag = false;      task15.Tag = false;
                task16.Tag = false;      task17.Tag = false;      task18.Tag = false;      task19.Tag = false;      task20.Tag = false;

                // The default-task submenu is rebuilt from scratch on each load, so entries
                // deleted from the file disappear.
                mnuDefTask.DropDownItems.Clear();
                // This is only a second name for mnuDefTask; every Add and Insert through it
                // changes mnuDefTask itself.
                ToolStripMenuItem toolStripMenuItem1 = mnuDefTask;
                // The first entry of the assigned-tasks menu is taken out while its contents are
                // rebuilt and is inserted again at index 0 after the loop.
                mnuToolsAssignedTasks.DropDownItems.RemoveAt(0);

                string str1 = "";
                while (sr.Peek() > -1)
                {
                    string str4 = "";
                    // Blank or whitespace-only lines are skipped.
                    str1 = sr.ReadLine();
                    if (str1.Trim().Length > 0)
                    {
                        // A task line has the columns name, task file and shortcut, separated by
                        // tabs. The shortcut column may be missing; a line without a task file
                        // column throws, and the outer catch ends the load there.
                        string[] strArray = str1.Split("\t".ToCharArray());
                        // A name written as "group|label" is split so that the part before the
                        // first pipe becomes the submenu and the part after it becomes the label;
                        // text after a second pipe is dropped.
                        if (strArray[0].IndexOf("|") > -1)
                        {
                            str4 = strArray[0].Split("|".ToCharArray())[0];
                            strArray[0] = strArray[0].Split("|".ToCharArray())[1];
                        }
                        // Long labels are cut to 42 characters plus "..." so they never exceed 45;
                        // for example, a 50-character name shows as its first 42 characters
                        // followed by "...".
                        if (strArray[0].Length > 45)
                            str1 = strArray[0].Substring(0, 42) + "...";
                        else
                            str1 = strArray[0];

                        ToolStripMenuItem toolStripMenuItem3 = new ToolStripMenuItem();
                        toolStripMenuItem3.Text = str1;
                        // The Tag carries the task file column; tmenu_Click reads it back as a
                        // string when the item is clicked.
                        toolStripMenuItem3.Tag = (object)strArray[1];
                        toolStripMenuItem3.Visible = true;
                        toolStripMenuItem3.Click += tmenu_Click;

                        // Ungrouped tasks are appended at the end in file order, after any group
                        // submenus.
                        if (string.IsNullOrEmpty(str4))
                        {
                            toolStripMenuItem1.DropDownItems.Add(toolStripMenuItem3);
                        }
                        else if (!intValue.Contains(str4))
                        {
                            intValue.Add(str4);
                            ToolStripMenuItem toolStripMenuItem4 = new ToolStripMenuItem();
                            toolStripMenuItem4.Text = str4;
                            toolStripMenuItem4.Name = str4;
                            toolStripMenuItem4.DropDownItems.Add(toolStripMenuItem3);
                            int insertIndex = GetInsertIndex(mnuDefTask, str4);
                            if (insertIndex == -1)
                                toolStripMenuItem1.DropDownItems.Add(toolStripMenuItem4);
                            else
                                toolStripMenuItem1.DropDownItems.Insert(insertIndex, toolStripMenuItem4);
                        }
                        else
                        {
                            ToolStripMenuItem toolStripMenuItem4 = new ToolStripMenuItem();
                            toolStripMenuItem4.Text = str4;
                            toolStripMenuItem4.Name = str4;
                            // Later tasks of an existing group are found by the submenu's Name,
                            // which was set to the group text.
                            int menuIndex = GetMenuIndex(toolStripMenuItem1, str4);
                            if (menuIndex > -1)
                                ((ToolStripMenuItem)toolStripMenuItem1.DropDownItems[menuIndex]).DropDownItems.Add(toolStripMenuItem3);
                        }

                        // The optional third column binds the task to a fixed slot. Shift+F1 to
                        // Shift+F10 map to slots 1–10 and Shift+Control+F1 to F10 map to slots
                        // 11–20, with taskfiles index equal to the slot number minus one. Matching
                        // ignores case. An unknown shortcut leaves the task in the menu only, and
                        // a shortcut repeated on a later line overwrites the earlier slot.
                        if (strArray.Length > 2 && strArray[2].Trim().Length > 0)
                        {
                            switch (strArray[2].ToLower())
                            {
                                case "shift+f1":
                                    task1.Enabled = true;   task1.Visible = true;   task1.Tag = (object)true;   task1.Text = "1) " + str1;   taskfiles[0] = strArray[1]; break;
                                case "shift+f2":
                                    task2.Enabled = true;   task2.Visible = true;   task2.Tag = (object)true;   task2.Text = "2) " + str1;   taskfiles[1] = strArray[1]; break;
                                case "shift+f3":
                                    task3.Enabled = true;   task3.Visible = true;   task3.Tag = (object)true;   task3.Text = "3) " + str1;   taskfiles[2] = strArray[1]; break;
                                case "shift+f4":
                                    task4.Enabled = true;   task4.Visible = true;   task4.Tag = (object)true;   task4.Text = "4) " + str1;   taskfiles[3] = strArray[1]; break;
                                case "shift+f5":
                                    task5.Enabled = true;   task5.Visible = true;   task5.Tag = (object)true;   task5.Text = "5) " + str1;   taskfiles[4] = strArray[1]; break;
                                case "shift+f6":
                                    task6.Enabled = true;   task6.Visible = true;   task6.Tag = (object)true;   task6.Text = "6) " + str1;   taskfiles[5] = strArray[1]; break;
                                case "shift+f7":
                                    task7.Enabled = true;   task7.Visible = true;   task7.Tag = (object)true;   task7.Text = "7) " + str1;   taskfiles[6] = strArray[1]; break;
                                case "shift+f8":
                                    task8.Enabled = true;   task8.Visible = true;   task8.Tag = (object)true;   task8.Text = "8) " + str1;   taskfiles[7] = strArray[1]; break;
                                case "shift+f9":
                                    task9.Enabled = true;   task9.Visible = true;   task9.Tag = (object)true;   task9.Text = "9) " + str1;   taskfiles[8] = strArray[1]; break;
                                case "shift+f10":
                                    task10.Enabled = true;  task10.Visible = true;  task10.Tag = (object)true;  task10.Text = "10) " + str1; taskfiles[9] = strArray[1]; break;
                                case "shift+control+f1":
                                    task11.Enabled = true;  task11.Visible = true;  task11.Tag = (object)true;  task11.Text = "11) " + str1; taskfiles[10] = strArray[1]; break;
                                case "shift+control+f2":
                                    task12.Enabled = true;  task12.Visible = true;  task12.Tag = (object)true;  task12.Text = "12) " + str1; taskfiles[11] = strArray[1]; break;
                                case "shift+control+f3":
                                    task13.Enabled = true;  task13.Visible = true;  task13.Tag = (object)true;  task13.Text = "13) " + str1; taskfiles[12] = strArray[1]; break;
                                case "shift+control+f4":
                                    task14.Enabled = true;  task14.Visible = true;  task14.Tag = (object)true;  task14.Text = "14) " + str1; taskfiles[13] = strArray[1]; break;
                                case "shift+control+f5":
                                    task15.Enabled = true;  task15.Visible = true;  task15.Tag = (object)true;  task15.Text = "15) " + str1; taskfiles[14] = strArray[1]; break;
                                case "shift+control+f6":
                                    task16.Enabled = true;  task16.Visible = true;  task16.Tag = (object)true;  task16.Text = "16) " + str1; taskfiles[15] = strArray[1]; break;
                                case "shift+control+f7":
                                    task17.Enabled = true;  task17.Visible = true;  task17.Tag = (object)true;  task17.Text = "17) " + str1; taskfiles[16] = strArray[1]; break;
                                case "shift+control+f8":
                                    task18.Enabled = true;  task18.Visible = true;  task18.Tag = (object)true;  task18.Text = "18) " + str1; taskfiles[17] = strArray[1]; break;
                                case "shift+control+f9":
                                    task19.Enabled = true;  task19.Visible = true;  task19.Tag = (object)true;  task19.Text = "19) " + str1; taskfiles[18] = strArray[1]; break;
                                case "shift+control+f10":
                                    task20.Enabled = true;  task20.Visible = true;  task20.Tag = (object)true;  task20.Text = "20) " + str1; taskfiles[19] = strArray[1]; break;
                            }
                        }
                    }
                }
                sr.Close();

                // The default-task menu goes back at the top once it is filled.
                mnuToolsAssignedTasks.DropDownItems.Insert(0, (ToolStripItem)toolStripMenuItem1);
                // A failure while copying to the toolbar is shown to the user but does not undo
                // the menu that was already rebuilt.
                try
                {
                    tbTaskListToolbar.DropDownItems.Clear();
                    // The toolbar dropdown is cleared and refilled with the result of Clone on the
                    // assigned-tasks menu. AddHandlers is called with the original menu so the
                    // copy's items respond to clicks.
                    ToolStripMenuItem toolStripMenuItem5 = mnuToolsAssignedTasks.Clone();
                    toolStripMenuItem5.AddHandlers(mnuToolsAssignedTasks);
                    tbTaskListToolbar.DropDownItems.Add((ToolStripItem)toolStripMenuItem5);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.ToString());
                }
                // Lets pending window messages run so the rebuilt menus can repaint before
                // returning.
                Application.DoEvents();
            }
            catch (Exception ex)
            {
                // The default-task menu is put back at index 0 if the load stopped after it
                // was taken out.
                if (!mnuToolsAssignedTasks.DropDownItems.Contains(mnuDefTask))
                    mnuToolsAssignedTasks.DropDownItems.Insert(0, mnuDefTask);
                cglobal.mglobal.LogError(ex.ToString());
            }
        }

        // ==================== GetInsertIndex ====================

        private int GetInsertIndex(ToolStripMenuItem tm, string name)
        {
            // Finds where a new group submenu goes in tm, keeping groups in name order ahead of
            // ungrouped tasks. Items with children count as groups and are passed while their Name
            // sorts at or before name. The first group that sorts after name, or the first
            // childless item, gives the position. For example, with groups "A", "C" and then a
            // plain task, "B" returns 1 and "D" returns 2. It returns -1 when the list is empty or
            // every item is a group that sorts earlier, and the caller then appends.
            for (int index = 0; index < tm.DropDownItems.Count; ++index)
            {
                if (((ToolStripMenuItem)tm.DropDownItems[index]).DropDownItems.Count > 0)
                {
                    // string.Compare uses the current culture's ordering.
                    if (string.Compare(((ToolStripMenuItem)tm.DropDownItems[index]).Name, name) > 0)
                        return index <= 0 ? 0 : index;
                }
                else
                    return index;
            }
            // -1 signals "append at the end" to SetTaskData.
            return -1;
        }

        // ==================== GetMenuIndex ====================

        private int GetMenuIndex(ToolStripMenuItem tm, string name)
        {
            // Finds the top-level child of tm whose Name equals name exactly, with case counting.
            // It returns the first match, or -1 if there is none, in which case SetTaskData drops
            // that task from the menu.
            for (int index = 0; index < tm.DropDownItems.Count; ++index)
            {
                if (tm.DropDownItems[index].Name == name)
                    return index;
            }
            return -1;
        }

        // ==================== tmenu_Click ====================

        private void tmenu_Click(object sender, EventArgs e)
        {
            // The tasks_in_process list is emptied so that the run starts with nothing left over
            // from earlier runs.
            tasks_in_process.Clear();
            // The Tag is the task file path stored by SetTaskData.
            string str = (string)((ToolStripMenuItem)sender).Tag;
            RunTask(str);
        }

        // ==================== SetConstantData ====================

        public void SetConstantData()
        {
            // Declared outside the try so the catch can close the reader if reading fails partway
            // through.
            StreamReader sr = null;
            try
            {
                // Only an existing file resets and refills the ten slots; a missing file leaves
                // the slots as they are.
                if (File.Exists(cglobal.mglobal.TaskDataPath(false) + "_constant.txt"))
                {
                    sr = new StreamReader(cglobal.mglobal.TaskDataPath(false) + "_constant.txt", Encoding.UTF8);
                    // Each slot is reset to a disabled placeholder before reading, so only
                    // shortcuts present in the file end up enabled.
                    mnuConstant1.Text  = "1) Undefined String";  mnuConstant1.Enabled = false;
                    mnuConstant2.Text  = "2) Undefined String";   mnuConstant2.Enabled = false;
                    mnuConstant3.Text  = "3) Undefined String";  mnuConstant3.Enabled = false;
                    mnuConstant4.Text  = "4) Undefined String";   mnuConstant4.Enabled = false;
                    mnuConstant5.Text  = "5) Undefined String";  mnuConstant5.Enabled = false;
                    mnuConstant6.Text  = "6) Undefined String";   mnuConstant6.Enabled = false;
                    mnuConstant7.Text  = "7) Undefined String";  mnuConstant7.Enabled = false;
                    mnuConstant8.Text  = "8) Undefined String";   mnuConstant8.Enabled = false;
                    mnuConstant9.Text  = "9) Undefined String";  mnuConstant9.Enabled = false;
                    mnuConstant10.Text = "10) Undefined String";  mnuConstant10.Enabled = false;
                    string str = "";
                    while (sr.Peek() > -1)
                    {
                        str = sr.ReadLine();
                        if (str.Trim().Length > 0)
                        {
                            // A constant line has the string and then its shortcut, separated by a
                            // tab. A line without a tab makes the index 1 access throw, and the
                            // catch then closes the reader and stops loading there.
                            string[] strArray = str.Split("\t".ToCharArray());
                            // Labels longer than 15 characters are cut to 13 plus "..."; for
                            // example, a 20-character string shows as its first 13 characters and
                            // "...".
                            str = strArray[0].Length > 15 ? strArray[0].Substring(0, 13) + "..." : strArray[0];
                            if (strArray[1].Trim().Length > 0)
                            {
                                // Ctrl+F1 to Ctrl+F10 map to slots 1–10 regardless of case. The
                                // constantfiles entry keeps the full untruncated string, and a
                                // repeated shortcut is overwritten by the later line.
                                switch (strArray[1].ToLower())
                                {
                                    case "ctrl+f1":  mnuConstant1.Enabled = true;  mnuConstant1.Text = "1) " + str;   constantfiles[0] = strArray[0]; break;
                                    case "ctrl+f2":  mnuConstant2.Enabled = true;  mnuConstant2.Text = "2) " + str;   constantfiles[1] = strArray[0]; break;
                                    case "ctrl+f3":  mnuConstant3.Enabled = true;  mnuConstant3.Text = "3) " + str;   constantfiles[2] = strArray[0]; break;
                                    case "ctrl+f4":  mnuConstant4.Enabled = true;  mnuConstant4.Text = "4) " + str;   constantfiles[3] = strArray[0]; break;
                                    case "ctrl+f5":  mnuConstant5.Enabled = true;  mnuConstant5.Text = "5) " + str;   constantfiles[4] = strArray[0]; break;
                                    case "ctrl+f6":  mnuConstant6.Enabled = true;  mnuConstant6.Text = "6) " + str;   constantfiles[5] = strArray[0]; break;
                                    case "ctrl+f7":  mnuConstant7.Enabled = true;  mnuConstant7.Text = "7) " + str;   constantfiles[6] = strArray[0]; break;
                                    case "ctrl+f8":  mnuConstant8.Enabled = true;  mnuConstant8.Text = "8) " + str;   constantfiles[7] = strArray[0]; break;
                                    case "ctrl+f9":  mnuConstant9.Enabled = true;  mnuConstant9.Text = "9) " + str;   constantfiles[8] = strArray[0]; break;
                                    case "ctrl+f10": mnuConstant10.Enabled = true; mnuConstant10.Text = "10) " + str;  constantfiles[9] = strArray[0]; break;
                                }
                            }
                        }
                    }
                    sr.Close();
                }
                else
                {
                    // An empty file is created so the next load finds one. Failures here, such as
                    // a missing folder, are ignored.
                    try { File.Create(cglobal.mglobal.TaskDataPath(false) + "_constant.txt").Close(); } catch { }
                }
            }
            catch
            {
                // All errors are swallowed here. The reader is closed if it was opened, and slots
                // already filled stay filled.
                if (sr != null) { try { sr.Close(); } catch { } }
            }
        }
    }
}
