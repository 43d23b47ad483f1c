/*
 * Edits a task list: a text file where each non-blank line is one tab-separated action whose first
 * field names its kind, with optional description and override header lines in front. The file
 * constructor loads those lines into lstTasks, and SaveMacros() writes them back; TASK_LIST paths
 * are cut to a bare file name on save and rebuilt under the task data folder on load. Adding or
 * editing an action goes through BuildTask, which opens another editor form in task mode with a
 * reference to this form, then takes the finished line from the public SetTask field and places it
 * in the list. Loop, if and group commands wrap selected lines in marker lines or replace them
 * with a TASK_LIST reference; the group command also registers a new file in the shared _tasks.txt
 * index, guarded by a lock file. Printing pages the list text through pDoc's events, and closing
 * compares the item count with iList to decide whether to offer a save.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Collections;

namespace MarcEdit
{
    public partial class frmTaskEditor : Form
    {
        /// <summary>
        /// Hand-off slot between this editor and the forms BuildTask opens. After the child form or
        /// handler returns, BuildTask treats a non-empty value as the finished task line and places
        /// it in lstTasks. It then clears the field so the next action starts from empty; an empty
        /// value means nothing is added.
        /// </summary>
        public String SetTask = "";
        /// <summary>
        /// Backing value for TaskFileName. It is set only by the file constructor, and SaveMacros()
        /// overwrites the file it names.
        /// </summary>
        private string pfilename = "";
        /// <summary>
        /// Item count at load or at the last save; -1 until a load finishes. FormClosing compares
        /// it with the current count to decide whether to ask about saving. Only the count is
        /// compared, so an edit or a move that keeps the count the same does not bring up the
        /// prompt.
        /// </summary>
        private int iList = -1; 
        /// <summary>
        /// Clipboard object shared between task editors. It is assigned from outside this class.
        /// contextTask_Opening enables Paste only when it is non-null and IsSet() returns true.
        /// </summary>
        internal clsTaskClipboard objClip;

        /// <summary>
        /// Opens an empty editor with no file behind it, so TaskFileName stays empty.
        /// </summary>
        public frmTaskEditor()
        {
            InitializeComponent();
            // The list is empty right after InitializeComponent, so iList becomes 0 here.
            iList = lstTasks.Items.Count;
        }

        /// <summary>
        /// Print state. OnBeginPrint rebuilds lines and appends them to stringToPrint, and
        /// OnPrintPage consumes stringToPrint one page at a time.
        /// </summary>
        int linesPrinted = 0;
        List<string> lines;
        string stringToPrint = "";

        /// <summary>
        /// Loads an existing task file. Lines are sorted into header values and list items by
        /// prefix, and blank lines are skipped. Any exception ends the read and closes the reader.
        /// Items added before the failure stay in the list, but iList keeps its initial -1, so
        /// closing the form will then always ask about saving.
        /// </summary>
        public frmTaskEditor(string file, string name) {
            InitializeComponent();
            txt_TaskName.Text = name;
            TaskFileName = file;
            StreamReader objFile = null;

            try
            {
                objFile = new StreamReader(file);
                String line = "";
                int iCount = 0;

                // Peek returns -1 at end of stream, so the loop reads one line per pass until the
                // file is exhausted. iCount tracks the line number for the legacy description rule
                // below.
                while (objFile.Peek() > -1) {
                    iCount++;
                    line = objFile.ReadLine();
                    if (line.StartsWith("#DESCRIPTION#"))
                    {
                        txt_Description.Text = line.Substring("#DESCRIPTION#".Length);
                    }
                    else if (line.StartsWith("#OVERRIDE#"))
                    {
                        // #OVERRIDE# can appear on any line; it only ticks the box and is never
                        // added to the list.
                        ck_override.Checked = true;
                    }
                    else if (iCount == 1 && line.StartsWith("#"))
                    {
                        txt_Description.Text = line.Substring("#".Length);
                    }
                    else if (line.Trim().Length > 0)
                    {
                        // Fields are tab-separated; field 0 is the action kind, compared without
                        // regard to case.
                        String[] myArr = line.Split(("\t").ToCharArray());
                        if (myArr[0].ToLower() == "task_list")
                        {
                            // TASK_LIST lines are rebased onto the task data folder. For example,
                            // "TASK_LIST\tGroup\tC:\old\g.txt\t" and "TASK_LIST\tGroup\tg.txt\t"
                            // both end up with TaskDataPath(false) + "g.txt" in field 2. A
                            // TASK_LIST line with fewer than three fields throws here and stops
                            // the load.
                            if (Path.IsPathRooted(myArr[2]))
                                myArr[2] = Path.GetFileName(myArr[2]);
                            myArr[2] = cglobal.mglobal.TaskDataPath(false) + myArr[2];
                            line = string.Join("\t", myArr);
                        }

                        lstTasks.Items.Add(line);
                    }
                }

                objFile.Close();
                // Records the loaded count so that closing without changes asks nothing.
                iList = lstTasks.Items.Count;
            } catch {
                if (objFile != null)
                    objFile.Close();
            } 
        }

        private string TaskFileName {
            get { return pfilename;}
            set { pfilename = value;}
        }

        private void cmdClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void addReplaceAllTaskToolStripMenuItem_Click(object sender, EventArgs e)
        {
            BuildTask("replace","");
        }

        /// <summary>
        /// Opens the editor for one action kind and stores the line it returns. stype picks the
        /// branch. args is empty for a new action; when editing, it is the full existing
        /// tab-separated line, whose fields prefill the form. Every branch uses the same placement
        /// rule: with args and a selection, the selected line is replaced; with a selection only,
        /// the new line goes right after it; with no selection, it is appended. Parsing errors in
        /// args, such as a non-numeric field passed to Convert.ToInt32, propagate out to the
        /// caller.
        /// </summary>
        private void BuildTask(string stype, string args)
        {
            String newArgs = "";
            
            // Comments need no child form: the text comes from an input box, prefilled with the
            // existing line when editing.
            if (stype.ToLower() == "comment") {
                if (args != "")
                    newArgs = args;

                InputBox.ShowInputBox("Enter User Comment", "User Comment", out newArgs, newArgs);
                if (newArgs.Trim().Length > 0)
                {
                    if (args != "" && lstTasks.SelectedIndex > -1)
                        lstTasks.Items[lstTasks.SelectedIndex] = "#" + newArgs.TrimStart(("#").ToCharArray());
                    else if (lstTasks.SelectedIndex > -1)
                        lstTasks.Items.Insert(lstTasks.SelectedIndex+1, "#" + newArgs.TrimStart(("#").ToCharArray()));                                            
                    else
                        lstTasks.Items.Add("#" + newArgs.TrimStart(("#").ToCharArray()));
                }
            }
            else if (stype.ToLower() == "replace") {
                // Replace-all actions are built in the find/replace form switched into task mode:
                // bTask is set, both the direct Replace button and Find navigation are disabled,
                // the replace panel is shown, and the pink task-mode color is applied, as with
                // most dialogs opened in this method.
                FindReplace objFindRep = new FindReplace(this);
                objFindRep.bTask = true;
                objFindRep.cmd_R_Replace.Enabled = false;
                objFindRep.cmdReplaceNav_Click(this, new EventArgs());
                objFindRep.PReplace.BackColor = System.Drawing.Color.MistyRose;
                objFindRep.BackColor = System.Drawing.Color.MistyRose;
                objFindRep.cmdNav_Find.Enabled = false;
                objFindRep.Text = "Task Automation: Replace All";

                if (args != "")
                {
                    // Saved replace line layout: field 1 find text, field 2 replacement, field 3
                    // an integer option value, fields 4 and 5 an optional data field and start
                    // position, field 6 an optional flag.
                    String[] myArr = args.Split(("\t").ToCharArray());
                    string sSource = myArr[1];
                    string sTarget = myArr[2];
                    
                    string dataField = string.Empty;
                    int posStart = -1;
                    bool bReplaceAllOccurences = false;

                    // Fields 4 and 5 are read inside one try. With a five-field line, dataField
                    // gets field 4, the read of field 5 throws, and posStart keeps -1.
                    if (myArr.Length > 4)
                    {
                        try
                        {
                            dataField = myArr[4];
                            posStart = Convert.ToInt32(myArr[5]);
                        }
                        catch { }
                    }

                    if (myArr.Length > 6)
                    {
                        try { 
                            // A value that Convert.ToBoolean cannot parse leaves the flag false
                            // instead of stopping the edit.
                            bReplaceAllOccurences = Convert.ToBoolean(myArr[6]);
                        } catch { }
                    }

                    // Field 3 is converted outside any try. A non-numeric value throws out of
                    // BuildTask, and btn_edit_Click reports it through RaiseError.
                    objFindRep.PopulateReplaceTask(sSource, sTarget, Convert.ToInt32(myArr[3]), dataField, posStart, bReplaceAllOccurences, false);
                }

                // Modal: execution resumes only after the dialog closes, and SetTask is read at
                // that point.
                objFindRep.ShowDialog();
                if (SetTask != "") {
                    if (args != "" && lstTasks.SelectedIndex > -1)
                        lstTasks.Items[lstTasks.SelectedIndex] = SetTask;
                    else if (lstTasks.SelectedIndex > -1)
                        lstTasks.Items.Insert(lstTasks.SelectedIndex + 1, SetTask);
                    else
                        lstTasks.Items.Add(SetTask);

                    SetTask = "";
                }
            }
            else if (stype.ToLower() == "editfield") {
                // Field edit actions use the batch edit form with only its field edit panel
                // reachable; DisableLinks blocks the other panels.
                frmBatchEdit objEdit = new frmBatchEdit(this);
                objEdit.bTask = true;
                objEdit.SetPanelVisible(objEdit.PFieldEdit);
                DisableLinks(objEdit, objEdit.PFieldEdit);
                if (args != "") {
                    String[] myArr = args.Split(("\t").ToCharArray());
                    string sSource = myArr[1];
                    string sTarget = myArr[2];

                    if (stype.ToLower() == "editfield") {
                        // A line with more than five fields carries an extra value in field 5 and
                        // uses the longer PopulateEditField overload. Otherwise only field 4 is
                        // passed, after source, target and the integer in field 3.
                        if (myArr.Length > 5)
                        {
                            objEdit.PopulateEditField(sSource, sTarget, myArr[4], myArr[5], Convert.ToInt32(myArr[3]), false);
                        }
                        else
                        {
                            objEdit.PopulateEditField(sSource, sTarget, myArr[4], Convert.ToInt32(myArr[3]), false);
                        }
                    }                    
                }

                objEdit.ShowDialog();
                if (SetTask != "") {
                    if (args != "" && lstTasks.SelectedIndex > -1)
                        lstTasks.Items[lstTasks.SelectedIndex] = SetTask;
                    else if (lstTasks.SelectedIndex > -1)
                        lstTasks.Items.Insert(lstTasks.SelectedIndex + 1, SetTask);
                    else
                        lstTasks.Items.Add(SetTask);
                    SetTask = "";
                }
            }
            else if (stype.ToLower() == "delete" || stype.ToLower() == "add") {
                // Add and delete actions share the PAddDelete panel. args's kind decides which
                // overload prefills it.
                frmBatchEdit objEdit = new frmBatchEdit(this);
                objEdit.bTask = true;
                objEdit.SetPanelVisible(objEdit.PAddDelete);
                DisableLinks(objEdit, objEdit.PAddDelete);
                if (args != "") {
                    String[] myArr = args.Split(("\t").ToCharArray());
                    string SField = myArr[1];
                    string EField = myArr[2];

                    if (stype.ToLower() == "add") {
                        // An add line with a fifth field passes it through; a four-field add line
                        // omits it.
                        if (myArr.Length > 4)
                        {
                            objEdit.PopulateAddDelete(SField, EField, Convert.ToInt32(myArr[3]), myArr[4], "add", false);
                        }
                        else
                        {
                            objEdit.PopulateAddDelete(SField, EField, Convert.ToInt32(myArr[3]), "add", false);
                        }
                    }
                    else
                    {
                        // Delete lines grew extra trailing fields over time, and the length picks
                        // the overload. For example, 5 fields pass fields 4; 6 pass 4–5; 7 pass
                        // 4–6; 8 also pass field 7 after the "delete" marker; 9 or more also pass
                        // field 8. A delete line with fewer than five fields throws on field 4.
                        if (myArr.Length < 6)
                        {
                            objEdit.PopulateAddDelete(SField, EField, Convert.ToInt32(myArr[3]), myArr[4], "delete", false);                            
                        }
                        else if (myArr.Length < 7)
                        {
                            objEdit.PopulateAddDelete(SField, EField, Convert.ToInt32(myArr[3]), myArr[4], myArr[5], "delete", false);
                        }
                        else if (myArr.Length < 8)
                        {
                            objEdit.PopulateAddDelete(SField, EField, Convert.ToInt32(myArr[3]), myArr[4], myArr[5], myArr[6], "delete", false);
                        }
                        else if (myArr.Length < 9)
                        {
                            objEdit.PopulateAddDelete(SField, EField, Convert.ToInt32(myArr[3]), myArr[4], myArr[5], myArr[6], "delete", myArr[7], false);
                        }
                        else {
                            objEdit.PopulateAddDelete(SField, EField, Convert.ToInt32(myArr[3]), myArr[4], myArr[5], myArr[6], "delete", myArr[7], myArr[8], false);
                        }
                    }
                }

                objEdit.ShowDialog();
                if (SetTask != "") {
                    if (args != "" && lstTasks.SelectedIndex > -1)
                        lstTasks.Items[lstTasks.SelectedIndex] = SetTask;
                    else if (lstTasks.SelectedIndex > -1)
                        lstTasks.Items.Insert(lstTasks.SelectedIndex + 1, SetTask);
                    else
                        lstTasks.Items.Add(SetTask);
                    SetTask = "";
                }
            }
            else if ((stype.ToLower() == "subfield_remove") || (stype.ToLower() == "subfield_edit")) {
                // Subfield edit and subfield remove share the PSubfield panel, with the batch
                // form's messages suppressed while it is used as a task builder.
                frmBatchEdit objEdit = new frmBatchEdit(this);
                objEdit.bTask = true;
                objEdit.SetPanelVisible(objEdit.PSubfield);
                DisableLinks(objEdit, objEdit.PSubfield);
                objEdit.SuppressMessages = true;

                if (args != "") {
                    // Line layout: field 1 source subfield, field 2 target, field 3 field tag. For
                    // subfield_edit, field 4 is the new data and field 5 is a "start|end" pair;
                    // for subfield_remove, field 4 is the pair itself and there is no data.
                    String[] myArr = args.Split(("\t").ToCharArray());
                    string sSubfield = myArr[1];
                    string eSubfield = myArr[2];
                    string Field = myArr[3];
                    string sData = myArr[4];
                    String[] position;
                    if (stype.ToLower() == "subfield_remove")
                    {
                        sData = "";
                        position = myArr[4].Split(("|").ToCharArray());
                    }
                    else
                    {
                        position = myArr[5].Split(("|").ToCharArray());
                    }

                    // An empty half of the pair means 0. For example, "|5" becomes start 0, end 5,
                    // and "3|" becomes start 3, end 0.
                    if (position[0] == "")
                        position[0] = "0";
                    if (position.Length > 1 && position[1] == "")
                        position[1] = "0";
                    if (stype.ToLower() == "subfield_edit")
                        objEdit.PopulateSubfieldReplace(sSubfield, eSubfield, Field, sData, Convert.ToInt32(position[0]), Convert.ToInt32(position[1]), false);
                    else
                    {
                        //sSubfield = $214   Source
                        //eSubfield = $2   Target (either subfield $ or data)
                        //Field = 520   Field

                        sSubfield = myArr[1];
                        eSubfield = myArr[2];
                        Field = myArr[3];
                        // The remove path splits field 4 again. A single value such as "3" gives
                        // start 3, and the missing end defaults to 0 through the length check
                        // below.
                        String[] positions = myArr[4].Split(("|").ToCharArray());

                        if (positions.Length >= 2)
                        {
                            if (positions[0] == "")
                                positions[0] = "0";
                            if (positions[1] == "")
                                positions[1] = "0";
                        }

                        objEdit.PopulateSubfieldRemove(sSubfield, eSubfield, Field, Convert.ToInt32(positions[0]), positions.Length > 1 ? Convert.ToInt32(positions[1]) : 0, false);
                    }
                }

                objEdit.ShowDialog();
                if (SetTask != "") {
                    if (args != "" && lstTasks.SelectedIndex > -1)
                        lstTasks.Items[lstTasks.SelectedIndex] = SetTask;
                    else if (lstTasks.SelectedIndex > -1)
                        lstTasks.Items.Insert(lstTasks.SelectedIndex + 1, SetTask);
                    else
                        lstTasks.Items.Add(SetTask);
                    SetTask = "";
                }
            }
            else if (stype.ToLower() == "indicator") {
                // Indicator lines interleave their values: field 1 first indicator, field 2 source
                // field, field 3 second indicator, field 4 target field. They are regrouped here
                // into PopulateIndicator's argument order.
                frmBatchEdit objEdit = new frmBatchEdit(this);
                objEdit.bTask = true;
                objEdit.SetPanelVisible(objEdit.PIndicator);
                DisableLinks(objEdit, objEdit.PIndicator);
                if (args != "") {
                    String[] myArr = args.Split(("\t").ToCharArray());
                    string ind1 = myArr[1];
                    string ind2 = myArr[3];
                    string sField = myArr[2];
                    string eField = myArr[4];
                    objEdit.PopulateIndicator(ind1, sField, ind2, eField, false);
                }

                objEdit.ShowDialog();
                if (SetTask != "") {
                    if (args != "" && lstTasks.SelectedIndex > -1)
                        lstTasks.Items[lstTasks.SelectedIndex] = SetTask;
                    else if (lstTasks.SelectedIndex > -1)
                        lstTasks.Items.Insert(lstTasks.SelectedIndex + 1, SetTask);
                    else
                        lstTasks.Items.Add(SetTask);
                    SetTask = "";
                }
            }
            else if (stype.ToLower() == "swap") {
                // Swap actions use the P_I_Swap panel with messages suppressed. Fields 1–9 are
                // required; field 9 is read unconditionally, so a shorter line throws.
                frmBatchEdit objEdit = new frmBatchEdit(this);
                objEdit.bTask = true;
                objEdit.SetPanelVisible(objEdit.P_I_Swap);
                DisableLinks(objEdit, objEdit.P_I_Swap);
                objEdit.SuppressMessages = true;
                if (args != "") {
                    String[] myArr = args.Split(("\t").ToCharArray());
                    string ind1_s = myArr[1];
                    string ind2_s = myArr[2];
                    string ind1_e = myArr[3];
                    string ind2_e = myArr[4];
                    string sourceField = myArr[5];
                    string targetField = myArr[6];
                    string editSubfield = myArr[7];
                    int editFieldBegin = Convert.ToInt32(myArr[8]);
                    int editFieldEnd = Convert.ToInt32(myArr[9]);
                    int useMARCTag = 1;
                    int sourceComboPosition = 0;
                    int targetComboPosition = 0;
                    string sourceCopyToField = "";
                    int conditionalComboPosition = 0;

                    // Fields 10–14 are optional, each read only when the line is long enough. For
                    // example, a 12-field line sets useMARCTag from field 10 and sourceCopyToField
                    // from field 11, while both combo positions and the conditional position stay
                    // 0.
                    if (myArr.Length >= 11) {
                        useMARCTag = Convert.ToInt32(myArr[10]);
                    }
                    if (myArr.Length >= 12)
                    {
                        sourceCopyToField = myArr[11];
                    }
                    if (myArr.Length >= 13)
                    {
                        sourceComboPosition = Convert.ToInt32(myArr[12]);
                    }

                    if (myArr.Length >= 14)
                    {
                        targetComboPosition = Convert.ToInt32(myArr[13]);
                    }
                    if (myArr.Length >= 15)
                    {
                        conditionalComboPosition = Convert.ToInt32(myArr[14]);
                    }

                    objEdit.PopulateSwapField(ind1_s, ind2_s, ind1_e, ind2_e, sourceField, targetField, editSubfield, sourceCopyToField, 
                        editFieldBegin, editFieldEnd, useMARCTag, sourceComboPosition, targetComboPosition, false, conditionalComboPosition);
                }

                objEdit.ShowDialog();
                if (SetTask != "") {
                    if (args != "" && lstTasks.SelectedIndex > -1)
                        lstTasks.Items[lstTasks.SelectedIndex] = SetTask;
                    else if (lstTasks.SelectedIndex > -1)
                        lstTasks.Items.Insert(lstTasks.SelectedIndex + 1, SetTask);
                    else
                        lstTasks.Items.Add(SetTask);
                    SetTask = "";
                }
            }
            else if (stype.ToLower() == "copy") {
                // Copy actions: field 1 source field, field 2 target field, field 3 a flag passed
                // through as text; fields 4–7 are optional.
                frmBatchEdit objEdit = new frmBatchEdit(this);
                objEdit.bTask = true;
                objEdit.SetPanelVisible(objEdit.pCopy);
                DisableLinks(objEdit, objEdit.pCopy);
                if (args != "") {
                    String[] myArr = args.Split(("\t").ToCharArray());
                    string sField = myArr[1];
                    string eField = myArr[2];
                    string MARCFlag = myArr[3];
                    string deleteFlag = "";                    
                    string eSubfield = "";
                    string eText = "false";
                    string iText = "false";

                    //Optional Params
                    if (myArr.Length >= 5)
                    {
                        if (myArr[4] != null)
                        {
                            deleteFlag = myArr[4];
                        }
                    }

                    if (myArr.Length >= 6)
                    {
                        if (myArr[5] != null)
                        {
                            eSubfield = myArr[5];
                        }
                    }

                    if (myArr.Length >= 7)
                    {
                        if (myArr[6] != null)
                        {
                            eText = myArr[6];
                        }
                    }

                    if (myArr.Length >= 8)
                    {
                        if (!String.IsNullOrEmpty(myArr[7]))
                        {
                            iText = myArr[7];
                        }
                    }

                    objEdit.PopulateCopy(sField, eField, MARCFlag, deleteFlag, eSubfield, eText, iText, false);
                }

                objEdit.ShowDialog();
                if (SetTask != "") {
                    if (args != "" && lstTasks.SelectedIndex > -1)
                        lstTasks.Items[lstTasks.SelectedIndex] = SetTask;
                    else if (lstTasks.SelectedIndex > -1)
                        lstTasks.Items.Insert(lstTasks.SelectedIndex + 1, SetTask);
                    else
                        lstTasks.Items.Add(SetTask);
                    SetTask = "";
                }
            }
            else if (stype.ToLower() == "linkeddata") {
                // Linked data actions are built in frmBuildLinks, which gets this editor as
                // pTEdit.
                frmBuildLinks objLink = new frmBuildLinks();
                objLink.BackColor = System.Drawing.Color.MistyRose;
                objLink.pTEdit = this;
                objLink.bTask = true;
                // Defaults for options 4–7 only reach the form when an existing line shorter than
                // eight fields is edited. A new action never calls PopulateLinkedData, so the form
                // starts from its own state.
                String option1 = "0", option2 = "0", option3 = "0", option4 = "0";
                String option5 = "001";
                String option6 = "0";
                String option7 = cglobal.mglobal.ConfigDataPath() + "linked_data_profile.xml";
                if (args != "") {
                    // Fields 1–3 are required; fields 4–7 are optional. All seven values are
                    // passed as option1..option7 in one Hashtable.
                    String[] arr = args.Split(("\t").ToCharArray());
                    option1 = arr[1];
                    option2 = arr[2];
                    option3 = arr[3];
                    if (arr.Length > 4)
                        option4 = arr[4];
                    if (arr.Length > 5)
                        option5 = arr[5];
                    if (arr.Length > 6)
                        option6 = arr[6];
                    if (arr.Length > 7)
                        option7 = arr[7];

                    Hashtable objHash = new Hashtable();
                    objHash["option1"] = option1;
                    objHash["option2"] = option2;
                    objHash["option3"] = option3;
                    objHash["option4"] = option4;
                    objHash["option5"] = option5;
                    objHash["option6"] = option6;
                    objHash["option7"] = option7;
                    objLink.PopulateLinkedData(objHash, false);
                }

                objLink.ShowDialog();
                if (SetTask != "")
                {
                    if (args != "" && lstTasks.SelectedIndex > -1)
                        lstTasks.Items[lstTasks.SelectedIndex] = SetTask;
                    else if (lstTasks.SelectedIndex > -1)
                        lstTasks.Items.Insert(lstTasks.SelectedIndex + 1, SetTask);
                    else
                        lstTasks.Items.Add(SetTask);
                    SetTask = "";
                }

            }
            else if (stype.ToLower() == "buildnewfield") {            
                // Build-new-field actions are built in frmProxy. The hashtable keys are what
                // PopulateBuildNewField reads; "AlwayAdd" is spelled as the form expects it.
                frmProxy objProxy = new frmProxy();
                objProxy.BackColor = System.Drawing.Color.MistyRose;
                objProxy.pTEdit = this;
                objProxy.bTask = true;

                Hashtable objHash = new Hashtable();
                objHash["pattern"] = "0";
                objHash["isEscaped"] = "0";
                objHash["ReplaceIfFound"] = "0";
                objHash["ifNotPresent"] = "0";
                objHash["AlwayAdd"] = "0";

                if (args != "")
                {
                    String[] val = args.Split(("\t").ToCharArray());
                    objHash["pattern"] = val[1];
                    objHash["isEscaped"] = val[2];
                    objHash["ReplaceIfFound"] = val[3];

                    // Fields 4 and 5 are read in one try. A five-field line sets ifNotPresent, the
                    // read of field 5 throws, and AlwayAdd keeps "0".
                    if (val.Length > 4)
                    {
                        try
                        {
                            objHash["ifNotPresent"] = val[4];
                            objHash["AlwayAdd"] = val[5];
                        } catch { }
                    }
                    // Prefilling happens only when editing; a new action opens the form with its
                    // own defaults.
                    objProxy.PopulateBuildNewField(objHash, false);
                }
                objProxy.ShowDialog();
                if (SetTask != "")
                {
                    if (args != "" && lstTasks.SelectedIndex > -1)
                        lstTasks.Items[lstTasks.SelectedIndex] = SetTask;
                    else if (lstTasks.SelectedIndex > -1)
                        lstTasks.Items.Insert(lstTasks.SelectedIndex + 1, SetTask);
                    else
                        lstTasks.Items.Add(SetTask);
                    SetTask = "";
                }
            }
            else if (stype.ToLower() == "lowercase" || stype.ToLower() == "uppercase" || stype.ToLower() == "initialcase" ||
                stype.ToLower() == "titlecase" || stype.ToLower() == "initialcharactercase")
            {
                // Case conversions have no dialog of their own: a meEditor is created in task mode
                // with no data, and the matching menu handler is called directly. The resulting
                // line is read from SetTask after the call returns.
                meEditor objE = new meEditor(null);
                objE.pTEditor = this;
                objE.bTask = true;
                String[] myArr = args.Split(("\t").ToCharArray());
                // The switch matches stype exactly, without ToLower. The menu handlers here always
                // pass lowercase kinds. An edited line whose field 0 is in another case still
                // reaches this branch, because btn_edit_Click lowercases field 0 before calling
                // BuildTask.
                switch (stype)
                {
                    case "lowercase":
                        objE.lowerCaseToolStripMenuItem_Click(this, new System.EventArgs());
                        break;
                    case "uppercase":
                        objE.upperCaseToolStripMenuItem_Click(this, new System.EventArgs());
                        break;
                    case "initialcase":
                        objE.initialCaseToolStripMenuItem_Click(this, new System.EventArgs());
                        break;
                    case "titlecase":
                        objE.sentenceCaseToolStripMenuItem_Click(this, new System.EventArgs());
                        break;
                    case "initialcharactercase":
                        objE.capitalizeInitialCharacterToolStripMenuItem_Click(this, new System.EventArgs());
                        break;
                }
                
                if (this.SetTask != "")
                {
                    if (args != "" && lstTasks.SelectedIndex > -1)
                        lstTasks.Items[lstTasks.SelectedIndex] = SetTask;
                    else if (lstTasks.SelectedIndex > -1)
                        lstTasks.Items.Insert(lstTasks.SelectedIndex + 1, SetTask);
                    else
                        lstTasks.Items.Add(SetTask);
                    objE.Dispose();
                    SetTask = "";
                }
            }
            else if (stype.ToLower() == "converttodecimal")
            {
                // Conversion to decimal degrees follows the same pattern as the case conversions:
                // a task-mode meEditor handler fills SetTask.
                meEditor objE = new meEditor(null);
                objE.pTEditor = this;
                objE.bTask = true;
                String[] myArr = args.Split(("\t").ToCharArray());
                objE.convertToDecimalDegreesToolStripMenuItem_Click(this, new System.EventArgs());
                if (this.SetTask != "")
                {
                    if (args != "" && lstTasks.SelectedIndex > -1)
                        lstTasks.Items[lstTasks.SelectedIndex] = SetTask;
                    else if (lstTasks.SelectedIndex > -1)
                        lstTasks.Items.Insert(lstTasks.SelectedIndex + 1, SetTask);
                    else
                        lstTasks.Items.Add(SetTask);
                    SetTask = "";
                    objE.Dispose();
                }
            }
            else if (stype == "removeisbd")
            { 
                // Removing ISBD punctuation needs no options, so the line is fixed: the REMOVEISBD
                // kind plus the rules file name, separated by a tab.
                SetTask = "REMOVEISBD" + "\t" + "remove_isbd_punc.txt";
                if (SetTask != "" )
                {
                    if (args != "" && lstTasks.SelectedIndex > -1)
                        lstTasks.Items[lstTasks.SelectedIndex] = SetTask;
                    else if (lstTasks.SelectedIndex > -1)
                        lstTasks.Items.Insert(lstTasks.SelectedIndex + 1, SetTask);
                    else
                        lstTasks.Items.Add(SetTask);
                    SetTask = "";
                }
            }
            else if (stype == "limitfields")
            {
                // Limit-number-of-fields actions are produced by a meEditor menu handler in task
                // mode, which leaves its line in SetTask.
                meEditor objE = new meEditor(null);
                objE.pTEditor = this;
                objE.bTask = true;
                String[] myArr = args.Split(("\t").ToCharArray());
                objE.toolStripMenuItem33_Click(this, new System.EventArgs());
                if (this.SetTask != "")
                {
                    if (args != "" && lstTasks.SelectedIndex > -1)
                        lstTasks.Items[lstTasks.SelectedIndex] = SetTask;
                    else if (lstTasks.SelectedIndex > -1)
                        lstTasks.Items.Insert(lstTasks.SelectedIndex + 1, SetTask);
                    else
                        lstTasks.Items.Add(SetTask);
                    SetTask = "";
                    objE.Dispose();
                }
            }
            else if (stype == "cleansmartcharacters")
            {
                // Smart-character cleanup follows the same meEditor task-mode pattern as the other
                // field-edit shortcuts.
                meEditor objE = new meEditor(null);
                objE.pTEditor = this;
                objE.bTask = true;
                String[] myArr = args.Split(("\t").ToCharArray());
                objE.mnuEditShortcutFieldEditCleanSmartChars_Click(this, new System.EventArgs());
                if (this.SetTask != "")
                {
                    if (args != "" && lstTasks.SelectedIndex > -1)
                        lstTasks.Items[lstTasks.SelectedIndex] = SetTask;
                    else if (lstTasks.SelectedIndex > -1)
                        lstTasks.Items.Insert(lstTasks.SelectedIndex + 1, SetTask);
                    else
                        lstTasks.Items.Add(SetTask);
                    SetTask = "";
                    objE.Dispose();
                }
            }
            else if (stype == "set005")
            {
                // Setting 005 to the current date uses the same meEditor task-mode pattern; the
                // handler decides what line, if any, to hand back.
                meEditor objE = new meEditor(null);
                objE.pTEditor = this;
                objE.bTask = true;
                String[] myArr = args.Split(("\t").ToCharArray());
                objE.set005ToCurrentTimeToolStripMenuItem_Click(this, new System.EventArgs());
                if (this.SetTask != "")
                {
                    if (args != "" && lstTasks.SelectedIndex > -1)
                        lstTasks.Items[lstTasks.SelectedIndex] = SetTask;
                    else if (lstTasks.SelectedIndex > -1)
                        lstTasks.Items.Insert(lstTasks.SelectedIndex + 1, SetTask);
                    else
                        lstTasks.Items.Add(SetTask);
                    SetTask = "";
                    objE.Dispose();
                }
            }
            else if (stype.ToLower() == "rdahelper")
            {
                // RDA helper actions are built in frmRDA. When editing, only field 1 of the line
                // is passed back to prefill it.
                frmRDA objRDA = new frmRDA();
                objRDA.BackColor = System.Drawing.Color.MistyRose;
                objRDA.pTEdit = this;
                objRDA.bTask = true;
                if (args != "") {
                    String[] arr = args.Split(("\t").ToCharArray());
                    
                    objRDA.PopulateRDAHelper(arr[1], false);
                }

                objRDA.ShowDialog();
                if (this.SetTask != "")
                {
                    if (args != "" && lstTasks.SelectedIndex > -1)
                        lstTasks.Items[lstTasks.SelectedIndex] = SetTask;
                    else if (lstTasks.SelectedIndex > -1)
                        lstTasks.Items.Insert(lstTasks.SelectedIndex + 1, SetTask);
                    else
                        lstTasks.Items.Add(SetTask);
                    SetTask = "";
                }

            }
            else if (stype.ToLower() == "replacehtmlentities")
            {
                // Replacing HTML entities has no parameters here; the meEditor handler produces
                // the line.
                meEditor objE = new meEditor(null);
                objE.pTEditor = this;
                objE.bTask = true;
                objE.replaceHTMLEntitiesToolStripMenuItem_Click(this, new System.EventArgs());
                if (this.SetTask != "")
                {
                    if (args != "" && lstTasks.SelectedIndex > -1)
                        lstTasks.Items[lstTasks.SelectedIndex] = SetTask;
                    else if (lstTasks.SelectedIndex > -1)
                        lstTasks.Items.Insert(lstTasks.SelectedIndex + 1, SetTask);
                    else
                        lstTasks.Items.Add(SetTask);
                    SetTask = "";
                    objE.Dispose();
                }
            }
            else if (stype.ToLower() == "sortby")
            {
                // Here args is a sort key from the menu, not a saved line. Only "0xx" and "all"
                // reach a meEditor handler. The author, call number, control number and title keys
                // fall to default, so SetTask stays empty and nothing is added; their parent menu
                // is hidden in the designer. When an existing sort line is edited, the whole line
                // is the key and also matches no case.
                meEditor objE = new meEditor(null);
                objE.pTEditor = this;
                objE.bTask = true;
                switch (args.ToLower())
                {
                    case "0xx":
                        objE.menuItem18_Click(this, new System.EventArgs());
                        break;
                    case "all":
                        objE.mnuToolsSort_Click(this, new System.EventArgs());
                        break;
                    default:
                        break;
                }
                if (this.SetTask != "")
                {
                    // args is never empty for sortby. A menu key holds no tab, so only a full
                    // edited line replaces the selection.
                    if (args.Contains("\t") && lstTasks.SelectedIndex > -1)
                        lstTasks.Items[lstTasks.SelectedIndex] = SetTask;
                    else if (lstTasks.SelectedIndex > -1)
                        lstTasks.Items.Insert(lstTasks.SelectedIndex + 1, SetTask);
                    else
                        lstTasks.Items.Add(SetTask);
                    SetTask = "";
                    objE.Dispose();
                }
            }
            else if (stype.ToLower() == "removeblanklines")
            {
                // Blank-line removal uses the meEditor task-mode pattern with no parameters.
                meEditor objE = new meEditor(null);
                objE.pTEditor = this;
                objE.bTask = true;
                objE.removeBlankLinesToolStripMenuItem_Click(this, new System.EventArgs());
                if (this.SetTask != "")
                {
                    if (args != "" && lstTasks.SelectedIndex > -1)
                        lstTasks.Items[lstTasks.SelectedIndex] = SetTask;
                    else if (lstTasks.SelectedIndex > -1)
                        lstTasks.Items.Insert(lstTasks.SelectedIndex + 1, SetTask);
                    else
                        lstTasks.Items.Add(SetTask);
                    SetTask = "";
                    objE.Dispose();
                }

            }
            else if (stype.ToLower() == "lccutter" || stype.ToLower() == "sanborncutter")
            {
                // Both cutter menu entries open the same frmGenerateCutters form, and stype is not
                // passed to it. Only an edited line's CTYPE value in field 3 tells the form which
                // kind it is.
                frmGenerateCutters objCutter = new frmGenerateCutters();
                objCutter.BackColor = System.Drawing.Color.MistyRose;
                objCutter.pTEdit = this;
                objCutter.bTask = true;

                Hashtable objHash = new Hashtable();
                objHash["FIELD"] = "0";
                objHash["INSTRING"] = "0";
                objHash["RDTITLE"] = "0";
                objHash["CALLFIELD"] = "0";
                objHash["CTYPE"] = "0";

                if (args != "")
                {
                    // Layout: field 1 call number field, field 2 the RDTITLE value, field 3 the
                    // cutter type; fields 4 and 5 are optional. A five-field line sets FIELD, then
                    // the read of field 5 throws and INSTRING stays "0".
                    String[] val = args.Split(("\t").ToCharArray());
                    objHash["CALLFIELD"] = val[1];
                    objHash["RDTITLE"] = val[2];
                    objHash["CTYPE"] = val[3];

                    if (val.Length > 4)
                    {
                        try
                        {
                            objHash["FIELD"] = val[4];
                            objHash["INSTRING"] = val[5];
                        } catch { }
                    }
                    objCutter.PopulateCutters(objHash, false);
                }
                objCutter.ShowDialog();
                if (SetTask != "")
                {
                    if (args != "" && lstTasks.SelectedIndex > -1)
                        lstTasks.Items[lstTasks.SelectedIndex] = SetTask;
                    else if (lstTasks.SelectedIndex > -1)
                        lstTasks.Items.Insert(lstTasks.SelectedIndex + 1, SetTask);
                    else
                        lstTasks.Items.Add(SetTask);
                    SetTask = "";
                }

            }
            else if (stype.ToLower() == "task")
            {
                // Nested task lists are picked from the index in frmListTasks, which receives this
                // editor as pEditor. The choice comes back through SetTask once LoadMacros' modal
                // dialog closes.
                LoadMacros();
                if (SetTask != "")
                {
                    if (args != "" && lstTasks.SelectedIndex > -1)
                        lstTasks.Items[lstTasks.SelectedIndex] = SetTask;
                    else if (lstTasks.SelectedIndex > -1)
                        lstTasks.Items.Insert(lstTasks.SelectedIndex + 1, SetTask);
                    else
                        lstTasks.Items.Add(SetTask);

                    SetTask = "";
                }

            }
        }
  
        /// <summary>
        /// Keeps the batch edit form on one kind of action by disabling the link of every panel
        /// except myPanel, then marks myPanel and the form with the task-mode color. For example,
        /// passing pCopy leaves only lnkCopy enabled.
        /// </summary>
        private void DisableLinks(frmBatchEdit objE, System.Windows.Forms.Panel myPanel)
        {
            if (myPanel != objE.PAddDelete)
                objE.lnkAddDelete.Enabled = false;
            if (myPanel != objE.PFieldEdit)
                objE.lnk_Edit_Fields.Enabled = false;
            if (myPanel != objE.pCopy)
                objE.lnkCopy.Enabled = false;
            if (myPanel != objE.PIndicator)
                objE.lnkIndicators.Enabled = false;
            if (myPanel != objE.PSubfield)
                objE.lnkSubfield.Enabled = false;
            if (myPanel != objE.P_I_Swap)
                objE.lnkSwapFields.Enabled = false;

            myPanel.BackColor = System.Drawing.Color.MistyRose;
            objE.BackColor = System.Drawing.Color.MistyRose;
        }

        private void cmdSave_Click(object sender, EventArgs e)
        {
            // Saving writes the file and, on success, closes the form.
            SaveMacros();
        }

        /// <summary>
        /// Fills a picker with the entries of the shared _tasks.txt index, read as UTF-8. Each
        /// non-blank line is name, tab, file, and becomes a row with the file as a sub-item. A
        /// missing index gives an empty picker. A line without a tab throws on field 1, which ends
        /// the read but still shows the rows read so far.
        /// </summary>
        private void LoadMacros()
        {
            StreamReader objFile = null;
            frmListTasks objFrm = new frmListTasks();
            objFrm.pEditor = this;
            
            try
            {
                if (File.Exists(cglobal.mglobal.TaskDataPath(false) + "_tasks.txt"))
                {
                    objFile = new StreamReader(cglobal.mglobal.TaskDataPath(false) + "_tasks.txt", Encoding.UTF8);
                    String line = "";
                    while (objFile.Peek() > -1)
                    {
                        line = objFile.ReadLine();
                        if (line.Trim().Length > 0)
                        {
                            String[] myArr = line.Split(("\t").ToCharArray());
                            ListViewItem objItem = new ListViewItem(myArr[0]);
                            objItem.SubItems.Add(myArr[1]);
                            objFrm.lstMacros.Items.Add(objItem);
                        }
                    }
                    objFile.Close();
                }
            }
            catch (Exception) {
                if (objFile != null)
                    objFile.Close();
            }
            if (objFile != null)
                objFile.Close();

            // The picker is shown even when the read failed, so the user can still cancel out.
            objFrm.ShowDialog();
        }

        /// <summary>
        /// Overwrites TaskFileName with the current list. The first line is always the
        /// #DESCRIPTION# header, then #OVERRIDE# when ticked, then each list item in order. This
        /// produces the layout the file constructor parses.
        /// </summary>
        private void SaveMacros()
        {
            StreamWriter objFile = null;
            objFile = new StreamWriter(TaskFileName, false);

            try
            {
                objFile.WriteLine("#DESCRIPTION#" + txt_Description.Text);
                if (ck_override.Checked)
                {
                    objFile.WriteLine("#OVERRIDE#");
                }
                for (int i = 0; i < lstTasks.Items.Count; i++) {
                    String val = lstTasks.Items[i].ToString();
                    String[] myArr = val.Split(("\t").ToCharArray());

                    // Reverses the constructor's rebasing: "TASK_LIST\tGroup\tC:\tasks\g.txt\t" is
                    // written as "TASK_LIST\tGroup\tg.txt\t". Relative values are written
                    // unchanged.
                    if (myArr[0].ToLower() == "task_list")
                    {
                        if (Path.IsPathRooted(myArr[2]))
                        {
                            myArr[2] = Path.GetFileName(myArr[2]);
                            val = string.Join("\t", myArr);
                        }
                    }
                    objFile.WriteLine(val);
                }
                objFile.Close();
                //Reset iList
                iList = lstTasks.Items.Count;
                // Close raises FormClosing, which saves window metrics. Because iList was updated
                // first, the unsaved-changes prompt is skipped. If a write fails, the catch closes
                // the file and the form stays open.
                this.Close();

            }
            catch
            {
                if (objFile != null)
                    objFile.Close();
            }
        }

        private void lnkTasks_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
        

        }

        /// <summary>
        /// Removes only the primary selected item, not every selected one.
        /// </summary>
        private void lnkDelete_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                if (lstTasks.SelectedIndex > -1)
                {
                    lstTasks.Items.RemoveAt(lstTasks.SelectedIndex);
                }
            }
            catch { }
        }

        private void cmd_up_Click(object sender, EventArgs e)
        {
            // Only the guard is here; TaskEditHelper.MoveListBoxItems moves the selected items.
            if (lstTasks.SelectedIndex > -1)
            {
                TaskEditHelper.MoveListBoxItems(lstTasks, TaskEditHelper.MoveDirection.Up);
            }
        }

        private void cmd_down_Click(object sender, EventArgs e)
        {
            if (lstTasks.SelectedIndex > -1)
            {
                TaskEditHelper.MoveListBoxItems(lstTasks, TaskEditHelper.MoveDirection.Down);
            }
        }

        private void addNewFieldTaskToolStripMenuItem_Click(object sender, EventArgs e)
        {
            BuildTask("add", "");
        }

        private void addDeleteFieldTaskToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Delegates to the Add New Field handler, so this entry also calls BuildTask with
            // "add" and no line.
            addNewFieldTaskToolStripMenuItem_Click(sender, new EventArgs());
        }

        private void addEditSubfieldTaskToolStripMenuItem_Click(object sender, EventArgs e)
        {
            BuildTask("subfield_edit", "");
        }

        private void addToolStripMenuItem_Click(object sender, EventArgs e)
        {
            BuildTask("indicator", "");
        }

        /// <summary>
        /// Restores the window from the "windowmetrics" setting, stored as "left,height,width,top"
        /// by FormClosing. The default "-1" means nothing is saved.
        /// </summary>
        private void frmTaskEditor_Load(object sender, EventArgs e)
        {
            cglobal.mglobal.SizeLabels(this);
            String f = "";

            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "taskeditor", "windowmetrics", "-1", ref f);
            if (f != "-1") {
                String[] arrPos = f.Split((",").ToCharArray());

                int iLeft = -1;
                int iHeight = -1;
                int iWidth = -1;
                int iTop = -1;

                try
                {
                    iLeft = Convert.ToInt32(arrPos[0]);
                    iHeight = Convert.ToInt32(arrPos[1]);
                    iWidth = Convert.ToInt32(arrPos[2]);
                    iTop = Convert.ToInt32(arrPos[3]);

                    // The saved geometry is applied only if it fits the primary screen's working
                    // area. For example, "100,400,500,50" on a 1920×1040 area passes: 400 < 1040,
                    // left 100 ≥ 0, 100 + 500 < 1920, top 50 ≥ 0. A value that fails to parse
                    // throws before any assignment, so the designer size stays.
                    if (Screen.PrimaryScreen.WorkingArea.Height > iHeight && iLeft > -1)
                    {
                        if (Screen.PrimaryScreen.WorkingArea.Width > (iWidth + iLeft) && iTop > -1)
                        {
                            this.Left = iLeft;
                            this.Height = iHeight;
                            this.Width = iWidth;
                            this.Top = iTop;
                        }
                    }



                } catch { }
            }
        }

        private void lnkEdit_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Edits the primary selected line. Field 0, lowercased and trimmed, picks the
            // BuildTask branch, and the whole line is passed as args.
            if (lstTasks.SelectedIndex > -1)
            {
                try
                {
                    String[] arr = new String[1];
                    arr[0] = lstTasks.Items[lstTasks.SelectedIndex].ToString();
                    string[] args;

                    for (int i = 0; i < arr.Length; i++)
                    {
                        args = arr[i].Split(("\t").ToCharArray());
                        BuildTask(args[0].ToLower().Trim(), arr[i]);
                    }


                }
                catch (Exception s)
                {
                    cglobal.mglobal.RaiseError(s);
                }
            }
        }

        private void addSwapFieldTaskToolStripMenuItem_Click(object sender, EventArgs e)
        {
            BuildTask("swap", "");
        }

        private void contextMenuStrip1_Opening(object sender, CancelEventArgs e)
        {
            // Raises the editor above other windows when the add menu opens.
            this.BringToFront();
        }

        private void btn_add_Click(object sender, EventArgs e)
        {
            // Opens the add-action menu at an offset of (15,16) inside the add icon, just below
            // its top-left corner.
            contextMenuStrip1.Show(btn_add,new Point(15,16));
        }

        /// <summary>
        /// Duplicates one line by inserting a copy at its own index, which pushes the original down
        /// by one. More than one selected line is refused with an error message.
        /// </summary>
        private void btn_Copy_Click(object sender, EventArgs e)
        {
            try
            {
                if (lstTasks.SelectedIndex > -1)
                {
                    if (lstTasks.SelectedIndices.Count > 1)
                    {
                        cglobal.mglobal.RaiseError("Presently, this tool only supports copying one items at a time.");
                        return;
                    }
                    String newtask = lstTasks.Items[lstTasks.SelectedIndex].ToString();
                    lstTasks.Items.Insert(lstTasks.SelectedIndex, newtask);
                }
            } catch {}
        }

        /// <summary>
        /// Edits one selected line. Multiple selections are refused, because BuildTask replaces
        /// only lstTasks.SelectedIndex.
        /// </summary>
        private void btn_edit_Click(object sender, EventArgs e)
        {
            if (lstTasks.SelectedIndex > -1)
            {
                if (lstTasks.SelectedIndices.Count > 1)
                {
                    cglobal.mglobal.RaiseError("Only one item can be selected for edit.");
                    return;
                }
                try
                {
                    String[] arr = new String[1];
                    arr[0] = lstTasks.Items[lstTasks.SelectedIndex].ToString();
                    string[] args;

                    for (int i = 0; i < arr.Length; i++)
                    {
                        args = arr[i].Split(("\t").ToCharArray());
                        //set comments to allow edit
                        if (args[0].StartsWith("#")) {
                            BuildTask("comment", arr[0]);
                        }
                        else {
                            BuildTask(args[0].ToLower().Trim(), arr[i]);
                        }
                    }
                }
                catch (Exception s)
                {
                    // Parsing failures thrown by BuildTask for a malformed line end here and are
                    // reported, leaving the list unchanged.
                    cglobal.mglobal.RaiseError(s);
                }
            }
        }

        private void btn_delete_Click(object sender, EventArgs e)
        {
            try
            {
                if (lstTasks.SelectedIndex > -1)
                {
                    // Removes from the highest selected index down so earlier removals do not
                    // shift the indices still to be removed. For example, with 1 and 3 selected,
                    // item 3 goes first, then item 1.
                    ListBox.SelectedIndexCollection selectedIndexes = lstTasks.SelectedIndices;
        
                    for (int i = selectedIndexes.Count - 1; i > -1; i--)
                    {
                        lstTasks.Items.RemoveAt(selectedIndexes[i]);
                    }

                    
                }
            } catch {  }
        }

        private void addCopyFieldTaskToolStripMenuItem_Click(object sender, EventArgs e)
        {
            BuildTask("copy", "");
        }

        private void frmTaskEditor_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Window metrics are saved on every close attempt, even one the user cancels below.
            // The order left, height, width, top matches what the Load handler parses.
            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "taskeditor", "windowmetrics", this.Left.ToString() + "," + this.Height.ToString() + "," + this.Width.ToString() + "," + this.Top.ToString());

            // A differing count triggers the prompt. Yes runs the save, which writes the file and
            // closes again; Cancel keeps the form open; No closes without writing.
            if (iList != lstTasks.Items.Count) {
                DialogResult dr = MessageBox.Show("The task appears to have changed.  Would you like to save the changes?", "Task Changes", MessageBoxButtons.YesNoCancel);
                if (dr == DialogResult.Yes)
                    cmdSave_Click(sender, new EventArgs());
                else if (dr == DialogResult.Cancel)
                    e.Cancel = true;
            }
        }

        private void addTaskListToolStripMenuItem_Click(object sender, EventArgs e)
        {
            BuildTask("task", "");
        }

        /// <summary>
        /// Lines containing "TASK_LIST", checked case-sensitively anywhere in the text, cannot be
        /// edited, since BuildTask has no TASK_LIST branch. When the selection is cleared, the
        /// button keeps its previous state.
        /// </summary>
        private void lstTasks_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lstTasks.SelectedIndex > -1)
            {
                if (lstTasks.SelectedItem.ToString().IndexOf("TASK_LIST") > -1)
                {
                    btn_edit.Enabled = false;
                } else
                    btn_edit.Enabled=true;
            }
        }

        private void mnuEditTaskFieldEdit_Click(object sender, EventArgs e)
        {
            BuildTask("editfield", "");
        }

        private void addRDAHelperToolStripMenuItem_Click(object sender, EventArgs e)
        {
            BuildTask("rdahelper", "");
        }

        private void addLinkedDataTaskToolStripMenuItem_Click(object sender, EventArgs e)
        {
            BuildTask("linkeddata", "");
        }

        private void addBuildNewFieldTaskToolStripMenuItem_Click(object sender, EventArgs e)
        {
            BuildTask("buildnewfield", "");
        }

        private void titleCaseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            BuildTask("titlecase", "");
        }

        private void lowerCaseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            BuildTask("lowercase", "");
        }

        private void caseStatementsToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void uPPERCASEToolStripMenuItem_Click(object sender, EventArgs e)
        {
            BuildTask("uppercase", "");
        }

        private void initialCaseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            BuildTask("initialcase", "");
        }

        private void capitalizeInitialCaseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            BuildTask("initialcharactercase", "");
        }

        private void cleanSmartCharactersToolStripMenuItem_Click(object sender, EventArgs e)
        {
            BuildTask("cleansmartcharacters", "");
        }

        private void convertToDecimalDegreesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            BuildTask("converttodecimal", "");
        }

        private void removeBlankLinesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            BuildTask("removeblanklines", "");
        }

        private void addCommentToolStripMenuItem_Click(object sender, EventArgs e)
        {
            BuildTask("comment", "");
        }

        /// <summary>
        /// Prefixes "#" to every selected line. Running it twice stacks prefixes, giving "##line".
        /// </summary>
        private void commentSelectedTaskToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (lstTasks.SelectedIndices.Count > 0) {
                for (int i = 0; i < lstTasks.Items.Count; i++)
                {
                    if (lstTasks.GetSelected(i)) {
                        lstTasks.Items[i] = "#" + lstTasks.Items[i].ToString();
                    }
                }
            }
        }

        /// <summary>
        /// TrimStart strips every leading "#". "##REPLACE…" returns to "REPLACE…", but a comment
        /// line such as "#note" also becomes the plain line "note".
        /// </summary>
        private void unCommentSelectedTasksToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (lstTasks.SelectedIndices.Count > 0) {
                for (int i = 0; i < lstTasks.Items.Count; i++)
                {
                    if (lstTasks.GetSelected(i)) {
                        lstTasks.Items[i] = lstTasks.Items[i].ToString().TrimStart(("#").ToCharArray());
                    }
                }
            }

        }

        /// <summary>
        /// Sends every line not starting with "#" to the debugger in list order. That drops
        /// comments and also the #STARTLOOP, #ENDLOOP, #STARTIF and #ENDIF markers, so the debugger
        /// gets only the actions.
        /// </summary>
        private void cmdDebug_Click(object sender, EventArgs e)
        {
            //Debug the task-set..
            frmDebugger objDebug = new frmDebugger();
            System.Collections.ArrayList objTasks = new ArrayList();
            for (int i = 0; i < lstTasks.Items.Count; i++) {
                var line = lstTasks.Items[i].ToString();
                if (!line.StartsWith("#"))
                    objTasks.Add(line);
            }
            objDebug.taskargs = objTasks;
            objDebug.ShowDialog();
        }

        private void generateCuttersToolStripMenuItem_Click(object sender, EventArgs e)
        {
            BuildTask("lccutter", "");
        }

        private void generateSanborn3CuttersToolStripMenuItem_Click(object sender, EventArgs e)
        {
            BuildTask("sanborncutter", "");
        }

        private void txt_TaskName_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Recomputed each time the menu opens, so Paste reflects clipboard content that another
        /// editor may have set.
        /// </summary>
        private void contextTask_Opening(object sender, CancelEventArgs e)
        {
            //determine if content exists in the clipboard
            if (objClip != null)
            {
                if (objClip.IsSet())
                {
                    mnuPasteTask.Enabled = true;
                }
                else
                {
                    mnuPasteTask.Enabled = false;
                }
            }
            else
            {
                mnuPasteTask.Enabled = false;
            }
        }

        private void mnuCopy_Click(object sender, EventArgs e)
        {
            if (lstTasks.SelectedIndex > -1)
            {
                try
                {
                    String copytxt = "";
                    foreach (var item in lstTasks.SelectedIndices)
                    {
                        copytxt += lstTasks.Items[(int)item].ToString() + "\n";
                    }
                    objClip.CopyData(copytxt);
                    cglobal.mglobal.RaiseMessage("Task Action has been copied to the clipboard.");
                } catch {}
            }
        }

        private void mnuPasteTask_Click(object sender, EventArgs e)
        {
            int startPos = 0;

            if (lstTasks.SelectedIndex > -1)
            {
                startPos = lstTasks.SelectedIndex;
            }

            foreach (var item in objClip.GetData().Split("\n".ToCharArray()))
            {
                if (item.Trim().Length > 0)
                {
                    lstTasks.Items.Insert(startPos, item);
                    startPos++;
                }
            }
        }

        private void createTaskListFromSelectedToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Print runs only if the print dialog is not cancelled. pDoc then raises BeginPrint once
        /// and PrintPage per page.
        /// </summary>
        private void printTaskToolStripMenuItem_Click(object sender, EventArgs e)
        {
            pDoc.DocumentName = "MarcEdit Operation Results";

            if (printDialog.ShowDialog() != System.Windows.Forms.DialogResult.Cancel)
            {
                pDoc.Print();
            }

        }

        // The BeginPrint event is raised before the first page is printed.
        private void OnBeginPrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            char[] param = { '\n' };

            //get lines (in this case the listbox)...
            linesPrinted = 0;
            // The printed text is the task name, description and override state as three heading
            // lines, followed by every list line, including comments and markers.
            lines = new List<string>();

            for (int i = 0; i < lstTasks.Items.Count; i++) { 
                lines.Add(lstTasks.Items[i].ToString()); 
            }

            lines.Insert(0, "Task Name: " + txt_TaskName.Text);
            lines.Insert(1, "Task Description: " + txt_Description.Text);
            lines.Insert(2, "Task Override: " + ck_override.Checked.ToString());
                        
            // Appends to stringToPrint instead of assigning. After a completed print, OnPrintPage
            // has consumed it down to empty, so the next print starts fresh.
            foreach (string line in lines)
            {
                stringToPrint += line + Environment.NewLine;
            }

        }

        // The PrintPage event is raised for each page to be printed.
        private void OnPrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            // Each page measures how many characters of the remaining text fit in the margins,
            // draws the text, and drops those characters. For example, with 5000 characters left
            // and 1800 fitting, 3200 remain and HasMorePages asks for another page; the page that
            // consumes the rest stops the loop.
            int charactersOnPage = 0;
            int linesPerPage = 0;

            // Sets the value of charactersOnPage to the number of characters 
            // of stringToPrint that will fit within the bounds of the page.
            e.Graphics.MeasureString(stringToPrint, this.Font,
                e.MarginBounds.Size, StringFormat.GenericTypographic,
                out charactersOnPage, out linesPerPage);

            // Draws the string within the bounds of the page
            e.Graphics.DrawString(stringToPrint, this.Font, Brushes.Black,
                e.MarginBounds, StringFormat.GenericTypographic);

            // Remove the portion of the string that has been printed.
            stringToPrint = stringToPrint.Substring(charactersOnPage);

            // Check to see if more pages are to be printed.
            e.HasMorePages = (stringToPrint.Length > 0);

        }


        private void print_task_Click(object sender, EventArgs e)
        {
            // The toolbar printer icon runs the same print path as the context menu entry.
            printTaskToolStripMenuItem_Click(this, new EventArgs());
        }

        /// <summary>
        /// Moves the selected lines into a new task file and puts a TASK_LIST reference in their
        /// place. Steps: ask for a name, create a file named from the current time, collect the
        /// selected lines under an empty #DESCRIPTION# header, remove them, write the file,
        /// register it in the index, then insert the reference line.
        /// </summary>
        private void mnuCreateTaskGroup_Click(object sender, EventArgs e)
        {
            if (lstTasks.SelectedIndices.Count > 0) {
                //Create a name
                String TaskData = "";
                // The time is read once, so every part of the file name comes from the same
                // moment. The name is "tasksfile-" plus zero-padded year_month_day_ and hour,
                // minute and second, followed by unpadded milliseconds.
                DateTime d = DateTime.Now;
                if (InputBox.ShowInputBox("Enter Task Name", "MarcEdit", out TaskData, "") == System.Windows.Forms.DialogResult.OK) {
                    String TaskName = cglobal.mglobal.TaskDataPath(false) + "tasksfile-" + d.Year.ToString("0000") + "_" + d.Month.ToString("00") + "_" + d.Day.ToString("00") + "_" +d.Hour.ToString("00") + d.Minute.ToString("00") + d.Second.ToString("00") + d.Millisecond.ToString() + ".txt";
                    
                    //start writting the new file
                    FileStream fs = File.Create(TaskName);
                    
                    // Both values are taken before any removal. insertpos is the first selected
                    // index, where the reference will go; pos is the last position in the
                    // selection collection.
                    int pos = lstTasks.SelectedIndices.Count - 1;
                    int insertpos = lstTasks.SelectedIndices[0];
                    ListBox.SelectedIndexCollection selectedIndexes = lstTasks.SelectedIndices;

                    String TaskString = "#DESCRIPTION#" + Environment.NewLine;

                    // The text is collected before the lines are removed; afterwards those indices
                    // would point at other lines.
                    foreach (int i in selectedIndexes)
                    {
                        TaskString += lstTasks.Items[i]?.ToString() + Environment.NewLine;
                    }

                    //stop the screen from refreshing
                    lstTasks.BeginUpdate();

                    // Removing from the end keeps the lower indices valid. For example, with 2, 3
                    // and 5 selected, items go in the order 5, 3, 2, and the reference then lands
                    // at index 2.
                    for (int i = pos; i > -1; i--)
                    {
                        lstTasks.Items.RemoveAt(selectedIndexes[i]);
                    }

                    //resume refreshing the screen
                    lstTasks.EndUpdate();

                    // Written as UTF-8 without a byte order mark.
                    var sw = new StreamWriter(fs, new UTF8Encoding(false));
                    sw.WriteLine(TaskString);
                    sw.Close();
                    fs.Close();

                    //Add a task list reference rather than tasks in line..
                    SaveMacros(TaskData, TaskName);

                    String TaskInsert = "";

                    TaskInsert = TaskData;
                    if (Path.IsPathRooted(TaskName))
                    {
                        TaskInsert += "\t" + Path.GetFileName(TaskName) + "\t";
                    }
                    else
                    { 
                        TaskInsert += "\t" + TaskName + "\t";
                    }

                    TaskInsert = "TASK_LIST" + "\t" + TaskInsert;
                    lstTasks.Items.Insert(insertpos, TaskInsert);
                    
                }
            }
            else
            {
                cglobal.mglobal.RaiseMessage("You must select one or more items to create a dynamic task group.");
            }
        }

        /// <summary>
        /// Appends one "name\tfile\t" entry to the shared _tasks.txt index, or rewrites it
        /// unchanged when the name is blank. The lock is the existence of _tasks.lock. The check
        /// runs three times, 500 ms apart: on the third failed check, i reaches 3, an error is
        /// raised and nothing is written.
        /// </summary>
        private void SaveMacros(string newMacroName, string newMacroPath)
        {
            int i = 0;
            while (i < 3) {
                if (!File.Exists(cglobal.mglobal.TaskDataPath(false) + "_tasks.lock")) {
                    break;
                } else {
                    Thread.Sleep(500);
                    i++;
                    if (i == 3) {
                        cglobal.mglobal.RaiseError("Save file is currently in use...unable to save right now.");
                        return;
                    }
                }
            }

            StreamWriter objFile = null;

            try
            {
                CreateLockFile(cglobal.mglobal.TaskDataPath(false) + "_tasks.lock");
                // The current index must be copied to _tasks.bak before the next line, because
                // opening the StreamWriter with append set to false truncates _tasks.txt. The old
                // entries are then read back from the backup and written out in front of the new
                // one.
                if (File.Exists(cglobal.mglobal.TaskDataPath(false) + "_tasks.txt"))
                    File.Copy(cglobal.mglobal.TaskDataPath(false) + "_tasks.txt", cglobal.mglobal.TaskDataPath(false) + "_tasks.bak", true);
                objFile = new StreamWriter(cglobal.mglobal.TaskDataPath(false) + "_tasks.txt", false, Encoding.UTF8);
                string newLine = "";
                string data = File.Exists(cglobal.mglobal.TaskDataPath(false) + "_tasks.bak") ? File.ReadAllText(cglobal.mglobal.TaskDataPath(false) + "_tasks.bak", Encoding.UTF8) : "";
                if (newMacroName.Trim().Length > 0)
                {
                    // A rooted path is stored by file name only, as in TASK_LIST lines.
                    if (Path.IsPathRooted(newMacroPath)) {
                        newLine = newMacroName + "\t" + Path.GetFileName(newMacroPath) + "\t";
                    }
                    else {
                        newLine = newMacroName + "\t" + newMacroPath + "\t";
                    }

                    objFile.WriteLine(data + newLine);
                }
                else
                {
                    objFile.Write(data);
                }
            }
            catch
            {
                if (objFile != null)
                    objFile.Close();
            }
            if (objFile != null)
                objFile.Close();

            // After writing, the new index becomes the backup as well, and the lock file is
            // deleted so other editors can save.
            if (File.Exists(cglobal.mglobal.TaskDataPath(false) + "_tasks.txt"))
                File.Copy(cglobal.mglobal.TaskDataPath(false) + "_tasks.txt", cglobal.mglobal.TaskDataPath(false) + "_tasks.bak", true);
            RemoveLockFile(cglobal.mglobal.TaskDataPath(false) + "_tasks.lock");
        }

        /// <summary>
        /// Creates an empty lock file and closes the handle at once. Only the file's existence
        /// matters to the wait loop in SaveMacros(string, string). Returns false if creation
        /// throws.
        /// </summary>
        private bool CreateLockFile(string path)
        {
            try
            {
                File.Create(path).Close();
                return true;
            }
            catch { }
            return false;
        }

        /// <summary>
        /// Deletes the lock file; returns false if File.Delete throws.
        /// </summary>
        private bool RemoveLockFile(string path)
        {
            try
            {
                File.Delete(path);
                return true;
            }
            catch { }
            return false;
        }

        /// <summary>
        /// Wraps the selection in a counter loop. The count must be numeric and is stored as
        /// "#STARTLOOP:x=&lt;n&gt;". An empty reply does nothing.
        /// </summary>
        private void counterLoopToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (lstTasks.SelectedIndices.Count == 0)
            {
                cglobal.mglobal.RaiseError("You must select the task actions you want to loop");
                return;
            }

            string stimes = "";
            InputBox.ShowInputBox("Perform task a specified number of times", "Counter Loop", out stimes, "1");

            if (!String.IsNullOrEmpty(stimes))
            {
                if (!cglobal.mglobal.IsNumeric(stimes))
                {
                    cglobal.mglobal.RaiseError("Counter must be a numeric");
                    return;
                }

                // The end marker is inserted first so the start index is still valid for the
                // second insert. With item 3 selected, #ENDLOOP goes to 4, then #STARTLOOP to 3,
                // leaving the item at 4 and the end marker at 5.
                if (lstTasks.SelectedIndices.Count == 1)
                {
                    int SelIndex = lstTasks.SelectedIndex;
                    lstTasks.Items.Insert(SelIndex + 1, "#ENDLOOP");
                    lstTasks.Items.Insert(SelIndex, "#STARTLOOP:x=" + stimes);

                }
                else
                {
                    // With several lines selected, the loop spans from the first to the last
                    // selected index and also wraps unselected lines in between. For example, with
                    // 2 and 5 selected, #ENDLOOP goes to 6 and #STARTLOOP to 2.
                    int Start_SelIndex = lstTasks.SelectedIndices[0];
                    int End_SelIndex = lstTasks.SelectedIndices[lstTasks.SelectedIndices.Count - 1];

                    lstTasks.Items.Insert(End_SelIndex + 1, "#ENDLOOP");
                    lstTasks.Items.Insert(Start_SelIndex, "#STARTLOOP:x=" + stimes);
                }
            }
        }

        private void resultsLoopToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (lstTasks.SelectedIndices.Count == 0)
            {
                cglobal.mglobal.RaiseError("You must select the task actions you want to loop");
                return;
            }

            string stimes = "";
            // The reply is a comparison such as "=0", ">5" or "<3". The default is "=0".
            InputBox.ShowInputBox("Perform task based on results (expected values where x is a number: =x, >x, <x", "Results loop", out stimes, "=0");

            if (!String.IsNullOrEmpty(stimes))
            {
                //the input should set a value -- for now =, <, >
                String local = stimes.Trim("=>< ".ToCharArray());
                if (!cglobal.mglobal.IsNumeric(local))
                {
                    cglobal.mglobal.RaiseError("Results loop must evaluate to a numerical value");
                    return;
                }

                // Markers are inserted end-first, as in the counter loop, so both positions stay
                // correct.
                if (lstTasks.SelectedIndices.Count == 1)
                {
                    int SelIndex = lstTasks.SelectedIndex;
                    lstTasks.Items.Insert(SelIndex + 1, "#ENDLOOP");
                    lstTasks.Items.Insert(SelIndex, "#STARTLOOP:r" + stimes);
                }
                else
                {
                    int Start_SelIndex = lstTasks.SelectedIndices[0];
                    int End_SelIndex = lstTasks.SelectedIndices[lstTasks.SelectedIndices.Count - 1];

                    lstTasks.Items.Insert(End_SelIndex + 1, "#ENDLOOP");
                    lstTasks.Items.Insert(Start_SelIndex, "#STARTLOOP:r" + stimes);
                }
            }

        }

        private void ifElseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (lstTasks.SelectedIndices.Count == 0)
            {
                cglobal.mglobal.RaiseError("You must select the task actions you want to loop");
                return;
            }

            string sExpression = "";
            // The expression is not validated beyond being non-empty. It is appended to
            // "#STARTIF:x", so "==655" becomes "#STARTIF:x==655", closed by #ENDIF.
            InputBox.ShowInputBox("Perform task if x data is found (=) or not found (!=) or regular expression using ! for not found ([!]~=) [!==655 (if =655 field isn't present) or ==655 (if the =655 field is present)]", "If Processing", out sExpression, "");

            if (!String.IsNullOrEmpty(sExpression))
            {
                // Same end-first insertion as the loops: one selected line is wrapped directly,
                // and a multi-line selection is wrapped from its first to its last index.
                if (lstTasks.SelectedIndices.Count == 1)
                {
                    int SelIndex = lstTasks.SelectedIndex;
                    lstTasks.Items.Insert(SelIndex + 1, "#ENDIF");
                    lstTasks.Items.Insert(SelIndex, "#STARTIF:x" + sExpression);
                }
                else
                {
                    int Start_SelIndex = lstTasks.SelectedIndices[0];
                    int End_SelIndex = lstTasks.SelectedIndices[lstTasks.SelectedIndices.Count - 1];

                    lstTasks.Items.Insert(End_SelIndex + 1, "#ENDIF");
                    lstTasks.Items.Insert(Start_SelIndex, "#STARTIF:x" + sExpression);
                }
            }
        }

        private void replaceHTMLEntitiesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            BuildTask("replacehtmlentities", "");
        }

        /// <summary>
        /// Sends the "author" key. BuildTask's sortby branch handles only "0xx" and "all", so this
        /// entry adds nothing.
        /// </summary>
        private void AuthorFieldToolStripMenuItem_Click(object sender, EventArgs e)
        {
            BuildTask("sortby", "author");
        }

        private void CallNumberFieldToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // "callno" falls to the default case in the sortby branch, so no line is added.
            BuildTask("sortby", "callno");
        }

        private void ControlNumberFieldToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // "number" also reaches no sortby handler, so SetTask stays empty.
            BuildTask("sortby", "number");
        }

        private void TitleFieldToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // "title" falls through like the other record-order keys.
            BuildTask("sortby", "title");
        }

        private void Sort0xxFieldsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The "0xx" key reaches meEditor.menuItem18_Click in task mode, which supplies the
            // sort line through SetTask.
            BuildTask("sortby", "0xx");
        }

        private void SortAllFieldsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The "all" key reaches meEditor.mnuToolsSort_Click in task mode.
            BuildTask("sortby", "all");
        }

        private void cleanISBDPunctuationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Adds the fixed REMOVEISBD line; no dialog is shown.
            BuildTask("removeisbd", "");
        }

        private void sortRecordOrderByToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void set005ToCurrentDateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Routes to the set005 branch, where the meEditor handler supplies the line.
            BuildTask("set005", "");
        }

        private void limitNumberOfFieldsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Routes to the limitfields branch, where the meEditor handler supplies the line.
            BuildTask("limitfields", "");
        }
    }
}
