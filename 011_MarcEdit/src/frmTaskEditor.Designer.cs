namespace MarcEdit
{
    partial class frmTaskEditor
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTaskEditor));
            this.lbTaskName = new System.Windows.Forms.Label();
            this.addDeleteFieldTaskToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addEditSubfieldTaskToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cmdSave = new System.Windows.Forms.Button();
            this.addNewFieldTaskToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cmdClose = new System.Windows.Forms.Button();
            this.addReplaceAllTaskToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.addCommentToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEditTaskFieldEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.addSwapFieldTaskToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addCopyFieldTaskToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addTaskListToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addRDAHelperToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addLinkedDataTaskToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addBuildNewFieldTaskToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editShortCutsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.caseStatementsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lowerCaseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.uPPERCASEToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.titleCaseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.initialCaseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.capitalizeInitialCaseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fieldEditsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cleanSmartCharactersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cleanISBDPunctuationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.limitNumberOfFieldsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.replaceHTMLEntitiesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.set005ToCurrentDateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mathFunctionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.convertToDecimalDegreesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.removeBlankLinesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cutterToolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.generateCuttersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.generateSanborn3CuttersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sortByToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sortRecordOrderByToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.authorFieldToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.callNumberFieldToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.controlNumberFieldToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.titleFieldToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sortFieldsWithinTheRecordByToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sort0xxFieldsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sortAllFieldsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lstTasks = new System.Windows.Forms.ListBox();
            this.contextTask = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPasteTask = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.commentSelectedTaskToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.unCommentSelectedTasksToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuCreateTaskGroup = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.addActionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.flowControllersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.counterLoopToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.resultsLoopToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ifElseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.printTaskToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lbTasks = new System.Windows.Forms.Label();
            this.cmd_up = new System.Windows.Forms.PictureBox();
            this.cmd_down = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btn_add = new System.Windows.Forms.PictureBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.btn_Copy = new System.Windows.Forms.PictureBox();
            this.btn_delete = new System.Windows.Forms.PictureBox();
            this.btn_edit = new System.Windows.Forms.PictureBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txt_Description = new System.Windows.Forms.TextBox();
            this.cmdDebug = new System.Windows.Forms.Button();
            this.txt_TaskName = new System.Windows.Forms.TextBox();
            this.ck_override = new System.Windows.Forms.CheckBox();
            this.pDoc = new System.Drawing.Printing.PrintDocument();
            this.printDialog = new System.Windows.Forms.PrintDialog();
            this.print_task = new System.Windows.Forms.PictureBox();
            this.contextMenuStrip1.SuspendLayout();
            this.contextTask.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmd_up)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmd_down)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn_add)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn_Copy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn_delete)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn_edit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.print_task)).BeginInit();
            this.SuspendLayout();
            // 
            // lbTaskName
            // 
            this.lbTaskName.AutoSize = true;
            this.lbTaskName.Location = new System.Drawing.Point(24, 7);
            this.lbTaskName.Name = "lbTaskName";
            this.lbTaskName.Size = new System.Drawing.Size(107, 16);
            this.lbTaskName.TabIndex = 9;
            this.lbTaskName.Text = "Task List Name: ";
            // 
            // addDeleteFieldTaskToolStripMenuItem
            // 
            this.addDeleteFieldTaskToolStripMenuItem.Name = "addDeleteFieldTaskToolStripMenuItem";
            this.addDeleteFieldTaskToolStripMenuItem.Size = new System.Drawing.Size(207, 22);
            this.addDeleteFieldTaskToolStripMenuItem.Text = "Add Delete Field Task";
            this.addDeleteFieldTaskToolStripMenuItem.Click += new System.EventHandler(this.addDeleteFieldTaskToolStripMenuItem_Click);
            // 
            // addEditSubfieldTaskToolStripMenuItem
            // 
            this.addEditSubfieldTaskToolStripMenuItem.Name = "addEditSubfieldTaskToolStripMenuItem";
            this.addEditSubfieldTaskToolStripMenuItem.Size = new System.Drawing.Size(207, 22);
            this.addEditSubfieldTaskToolStripMenuItem.Text = "Add Edit Subfield Task";
            this.addEditSubfieldTaskToolStripMenuItem.Click += new System.EventHandler(this.addEditSubfieldTaskToolStripMenuItem_Click);
            // 
            // addToolStripMenuItem
            // 
            this.addToolStripMenuItem.Name = "addToolStripMenuItem";
            this.addToolStripMenuItem.Size = new System.Drawing.Size(207, 22);
            this.addToolStripMenuItem.Text = "Add Edit Indicator Task";
            this.addToolStripMenuItem.Click += new System.EventHandler(this.addToolStripMenuItem_Click);
            // 
            // cmdSave
            // 
            this.cmdSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdSave.Location = new System.Drawing.Point(77, 352);
            this.cmdSave.Name = "cmdSave";
            this.cmdSave.Size = new System.Drawing.Size(91, 29);
            this.cmdSave.TabIndex = 15;
            this.cmdSave.Text = "Save";
            this.cmdSave.UseVisualStyleBackColor = true;
            this.cmdSave.Click += new System.EventHandler(this.cmdSave_Click);
            // 
            // addNewFieldTaskToolStripMenuItem
            // 
            this.addNewFieldTaskToolStripMenuItem.Name = "addNewFieldTaskToolStripMenuItem";
            this.addNewFieldTaskToolStripMenuItem.Size = new System.Drawing.Size(207, 22);
            this.addNewFieldTaskToolStripMenuItem.Text = "Add New Field Task";
            this.addNewFieldTaskToolStripMenuItem.Click += new System.EventHandler(this.addNewFieldTaskToolStripMenuItem_Click);
            // 
            // cmdClose
            // 
            this.cmdClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdClose.Location = new System.Drawing.Point(288, 352);
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Size = new System.Drawing.Size(91, 29);
            this.cmdClose.TabIndex = 16;
            this.cmdClose.Text = "Close";
            this.cmdClose.UseVisualStyleBackColor = true;
            this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
            // 
            // addReplaceAllTaskToolStripMenuItem
            // 
            this.addReplaceAllTaskToolStripMenuItem.Name = "addReplaceAllTaskToolStripMenuItem";
            this.addReplaceAllTaskToolStripMenuItem.Size = new System.Drawing.Size(207, 22);
            this.addReplaceAllTaskToolStripMenuItem.Text = "Add Replace All Task";
            this.addReplaceAllTaskToolStripMenuItem.Click += new System.EventHandler(this.addReplaceAllTaskToolStripMenuItem_Click);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addCommentToolStripMenuItem,
            this.addReplaceAllTaskToolStripMenuItem,
            this.addNewFieldTaskToolStripMenuItem,
            this.addDeleteFieldTaskToolStripMenuItem,
            this.mnuEditTaskFieldEdit,
            this.addEditSubfieldTaskToolStripMenuItem,
            this.addToolStripMenuItem,
            this.addSwapFieldTaskToolStripMenuItem,
            this.addCopyFieldTaskToolStripMenuItem,
            this.addTaskListToolStripMenuItem,
            this.addRDAHelperToolStripMenuItem,
            this.addLinkedDataTaskToolStripMenuItem,
            this.addBuildNewFieldTaskToolStripMenuItem,
            this.editShortCutsToolStripMenuItem,
            this.removeBlankLinesToolStripMenuItem,
            this.cutterToolsToolStripMenuItem,
            this.sortByToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(208, 400);
            this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
            // 
            // addCommentToolStripMenuItem
            // 
            this.addCommentToolStripMenuItem.Name = "addCommentToolStripMenuItem";
            this.addCommentToolStripMenuItem.Size = new System.Drawing.Size(207, 22);
            this.addCommentToolStripMenuItem.Text = "Add Comment";
            this.addCommentToolStripMenuItem.Click += new System.EventHandler(this.addCommentToolStripMenuItem_Click);
            // 
            // mnuEditTaskFieldEdit
            // 
            this.mnuEditTaskFieldEdit.Name = "mnuEditTaskFieldEdit";
            this.mnuEditTaskFieldEdit.Size = new System.Drawing.Size(207, 22);
            this.mnuEditTaskFieldEdit.Text = "Add Field Edit Task";
            this.mnuEditTaskFieldEdit.Click += new System.EventHandler(this.mnuEditTaskFieldEdit_Click);
            // 
            // addSwapFieldTaskToolStripMenuItem
            // 
            this.addSwapFieldTaskToolStripMenuItem.Name = "addSwapFieldTaskToolStripMenuItem";
            this.addSwapFieldTaskToolStripMenuItem.Size = new System.Drawing.Size(207, 22);
            this.addSwapFieldTaskToolStripMenuItem.Text = "Add Swap Field Task";
            this.addSwapFieldTaskToolStripMenuItem.Click += new System.EventHandler(this.addSwapFieldTaskToolStripMenuItem_Click);
            // 
            // addCopyFieldTaskToolStripMenuItem
            // 
            this.addCopyFieldTaskToolStripMenuItem.Name = "addCopyFieldTaskToolStripMenuItem";
            this.addCopyFieldTaskToolStripMenuItem.Size = new System.Drawing.Size(207, 22);
            this.addCopyFieldTaskToolStripMenuItem.Text = "Add Copy Field Task";
            this.addCopyFieldTaskToolStripMenuItem.Click += new System.EventHandler(this.addCopyFieldTaskToolStripMenuItem_Click);
            // 
            // addTaskListToolStripMenuItem
            // 
            this.addTaskListToolStripMenuItem.Name = "addTaskListToolStripMenuItem";
            this.addTaskListToolStripMenuItem.Size = new System.Drawing.Size(207, 22);
            this.addTaskListToolStripMenuItem.Text = "Add Task List";
            this.addTaskListToolStripMenuItem.Click += new System.EventHandler(this.addTaskListToolStripMenuItem_Click);
            // 
            // addRDAHelperToolStripMenuItem
            // 
            this.addRDAHelperToolStripMenuItem.Name = "addRDAHelperToolStripMenuItem";
            this.addRDAHelperToolStripMenuItem.Size = new System.Drawing.Size(207, 22);
            this.addRDAHelperToolStripMenuItem.Text = "Add RDA Helper";
            this.addRDAHelperToolStripMenuItem.Click += new System.EventHandler(this.addRDAHelperToolStripMenuItem_Click);
            // 
            // addLinkedDataTaskToolStripMenuItem
            // 
            this.addLinkedDataTaskToolStripMenuItem.Name = "addLinkedDataTaskToolStripMenuItem";
            this.addLinkedDataTaskToolStripMenuItem.Size = new System.Drawing.Size(207, 22);
            this.addLinkedDataTaskToolStripMenuItem.Text = "Add Linked Data Task";
            this.addLinkedDataTaskToolStripMenuItem.Click += new System.EventHandler(this.addLinkedDataTaskToolStripMenuItem_Click);
            // 
            // addBuildNewFieldTaskToolStripMenuItem
            // 
            this.addBuildNewFieldTaskToolStripMenuItem.Name = "addBuildNewFieldTaskToolStripMenuItem";
            this.addBuildNewFieldTaskToolStripMenuItem.Size = new System.Drawing.Size(207, 22);
            this.addBuildNewFieldTaskToolStripMenuItem.Text = "Add Build New Field Task";
            this.addBuildNewFieldTaskToolStripMenuItem.Click += new System.EventHandler(this.addBuildNewFieldTaskToolStripMenuItem_Click);
            // 
            // editShortCutsToolStripMenuItem
            // 
            this.editShortCutsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.caseStatementsToolStripMenuItem,
            this.fieldEditsToolStripMenuItem,
            this.mathFunctionsToolStripMenuItem});
            this.editShortCutsToolStripMenuItem.Name = "editShortCutsToolStripMenuItem";
            this.editShortCutsToolStripMenuItem.Size = new System.Drawing.Size(207, 22);
            this.editShortCutsToolStripMenuItem.Text = "Edit ShortCuts";
            // 
            // caseStatementsToolStripMenuItem
            // 
            this.caseStatementsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lowerCaseToolStripMenuItem,
            this.uPPERCASEToolStripMenuItem,
            this.titleCaseToolStripMenuItem,
            this.initialCaseToolStripMenuItem,
            this.capitalizeInitialCaseToolStripMenuItem});
            this.caseStatementsToolStripMenuItem.Name = "caseStatementsToolStripMenuItem";
            this.caseStatementsToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.caseStatementsToolStripMenuItem.Text = "Case Statements";
            this.caseStatementsToolStripMenuItem.Click += new System.EventHandler(this.caseStatementsToolStripMenuItem_Click);
            // 
            // lowerCaseToolStripMenuItem
            // 
            this.lowerCaseToolStripMenuItem.Name = "lowerCaseToolStripMenuItem";
            this.lowerCaseToolStripMenuItem.Size = new System.Drawing.Size(185, 22);
            this.lowerCaseToolStripMenuItem.Text = "lower case";
            this.lowerCaseToolStripMenuItem.Click += new System.EventHandler(this.lowerCaseToolStripMenuItem_Click);
            // 
            // uPPERCASEToolStripMenuItem
            // 
            this.uPPERCASEToolStripMenuItem.Name = "uPPERCASEToolStripMenuItem";
            this.uPPERCASEToolStripMenuItem.Size = new System.Drawing.Size(185, 22);
            this.uPPERCASEToolStripMenuItem.Text = "UPPER CASE";
            this.uPPERCASEToolStripMenuItem.Click += new System.EventHandler(this.uPPERCASEToolStripMenuItem_Click);
            // 
            // titleCaseToolStripMenuItem
            // 
            this.titleCaseToolStripMenuItem.Name = "titleCaseToolStripMenuItem";
            this.titleCaseToolStripMenuItem.Size = new System.Drawing.Size(185, 22);
            this.titleCaseToolStripMenuItem.Text = "Title Case";
            this.titleCaseToolStripMenuItem.Click += new System.EventHandler(this.titleCaseToolStripMenuItem_Click);
            // 
            // initialCaseToolStripMenuItem
            // 
            this.initialCaseToolStripMenuItem.Name = "initialCaseToolStripMenuItem";
            this.initialCaseToolStripMenuItem.Size = new System.Drawing.Size(185, 22);
            this.initialCaseToolStripMenuItem.Text = "Initial case";
            this.initialCaseToolStripMenuItem.Click += new System.EventHandler(this.initialCaseToolStripMenuItem_Click);
            // 
            // capitalizeInitialCaseToolStripMenuItem
            // 
            this.capitalizeInitialCaseToolStripMenuItem.Name = "capitalizeInitialCaseToolStripMenuItem";
            this.capitalizeInitialCaseToolStripMenuItem.Size = new System.Drawing.Size(185, 22);
            this.capitalizeInitialCaseToolStripMenuItem.Text = "Capitalize Initial Case";
            this.capitalizeInitialCaseToolStripMenuItem.Click += new System.EventHandler(this.capitalizeInitialCaseToolStripMenuItem_Click);
            // 
            // fieldEditsToolStripMenuItem
            // 
            this.fieldEditsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cleanSmartCharactersToolStripMenuItem,
            this.cleanISBDPunctuationToolStripMenuItem,
            this.limitNumberOfFieldsToolStripMenuItem,
            this.replaceHTMLEntitiesToolStripMenuItem,
            this.set005ToCurrentDateToolStripMenuItem});
            this.fieldEditsToolStripMenuItem.Name = "fieldEditsToolStripMenuItem";
            this.fieldEditsToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.fieldEditsToolStripMenuItem.Text = "Field Edits";
            // 
            // cleanSmartCharactersToolStripMenuItem
            // 
            this.cleanSmartCharactersToolStripMenuItem.Name = "cleanSmartCharactersToolStripMenuItem";
            this.cleanSmartCharactersToolStripMenuItem.Size = new System.Drawing.Size(199, 22);
            this.cleanSmartCharactersToolStripMenuItem.Text = "Clean Smart Characters";
            this.cleanSmartCharactersToolStripMenuItem.Click += new System.EventHandler(this.cleanSmartCharactersToolStripMenuItem_Click);
            // 
            // cleanISBDPunctuationToolStripMenuItem
            // 
            this.cleanISBDPunctuationToolStripMenuItem.Name = "cleanISBDPunctuationToolStripMenuItem";
            this.cleanISBDPunctuationToolStripMenuItem.Size = new System.Drawing.Size(199, 22);
            this.cleanISBDPunctuationToolStripMenuItem.Text = "Clean ISBD Punctuation";
            this.cleanISBDPunctuationToolStripMenuItem.Click += new System.EventHandler(this.cleanISBDPunctuationToolStripMenuItem_Click);
            // 
            // limitNumberOfFieldsToolStripMenuItem
            // 
            this.limitNumberOfFieldsToolStripMenuItem.Name = "limitNumberOfFieldsToolStripMenuItem";
            this.limitNumberOfFieldsToolStripMenuItem.Size = new System.Drawing.Size(199, 22);
            this.limitNumberOfFieldsToolStripMenuItem.Text = "Limit Number of Fields";
            this.limitNumberOfFieldsToolStripMenuItem.Click += new System.EventHandler(this.limitNumberOfFieldsToolStripMenuItem_Click);
            // 
            // replaceHTMLEntitiesToolStripMenuItem
            // 
            this.replaceHTMLEntitiesToolStripMenuItem.Name = "replaceHTMLEntitiesToolStripMenuItem";
            this.replaceHTMLEntitiesToolStripMenuItem.Size = new System.Drawing.Size(199, 22);
            this.replaceHTMLEntitiesToolStripMenuItem.Text = "Replace HTML Entities";
            this.replaceHTMLEntitiesToolStripMenuItem.Click += new System.EventHandler(this.replaceHTMLEntitiesToolStripMenuItem_Click);
            // 
            // set005ToCurrentDateToolStripMenuItem
            // 
            this.set005ToCurrentDateToolStripMenuItem.Name = "set005ToCurrentDateToolStripMenuItem";
            this.set005ToCurrentDateToolStripMenuItem.Size = new System.Drawing.Size(199, 22);
            this.set005ToCurrentDateToolStripMenuItem.Text = "Set 005 To Current Date";
            this.set005ToCurrentDateToolStripMenuItem.Click += new System.EventHandler(this.set005ToCurrentDateToolStripMenuItem_Click);
            // 
            // mathFunctionsToolStripMenuItem
            // 
            this.mathFunctionsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.convertToDecimalDegreesToolStripMenuItem});
            this.mathFunctionsToolStripMenuItem.Name = "mathFunctionsToolStripMenuItem";
            this.mathFunctionsToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.mathFunctionsToolStripMenuItem.Text = "Math Functions";
            // 
            // convertToDecimalDegreesToolStripMenuItem
            // 
            this.convertToDecimalDegreesToolStripMenuItem.Name = "convertToDecimalDegreesToolStripMenuItem";
            this.convertToDecimalDegreesToolStripMenuItem.Size = new System.Drawing.Size(221, 22);
            this.convertToDecimalDegreesToolStripMenuItem.Text = "Convert to Decimal Degrees";
            this.convertToDecimalDegreesToolStripMenuItem.Click += new System.EventHandler(this.convertToDecimalDegreesToolStripMenuItem_Click);
            // 
            // removeBlankLinesToolStripMenuItem
            // 
            this.removeBlankLinesToolStripMenuItem.Name = "removeBlankLinesToolStripMenuItem";
            this.removeBlankLinesToolStripMenuItem.Size = new System.Drawing.Size(207, 22);
            this.removeBlankLinesToolStripMenuItem.Text = "Remove Blank Lines";
            this.removeBlankLinesToolStripMenuItem.Click += new System.EventHandler(this.removeBlankLinesToolStripMenuItem_Click);
            // 
            // cutterToolsToolStripMenuItem
            // 
            this.cutterToolsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.generateCuttersToolStripMenuItem,
            this.generateSanborn3CuttersToolStripMenuItem});
            this.cutterToolsToolStripMenuItem.Name = "cutterToolsToolStripMenuItem";
            this.cutterToolsToolStripMenuItem.Size = new System.Drawing.Size(207, 22);
            this.cutterToolsToolStripMenuItem.Text = "Cutter Tools";
            // 
            // generateCuttersToolStripMenuItem
            // 
            this.generateCuttersToolStripMenuItem.Name = "generateCuttersToolStripMenuItem";
            this.generateCuttersToolStripMenuItem.Size = new System.Drawing.Size(215, 22);
            this.generateCuttersToolStripMenuItem.Text = "Generate Cutters";
            this.generateCuttersToolStripMenuItem.Click += new System.EventHandler(this.generateCuttersToolStripMenuItem_Click);
            // 
            // generateSanborn3CuttersToolStripMenuItem
            // 
            this.generateSanborn3CuttersToolStripMenuItem.Name = "generateSanborn3CuttersToolStripMenuItem";
            this.generateSanborn3CuttersToolStripMenuItem.Size = new System.Drawing.Size(215, 22);
            this.generateSanborn3CuttersToolStripMenuItem.Text = "Generate Sanborn3 Cutters";
            this.generateSanborn3CuttersToolStripMenuItem.Click += new System.EventHandler(this.generateSanborn3CuttersToolStripMenuItem_Click);
            // 
            // sortByToolStripMenuItem
            // 
            this.sortByToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sortRecordOrderByToolStripMenuItem,
            this.sortFieldsWithinTheRecordByToolStripMenuItem});
            this.sortByToolStripMenuItem.Name = "sortByToolStripMenuItem";
            this.sortByToolStripMenuItem.Size = new System.Drawing.Size(207, 22);
            this.sortByToolStripMenuItem.Text = "Sort By...";
            // 
            // sortRecordOrderByToolStripMenuItem
            // 
            this.sortRecordOrderByToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.authorFieldToolStripMenuItem,
            this.callNumberFieldToolStripMenuItem,
            this.controlNumberFieldToolStripMenuItem,
            this.titleFieldToolStripMenuItem});
            this.sortRecordOrderByToolStripMenuItem.Name = "sortRecordOrderByToolStripMenuItem";
            this.sortRecordOrderByToolStripMenuItem.Size = new System.Drawing.Size(251, 22);
            this.sortRecordOrderByToolStripMenuItem.Text = "Sort Record Order By...";
            this.sortRecordOrderByToolStripMenuItem.Visible = false;
            this.sortRecordOrderByToolStripMenuItem.Click += new System.EventHandler(this.sortRecordOrderByToolStripMenuItem_Click);
            // 
            // authorFieldToolStripMenuItem
            // 
            this.authorFieldToolStripMenuItem.Name = "authorFieldToolStripMenuItem";
            this.authorFieldToolStripMenuItem.Size = new System.Drawing.Size(189, 22);
            this.authorFieldToolStripMenuItem.Text = "Author Field";
            this.authorFieldToolStripMenuItem.Click += new System.EventHandler(this.AuthorFieldToolStripMenuItem_Click);
            // 
            // callNumberFieldToolStripMenuItem
            // 
            this.callNumberFieldToolStripMenuItem.Name = "callNumberFieldToolStripMenuItem";
            this.callNumberFieldToolStripMenuItem.Size = new System.Drawing.Size(189, 22);
            this.callNumberFieldToolStripMenuItem.Text = "Call Number Field";
            this.callNumberFieldToolStripMenuItem.Click += new System.EventHandler(this.CallNumberFieldToolStripMenuItem_Click);
            // 
            // controlNumberFieldToolStripMenuItem
            // 
            this.controlNumberFieldToolStripMenuItem.Name = "controlNumberFieldToolStripMenuItem";
            this.controlNumberFieldToolStripMenuItem.Size = new System.Drawing.Size(189, 22);
            this.controlNumberFieldToolStripMenuItem.Text = "Control Number Field";
            this.controlNumberFieldToolStripMenuItem.Click += new System.EventHandler(this.ControlNumberFieldToolStripMenuItem_Click);
            // 
            // titleFieldToolStripMenuItem
            // 
            this.titleFieldToolStripMenuItem.Name = "titleFieldToolStripMenuItem";
            this.titleFieldToolStripMenuItem.Size = new System.Drawing.Size(189, 22);
            this.titleFieldToolStripMenuItem.Text = "Title Field";
            this.titleFieldToolStripMenuItem.Click += new System.EventHandler(this.TitleFieldToolStripMenuItem_Click);
            // 
            // sortFieldsWithinTheRecordByToolStripMenuItem
            // 
            this.sortFieldsWithinTheRecordByToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sort0xxFieldsToolStripMenuItem,
            this.sortAllFieldsToolStripMenuItem});
            this.sortFieldsWithinTheRecordByToolStripMenuItem.Name = "sortFieldsWithinTheRecordByToolStripMenuItem";
            this.sortFieldsWithinTheRecordByToolStripMenuItem.Size = new System.Drawing.Size(251, 22);
            this.sortFieldsWithinTheRecordByToolStripMenuItem.Text = "Sort Fields Within the Record By...";
            // 
            // sort0xxFieldsToolStripMenuItem
            // 
            this.sort0xxFieldsToolStripMenuItem.Name = "sort0xxFieldsToolStripMenuItem";
            this.sort0xxFieldsToolStripMenuItem.Size = new System.Drawing.Size(147, 22);
            this.sort0xxFieldsToolStripMenuItem.Text = "Sort 0xx Fields";
            this.sort0xxFieldsToolStripMenuItem.Click += new System.EventHandler(this.Sort0xxFieldsToolStripMenuItem_Click);
            // 
            // sortAllFieldsToolStripMenuItem
            // 
            this.sortAllFieldsToolStripMenuItem.Name = "sortAllFieldsToolStripMenuItem";
            this.sortAllFieldsToolStripMenuItem.Size = new System.Drawing.Size(147, 22);
            this.sortAllFieldsToolStripMenuItem.Text = "Sort All Fields";
            this.sortAllFieldsToolStripMenuItem.Click += new System.EventHandler(this.SortAllFieldsToolStripMenuItem_Click);
            // 
            // lstTasks
            // 
            this.lstTasks.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lstTasks.ContextMenuStrip = this.contextTask;
            this.lstTasks.FormattingEnabled = true;
            this.lstTasks.HorizontalScrollbar = true;
            this.lstTasks.IntegralHeight = false;
            this.lstTasks.Location = new System.Drawing.Point(27, 158);
            this.lstTasks.Name = "lstTasks";
            this.lstTasks.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lstTasks.Size = new System.Drawing.Size(359, 136);
            this.lstTasks.TabIndex = 12;
            this.lstTasks.SelectedIndexChanged += new System.EventHandler(this.lstTasks_SelectedIndexChanged);
            // 
            // contextTask
            // 
            this.contextTask.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.contextTask.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuCopy,
            this.mnuPasteTask,
            this.toolStripSeparator1,
            this.commentSelectedTaskToolStripMenuItem,
            this.unCommentSelectedTasksToolStripMenuItem,
            this.toolStripMenuItem1,
            this.mnuCreateTaskGroup,
            this.toolStripSeparator2,
            this.addActionToolStripMenuItem,
            this.toolStripMenuItem2,
            this.printTaskToolStripMenuItem});
            this.contextTask.Name = "contextTask";
            this.contextTask.Size = new System.Drawing.Size(222, 182);
            this.contextTask.Opening += new System.ComponentModel.CancelEventHandler(this.contextTask_Opening);
            // 
            // mnuCopy
            // 
            this.mnuCopy.Name = "mnuCopy";
            this.mnuCopy.Size = new System.Drawing.Size(221, 22);
            this.mnuCopy.Text = "Copy Selected Task Action";
            this.mnuCopy.Click += new System.EventHandler(this.mnuCopy_Click);
            // 
            // mnuPasteTask
            // 
            this.mnuPasteTask.Name = "mnuPasteTask";
            this.mnuPasteTask.Size = new System.Drawing.Size(221, 22);
            this.mnuPasteTask.Text = "Paste Task Action";
            this.mnuPasteTask.Click += new System.EventHandler(this.mnuPasteTask_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(218, 6);
            // 
            // commentSelectedTaskToolStripMenuItem
            // 
            this.commentSelectedTaskToolStripMenuItem.Name = "commentSelectedTaskToolStripMenuItem";
            this.commentSelectedTaskToolStripMenuItem.Size = new System.Drawing.Size(221, 22);
            this.commentSelectedTaskToolStripMenuItem.Text = "Comment Selected Task";
            this.commentSelectedTaskToolStripMenuItem.Click += new System.EventHandler(this.commentSelectedTaskToolStripMenuItem_Click);
            // 
            // unCommentSelectedTasksToolStripMenuItem
            // 
            this.unCommentSelectedTasksToolStripMenuItem.Name = "unCommentSelectedTasksToolStripMenuItem";
            this.unCommentSelectedTasksToolStripMenuItem.Size = new System.Drawing.Size(221, 22);
            this.unCommentSelectedTasksToolStripMenuItem.Text = "UnComment Selected Tasks";
            this.unCommentSelectedTasksToolStripMenuItem.Click += new System.EventHandler(this.unCommentSelectedTasksToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(218, 6);
            // 
            // mnuCreateTaskGroup
            // 
            this.mnuCreateTaskGroup.Name = "mnuCreateTaskGroup";
            this.mnuCreateTaskGroup.Size = new System.Drawing.Size(221, 22);
            this.mnuCreateTaskGroup.Text = "Create Task Group";
            this.mnuCreateTaskGroup.Click += new System.EventHandler(this.mnuCreateTaskGroup_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(218, 6);
            // 
            // addActionToolStripMenuItem
            // 
            this.addActionToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.flowControllersToolStripMenuItem});
            this.addActionToolStripMenuItem.Name = "addActionToolStripMenuItem";
            this.addActionToolStripMenuItem.Size = new System.Drawing.Size(221, 22);
            this.addActionToolStripMenuItem.Text = "Add Script Action";
            // 
            // flowControllersToolStripMenuItem
            // 
            this.flowControllersToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.counterLoopToolStripMenuItem,
            this.resultsLoopToolStripMenuItem,
            this.ifElseToolStripMenuItem});
            this.flowControllersToolStripMenuItem.Name = "flowControllersToolStripMenuItem";
            this.flowControllersToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.flowControllersToolStripMenuItem.Text = "Flow Controllers";
            // 
            // counterLoopToolStripMenuItem
            // 
            this.counterLoopToolStripMenuItem.Name = "counterLoopToolStripMenuItem";
            this.counterLoopToolStripMenuItem.Size = new System.Drawing.Size(147, 22);
            this.counterLoopToolStripMenuItem.Text = "Counter Loop";
            this.counterLoopToolStripMenuItem.Click += new System.EventHandler(this.counterLoopToolStripMenuItem_Click);
            // 
            // resultsLoopToolStripMenuItem
            // 
            this.resultsLoopToolStripMenuItem.Name = "resultsLoopToolStripMenuItem";
            this.resultsLoopToolStripMenuItem.Size = new System.Drawing.Size(147, 22);
            this.resultsLoopToolStripMenuItem.Text = "Results Loop";
            this.resultsLoopToolStripMenuItem.Click += new System.EventHandler(this.resultsLoopToolStripMenuItem_Click);
            // 
            // ifElseToolStripMenuItem
            // 
            this.ifElseToolStripMenuItem.Name = "ifElseToolStripMenuItem";
            this.ifElseToolStripMenuItem.Size = new System.Drawing.Size(147, 22);
            this.ifElseToolStripMenuItem.Text = "If Flow";
            this.ifElseToolStripMenuItem.Click += new System.EventHandler(this.ifElseToolStripMenuItem_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(218, 6);
            // 
            // printTaskToolStripMenuItem
            // 
            this.printTaskToolStripMenuItem.Name = "printTaskToolStripMenuItem";
            this.printTaskToolStripMenuItem.Size = new System.Drawing.Size(221, 22);
            this.printTaskToolStripMenuItem.Text = "Print Task";
            this.printTaskToolStripMenuItem.Click += new System.EventHandler(this.printTaskToolStripMenuItem_Click);
            // 
            // lbTasks
            // 
            this.lbTasks.AutoSize = true;
            this.lbTasks.Location = new System.Drawing.Point(23, 139);
            this.lbTasks.Name = "lbTasks";
            this.lbTasks.Size = new System.Drawing.Size(48, 16);
            this.lbTasks.TabIndex = 11;
            this.lbTasks.Text = "Tasks:";
            // 
            // cmd_up
            // 
            this.cmd_up.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmd_up.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmd_up.Image = ((System.Drawing.Image)(resources.GetObject("cmd_up.Image")));
            this.cmd_up.Location = new System.Drawing.Point(401, 179);
            this.cmd_up.Name = "cmd_up";
            this.cmd_up.Size = new System.Drawing.Size(32, 32);
            this.cmd_up.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.cmd_up.TabIndex = 17;
            this.cmd_up.TabStop = false;
            this.cmd_up.Click += new System.EventHandler(this.cmd_up_Click);
            // 
            // cmd_down
            // 
            this.cmd_down.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmd_down.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmd_down.Image = ((System.Drawing.Image)(resources.GetObject("cmd_down.Image")));
            this.cmd_down.Location = new System.Drawing.Point(401, 234);
            this.cmd_down.Name = "cmd_down";
            this.cmd_down.Size = new System.Drawing.Size(32, 32);
            this.cmd_down.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.cmd_down.TabIndex = 18;
            this.cmd_down.TabStop = false;
            this.cmd_down.Click += new System.EventHandler(this.cmd_down_Click);
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(27, 297);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(54, 16);
            this.label1.TabIndex = 20;
            this.label1.Text = "Actions:";
            // 
            // btn_add
            // 
            this.btn_add.AccessibleDescription = "Add a new Task";
            this.btn_add.AccessibleName = "New Task";
            this.btn_add.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btn_add.ContextMenuStrip = this.contextMenuStrip1;
            this.btn_add.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_add.Image = ((System.Drawing.Image)(resources.GetObject("btn_add.Image")));
            this.btn_add.Location = new System.Drawing.Point(33, 316);
            this.btn_add.Name = "btn_add";
            this.btn_add.Size = new System.Drawing.Size(16, 16);
            this.btn_add.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.btn_add.TabIndex = 21;
            this.btn_add.TabStop = false;
            this.toolTip1.SetToolTip(this.btn_add, "Add a New Task");
            this.btn_add.Click += new System.EventHandler(this.btn_add_Click);
            // 
            // toolTip1
            // 
            this.toolTip1.IsBalloon = true;
            // 
            // btn_Copy
            // 
            this.btn_Copy.AccessibleDescription = "Copy Task";
            this.btn_Copy.AccessibleName = "Copy Task";
            this.btn_Copy.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btn_Copy.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_Copy.Image = global::MarcEdit.Properties.Resources.copy;
            this.btn_Copy.Location = new System.Drawing.Point(64, 316);
            this.btn_Copy.Name = "btn_Copy";
            this.btn_Copy.Size = new System.Drawing.Size(16, 16);
            this.btn_Copy.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.btn_Copy.TabIndex = 22;
            this.btn_Copy.TabStop = false;
            this.toolTip1.SetToolTip(this.btn_Copy, "Copy Selected Task");
            this.btn_Copy.Click += new System.EventHandler(this.btn_Copy_Click);
            // 
            // btn_delete
            // 
            this.btn_delete.AccessibleDescription = "Delete Selected Action";
            this.btn_delete.AccessibleName = "Delete Selected Action";
            this.btn_delete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btn_delete.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_delete.Image = global::MarcEdit.Properties.Resources.delete;
            this.btn_delete.Location = new System.Drawing.Point(95, 316);
            this.btn_delete.Name = "btn_delete";
            this.btn_delete.Size = new System.Drawing.Size(16, 16);
            this.btn_delete.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.btn_delete.TabIndex = 23;
            this.btn_delete.TabStop = false;
            this.toolTip1.SetToolTip(this.btn_delete, "Delete Task");
            this.btn_delete.Click += new System.EventHandler(this.btn_delete_Click);
            // 
            // btn_edit
            // 
            this.btn_edit.AccessibleDescription = "Edit Task Action";
            this.btn_edit.AccessibleName = "Edit Task Action";
            this.btn_edit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btn_edit.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_edit.Image = ((System.Drawing.Image)(resources.GetObject("btn_edit.Image")));
            this.btn_edit.Location = new System.Drawing.Point(126, 316);
            this.btn_edit.Name = "btn_edit";
            this.btn_edit.Size = new System.Drawing.Size(16, 16);
            this.btn_edit.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.btn_edit.TabIndex = 24;
            this.btn_edit.TabStop = false;
            this.toolTip1.SetToolTip(this.btn_edit, "Edit Task");
            this.btn_edit.Click += new System.EventHandler(this.btn_edit_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(23, 59);
            this.label2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(78, 16);
            this.label2.TabIndex = 25;
            this.label2.Text = "Description:";
            // 
            // txt_Description
            // 
            this.txt_Description.Location = new System.Drawing.Point(27, 83);
            this.txt_Description.Margin = new System.Windows.Forms.Padding(2);
            this.txt_Description.Name = "txt_Description";
            this.txt_Description.Size = new System.Drawing.Size(339, 22);
            this.txt_Description.TabIndex = 26;
            // 
            // cmdDebug
            // 
            this.cmdDebug.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdDebug.Location = new System.Drawing.Point(182, 352);
            this.cmdDebug.Name = "cmdDebug";
            this.cmdDebug.Size = new System.Drawing.Size(91, 29);
            this.cmdDebug.TabIndex = 27;
            this.cmdDebug.Text = "Debug";
            this.cmdDebug.UseVisualStyleBackColor = true;
            this.cmdDebug.Click += new System.EventHandler(this.cmdDebug_Click);
            // 
            // txt_TaskName
            // 
            this.txt_TaskName.BackColor = System.Drawing.SystemColors.Control;
            this.txt_TaskName.Location = new System.Drawing.Point(27, 26);
            this.txt_TaskName.Name = "txt_TaskName";
            this.txt_TaskName.Size = new System.Drawing.Size(233, 22);
            this.txt_TaskName.TabIndex = 28;
            this.txt_TaskName.TabStop = false;
            // 
            // ck_override
            // 
            this.ck_override.AutoSize = true;
            this.ck_override.Location = new System.Drawing.Point(26, 108);
            this.ck_override.Margin = new System.Windows.Forms.Padding(2);
            this.ck_override.Name = "ck_override";
            this.ck_override.Size = new System.Drawing.Size(281, 20);
            this.ck_override.TabIndex = 29;
            this.ck_override.Text = "Override Broker Action (not recommended)";
            this.ck_override.UseVisualStyleBackColor = true;
            // 
            // pDoc
            // 
            this.pDoc.BeginPrint += new System.Drawing.Printing.PrintEventHandler(this.OnBeginPrint);
            this.pDoc.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.OnPrintPage);
            // 
            // printDialog
            // 
            this.printDialog.Document = this.pDoc;
            // 
            // print_task
            // 
            this.print_task.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.print_task.Cursor = System.Windows.Forms.Cursors.Hand;
            this.print_task.Image = global::MarcEdit.Properties.Resources.printer_32;
            this.print_task.Location = new System.Drawing.Point(410, 7);
            this.print_task.Margin = new System.Windows.Forms.Padding(2);
            this.print_task.Name = "print_task";
            this.print_task.Size = new System.Drawing.Size(36, 29);
            this.print_task.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.print_task.TabIndex = 30;
            this.print_task.TabStop = false;
            this.print_task.Click += new System.EventHandler(this.print_task_Click);
            // 
            // frmTaskEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(456, 392);
            this.Controls.Add(this.print_task);
            this.Controls.Add(this.ck_override);
            this.Controls.Add(this.txt_TaskName);
            this.Controls.Add(this.cmdDebug);
            this.Controls.Add(this.txt_Description);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btn_edit);
            this.Controls.Add(this.btn_delete);
            this.Controls.Add(this.btn_Copy);
            this.Controls.Add(this.btn_add);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cmd_down);
            this.Controls.Add(this.cmd_up);
            this.Controls.Add(this.lbTaskName);
            this.Controls.Add(this.lstTasks);
            this.Controls.Add(this.cmdSave);
            this.Controls.Add(this.cmdClose);
            this.Controls.Add(this.lbTasks);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "frmTaskEditor";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Edit Task List";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmTaskEditor_FormClosing);
            this.Load += new System.EventHandler(this.frmTaskEditor_Load);
            this.contextMenuStrip1.ResumeLayout(false);
            this.contextTask.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cmd_up)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmd_down)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn_add)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn_Copy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn_delete)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn_edit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.print_task)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lbTaskName;
        private System.Windows.Forms.ToolStripMenuItem addDeleteFieldTaskToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addEditSubfieldTaskToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addToolStripMenuItem;
        private System.Windows.Forms.Button cmdSave;
        private System.Windows.Forms.ToolStripMenuItem addNewFieldTaskToolStripMenuItem;
        private System.Windows.Forms.Button cmdClose;
        private System.Windows.Forms.ToolStripMenuItem addReplaceAllTaskToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ListBox lstTasks;
        private System.Windows.Forms.Label lbTasks;
        private System.Windows.Forms.PictureBox cmd_up;
        private System.Windows.Forms.PictureBox cmd_down;
        private System.Windows.Forms.ToolStripMenuItem addSwapFieldTaskToolStripMenuItem;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.PictureBox btn_add;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.PictureBox btn_Copy;
        private System.Windows.Forms.PictureBox btn_delete;
        private System.Windows.Forms.PictureBox btn_edit;
        private System.Windows.Forms.ToolStripMenuItem addCopyFieldTaskToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addTaskListToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mnuEditTaskFieldEdit;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txt_Description;
        private System.Windows.Forms.ToolStripMenuItem addRDAHelperToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addLinkedDataTaskToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addBuildNewFieldTaskToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editShortCutsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem caseStatementsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem lowerCaseToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem uPPERCASEToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem titleCaseToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem initialCaseToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem capitalizeInitialCaseToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fieldEditsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cleanSmartCharactersToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mathFunctionsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem convertToDecimalDegreesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem removeBlankLinesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addCommentToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip contextTask;
        private System.Windows.Forms.ToolStripMenuItem commentSelectedTaskToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem unCommentSelectedTasksToolStripMenuItem;
        private System.Windows.Forms.Button cmdDebug;
        private System.Windows.Forms.ToolStripMenuItem cutterToolsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem generateCuttersToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem generateSanborn3CuttersToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mnuCopy;
        private System.Windows.Forms.ToolStripMenuItem mnuPasteTask;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        internal System.Windows.Forms.TextBox txt_TaskName;
        private System.Windows.Forms.CheckBox ck_override;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem printTaskToolStripMenuItem;
        private System.Drawing.Printing.PrintDocument pDoc;
        private System.Windows.Forms.PrintDialog printDialog;
        private System.Windows.Forms.PictureBox print_task;
        private System.Windows.Forms.ToolStripMenuItem mnuCreateTaskGroup;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem addActionToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem flowControllersToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem counterLoopToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem resultsLoopToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem ifElseToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem replaceHTMLEntitiesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sortByToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sortRecordOrderByToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem authorFieldToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem callNumberFieldToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem controlNumberFieldToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem titleFieldToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sortFieldsWithinTheRecordByToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sort0xxFieldsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sortAllFieldsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cleanISBDPunctuationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem set005ToCurrentDateToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem limitNumberOfFieldsToolStripMenuItem;
    }
}
