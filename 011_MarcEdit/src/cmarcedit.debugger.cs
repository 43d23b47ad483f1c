/*
 * Runs a task list one step at a time against a test file so the effect of each step can be
 * inspected. On load the form asks for a mnemonic test file and reads it into the upper results
 * box. It then walks the task lines in taskargs. For each step it writes the current results text
 * to a temp file, expands placeholders in the task and hands the task to the task broker. The
 * change count and error text go to the lower log box, and a step that changed records loads its
 * output back into the results box, so the next step works on that output.
 */
using System;
using System.Collections;
using System.Text;
using System.IO;
using me_taskbroker;

using Microsoft.VisualBasic;
using System.Windows.Forms;
using System.Threading.Tasks;
using System.Text.RegularExpressions;
using raven = me_taskbroker.globals;



namespace MarcEdit
{
    public class frmDebugger : Form
    {


        /// <summary>
        /// Holds the answer to the continue prompt. It is set inside the Task.Run in
        /// RunDebuggingTaskAsync and read right after that call.
        /// </summary>
        internal DialogResult gDialogResult;
        /// <summary>
        /// Tab-separated task lines to step through. They must be set before the form loads,
        /// because the load handler passes them straight to RunDebuggingTaskAsync.
        /// </summary>
        internal ArrayList taskargs;
        /// <summary>
        /// Path of the file now shown in the results box and the value put in place of
        /// {current_file}. An empty value makes the load handler stop before any task runs.
        /// </summary>
        internal string gFile = "";
        /// <summary>
        /// Created anew for each run in RunDebuggingTaskAsync. ParseTask sets file paths on it, so
        /// it has to exist before ParseTask is called.
        /// </summary>
        private TaskManager objT;

        private System.ComponentModel.IContainer components;


        private TableLayoutPanel tableLayoutPanel1;
        private RichEdit80 rEdit_Results;
        private RichEdit80 rEdit_Log;
        public frmDebugger()
        {
            InitializeComponent();
        }

        private async void frmDebugger_LoadAsync(System.Object sender, EventArgs e)
        {
            cglobal.mglobal.SizeLabels(this, false);
            await LoadDebbugging_FileAsync();
            // An empty gFile means no test file was chosen in the dialog, so nothing runs.
            if (gFile.Trim().Length == 0)
                return;
            this.Show();
            RunDebuggingTaskAsync(taskargs);
        }

        /// <summary>
        /// With no argument, prompts for a test file and clears the log. With a path, such as a
        /// step's output file, it loads that file and leaves the log untouched.
        /// </summary>
        private async Task LoadDebbugging_FileAsync(string sfile = null)
        {
            string fname = "";

            if (sfile == null)
            {
                fname = cglobal.mglobal.OpenFile(Environment.GetFolderPath(Environment.SpecialFolder.Desktop), "Mnemonic File (*.mrk)|*.mrk|All Files (*.*)|*.*", "mrk", "Open Test File For Debugging");

                if (fname.Trim().Length == 0)
                {
                    cglobal.mglobal.RaiseError("Test file must be selected to run the debugger.  Stopping.");
                    return;
                }
           
                this.rEdit_Log.Clear();
            }
            else
                fname = sfile;

            gFile = fname;
            this.rEdit_Results.Text = "Loading File....";
            await LoadDebuggerAsync(fname);
        }


        private async Task RunDebuggingTaskAsync(ArrayList targs)
        {

 
            objT = new me_taskbroker.TaskManager();
            objT.CompletedRecord += ObjT_CompletedRecord;
            objT.StartedRecord += ObjT_StartedRecord;
            // One temp path is reused for every step and overwritten with the current results text
            // each time.
            string tfile = cglobal.mglobal.GenerateTempFile("");
            string ofile = "";
            string errors = "";
            int changed = 0;

            // loop counts the steps left after the current one, so no prompt follows the last
            // step. For example, three tasks give 2, 1 and 0, and the user is asked twice.
            int loop = targs.Count;
            foreach (string t in targs)
            {
                loop--;
                File.WriteAllText(tfile, this.rEdit_Results.Text, Encoding.GetEncoding(1252));  //hackish...but it works, although the user might be confused if they
                //did some editing in the text to see an aficher edit...not sure.
                string task = ParseTask(t);

                ArrayList tasklist = new ArrayList();
                // The broker takes a list of steps, each already split into its tab fields. Here
                // the list holds only this one step.
                tasklist.Add(task.Split("\t".ToCharArray()));

                bool success = false;
                if (objT.RunTaskBroker(tfile, tasklist, ref ofile, ref errors, ref changed) == true)
                    success = true;

                this.rEdit_Log.AppendText(changed + " changes made.\n");
                this.rEdit_Log.AppendText(errors.TrimEnd() + "\n\n");

                // Only a step that succeeded and changed something replaces the results text.
                // Otherwise the next step runs on the same text.
                if (success == true && changed > 0)
                    LoadDebbugging_FileAsync(ofile);

                if (loop > 0)
                {
                    await Task.Run(() =>
                    {
                        gDialogResult = MessageBox.Show(this.Owner, "Would you like to continue to the next step?", "Continue To Next Step?",
MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, MessageBoxOptions.ServiceNotification);
                    });
                    // Answering No ends the run, and the remaining tasks are skipped.
                    if (gDialogResult == DialogResult.No)
                        break;
                }
            }


            return;
        }

