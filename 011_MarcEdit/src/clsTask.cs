/*
 * Turns a tab-separated task list file into the lines a TaskManager broker runs, and then runs
 * them. ParseTaskList reads the file from the task data folder, drops blank and comment lines,
 * fills in prompts and current-file placeholders, inlines nested task lists recursively, and
 * configures the broker for commands that need data files. RunTask builds the broker, parses the
 * list, splits each line into its tab columns and hands them to RunTaskBroker. It then passes back
 * the output path and status message. tasks_in_process is shared across the recursion so a list
 * cannot expand inside itself.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Text;
using System.Collections.Generic;
using System.Windows.Forms;

namespace MarcEdit
{
    //Taskmgmt
    class clsTask
    {
        private System.Text.Encoding _Encoding;
        private bool _DoLogging = false;
        public string TaskStatusMessage { get; set; }

        public string Loaded_File { get; set; }

        private int _pTaskCount = 0;
        private int _pTaskSteps = 0;
        private int _pTaskSteps_Finished = 0;

        private me_taskbroker.TaskManager _pTaskObject;


        /// <summary>
        /// Defaults lazily to code page 1252 when no encoding was set. The same encoding is handed
        /// to the broker and used to normalise each parsed line.
        /// </summary>
        public System.Text.Encoding pEncoding
        {
            get
            {
                if (_Encoding == null)
                {
                    _Encoding = System.Text.Encoding.GetEncoding(1252);
                }

                return _Encoding;
            }

            set { _Encoding = value; }
        }

        /// <summary>
        /// Used for log lines only when DoLogging is true, and passed to the broker as its log
        /// handle.
        /// </summary>
        public StreamWriter logfilehandle { get; set; }

        public bool DoLogging
        {
            get { return _DoLogging; }
            set { _DoLogging = value; }
        }

        /// <summary>
        /// True by default; while silent, no error dialogs are raised, though parse failures still
        /// set TaskStatusMessage.
        /// </summary>
        private bool _IsSilent = true;

        public bool IsSilent
        {
            get { return _IsSilent; }
            set { _IsSilent = value; }
        }

        //This method deals with parsing the task files
        internal List<string> ParseTaskList(string lpath, me_taskbroker.TaskManager taskBroker)
        {
            // Returns the processed lines in file order. On any exception, the lines gathered so
            // far are returned and the error goes to TaskStatusMessage.
            List<string> lstTask = new List<string>();
            try
            {
                //Load the task file
                string testLine = "";
                System.Collections.ArrayList all_Lines = new System.Collections.ArrayList();

                // Task files are always read from the task data folder: a rooted path keeps only
                // its file name, and a relative one is appended to the folder.
                if (Path.IsPathRooted(lpath))
                    lpath = cglobal.mglobal.TaskDataPath(false) + Path.GetFileName(lpath);
                else

                    lpath = cglobal.mglobal.TaskDataPath(false) + lpath;

                StreamReader sr = new StreamReader(lpath);
                while (sr.Peek() > -1)
                {
                    testLine = sr.ReadLine();

                    // Whitespace-only lines are dropped before parsing.
                    if (testLine.Trim().Length > 0)
                        all_Lines.Add(testLine);
                }
                sr.Close();

                //Parse each line
                for (int x = 0; x < all_Lines.Count; x++)
                {
                    string strLine1 = (string)all_Lines[x];

                    // #OVERRIDE# only sets the broker flag and is dropped. Lines starting #START
                    // or #END, which covers the loop markers, are kept for the broker. Any other
                    // line starting with # is a comment and is skipped.
                    if (strLine1.StartsWith("#"))
                    {
                        //Run time loop
                        if (strLine1 == "#OVERRIDE#")
                        {
                            taskBroker.OverrideBroker = true;
                            continue;
                        }
                        if (strLine1.StartsWith("#STARTLOOP:r") || strLine1.StartsWith("#STARTLOOP:x") || strLine1.StartsWith("#ENDLOOP") || strLine1.StartsWith("#START") || strLine1.StartsWith("#END"))
                        {
                        }
                        else
                            continue;
                    }


                    // Each {inputbox_name} prompts for a value and replaces every copy of that
                    // token. Cancel empties the whole line, which ends the loop and leaves an
                    // empty entry in the list.
                    while (Regex.IsMatch(strLine1, @"\{inputbox_[^}]*\}"))
                    {
                        string t = Regex.Match(strLine1, @"\{inputbox_[^}]*\}").ToString();
                        string val = "";

                        if (InputBox.ShowInputBox("Enter data for " + t.Replace("{inputbox_", "").Replace("}", ""), "User Data", out val, "") == DialogResult.OK)
                        {
                            strLine1 = strLine1.Replace(t, val);
                        }
                        else
                            strLine1 = "";
                    }


                    // Replacing with a null Loaded_File removes the token, so this loop always
                    // ends.
                    while (strLine1.IndexOf("{current_file}") > -1)
                        strLine1 = strLine1.Replace("{current_file}", Loaded_File);

                    while (strLine1.IndexOf("{current_filename}") > -1)
                    {
                        // The finally clears any token left when no file is loaded or the name
                        // lookup fails, so the loop cannot spin.
                        try
                        {
                            if (Loaded_File != null && Loaded_File.Trim().Length > 0)
                                strLine1 = strLine1.Replace("{current_filename}", Path.GetFileName(Loaded_File));
                        }
                        catch { }
                        finally
                        {
                            strLine1 = strLine1.Replace("{current_filename}", "");
                        }
                    }

                    strLine1 = MarcEdit.Essentials.StringNormalizations.WrapNormalization(strLine1, this.pEncoding);
                    // Column 0 is the command, compared trimmed and lower-cased; the remaining
                    // columns are its arguments.
                    string[] sLine = strLine1.Split("\t".ToCharArray());

                    switch (sLine[0].ToLower().Trim())
                    {
                        case "task_list":
                            {
                                // Column 2 holds the nested list's file; a line with fewer columns
                                // throws and ends parsing through the outer catch.
                                string task_file = sLine[2];
                                if (Path.IsPathRooted(task_file))
                                    task_file = Path.GetFileName(task_file);

                                task_file = cglobal.mglobal.TaskDataPath(false) + task_file;
                                // A list already being expanded is skipped, which stops a list
                                // from including itself directly or through another list.
                                if (tasks_in_process.ContainsKey(task_file))
                                {
                                    if (!IsSilent)
                                        cglobal.mglobal.RaiseError("You are attempting to run a task that is already running.\nTask: " + sLine[1] + "\nThis task will not be run.  Click OK to continue.");
                                    break;
                                }
                                else
                                    tasks_in_process.Add(task_file, sLine[0]);

                                if (File.Exists(task_file))
                                {
                                    if (DoLogging)
                                        cglobal.mglobal.LogString(logfilehandle, "-1", "", "", "Run Task: Parse TaskList Start");
                                    // The nested list's lines are inlined here, ahead of the
                                    // task_list line itself, which is still added after the
                                    // switch.
                                    lstTask.AddRange(ParseTaskList(task_file, taskBroker));

                                    if (DoLogging)
                                        cglobal.mglobal.LogString(logfilehandle, "-1", "", "", "Run Task: ParseTaskList End");

                                }
                                break;
                            }
                        case "linkeddata":
                            {
                                string rule_file = "";
                                // The rules path comes from settings, and falls back to the
                                // bundled profile in the config folder when the configured file is
                                // missing.
                                cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "xmlrulesfile", cglobal.mglobal.ConfigDataPath() + "linked_data_profile.xml", ref rule_file);

                                if (!File.Exists(rule_file))
                                    rule_file = cglobal.mglobal.ConfigDataPath() + "linked_data_profile.xml";

                                taskBroker.LinkedDataRulesFilePath = rule_file;
                            }
                            break;

                        case "rdahelper":
                            {
                                taskBroker.AbbrevFieldFile = cglobal.mglobal.ConfigDataPath() + "rda_fields.txt";
                                taskBroker.AbbrevFile = cglobal.mglobal.ConfigDataPath() + "rda_abbrev.txt";
                            }
                            break;
                        case "cleansmartcharacters":
                            {
                                // Column 1 names the data file, resolved against the config
                                // folder.
                                taskBroker.SmartCharactersFile = cglobal.mglobal.ConfigDataPath() + sLine[1];
                            }
                            break;
                        case "removeisbd":
                            {
                                taskBroker.RemoveISBDFile = cglobal.mglobal.ConfigDataPath() + sLine[1];
                            }
                            break;
                    }

                    // The columns are rejoined with tabs, so each entry keeps the substituted and
                    // normalised text.
                    lstTask.Add(String.Join("\t", sLine));
                }
            }
            catch (Exception ex)
            {
                TaskStatusMessage = "Task list could not be read: " + lpath + "\n" + ex.Message;
                if (DoLogging)
                    cglobal.mglobal.LogString(logfilehandle, "-1", "", "", "Run Task: ParseTaskList Error: " + ex.Message);
                if (!IsSilent)
                    cglobal.mglobal.RaiseError("The task list could not be read.\nTask: " + lpath + "\n" + ex.Message);
            }

            // Drops this file's entry once it is expanded, so the same list can appear again later
            // in sequence. Hashtable.Remove ignores the absent key of the top-level file.
            tasks_in_process.Remove(lpath);
            return lstTask;
        }
        //This method runs a task.
        public bool RunTask(string source_file, string lpath, out string return_file)
        {
            // The counters and broker are recreated for every run. The broker is configured before
            // parsing, because ParseTaskList sets override, rule and data file properties on it.
            _pTaskCount = 0;
            _pTaskSteps = 0;
            return_file = "";
            me_taskbroker.TaskManager sTasker = new me_taskbroker.TaskManager();
            sTasker.FileEncoding = this.pEncoding;
            sTasker.EnforceNormalization = cglobal.bForceNormalization;
            sTasker.UseNormalization = cglobal.UseNormalization;
            this._pTaskObject = sTasker;

            sTasker.StartedRecord += TaskBroker_StartedRecord;
            sTasker.CompletedRecord += TaskBroker_CompletedRecord;

            List<string> saTasks = new List<string>();
            // An empty or unreadable list makes RunTask return false, with return_file left empty.
            saTasks.AddRange(ParseTaskList(lpath, sTasker));

            //Tasklist has been Parsed and is ready to run
            if (saTasks.Count() > 0)
            {
                string inputFile = source_file;
                string outputFile = "";

                ArrayList TaskList = new ArrayList();
                int tCode = 0;

                foreach (string task in saTasks)
                {
                    // The broker receives each line as a string array of its tab columns.
                    TaskList.Add(task.Split("\t".ToCharArray()));
                }

                _pTaskSteps = TaskList.Count;
                _pTaskSteps_Finished = 0;

                sTasker.LogFileHandle = this.logfilehandle;
                string sTaskStatus = "";
                // RunTaskBroker fills outputFile and sTaskStatus, which become return_file and
                // TaskStatusMessage.
                bool bSuccess = sTasker.RunTaskBroker(inputFile, TaskList, ref outputFile, ref sTaskStatus, ref tCode);
                // Setting the internal IFC variables with the status and file
                return_file = outputFile;
                TaskStatusMessage = sTaskStatus;
                return bSuccess;
            }
            else
                return false;
        }

        /// <summary>
        /// Keys are resolved paths of task files currently being expanded; values are the command
        /// word that pulled them in.
        /// </summary>
        public Hashtable tasks_in_process = new Hashtable();

        private void TaskBroker_CompletedRecord(object sender, EventArgs e)
        {
        }

        private void TaskBroker_StartedRecord(object sender, EventArgs e)
        {
        }
    }
}