        private string ParseTask(string t)
        {
            string task = t;
            // Each {inputbox_name} placeholder prompts the user for a value. For example,
            // {inputbox_title} asks "Enter data for title" and the typed text replaces the
            // placeholder. Cancelling blanks the whole task, which ends this loop and makes
            // ParseTask return an empty string.
            while (Regex.IsMatch(task, @"\{inputbox_[^}]*"))
            {
                string match = Regex.Match(task, @"\{inputbox_[^}]*\}").ToString();
                string userdata = "";

                if (InputBox.ShowInputBox("Enter data for " + match.Replace("{inputbox_", "").Replace("}", ""), "User Data", out userdata) == DialogResult.OK)
                {
                    task = task.Replace(match, userdata);
                }
                else
                {
                    task = "";
                }
            }

            while (task.IndexOf("{current_file}") > -1)
            {
                task = task.Replace("{current_file}", gFile);
            }

            // {current_filename} becomes only the file name part of gFile, not the full path.
            while (task.IndexOf("{current_filename}") > -1)
            {
                try
                {
                    if (gFile != null && gFile.Trim().Length > 0)
                    {

                        task = task.Replace("{current_filename}", System.IO.Path.GetFileName(gFile));
                    }


                }
                catch
                {

                }
                finally
                {
                    // Clearing any leftover placeholder here lets the loop end even when gFile is
                    // empty.
                    task = task.Replace("{current_filename}", "");
                }


            }

            string[] temp = task.Split("\t".ToCharArray());
            // The first tab field names the task. An embedded task list comes back as an empty
            // task. For cleansmartcharacters and removeisbd, the second field is a file name under
            // the config data path.
            switch (temp[0].ToLower().Trim())
            {
                case "task_list":
                    cglobal.mglobal.RaiseMessage("Embedded Task Lists Cannot be Debugged...Skipping");
                    return "";
                case "rdahelper":
                    // RDA helper steps read their field list and abbreviation list from fixed file
                    // names in the config data folder.
                    this.objT.AbbrevFieldFile = cglobal.mglobal.ConfigDataPath() + @"rda_fields.txt";
                    this.objT.AbbrevFile = cglobal.mglobal.ConfigDataPath() + @"rda_abbrev.txt";
                    break;
                case "cleansmartcharacters":
                    objT.SmartCharactersFile = cglobal.mglobal.ConfigDataPath() + temp[1];
                    break;
                case "removeisbd":
                    objT.RemoveISBDFile = cglobal.mglobal.ConfigDataPath() + temp[1];
                    break;
            }

            // Rejoining with tabs rebuilds the expanded task string.
            return String.Join("\t", temp);
        }

        /// <summary>
        /// Returns true only when the user answers Yes to the step-through prompt.
        /// </summary>
        private async Task<bool> ShowMessage()
        {
            if (MessageBox.Show("Would you like to continue to the next step?", "Continue Step Through?", MessageBoxButtons.YesNo) == DialogResult.Yes)
                return true;

            return false;
        }

        private void ObjT_StartedRecord(object sender, EventArgs e)
        {

        }

        private void ObjT_CompletedRecord(object sender, EventArgs e)
        {

        }

        private async Task LoadDebuggerAsync(string testfile)
        {
            // Reads the whole file as code page 1252, the same encoding used when the results text
            // is written to the temp file.
            StreamReader loaddbug = new StreamReader(testfile, Encoding.GetEncoding(1252), false);

            string buffer = await loaddbug.ReadToEndAsync();
            this.rEdit_Results.Text = buffer;
            loaddbug.Close();
        }





        /// <summary>
        /// Keeps the log scrolled to its newest text by moving the caret to the end after each
        /// change.
        /// </summary>
        private void rEdit_Log_TextChanged(System.Object sender, EventArgs e)
        {
            ((RichTextBox)sender).SelectionStart = ((RichTextBox)sender).Text.Length;
            ((RichTextBox)sender).ScrollToCaret();
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Puts the results box in the top row, which takes the spare height, and the log box below
        /// it. It also wires the log's TextChanged handler and the form's Load handler.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDebugger));
            tableLayoutPanel1 = new TableLayoutPanel();
            rEdit_Results = new RichEdit80();
            rEdit_Log = new RichEdit80();
            tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            tableLayoutPanel1.ColumnCount = 1;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.Controls.Add(this.rEdit_Results, 0, 0);
            tableLayoutPanel1.Controls.Add(this.rEdit_Log, 0, 1);
            tableLayoutPanel1.Location = new System.Drawing.Point(-5, -1);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 2;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.Size = new System.Drawing.Size(675, 522);
            tableLayoutPanel1.TabIndex = 0;
            // 
            // rEdit_Results
            // 
            this.rEdit_Results.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            rEdit_Results.DetectUrls = false;
            this.rEdit_Results.Location = new System.Drawing.Point(3, 3);
            this.rEdit_Results.Name = "rEdit_Results";
            this.rEdit_Results.Size = new System.Drawing.Size(669, 327);
            this.rEdit_Results.TabIndex = 0;
            this.rEdit_Results.Text = "";
            // 
            // rEdit_Log
            // 
            this.rEdit_Log.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.rEdit_Log.Location = new System.Drawing.Point(3, 336);
            this.rEdit_Log.Name = "rEdit_Log";
            this.rEdit_Log.Size = new System.Drawing.Size(669, 183);
            this.rEdit_Log.TabIndex = 1;
            this.rEdit_Log.Text = "";
            rEdit_Log.TextChanged += rEdit_Log_TextChanged;
            // 
            // frmDebugger
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(120F, 120F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(665, 522);
            this.Controls.Add(tableLayoutPanel1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new Padding(4);
            this.Name = "frmDebugger";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Task Debugger";
            this.Load += frmDebugger_LoadAsync;
            tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        /// <summary>
        /// Shows the same continue prompt as the step loop and stores the answer in gDialogResult.
        /// </summary>
        private void ci()
        {
            this.gDialogResult = MessageBox.Show(this.Owner, "Would you like to continue to the next step?", "Continue To Next Step?",
MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, MessageBoxOptions.ServiceNotification);
        }
    }
}
