namespace MarcEdit
{
    partial class frmBatchEdit
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Builds the batch edit window: the list of edit kinds on the left and one panel per kind (add/delete, swap, copy, subfield, indicator and field edits); SetPanelVisible shows one at a time.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.mnuContextPreview = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuPreviewAction = new System.Windows.Forms.ToolStripMenuItem();
            this.PIndex = new System.Windows.Forms.Panel();
            this.lnkAddDelete = new System.Windows.Forms.LinkLabel();
            this.lnkSwapFields = new System.Windows.Forms.LinkLabel();
            this.lnkCopy = new System.Windows.Forms.LinkLabel();
            this.lnkSubfield = new System.Windows.Forms.LinkLabel();
            this.lnkIndicators = new System.Windows.Forms.LinkLabel();
            this.lnk_Edit_Fields = new System.Windows.Forms.LinkLabel();
            this.PAddDelete = new System.Windows.Forms.Panel();
            this.lb_A_Title = new System.Windows.Forms.Label();
            this.lb_A_Field = new System.Windows.Forms.Label();
            this.cmd_A_Field = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txt_AddDelete = new System.Windows.Forms.TextBox();
            this.cmd_add_open = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txt_Find_Add = new System.Windows.Forms.TextBox();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.ck_A_Insert = new System.Windows.Forms.CheckBox();
            this.ck_last = new System.Windows.Forms.CheckBox();
            this.ck_A_not_present = new System.Windows.Forms.CheckBox();
            this.ck_A_addifnotduplicate = new System.Windows.Forms.CheckBox();
            this.ck_AddIfPresent = new System.Windows.Forms.CheckBox();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.ck_RemoveIfNot = new System.Windows.Forms.CheckBox();
            this.ck_dedup = new System.Windows.Forms.CheckBox();
            this.cmd_advanced_options = new System.Windows.Forms.PictureBox();
            this.ckRemoveByPostition = new System.Windows.Forms.CheckBox();
            this.ck_delete_field_if_invalid_char = new System.Windows.Forms.CheckBox();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.ck_A_Case = new System.Windows.Forms.CheckBox();
            this.ck_A_regular_Expression = new System.Windows.Forms.CheckBox();
            this.ck_delete_batch = new System.Windows.Forms.CheckBox();
            this.cmd_A_Add = new System.Windows.Forms.Button();
            this.cmdAddPreview = new System.Windows.Forms.Button();
            this.cmd_A_Delete = new System.Windows.Forms.Button();
            this.cmdDeletePreview = new System.Windows.Forms.Button();
            this.cmd_A_Close = new System.Windows.Forms.Button();
            this.cp_TaskAdd = new System.Windows.Forms.LinkLabel();
            this.cp_TaskDelete = new System.Windows.Forms.LinkLabel();
            this.P_I_Swap = new System.Windows.Forms.Panel();
            this.lb_Swap_Title = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.cmd_Swap_Orig_Field = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.txt_Swap_Orig_Ind = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.txt_Swap_Orig_Subfield = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.txt_Swap_Orig_Find = new System.Windows.Forms.TextBox();
            this.label23 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.cmd_Swap_Mod_Field = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.txt_Swap_Mod_Ind = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.txt_Swap_Mod_Subfield = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txt_Swap_Mod_Find = new System.Windows.Forms.TextBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.ck_Swap_Copy = new System.Windows.Forms.CheckBox();
            this.ck_Swap_Add = new System.Windows.Forms.CheckBox();
            this.ck_Swap_Override = new System.Windows.Forms.CheckBox();
            this.ck_swap_sort = new System.Windows.Forms.CheckBox();
            this.ck_swap_expression = new System.Windows.Forms.CheckBox();
            this.ck_swap_once_per = new System.Windows.Forms.CheckBox();
            this.ck_Match_All_Subfields = new System.Windows.Forms.CheckBox();
            this.cmd_Swap_Process = new System.Windows.Forms.Button();
            this.cmdSwapPreview = new System.Windows.Forms.Button();
            this.cmd_Swap_Close = new System.Windows.Forms.Button();
            this.cp_Task_Swap = new System.Windows.Forms.LinkLabel();
            this.pCopy = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.cmd_copy_source = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.cmd_copy_dest = new System.Windows.Forms.TextBox();
            this.lbFindInField = new System.Windows.Forms.Label();
            this.txt_copyfield_find = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.txt_copy_subfield = new System.Windows.Forms.TextBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.ck_copy_delete = new System.Windows.Forms.CheckBox();
            this.ck_copy_field_regex = new System.Windows.Forms.CheckBox();
            this.ckMoveData = new System.Windows.Forms.CheckBox();
            this.tb_copy_move = new System.Windows.Forms.TableLayoutPanel();
            this.label29 = new System.Windows.Forms.Label();
            this.txt_copy_position = new System.Windows.Forms.TextBox();
            this.cmdCopy = new System.Windows.Forms.Button();
            this.cmdCopyPreview = new System.Windows.Forms.Button();
            this.cmdCopyClose = new System.Windows.Forms.Button();
            this.cp_Task_Copy = new System.Windows.Forms.LinkLabel();
            this.PSubfield = new System.Windows.Forms.Panel();
            this.lb_Sub_Title = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.cmd_Sub_Field = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txt_Sub_Subfield = new System.Windows.Forms.TextBox();
            this.cmdLDRHelp = new System.Windows.Forms.PictureBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txt_Sub_Find = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.txt_Sub_Replace = new System.Windows.Forms.TextBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.ck_Sub_Case = new System.Windows.Forms.CheckBox();
            this.ck_Reg_Express = new System.Windows.Forms.CheckBox();
            this.ckEditSubfieldRemoveSubfieldCodeFromScope = new System.Windows.Forms.CheckBox();
            this.ck_Sub_NotPresent = new System.Windows.Forms.CheckBox();
            this.ck_Sub_New = new System.Windows.Forms.CheckBox();
            this.ck_move_subfield = new System.Windows.Forms.CheckBox();
            this.ck_edit_subfield_delete_subfield = new System.Windows.Forms.CheckBox();
            this.ckDeleteDuplicate = new System.Windows.Forms.CheckBox();
            this.ck_Delete_invalid_chars = new System.Windows.Forms.CheckBox();
            this.cmd_Sub_Replace = new System.Windows.Forms.Button();
            this.cmdEditSubfieldPreview = new System.Windows.Forms.Button();
            this.cmd_Sub_Remove = new System.Windows.Forms.Button();
            this.cmdRemoveSubfieldPreview = new System.Windows.Forms.Button();
            this.cmd_Sub_Close = new System.Windows.Forms.Button();
            this.cp_Task_EditSubfield = new System.Windows.Forms.LinkLabel();
            this.cp_Task_EditSubfield_Remove = new System.Windows.Forms.LinkLabel();
            this.PIndicator = new System.Windows.Forms.Panel();
            this.lb_Ind_Title = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.cmd_Ind_Field = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.txt_I_Ind = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.txt_I_Find = new System.Windows.Forms.TextBox();
            this.lb_Ind_Replace = new System.Windows.Forms.Label();
            this.txt_I_Replace = new System.Windows.Forms.TextBox();
            this.cmd_I_Replace = new System.Windows.Forms.Button();
            this.cmdIndicatorPreview = new System.Windows.Forms.Button();
            this.cmd_I_Close = new System.Windows.Forms.Button();
            this.cp_Task_Indicator = new System.Windows.Forms.LinkLabel();
            this.PFieldEdit = new System.Windows.Forms.Panel();
            this.label25 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.cmdFieldEdit_Field = new System.Windows.Forms.TextBox();
            this.label21 = new System.Windows.Forms.Label();
            this.txt_FieldEditFind = new System.Windows.Forms.TextBox();
            this.label28 = new System.Windows.Forms.Label();
            this.txt_FieldEditReplace = new System.Windows.Forms.TextBox();
            this.label26 = new System.Windows.Forms.Label();
            this.txt_FieldEditPosition = new System.Windows.Forms.TextBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.ck_editfield_match_case = new System.Windows.Forms.CheckBox();
            this.ck_UserRegularExpressions = new System.Windows.Forms.CheckBox();
            this.cmdEditField_Process = new System.Windows.Forms.Button();
            this.cmdEditPreview = new System.Windows.Forms.Button();
            this.cmdFieldEdit_Close = new System.Windows.Forms.Button();
            this.cp_Task_EditField = new System.Windows.Forms.LinkLabel();
            ((System.ComponentModel.ISupportInitialize)(this.cmd_add_open)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmd_advanced_options)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmdLDRHelp)).BeginInit();
            this.mnuContextPreview.SuspendLayout();
            this.PIndex.SuspendLayout();
            this.PAddDelete.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.P_I_Swap.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.pCopy.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.tb_copy_move.SuspendLayout();
            this.PSubfield.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.PIndicator.SuspendLayout();
            this.PFieldEdit.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.SuspendLayout();
            // 
            // mnuContextPreview
            // 
            this.mnuContextPreview.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.mnuPreviewAction });
            this.mnuContextPreview.Size = new System.Drawing.Size(160, 26);
            this.mnuContextPreview.Name = "mnuContextPreview";
            // 
            // mnuPreviewAction
            // 
            this.mnuPreviewAction.Text = "Preview Action";
            this.mnuPreviewAction.Click += new System.EventHandler(this.mnuPreviewAction_Click);
            this.mnuPreviewAction.Name = "mnuPreviewAction";
            // 
            // PIndex
            // 
            this.PIndex.Controls.Add(this.lnkAddDelete);
            this.PIndex.Controls.Add(this.lnkSwapFields);
            this.PIndex.Controls.Add(this.lnkCopy);
            this.PIndex.Controls.Add(this.lnkSubfield);
            this.PIndex.Controls.Add(this.lnkIndicators);
            this.PIndex.Controls.Add(this.lnk_Edit_Fields);
            this.PIndex.Dock = System.Windows.Forms.DockStyle.Left;
            this.PIndex.Location = new System.Drawing.Point(0, 0);
            this.PIndex.Size = new System.Drawing.Size(170, 440);
            this.PIndex.TabIndex = 0;
            this.PIndex.Name = "PIndex";
            // 
            // lnkAddDelete
            // 
            this.lnkAddDelete.AutoSize = true;
            this.lnkAddDelete.Location = new System.Drawing.Point(12, 16);
            this.lnkAddDelete.TabIndex = 0;
            this.lnkAddDelete.TabStop = true;
            this.lnkAddDelete.Text = "Add/Delete Field";
            this.lnkAddDelete.Click += new System.EventHandler(this.lnkAddDelete_Click);
            this.lnkAddDelete.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkAddDelete_LinkClicked);
            this.lnkAddDelete.Name = "lnkAddDelete";
            // 
            // lnkSwapFields
            // 
            this.lnkSwapFields.AutoSize = true;
            this.lnkSwapFields.Location = new System.Drawing.Point(12, 46);
            this.lnkSwapFields.TabIndex = 1;
            this.lnkSwapFields.TabStop = true;
            this.lnkSwapFields.Text = "Swap Field Data";
            this.lnkSwapFields.Click += new System.EventHandler(this.lnkSwapFields_Click);
            this.lnkSwapFields.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkSwapFields_LinkClicked);
            this.lnkSwapFields.Name = "lnkSwapFields";
            // 
            // lnkCopy
            // 
            this.lnkCopy.AutoSize = true;
            this.lnkCopy.Location = new System.Drawing.Point(12, 76);
            this.lnkCopy.TabIndex = 2;
            this.lnkCopy.TabStop = true;
            this.lnkCopy.Text = "Copy Field Data";
            this.lnkCopy.Click += new System.EventHandler(this.lnkCopy_Click);
            this.lnkCopy.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkCopy_LinkClicked);
            this.lnkCopy.Name = "lnkCopy";
            // 
            // lnkSubfield
            // 
            this.lnkSubfield.AutoSize = true;
            this.lnkSubfield.Location = new System.Drawing.Point(12, 106);
            this.lnkSubfield.TabIndex = 3;
            this.lnkSubfield.TabStop = true;
            this.lnkSubfield.Text = "Edit Subfield Data";
            this.lnkSubfield.Click += new System.EventHandler(this.lnkSubfield_Click);
            this.lnkSubfield.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkSubfield_LinkClicked);
            this.lnkSubfield.Name = "lnkSubfield";
            // 
            // lnkIndicators
            // 
            this.lnkIndicators.AutoSize = true;
            this.lnkIndicators.Location = new System.Drawing.Point(12, 136);
            this.lnkIndicators.TabIndex = 4;
            this.lnkIndicators.TabStop = true;
            this.lnkIndicators.Text = "Edit Indicators";
            this.lnkIndicators.Click += new System.EventHandler(this.lnkIndicators_Click);
            this.lnkIndicators.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkIndicators_LinkClicked);
            this.lnkIndicators.Name = "lnkIndicators";
            // 
            // lnk_Edit_Fields
            // 
            this.lnk_Edit_Fields.AutoSize = true;
            this.lnk_Edit_Fields.Location = new System.Drawing.Point(12, 166);
            this.lnk_Edit_Fields.TabIndex = 5;
            this.lnk_Edit_Fields.TabStop = true;
            this.lnk_Edit_Fields.Text = "Edit Field Data";
            this.lnk_Edit_Fields.Click += new System.EventHandler(this.lnk_Edit_Fields_Click);
            this.lnk_Edit_Fields.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnk_Edit_Fields_LinkClicked);
            this.lnk_Edit_Fields.Name = "lnk_Edit_Fields";
            // 
            // PAddDelete
            // 
            this.PAddDelete.Controls.Add(this.lb_A_Title);
            this.PAddDelete.Controls.Add(this.lb_A_Field);
            this.PAddDelete.Controls.Add(this.cmd_A_Field);
            this.PAddDelete.Controls.Add(this.label3);
            this.PAddDelete.Controls.Add(this.txt_AddDelete);
            this.PAddDelete.Controls.Add(this.cmd_add_open);
            this.PAddDelete.Controls.Add(this.label1);
            this.PAddDelete.Controls.Add(this.txt_Find_Add);
            this.PAddDelete.Controls.Add(this.groupBox6);
            this.PAddDelete.Controls.Add(this.groupBox7);
            this.PAddDelete.Controls.Add(this.groupBox8);
            this.PAddDelete.Controls.Add(this.cmd_A_Add);
            this.PAddDelete.Controls.Add(this.cmdAddPreview);
            this.PAddDelete.Controls.Add(this.cmd_A_Delete);
            this.PAddDelete.Controls.Add(this.cmdDeletePreview);
            this.PAddDelete.Controls.Add(this.cmd_A_Close);
            this.PAddDelete.Controls.Add(this.cp_TaskAdd);
            this.PAddDelete.Controls.Add(this.cp_TaskDelete);
            this.PAddDelete.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PAddDelete.Location = new System.Drawing.Point(170, 0);
            this.PAddDelete.Size = new System.Drawing.Size(560, 440);
            this.PAddDelete.TabIndex = 1;
            this.PAddDelete.Paint += new System.Windows.Forms.PaintEventHandler(this.PAddDelete_Paint);
            this.PAddDelete.Name = "PAddDelete";
            // 
            // lb_A_Title
            // 
            this.lb_A_Title.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            this.lb_A_Title.AutoSize = true;
            this.lb_A_Title.Location = new System.Drawing.Point(12, 10);
            this.lb_A_Title.Text = "Add/Delete Field";
            this.lb_A_Title.Name = "lb_A_Title";
            // 
            // lb_A_Field
            // 
            this.lb_A_Field.AutoSize = true;
            this.lb_A_Field.Location = new System.Drawing.Point(12, 44);
            this.lb_A_Field.Text = "Field:";
            this.lb_A_Field.Name = "lb_A_Field";
            // 
            // cmd_A_Field
            // 
            this.cmd_A_Field.Location = new System.Drawing.Point(120, 41);
            this.cmd_A_Field.Size = new System.Drawing.Size(80, 22);
            this.cmd_A_Field.TabIndex = 0;
            this.cmd_A_Field.Name = "cmd_A_Field";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 72);
            this.label3.Text = "Field Data:";
            this.label3.Name = "label3";
            // 
            // txt_AddDelete
            // 
            this.txt_AddDelete.Location = new System.Drawing.Point(120, 69);
            this.txt_AddDelete.Size = new System.Drawing.Size(380, 22);
            this.txt_AddDelete.TabIndex = 1;
            this.txt_AddDelete.Name = "txt_AddDelete";
            // 
            // cmd_add_open
            // 
            this.cmd_add_open.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmd_add_open.Location = new System.Drawing.Point(506, 69);
            this.cmd_add_open.Size = new System.Drawing.Size(22, 22);
            this.cmd_add_open.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.cmd_add_open.TabStop = false;
            this.cmd_add_open.Visible = false;
            this.cmd_add_open.Click += new System.EventHandler(this.cmd_add_open_Click);
            this.cmd_add_open.Name = "cmd_add_open";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 100);
            this.label1.Text = "Find What:";
            this.label1.Name = "label1";
            // 
            // txt_Find_Add
            // 
            this.txt_Find_Add.Location = new System.Drawing.Point(120, 97);
            this.txt_Find_Add.Size = new System.Drawing.Size(380, 22);
            this.txt_Find_Add.TabIndex = 2;
            this.txt_Find_Add.Name = "txt_Find_Add";
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.ck_A_Insert);
            this.groupBox6.Controls.Add(this.ck_last);
            this.groupBox6.Controls.Add(this.ck_A_not_present);
            this.groupBox6.Controls.Add(this.ck_A_addifnotduplicate);
            this.groupBox6.Controls.Add(this.ck_AddIfPresent);
            this.groupBox6.Location = new System.Drawing.Point(12, 128);
            this.groupBox6.Size = new System.Drawing.Size(260, 150);
            this.groupBox6.TabIndex = 3;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "Add Options";
            this.groupBox6.Name = "groupBox6";
            // 
            // ck_A_Insert
            // 
            this.ck_A_Insert.AutoSize = true;
            this.ck_A_Insert.Location = new System.Drawing.Point(10, 20);
            this.ck_A_Insert.TabIndex = 0;
            this.ck_A_Insert.Text = "Insert field in tag order";
            this.ck_A_Insert.UseVisualStyleBackColor = true;
            this.ck_A_Insert.CheckedChanged += new System.EventHandler(this.ck_A_Insert_CheckedChanged);
            this.ck_A_Insert.Click += new System.EventHandler(this.ck_A_Insert_Click);
            this.ck_A_Insert.Name = "ck_A_Insert";
            // 
            // ck_last
            // 
            this.ck_last.AutoSize = true;
            this.ck_last.Location = new System.Drawing.Point(10, 44);
            this.ck_last.TabIndex = 1;
            this.ck_last.Text = "Insert as last field";
            this.ck_last.UseVisualStyleBackColor = true;
            this.ck_last.CheckedChanged += new System.EventHandler(this.ck_last_CheckedChanged);
            this.ck_last.Click += new System.EventHandler(this.ck_last_Click);
            this.ck_last.Name = "ck_last";
            // 
            // ck_A_not_present
            // 
            this.ck_A_not_present.AutoSize = true;
            this.ck_A_not_present.Location = new System.Drawing.Point(10, 68);
            this.ck_A_not_present.TabIndex = 2;
            this.ck_A_not_present.Text = "Add only if not present";
            this.ck_A_not_present.UseVisualStyleBackColor = true;
            this.ck_A_not_present.CheckedChanged += new System.EventHandler(this.ck_A_not_present_CheckedChanged);
            this.ck_A_not_present.Click += new System.EventHandler(this.ck_A_not_present_Click);
            this.ck_A_not_present.Name = "ck_A_not_present";
            // 
            // ck_A_addifnotduplicate
            // 
            this.ck_A_addifnotduplicate.AutoSize = true;
            this.ck_A_addifnotduplicate.Location = new System.Drawing.Point(10, 92);
            this.ck_A_addifnotduplicate.TabIndex = 3;
            this.ck_A_addifnotduplicate.Text = "Add only if not a duplicate";
            this.ck_A_addifnotduplicate.UseVisualStyleBackColor = true;
            this.ck_A_addifnotduplicate.CheckedChanged += new System.EventHandler(this.ck_A_addifnotduplicate_CheckedChanged);
            this.ck_A_addifnotduplicate.Click += new System.EventHandler(this.ck_A_addifnotduplicate_Click);
            this.ck_A_addifnotduplicate.Name = "ck_A_addifnotduplicate";
            // 
            // ck_AddIfPresent
            // 
            this.ck_AddIfPresent.AutoSize = true;
            this.ck_AddIfPresent.Location = new System.Drawing.Point(10, 116);
            this.ck_AddIfPresent.TabIndex = 4;
            this.ck_AddIfPresent.Text = "Add only if the data is present";
            this.ck_AddIfPresent.UseVisualStyleBackColor = true;
            this.ck_AddIfPresent.CheckedChanged += new System.EventHandler(this.ck_AddIfPresent_CheckedChanged);
            this.ck_AddIfPresent.Click += new System.EventHandler(this.ck_AddIfPresent_Click);
            this.ck_AddIfPresent.Name = "ck_AddIfPresent";
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.ck_RemoveIfNot);
            this.groupBox7.Controls.Add(this.ck_dedup);
            this.groupBox7.Controls.Add(this.cmd_advanced_options);
            this.groupBox7.Controls.Add(this.ckRemoveByPostition);
            this.groupBox7.Controls.Add(this.ck_delete_field_if_invalid_char);
            this.groupBox7.Location = new System.Drawing.Point(280, 128);
            this.groupBox7.Size = new System.Drawing.Size(260, 150);
            this.groupBox7.TabIndex = 4;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "Delete Options";
            this.groupBox7.Name = "groupBox7";
            // 
            // ck_RemoveIfNot
            // 
            this.ck_RemoveIfNot.AutoSize = true;
            this.ck_RemoveIfNot.Location = new System.Drawing.Point(10, 20);
            this.ck_RemoveIfNot.TabIndex = 0;
            this.ck_RemoveIfNot.Text = "Remove if the data is not present";
            this.ck_RemoveIfNot.UseVisualStyleBackColor = true;
            this.ck_RemoveIfNot.CheckedChanged += new System.EventHandler(this.ck_RemoveIfNot_CheckedChanged);
            this.ck_RemoveIfNot.Click += new System.EventHandler(this.ck_RemoveIfNot_Click);
            this.ck_RemoveIfNot.Name = "ck_RemoveIfNot";
            // 
            // ck_dedup
            // 
            this.ck_dedup.AutoSize = true;
            this.ck_dedup.Location = new System.Drawing.Point(10, 44);
            this.ck_dedup.TabIndex = 1;
            this.ck_dedup.Text = "Remove duplicate fields";
            this.ck_dedup.UseVisualStyleBackColor = true;
            this.ck_dedup.CheckedChanged += new System.EventHandler(this.ck_dedup_CheckedChanged);
            this.ck_dedup.Click += new System.EventHandler(this.ck_dedup_Click);
            this.ck_dedup.Name = "ck_dedup";
            // 
            // cmd_advanced_options
            // 
            this.cmd_advanced_options.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmd_advanced_options.Location = new System.Drawing.Point(220, 42);
            this.cmd_advanced_options.Size = new System.Drawing.Size(22, 22);
            this.cmd_advanced_options.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.cmd_advanced_options.TabStop = false;
            this.cmd_advanced_options.Visible = false;
            this.cmd_advanced_options.Click += new System.EventHandler(this.cmd_advanced_options_Click);
            this.cmd_advanced_options.Name = "cmd_advanced_options";
            // 
            // ckRemoveByPostition
            // 
            this.ckRemoveByPostition.AutoSize = true;
            this.ckRemoveByPostition.Location = new System.Drawing.Point(10, 68);
            this.ckRemoveByPostition.TabIndex = 2;
            this.ckRemoveByPostition.Text = "Remove by position";
            this.ckRemoveByPostition.UseVisualStyleBackColor = true;
            this.ckRemoveByPostition.Click += new System.EventHandler(this.ckRemoveByPostition_Click);
            this.ckRemoveByPostition.Name = "ckRemoveByPostition";
            // 
            // ck_delete_field_if_invalid_char
            // 
            this.ck_delete_field_if_invalid_char.AutoSize = true;
            this.ck_delete_field_if_invalid_char.Location = new System.Drawing.Point(10, 92);
            this.ck_delete_field_if_invalid_char.TabIndex = 3;
            this.ck_delete_field_if_invalid_char.Text = "Remove if it holds invalid characters";
            this.ck_delete_field_if_invalid_char.UseVisualStyleBackColor = true;
            this.ck_delete_field_if_invalid_char.CheckStateChanged += new System.EventHandler(this.ck_delete_field_if_invalid_char_CheckStateChanged);
            this.ck_delete_field_if_invalid_char.Click += new System.EventHandler(this.ck_delete_field_if_invalid_char_Click);
            this.ck_delete_field_if_invalid_char.Name = "ck_delete_field_if_invalid_char";
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.ck_A_Case);
            this.groupBox8.Controls.Add(this.ck_A_regular_Expression);
            this.groupBox8.Controls.Add(this.ck_delete_batch);
            this.groupBox8.Location = new System.Drawing.Point(12, 284);
            this.groupBox8.Size = new System.Drawing.Size(528, 74);
            this.groupBox8.TabIndex = 5;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "Match Options";
            this.groupBox8.Name = "groupBox8";
            // 
            // ck_A_Case
            // 
            this.ck_A_Case.AutoSize = true;
            this.ck_A_Case.Location = new System.Drawing.Point(10, 20);
            this.ck_A_Case.TabIndex = 0;
            this.ck_A_Case.Text = "Match case";
            this.ck_A_Case.UseVisualStyleBackColor = true;
            this.ck_A_Case.CheckedChanged += new System.EventHandler(this.ck_A_Case_CheckedChanged);
            this.ck_A_Case.Name = "ck_A_Case";
            // 
            // ck_A_regular_Expression
            // 
            this.ck_A_regular_Expression.AutoSize = true;
            this.ck_A_regular_Expression.Location = new System.Drawing.Point(180, 20);
            this.ck_A_regular_Expression.TabIndex = 1;
            this.ck_A_regular_Expression.Text = "Use regular expressions";
            this.ck_A_regular_Expression.UseVisualStyleBackColor = true;
            this.ck_A_regular_Expression.CheckedChanged += new System.EventHandler(this.ck_A_regular_Expression_CheckedChanged);
            this.ck_A_regular_Expression.Name = "ck_A_regular_Expression";
            // 
            // ck_delete_batch
            // 
            this.ck_delete_batch.AutoSize = true;
            this.ck_delete_batch.Location = new System.Drawing.Point(10, 44);
            this.ck_delete_batch.TabIndex = 2;
            this.ck_delete_batch.Text = "Process a batch file";
            this.ck_delete_batch.UseVisualStyleBackColor = true;
            this.ck_delete_batch.CheckedChanged += new System.EventHandler(this.ck_delete_batch_CheckedChanged);
            this.ck_delete_batch.Name = "ck_delete_batch";
            // 
            // cmd_A_Add
            // 
            this.cmd_A_Add.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
            this.cmd_A_Add.Location = new System.Drawing.Point(12, 396);
            this.cmd_A_Add.Size = new System.Drawing.Size(90, 28);
            this.cmd_A_Add.TabIndex = 6;
            this.cmd_A_Add.Text = "Add Field";
            this.cmd_A_Add.UseVisualStyleBackColor = true;
            this.cmd_A_Add.Click += new System.EventHandler(this.cmd_A_Add_Click);
            this.cmd_A_Add.Name = "cmd_A_Add";
            // 
            // cmdAddPreview
            // 
            this.cmdAddPreview.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
            this.cmdAddPreview.Location = new System.Drawing.Point(104, 396);
            this.cmdAddPreview.Size = new System.Drawing.Size(70, 28);
            this.cmdAddPreview.TabIndex = 7;
            this.cmdAddPreview.Text = "Preview";
            this.cmdAddPreview.UseVisualStyleBackColor = true;
            this.cmdAddPreview.Click += new System.EventHandler(this.cmdAddPreview_Click);
            this.cmdAddPreview.Name = "cmdAddPreview";
            // 
            // cmd_A_Delete
            // 
            this.cmd_A_Delete.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
            this.cmd_A_Delete.Location = new System.Drawing.Point(190, 396);
            this.cmd_A_Delete.Size = new System.Drawing.Size(90, 28);
            this.cmd_A_Delete.TabIndex = 8;
            this.cmd_A_Delete.Text = "Delete Field";
            this.cmd_A_Delete.UseVisualStyleBackColor = true;
            this.cmd_A_Delete.Click += new System.EventHandler(this.cmd_A_Delete_Click);
            this.cmd_A_Delete.Name = "cmd_A_Delete";
            // 
            // cmdDeletePreview
            // 
            this.cmdDeletePreview.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
            this.cmdDeletePreview.Location = new System.Drawing.Point(282, 396);
            this.cmdDeletePreview.Size = new System.Drawing.Size(70, 28);
            this.cmdDeletePreview.TabIndex = 9;
            this.cmdDeletePreview.Text = "Preview";
            this.cmdDeletePreview.UseVisualStyleBackColor = true;
            this.cmdDeletePreview.Click += new System.EventHandler(this.cmdDeletePreview_Click);
            this.cmdDeletePreview.Name = "cmdDeletePreview";
            // 
            // cmd_A_Close
            // 
            this.cmd_A_Close.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
            this.cmd_A_Close.Location = new System.Drawing.Point(450, 396);
            this.cmd_A_Close.Size = new System.Drawing.Size(90, 28);
            this.cmd_A_Close.TabIndex = 10;
            this.cmd_A_Close.Text = "Close";
            this.cmd_A_Close.UseVisualStyleBackColor = true;
            this.cmd_A_Close.Click += new System.EventHandler(this.cmd_A_Close_Click);
            this.cmd_A_Close.Name = "cmd_A_Close";
            // 
            // cp_TaskAdd
            // 
            this.cp_TaskAdd.AutoSize = true;
            this.cp_TaskAdd.Location = new System.Drawing.Point(12, 364);
            this.cp_TaskAdd.TabIndex = 11;
            this.cp_TaskAdd.TabStop = true;
            this.cp_TaskAdd.Text = "Copy Add Task";
            this.cp_TaskAdd.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.Cp_TaskAddDelete_LinkClicked);
            this.cp_TaskAdd.Name = "cp_TaskAdd";
            // 
            // cp_TaskDelete
            // 
            this.cp_TaskDelete.AutoSize = true;
            this.cp_TaskDelete.Location = new System.Drawing.Point(190, 364);
            this.cp_TaskDelete.TabIndex = 12;
            this.cp_TaskDelete.TabStop = true;
            this.cp_TaskDelete.Text = "Copy Delete Task";
            this.cp_TaskDelete.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.Cp_TaskDelete_LinkClicked);
            this.cp_TaskDelete.Name = "cp_TaskDelete";
            // 
            // P_I_Swap
            // 
            this.P_I_Swap.Controls.Add(this.lb_Swap_Title);
            this.P_I_Swap.Controls.Add(this.label22);
            this.P_I_Swap.Controls.Add(this.label15);
            this.P_I_Swap.Controls.Add(this.cmd_Swap_Orig_Field);
            this.P_I_Swap.Controls.Add(this.label16);
            this.P_I_Swap.Controls.Add(this.txt_Swap_Orig_Ind);
            this.P_I_Swap.Controls.Add(this.label17);
            this.P_I_Swap.Controls.Add(this.txt_Swap_Orig_Subfield);
            this.P_I_Swap.Controls.Add(this.label18);
            this.P_I_Swap.Controls.Add(this.txt_Swap_Orig_Find);
            this.P_I_Swap.Controls.Add(this.label23);
            this.P_I_Swap.Controls.Add(this.label24);
            this.P_I_Swap.Controls.Add(this.cmd_Swap_Mod_Field);
            this.P_I_Swap.Controls.Add(this.label19);
            this.P_I_Swap.Controls.Add(this.txt_Swap_Mod_Ind);
            this.P_I_Swap.Controls.Add(this.label20);
            this.P_I_Swap.Controls.Add(this.txt_Swap_Mod_Subfield);
            this.P_I_Swap.Controls.Add(this.label4);
            this.P_I_Swap.Controls.Add(this.txt_Swap_Mod_Find);
            this.P_I_Swap.Controls.Add(this.groupBox3);
            this.P_I_Swap.Controls.Add(this.cmd_Swap_Process);
            this.P_I_Swap.Controls.Add(this.cmdSwapPreview);
            this.P_I_Swap.Controls.Add(this.cmd_Swap_Close);
            this.P_I_Swap.Controls.Add(this.cp_Task_Swap);
            this.P_I_Swap.Dock = System.Windows.Forms.DockStyle.Fill;
            this.P_I_Swap.Location = new System.Drawing.Point(170, 0);
            this.P_I_Swap.Size = new System.Drawing.Size(560, 440);
            this.P_I_Swap.TabIndex = 1;
            this.P_I_Swap.Visible = false;
            this.P_I_Swap.Paint += new System.Windows.Forms.PaintEventHandler(this.P_I_Swap_Paint);
            this.P_I_Swap.Name = "P_I_Swap";
            // 
            // lb_Swap_Title
            // 
            this.lb_Swap_Title.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            this.lb_Swap_Title.AutoSize = true;
            this.lb_Swap_Title.Location = new System.Drawing.Point(12, 10);
            this.lb_Swap_Title.Text = "Swap Field Data";
            this.lb_Swap_Title.Name = "lb_Swap_Title";
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(12, 40);
            this.label22.Text = "Original";
            this.label22.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.label22.Name = "label22";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(12, 64);
            this.label15.Text = "Field:";
            this.label15.Name = "label15";
            // 
            // cmd_Swap_Orig_Field
            // 
            this.cmd_Swap_Orig_Field.Location = new System.Drawing.Point(100, 61);
            this.cmd_Swap_Orig_Field.Size = new System.Drawing.Size(80, 22);
            this.cmd_Swap_Orig_Field.TabIndex = 0;
            this.cmd_Swap_Orig_Field.Name = "cmd_Swap_Orig_Field";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(12, 92);
            this.label16.Text = "Indicators:";
            this.label16.Name = "label16";
            // 
            // txt_Swap_Orig_Ind
            // 
            this.txt_Swap_Orig_Ind.Location = new System.Drawing.Point(100, 89);
            this.txt_Swap_Orig_Ind.Size = new System.Drawing.Size(80, 22);
            this.txt_Swap_Orig_Ind.TabIndex = 1;
            this.txt_Swap_Orig_Ind.Name = "txt_Swap_Orig_Ind";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(12, 120);
            this.label17.Text = "Subfields:";
            this.label17.Name = "label17";
            // 
            // txt_Swap_Orig_Subfield
            // 
            this.txt_Swap_Orig_Subfield.Location = new System.Drawing.Point(100, 117);
            this.txt_Swap_Orig_Subfield.Size = new System.Drawing.Size(160, 22);
            this.txt_Swap_Orig_Subfield.TabIndex = 2;
            this.txt_Swap_Orig_Subfield.Name = "txt_Swap_Orig_Subfield";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(12, 148);
            this.label18.Text = "Find:";
            this.label18.Name = "label18";
            // 
            // txt_Swap_Orig_Find
            // 
            this.txt_Swap_Orig_Find.Location = new System.Drawing.Point(100, 145);
            this.txt_Swap_Orig_Find.Size = new System.Drawing.Size(160, 22);
            this.txt_Swap_Orig_Find.TabIndex = 3;
            this.txt_Swap_Orig_Find.Name = "txt_Swap_Orig_Find";
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(280, 40);
            this.label23.Text = "New";
            this.label23.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.label23.Name = "label23";
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(280, 64);
            this.label24.Text = "Field:";
            this.label24.Name = "label24";
            // 
            // cmd_Swap_Mod_Field
            // 
            this.cmd_Swap_Mod_Field.Location = new System.Drawing.Point(370, 61);
            this.cmd_Swap_Mod_Field.Size = new System.Drawing.Size(80, 22);
            this.cmd_Swap_Mod_Field.TabIndex = 4;
            this.cmd_Swap_Mod_Field.Name = "cmd_Swap_Mod_Field";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(280, 92);
            this.label19.Text = "Indicators:";
            this.label19.Name = "label19";
            // 
            // txt_Swap_Mod_Ind
            // 
            this.txt_Swap_Mod_Ind.Location = new System.Drawing.Point(370, 89);
            this.txt_Swap_Mod_Ind.Size = new System.Drawing.Size(80, 22);
            this.txt_Swap_Mod_Ind.TabIndex = 5;
            this.txt_Swap_Mod_Ind.Name = "txt_Swap_Mod_Ind";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(280, 120);
            this.label20.Text = "Subfields:";
            this.label20.Name = "label20";
            // 
            // txt_Swap_Mod_Subfield
            // 
            this.txt_Swap_Mod_Subfield.Location = new System.Drawing.Point(370, 117);
            this.txt_Swap_Mod_Subfield.Size = new System.Drawing.Size(160, 22);
            this.txt_Swap_Mod_Subfield.TabIndex = 6;
            this.txt_Swap_Mod_Subfield.Name = "txt_Swap_Mod_Subfield";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(280, 148);
            this.label4.Text = "Find:";
            this.label4.Name = "label4";
            // 
            // txt_Swap_Mod_Find
            // 
            this.txt_Swap_Mod_Find.Location = new System.Drawing.Point(370, 145);
            this.txt_Swap_Mod_Find.Size = new System.Drawing.Size(160, 22);
            this.txt_Swap_Mod_Find.TabIndex = 7;
            this.txt_Swap_Mod_Find.Name = "txt_Swap_Mod_Find";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.ck_Swap_Copy);
            this.groupBox3.Controls.Add(this.ck_Swap_Add);
            this.groupBox3.Controls.Add(this.ck_Swap_Override);
            this.groupBox3.Controls.Add(this.ck_swap_sort);
            this.groupBox3.Controls.Add(this.ck_swap_expression);
            this.groupBox3.Controls.Add(this.ck_swap_once_per);
            this.groupBox3.Controls.Add(this.ck_Match_All_Subfields);
            this.groupBox3.Location = new System.Drawing.Point(12, 178);
            this.groupBox3.Size = new System.Drawing.Size(528, 130);
            this.groupBox3.TabIndex = 8;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Options";
            this.groupBox3.Name = "groupBox3";
            // 
            // ck_Swap_Copy
            // 
            this.ck_Swap_Copy.AutoSize = true;
            this.ck_Swap_Copy.Location = new System.Drawing.Point(10, 20);
            this.ck_Swap_Copy.TabIndex = 0;
            this.ck_Swap_Copy.Text = "Copy (keep the original field)";
            this.ck_Swap_Copy.UseVisualStyleBackColor = true;
            this.ck_Swap_Copy.CheckedChanged += new System.EventHandler(this.ck_Swap_Copy_CheckedChanged);
            this.ck_Swap_Copy.Click += new System.EventHandler(this.ck_Swap_Copy_Click);
            this.ck_Swap_Copy.Name = "ck_Swap_Copy";
            // 
            // ck_Swap_Add
            // 
            this.ck_Swap_Add.AutoSize = true;
            this.ck_Swap_Add.Location = new System.Drawing.Point(10, 44);
            this.ck_Swap_Add.TabIndex = 1;
            this.ck_Swap_Add.Text = "Add as a new field";
            this.ck_Swap_Add.UseVisualStyleBackColor = true;
            this.ck_Swap_Add.CheckedChanged += new System.EventHandler(this.ck_Swap_Add_CheckedChanged);
            this.ck_Swap_Add.Click += new System.EventHandler(this.ck_Swap_Add_Click);
            this.ck_Swap_Add.Name = "ck_Swap_Add";
            // 
            // ck_Swap_Override
            // 
            this.ck_Swap_Override.AutoSize = true;
            this.ck_Swap_Override.Location = new System.Drawing.Point(10, 68);
            this.ck_Swap_Override.TabIndex = 2;
            this.ck_Swap_Override.Text = "Replace the existing field";
            this.ck_Swap_Override.UseVisualStyleBackColor = true;
            this.ck_Swap_Override.CheckedChanged += new System.EventHandler(this.ck_Swap_Override_CheckedChanged);
            this.ck_Swap_Override.Click += new System.EventHandler(this.ck_Swap_Override_Click);
            this.ck_Swap_Override.Name = "ck_Swap_Override";
            // 
            // ck_swap_sort
            // 
            this.ck_swap_sort.AutoSize = true;
            this.ck_swap_sort.Location = new System.Drawing.Point(10, 92);
            this.ck_swap_sort.TabIndex = 3;
            this.ck_swap_sort.Text = "Sort the fields";
            this.ck_swap_sort.UseVisualStyleBackColor = true;
            this.ck_swap_sort.Name = "ck_swap_sort";
            // 
            // ck_swap_expression
            // 
            this.ck_swap_expression.AutoSize = true;
            this.ck_swap_expression.Location = new System.Drawing.Point(270, 20);
            this.ck_swap_expression.TabIndex = 4;
            this.ck_swap_expression.Text = "Use regular expressions";
            this.ck_swap_expression.UseVisualStyleBackColor = true;
            this.ck_swap_expression.Name = "ck_swap_expression";
            // 
            // ck_swap_once_per
            // 
            this.ck_swap_once_per.AutoSize = true;
            this.ck_swap_once_per.Location = new System.Drawing.Point(270, 44);
            this.ck_swap_once_per.TabIndex = 5;
            this.ck_swap_once_per.Text = "Once per record";
            this.ck_swap_once_per.UseVisualStyleBackColor = true;
            this.ck_swap_once_per.Name = "ck_swap_once_per";
            // 
            // ck_Match_All_Subfields
            // 
            this.ck_Match_All_Subfields.AutoSize = true;
            this.ck_Match_All_Subfields.Location = new System.Drawing.Point(270, 68);
            this.ck_Match_All_Subfields.TabIndex = 6;
            this.ck_Match_All_Subfields.Text = "Match all subfields";
            this.ck_Match_All_Subfields.UseVisualStyleBackColor = true;
            this.ck_Match_All_Subfields.Name = "ck_Match_All_Subfields";
            // 
            // cmd_Swap_Process
            // 
            this.cmd_Swap_Process.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
            this.cmd_Swap_Process.Location = new System.Drawing.Point(12, 396);
            this.cmd_Swap_Process.Size = new System.Drawing.Size(90, 28);
            this.cmd_Swap_Process.TabIndex = 9;
            this.cmd_Swap_Process.Text = "Process";
            this.cmd_Swap_Process.UseVisualStyleBackColor = true;
            this.cmd_Swap_Process.Click += new System.EventHandler(this.cmd_Swap_Process_Click);
            this.cmd_Swap_Process.Name = "cmd_Swap_Process";
            // 
            // cmdSwapPreview
            // 
            this.cmdSwapPreview.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
            this.cmdSwapPreview.Location = new System.Drawing.Point(104, 396);
            this.cmdSwapPreview.Size = new System.Drawing.Size(70, 28);
            this.cmdSwapPreview.TabIndex = 10;
            this.cmdSwapPreview.Text = "Preview";
            this.cmdSwapPreview.UseVisualStyleBackColor = true;
            this.cmdSwapPreview.Click += new System.EventHandler(this.cmdSwapPreview_Click);
            this.cmdSwapPreview.Name = "cmdSwapPreview";
            // 
            // cmd_Swap_Close
            // 
            this.cmd_Swap_Close.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
            this.cmd_Swap_Close.Location = new System.Drawing.Point(450, 396);
            this.cmd_Swap_Close.Size = new System.Drawing.Size(90, 28);
            this.cmd_Swap_Close.TabIndex = 11;
            this.cmd_Swap_Close.Text = "Close";
            this.cmd_Swap_Close.UseVisualStyleBackColor = true;
            this.cmd_Swap_Close.Click += new System.EventHandler(this.cmd_Swap_Close_Click);
            this.cmd_Swap_Close.Name = "cmd_Swap_Close";
            // 
            // cp_Task_Swap
            // 
            this.cp_Task_Swap.AutoSize = true;
            this.cp_Task_Swap.Location = new System.Drawing.Point(12, 364);
            this.cp_Task_Swap.TabIndex = 12;
            this.cp_Task_Swap.TabStop = true;
            this.cp_Task_Swap.Text = "Copy Swap Task";
            this.cp_Task_Swap.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.Cp_Task_Swap_LinkClicked);
            this.cp_Task_Swap.Name = "cp_Task_Swap";
            // 
            // pCopy
            // 
            this.pCopy.Controls.Add(this.label2);
            this.pCopy.Controls.Add(this.label9);
            this.pCopy.Controls.Add(this.cmd_copy_source);
            this.pCopy.Controls.Add(this.label13);
            this.pCopy.Controls.Add(this.cmd_copy_dest);
            this.pCopy.Controls.Add(this.lbFindInField);
            this.pCopy.Controls.Add(this.txt_copyfield_find);
            this.pCopy.Controls.Add(this.label14);
            this.pCopy.Controls.Add(this.txt_copy_subfield);
            this.pCopy.Controls.Add(this.groupBox4);
            this.pCopy.Controls.Add(this.cmdCopy);
            this.pCopy.Controls.Add(this.cmdCopyPreview);
            this.pCopy.Controls.Add(this.cmdCopyClose);
            this.pCopy.Controls.Add(this.cp_Task_Copy);
            this.pCopy.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pCopy.Location = new System.Drawing.Point(170, 0);
            this.pCopy.Size = new System.Drawing.Size(560, 440);
            this.pCopy.TabIndex = 1;
            this.pCopy.Visible = false;
            this.pCopy.Name = "pCopy";
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 10);
            this.label2.Text = "Copy Field Data";
            this.label2.Name = "label2";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(12, 44);
            this.label9.Text = "Source Field:";
            this.label9.Name = "label9";
            // 
            // cmd_copy_source
            // 
            this.cmd_copy_source.Location = new System.Drawing.Point(140, 41);
            this.cmd_copy_source.Size = new System.Drawing.Size(80, 22);
            this.cmd_copy_source.TabIndex = 0;
            this.cmd_copy_source.Name = "cmd_copy_source";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(12, 72);
            this.label13.Text = "Destination Field:";
            this.label13.Name = "label13";
            // 
            // cmd_copy_dest
            // 
            this.cmd_copy_dest.Location = new System.Drawing.Point(140, 69);
            this.cmd_copy_dest.Size = new System.Drawing.Size(80, 22);
            this.cmd_copy_dest.TabIndex = 1;
            this.cmd_copy_dest.Leave += new System.EventHandler(this.cmd_copy_dest_Leave);
            this.cmd_copy_dest.Name = "cmd_copy_dest";
            // 
            // lbFindInField
            // 
            this.lbFindInField.AutoSize = true;
            this.lbFindInField.Location = new System.Drawing.Point(12, 100);
            this.lbFindInField.Text = "Find in Field:";
            this.lbFindInField.Name = "lbFindInField";
            // 
            // txt_copyfield_find
            // 
            this.txt_copyfield_find.Location = new System.Drawing.Point(140, 97);
            this.txt_copyfield_find.Size = new System.Drawing.Size(360, 22);
            this.txt_copyfield_find.TabIndex = 2;
            this.txt_copyfield_find.Name = "txt_copyfield_find";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(12, 128);
            this.label14.Text = "Subfield:";
            this.label14.Visible = false;
            this.label14.Name = "label14";
            // 
            // txt_copy_subfield
            // 
            this.txt_copy_subfield.Location = new System.Drawing.Point(140, 125);
            this.txt_copy_subfield.Size = new System.Drawing.Size(80, 22);
            this.txt_copy_subfield.TabIndex = 3;
            this.txt_copy_subfield.Visible = false;
            this.txt_copy_subfield.Name = "txt_copy_subfield";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.ck_copy_delete);
            this.groupBox4.Controls.Add(this.ck_copy_field_regex);
            this.groupBox4.Controls.Add(this.ckMoveData);
            this.groupBox4.Controls.Add(this.tb_copy_move);
            this.groupBox4.Location = new System.Drawing.Point(12, 156);
            this.groupBox4.Size = new System.Drawing.Size(528, 110);
            this.groupBox4.TabIndex = 4;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Options";
            this.groupBox4.Name = "groupBox4";
            // 
            // ck_copy_delete
            // 
            this.ck_copy_delete.AutoSize = true;
            this.ck_copy_delete.Location = new System.Drawing.Point(10, 20);
            this.ck_copy_delete.TabIndex = 0;
            this.ck_copy_delete.Text = "Delete the source field (move)";
            this.ck_copy_delete.UseVisualStyleBackColor = true;
            this.ck_copy_delete.CheckedChanged += new System.EventHandler(this.ck_copy_delete_CheckedChanged);
            this.ck_copy_delete.Name = "ck_copy_delete";
            // 
            // ck_copy_field_regex
            // 
            this.ck_copy_field_regex.AutoSize = true;
            this.ck_copy_field_regex.Location = new System.Drawing.Point(10, 44);
            this.ck_copy_field_regex.TabIndex = 1;
            this.ck_copy_field_regex.Text = "Use regular expressions";
            this.ck_copy_field_regex.UseVisualStyleBackColor = true;
            this.ck_copy_field_regex.CheckedChanged += new System.EventHandler(this.ck_copy_field_regex_CheckedChanged);
            this.ck_copy_field_regex.Name = "ck_copy_field_regex";
            // 
            // ckMoveData
            // 
            this.ckMoveData.AutoSize = true;
            this.ckMoveData.Location = new System.Drawing.Point(10, 68);
            this.ckMoveData.TabIndex = 2;
            this.ckMoveData.Text = "Insert the data at a position";
            this.ckMoveData.UseVisualStyleBackColor = true;
            this.ckMoveData.CheckedChanged += new System.EventHandler(this.ckMoveData_CheckedChanged);
            this.ckMoveData.Name = "ckMoveData";
            // 
            // tb_copy_move
            // 
            this.tb_copy_move.ColumnCount = 2;
            this.tb_copy_move.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.tb_copy_move.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tb_copy_move.Controls.Add(this.label29, 0, 0);
            this.tb_copy_move.Controls.Add(this.txt_copy_position, 1, 0);
            this.tb_copy_move.Location = new System.Drawing.Point(270, 64);
            this.tb_copy_move.RowCount = 1;
            this.tb_copy_move.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tb_copy_move.Size = new System.Drawing.Size(200, 30);
            this.tb_copy_move.TabIndex = 3;
            this.tb_copy_move.Visible = false;
            this.tb_copy_move.Name = "tb_copy_move";
            // 
            // label29
            // 
            this.label29.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label29.Text = "Position:";
            this.label29.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label29.Name = "label29";
            // 
            // txt_copy_position
            // 
            this.txt_copy_position.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txt_copy_position.TabIndex = 0;
            this.txt_copy_position.Name = "txt_copy_position";
            // 
            // cmdCopy
            // 
            this.cmdCopy.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
            this.cmdCopy.Location = new System.Drawing.Point(12, 396);
            this.cmdCopy.Size = new System.Drawing.Size(90, 28);
            this.cmdCopy.TabIndex = 5;
            this.cmdCopy.Text = "Copy";
            this.cmdCopy.UseVisualStyleBackColor = true;
            this.cmdCopy.Click += new System.EventHandler(this.cmdCopy_Click);
            this.cmdCopy.Name = "cmdCopy";
            // 
            // cmdCopyPreview
            // 
            this.cmdCopyPreview.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
            this.cmdCopyPreview.Location = new System.Drawing.Point(104, 396);
            this.cmdCopyPreview.Size = new System.Drawing.Size(70, 28);
            this.cmdCopyPreview.TabIndex = 6;
            this.cmdCopyPreview.Text = "Preview";
            this.cmdCopyPreview.UseVisualStyleBackColor = true;
            this.cmdCopyPreview.Click += new System.EventHandler(this.cmdCopyPreview_Click);
            this.cmdCopyPreview.Name = "cmdCopyPreview";
            // 
            // cmdCopyClose
            // 
            this.cmdCopyClose.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
            this.cmdCopyClose.Location = new System.Drawing.Point(450, 396);
            this.cmdCopyClose.Size = new System.Drawing.Size(90, 28);
            this.cmdCopyClose.TabIndex = 7;
            this.cmdCopyClose.Text = "Close";
            this.cmdCopyClose.UseVisualStyleBackColor = true;
            this.cmdCopyClose.Click += new System.EventHandler(this.cmdCopyClose_Click);
            this.cmdCopyClose.Name = "cmdCopyClose";
            // 
            // cp_Task_Copy
            // 
            this.cp_Task_Copy.AutoSize = true;
            this.cp_Task_Copy.Location = new System.Drawing.Point(12, 364);
            this.cp_Task_Copy.TabIndex = 8;
            this.cp_Task_Copy.TabStop = true;
            this.cp_Task_Copy.Text = "Copy Task";
            this.cp_Task_Copy.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.Cp_Task_Copy_LinkClicked);
            this.cp_Task_Copy.Name = "cp_Task_Copy";
            // 
            // PSubfield
            // 
            this.PSubfield.Controls.Add(this.lb_Sub_Title);
            this.PSubfield.Controls.Add(this.label5);
            this.PSubfield.Controls.Add(this.cmd_Sub_Field);
            this.PSubfield.Controls.Add(this.label6);
            this.PSubfield.Controls.Add(this.txt_Sub_Subfield);
            this.PSubfield.Controls.Add(this.cmdLDRHelp);
            this.PSubfield.Controls.Add(this.label7);
            this.PSubfield.Controls.Add(this.txt_Sub_Find);
            this.PSubfield.Controls.Add(this.label8);
            this.PSubfield.Controls.Add(this.txt_Sub_Replace);
            this.PSubfield.Controls.Add(this.groupBox2);
            this.PSubfield.Controls.Add(this.cmd_Sub_Replace);
            this.PSubfield.Controls.Add(this.cmdEditSubfieldPreview);
            this.PSubfield.Controls.Add(this.cmd_Sub_Remove);
            this.PSubfield.Controls.Add(this.cmdRemoveSubfieldPreview);
            this.PSubfield.Controls.Add(this.cmd_Sub_Close);
            this.PSubfield.Controls.Add(this.cp_Task_EditSubfield);
            this.PSubfield.Controls.Add(this.cp_Task_EditSubfield_Remove);
            this.PSubfield.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PSubfield.Location = new System.Drawing.Point(170, 0);
            this.PSubfield.Size = new System.Drawing.Size(560, 440);
            this.PSubfield.TabIndex = 1;
            this.PSubfield.Visible = false;
            this.PSubfield.Name = "PSubfield";
            // 
            // lb_Sub_Title
            // 
            this.lb_Sub_Title.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            this.lb_Sub_Title.AutoSize = true;
            this.lb_Sub_Title.Location = new System.Drawing.Point(12, 10);
            this.lb_Sub_Title.Text = "Edit Subfield Data";
            this.lb_Sub_Title.Name = "lb_Sub_Title";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 44);
            this.label5.Text = "Field:";
            this.label5.Name = "label5";
            // 
            // cmd_Sub_Field
            // 
            this.cmd_Sub_Field.Location = new System.Drawing.Point(120, 41);
            this.cmd_Sub_Field.Size = new System.Drawing.Size(80, 22);
            this.cmd_Sub_Field.TabIndex = 0;
            this.cmd_Sub_Field.LostFocus += new System.EventHandler(this.cmd_Sub_Field_LostFocus);
            this.cmd_Sub_Field.Name = "cmd_Sub_Field";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(12, 72);
            this.label6.Text = "Subfield:";
            this.label6.Name = "label6";
            // 
            // txt_Sub_Subfield
            // 
            this.txt_Sub_Subfield.Location = new System.Drawing.Point(120, 69);
            this.txt_Sub_Subfield.Size = new System.Drawing.Size(80, 22);
            this.txt_Sub_Subfield.TabIndex = 1;
            this.txt_Sub_Subfield.Name = "txt_Sub_Subfield";
            // 
            // cmdLDRHelp
            // 
            this.cmdLDRHelp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdLDRHelp.Location = new System.Drawing.Point(206, 69);
            this.cmdLDRHelp.Size = new System.Drawing.Size(22, 22);
            this.cmdLDRHelp.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.cmdLDRHelp.TabStop = false;
            this.cmdLDRHelp.Visible = false;
            this.cmdLDRHelp.Click += new System.EventHandler(this.cmdLDRHelp_Click);
            this.cmdLDRHelp.Name = "cmdLDRHelp";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(12, 100);
            this.label7.Text = "Find:";
            this.label7.Name = "label7";
            // 
            // txt_Sub_Find
            // 
            this.txt_Sub_Find.Location = new System.Drawing.Point(120, 97);
            this.txt_Sub_Find.Size = new System.Drawing.Size(380, 22);
            this.txt_Sub_Find.TabIndex = 2;
            this.txt_Sub_Find.Name = "txt_Sub_Find";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(12, 128);
            this.label8.Text = "Replace With:";
            this.label8.Name = "label8";
            // 
            // txt_Sub_Replace
            // 
            this.txt_Sub_Replace.Location = new System.Drawing.Point(120, 125);
            this.txt_Sub_Replace.Size = new System.Drawing.Size(380, 22);
            this.txt_Sub_Replace.TabIndex = 3;
            this.txt_Sub_Replace.Name = "txt_Sub_Replace";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.ck_Sub_Case);
            this.groupBox2.Controls.Add(this.ck_Reg_Express);
            this.groupBox2.Controls.Add(this.ckEditSubfieldRemoveSubfieldCodeFromScope);
            this.groupBox2.Controls.Add(this.ck_Sub_NotPresent);
            this.groupBox2.Controls.Add(this.ck_Sub_New);
            this.groupBox2.Controls.Add(this.ck_move_subfield);
            this.groupBox2.Controls.Add(this.ck_edit_subfield_delete_subfield);
            this.groupBox2.Controls.Add(this.ckDeleteDuplicate);
            this.groupBox2.Controls.Add(this.ck_Delete_invalid_chars);
            this.groupBox2.Location = new System.Drawing.Point(12, 156);
            this.groupBox2.Size = new System.Drawing.Size(528, 150);
            this.groupBox2.TabIndex = 4;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Options";
            this.groupBox2.Name = "groupBox2";
            // 
            // ck_Sub_Case
            // 
            this.ck_Sub_Case.AutoSize = true;
            this.ck_Sub_Case.Location = new System.Drawing.Point(10, 20);
            this.ck_Sub_Case.TabIndex = 0;
            this.ck_Sub_Case.Text = "Match case";
            this.ck_Sub_Case.UseVisualStyleBackColor = true;
            this.ck_Sub_Case.Click += new System.EventHandler(this.ck_Sub_Case_Click);
            this.ck_Sub_Case.Name = "ck_Sub_Case";
            // 
            // ck_Reg_Express
            // 
            this.ck_Reg_Express.AutoSize = true;
            this.ck_Reg_Express.Location = new System.Drawing.Point(10, 44);
            this.ck_Reg_Express.TabIndex = 1;
            this.ck_Reg_Express.Text = "Use regular expressions";
            this.ck_Reg_Express.UseVisualStyleBackColor = true;
            this.ck_Reg_Express.CheckedChanged += new System.EventHandler(this.ck_Reg_Express_CheckedChanged);
            this.ck_Reg_Express.Click += new System.EventHandler(this.ck_Reg_Express_Click);
            this.ck_Reg_Express.Name = "ck_Reg_Express";
            // 
            // ckEditSubfieldRemoveSubfieldCodeFromScope
            // 
            this.ckEditSubfieldRemoveSubfieldCodeFromScope.AutoSize = true;
            this.ckEditSubfieldRemoveSubfieldCodeFromScope.Location = new System.Drawing.Point(10, 68);
            this.ckEditSubfieldRemoveSubfieldCodeFromScope.TabIndex = 2;
            this.ckEditSubfieldRemoveSubfieldCodeFromScope.Text = "Exclude the subfield code";
            this.ckEditSubfieldRemoveSubfieldCodeFromScope.UseVisualStyleBackColor = true;
            this.ckEditSubfieldRemoveSubfieldCodeFromScope.Enabled = false;
            this.ckEditSubfieldRemoveSubfieldCodeFromScope.Name = "ckEditSubfieldRemoveSubfieldCodeFromScope";
            // 
            // ck_Sub_NotPresent
            // 
            this.ck_Sub_NotPresent.AutoSize = true;
            this.ck_Sub_NotPresent.Location = new System.Drawing.Point(10, 92);
            this.ck_Sub_NotPresent.TabIndex = 3;
            this.ck_Sub_NotPresent.Text = "Add the subfield if not present";
            this.ck_Sub_NotPresent.UseVisualStyleBackColor = true;
            this.ck_Sub_NotPresent.CheckedChanged += new System.EventHandler(this.ck_Sub_NotPresent_CheckedChanged);
            this.ck_Sub_NotPresent.Click += new System.EventHandler(this.ck_Sub_NotPresent_Click);
            this.ck_Sub_NotPresent.Name = "ck_Sub_NotPresent";
            // 
            // ck_Sub_New
            // 
            this.ck_Sub_New.AutoSize = true;
            this.ck_Sub_New.Location = new System.Drawing.Point(10, 116);
            this.ck_Sub_New.TabIndex = 4;
            this.ck_Sub_New.Text = "Add as a new subfield";
            this.ck_Sub_New.UseVisualStyleBackColor = true;
            this.ck_Sub_New.Click += new System.EventHandler(this.ck_Sub_New_Click);
            this.ck_Sub_New.Name = "ck_Sub_New";
            // 
            // ck_move_subfield
            // 
            this.ck_move_subfield.AutoSize = true;
            this.ck_move_subfield.Location = new System.Drawing.Point(270, 20);
            this.ck_move_subfield.TabIndex = 5;
            this.ck_move_subfield.Text = "Move the subfield";
            this.ck_move_subfield.UseVisualStyleBackColor = true;
            this.ck_move_subfield.Name = "ck_move_subfield";
            // 
            // ck_edit_subfield_delete_subfield
            // 
            this.ck_edit_subfield_delete_subfield.AutoSize = true;
            this.ck_edit_subfield_delete_subfield.Location = new System.Drawing.Point(270, 44);
            this.ck_edit_subfield_delete_subfield.TabIndex = 6;
            this.ck_edit_subfield_delete_subfield.Text = "Delete the matching field";
            this.ck_edit_subfield_delete_subfield.UseVisualStyleBackColor = true;
            this.ck_edit_subfield_delete_subfield.CheckedChanged += new System.EventHandler(this.ck_edit_subfield_delete_subfield_CheckedChanged);
            this.ck_edit_subfield_delete_subfield.Click += new System.EventHandler(this.ck_edit_subfield_delete_subfield_Click);
            this.ck_edit_subfield_delete_subfield.Name = "ck_edit_subfield_delete_subfield";
            // 
            // ckDeleteDuplicate
            // 
            this.ckDeleteDuplicate.AutoSize = true;
            this.ckDeleteDuplicate.Location = new System.Drawing.Point(270, 68);
            this.ckDeleteDuplicate.TabIndex = 7;
            this.ckDeleteDuplicate.Text = "Delete duplicate subfields";
            this.ckDeleteDuplicate.UseVisualStyleBackColor = true;
            this.ckDeleteDuplicate.CheckedChanged += new System.EventHandler(this.ckDeleteDuplicate_CheckedChanged);
            this.ckDeleteDuplicate.Click += new System.EventHandler(this.ckDeleteDuplicate_Click);
            this.ckDeleteDuplicate.Name = "ckDeleteDuplicate";
            // 
            // ck_Delete_invalid_chars
            // 
            this.ck_Delete_invalid_chars.AutoSize = true;
            this.ck_Delete_invalid_chars.Location = new System.Drawing.Point(270, 92);
            this.ck_Delete_invalid_chars.TabIndex = 8;
            this.ck_Delete_invalid_chars.Text = "Delete invalid characters";
            this.ck_Delete_invalid_chars.UseVisualStyleBackColor = true;
            this.ck_Delete_invalid_chars.Click += new System.EventHandler(this.ck_Delete_invalid_chars_Click);
            this.ck_Delete_invalid_chars.Name = "ck_Delete_invalid_chars";
            // 
            // cmd_Sub_Replace
            // 
            this.cmd_Sub_Replace.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
            this.cmd_Sub_Replace.Location = new System.Drawing.Point(12, 396);
            this.cmd_Sub_Replace.Size = new System.Drawing.Size(90, 28);
            this.cmd_Sub_Replace.TabIndex = 5;
            this.cmd_Sub_Replace.Text = "Replace";
            this.cmd_Sub_Replace.UseVisualStyleBackColor = true;
            this.cmd_Sub_Replace.Click += new System.EventHandler(this.cmd_Sub_Replace_Click);
            this.cmd_Sub_Replace.Name = "cmd_Sub_Replace";
            // 
            // cmdEditSubfieldPreview
            // 
            this.cmdEditSubfieldPreview.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
            this.cmdEditSubfieldPreview.Location = new System.Drawing.Point(104, 396);
            this.cmdEditSubfieldPreview.Size = new System.Drawing.Size(70, 28);
            this.cmdEditSubfieldPreview.TabIndex = 6;
            this.cmdEditSubfieldPreview.Text = "Preview";
            this.cmdEditSubfieldPreview.UseVisualStyleBackColor = true;
            this.cmdEditSubfieldPreview.Click += new System.EventHandler(this.cmdEditSubfieldPreview_Click);
            this.cmdEditSubfieldPreview.Name = "cmdEditSubfieldPreview";
            // 
            // cmd_Sub_Remove
            // 
            this.cmd_Sub_Remove.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
            this.cmd_Sub_Remove.Location = new System.Drawing.Point(190, 396);
            this.cmd_Sub_Remove.Size = new System.Drawing.Size(110, 28);
            this.cmd_Sub_Remove.TabIndex = 7;
            this.cmd_Sub_Remove.Text = "Delete Subfield";
            this.cmd_Sub_Remove.UseVisualStyleBackColor = true;
            this.cmd_Sub_Remove.Click += new System.EventHandler(this.cmd_Sub_Remove_Click);
            this.cmd_Sub_Remove.Name = "cmd_Sub_Remove";
            // 
            // cmdRemoveSubfieldPreview
            // 
            this.cmdRemoveSubfieldPreview.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
            this.cmdRemoveSubfieldPreview.Location = new System.Drawing.Point(302, 396);
            this.cmdRemoveSubfieldPreview.Size = new System.Drawing.Size(70, 28);
            this.cmdRemoveSubfieldPreview.TabIndex = 8;
            this.cmdRemoveSubfieldPreview.Text = "Preview";
            this.cmdRemoveSubfieldPreview.UseVisualStyleBackColor = true;
            this.cmdRemoveSubfieldPreview.Click += new System.EventHandler(this.cmdRemoveSubfieldPreview_Click);
            this.cmdRemoveSubfieldPreview.Name = "cmdRemoveSubfieldPreview";
            // 
            // cmd_Sub_Close
            // 
            this.cmd_Sub_Close.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
            this.cmd_Sub_Close.Location = new System.Drawing.Point(450, 396);
            this.cmd_Sub_Close.Size = new System.Drawing.Size(90, 28);
            this.cmd_Sub_Close.TabIndex = 9;
            this.cmd_Sub_Close.Text = "Close";
            this.cmd_Sub_Close.UseVisualStyleBackColor = true;
            this.cmd_Sub_Close.Click += new System.EventHandler(this.cmd_Sub_Close_Click);
            this.cmd_Sub_Close.Name = "cmd_Sub_Close";
            // 
            // cp_Task_EditSubfield
            // 
            this.cp_Task_EditSubfield.AutoSize = true;
            this.cp_Task_EditSubfield.Location = new System.Drawing.Point(12, 364);
            this.cp_Task_EditSubfield.TabIndex = 10;
            this.cp_Task_EditSubfield.TabStop = true;
            this.cp_Task_EditSubfield.Text = "Copy Edit Task";
            this.cp_Task_EditSubfield.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.Cp_Task_EditSubfield_LinkClicked);
            this.cp_Task_EditSubfield.Name = "cp_Task_EditSubfield";
            // 
            // cp_Task_EditSubfield_Remove
            // 
            this.cp_Task_EditSubfield_Remove.AutoSize = true;
            this.cp_Task_EditSubfield_Remove.Location = new System.Drawing.Point(190, 364);
            this.cp_Task_EditSubfield_Remove.TabIndex = 11;
            this.cp_Task_EditSubfield_Remove.TabStop = true;
            this.cp_Task_EditSubfield_Remove.Text = "Copy Delete Task";
            this.cp_Task_EditSubfield_Remove.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.Cp_Task_EditSubfield_Remove_LinkClicked);
            this.cp_Task_EditSubfield_Remove.Name = "cp_Task_EditSubfield_Remove";
            // 
            // PIndicator
            // 
            this.PIndicator.Controls.Add(this.lb_Ind_Title);
            this.PIndicator.Controls.Add(this.label10);
            this.PIndicator.Controls.Add(this.cmd_Ind_Field);
            this.PIndicator.Controls.Add(this.label11);
            this.PIndicator.Controls.Add(this.txt_I_Ind);
            this.PIndicator.Controls.Add(this.label12);
            this.PIndicator.Controls.Add(this.txt_I_Find);
            this.PIndicator.Controls.Add(this.lb_Ind_Replace);
            this.PIndicator.Controls.Add(this.txt_I_Replace);
            this.PIndicator.Controls.Add(this.cmd_I_Replace);
            this.PIndicator.Controls.Add(this.cmdIndicatorPreview);
            this.PIndicator.Controls.Add(this.cmd_I_Close);
            this.PIndicator.Controls.Add(this.cp_Task_Indicator);
            this.PIndicator.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PIndicator.Location = new System.Drawing.Point(170, 0);
            this.PIndicator.Size = new System.Drawing.Size(560, 440);
            this.PIndicator.TabIndex = 1;
            this.PIndicator.Visible = false;
            this.PIndicator.Name = "PIndicator";
            // 
            // lb_Ind_Title
            // 
            this.lb_Ind_Title.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            this.lb_Ind_Title.AutoSize = true;
            this.lb_Ind_Title.Location = new System.Drawing.Point(12, 10);
            this.lb_Ind_Title.Text = "Edit Indicators";
            this.lb_Ind_Title.Name = "lb_Ind_Title";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(12, 44);
            this.label10.Text = "Field:";
            this.label10.Name = "label10";
            // 
            // cmd_Ind_Field
            // 
            this.cmd_Ind_Field.Location = new System.Drawing.Point(120, 41);
            this.cmd_Ind_Field.Size = new System.Drawing.Size(80, 22);
            this.cmd_Ind_Field.TabIndex = 0;
            this.cmd_Ind_Field.Name = "cmd_Ind_Field";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(12, 72);
            this.label11.Text = "Indicators:";
            this.label11.Name = "label11";
            // 
            // txt_I_Ind
            // 
            this.txt_I_Ind.Location = new System.Drawing.Point(120, 69);
            this.txt_I_Ind.Size = new System.Drawing.Size(80, 22);
            this.txt_I_Ind.TabIndex = 1;
            this.txt_I_Ind.Name = "txt_I_Ind";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(12, 100);
            this.label12.Text = "Find:";
            this.label12.Name = "label12";
            // 
            // txt_I_Find
            // 
            this.txt_I_Find.Location = new System.Drawing.Point(120, 97);
            this.txt_I_Find.Size = new System.Drawing.Size(380, 22);
            this.txt_I_Find.TabIndex = 2;
            this.txt_I_Find.Name = "txt_I_Find";
            // 
            // lb_Ind_Replace
            // 
            this.lb_Ind_Replace.AutoSize = true;
            this.lb_Ind_Replace.Location = new System.Drawing.Point(12, 128);
            this.lb_Ind_Replace.Text = "Replace With:";
            this.lb_Ind_Replace.Name = "lb_Ind_Replace";
            // 
            // txt_I_Replace
            // 
            this.txt_I_Replace.Location = new System.Drawing.Point(120, 125);
            this.txt_I_Replace.Size = new System.Drawing.Size(80, 22);
            this.txt_I_Replace.TabIndex = 3;
            this.txt_I_Replace.Name = "txt_I_Replace";
            // 
            // cmd_I_Replace
            // 
            this.cmd_I_Replace.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
            this.cmd_I_Replace.Location = new System.Drawing.Point(12, 396);
            this.cmd_I_Replace.Size = new System.Drawing.Size(90, 28);
            this.cmd_I_Replace.TabIndex = 4;
            this.cmd_I_Replace.Text = "Replace";
            this.cmd_I_Replace.UseVisualStyleBackColor = true;
            this.cmd_I_Replace.Click += new System.EventHandler(this.cmd_I_Replace_Click);
            this.cmd_I_Replace.Name = "cmd_I_Replace";
            // 
            // cmdIndicatorPreview
            // 
            this.cmdIndicatorPreview.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
            this.cmdIndicatorPreview.Location = new System.Drawing.Point(104, 396);
            this.cmdIndicatorPreview.Size = new System.Drawing.Size(70, 28);
            this.cmdIndicatorPreview.TabIndex = 5;
            this.cmdIndicatorPreview.Text = "Preview";
            this.cmdIndicatorPreview.UseVisualStyleBackColor = true;
            this.cmdIndicatorPreview.Click += new System.EventHandler(this.cmdIndicatorPreview_Click);
            this.cmdIndicatorPreview.Name = "cmdIndicatorPreview";
            // 
            // cmd_I_Close
            // 
            this.cmd_I_Close.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
            this.cmd_I_Close.Location = new System.Drawing.Point(450, 396);
            this.cmd_I_Close.Size = new System.Drawing.Size(90, 28);
            this.cmd_I_Close.TabIndex = 6;
            this.cmd_I_Close.Text = "Close";
            this.cmd_I_Close.UseVisualStyleBackColor = true;
            this.cmd_I_Close.Click += new System.EventHandler(this.cmd_I_Close_Click);
            this.cmd_I_Close.Name = "cmd_I_Close";
            // 
            // cp_Task_Indicator
            // 
            this.cp_Task_Indicator.AutoSize = true;
            this.cp_Task_Indicator.Location = new System.Drawing.Point(12, 364);
            this.cp_Task_Indicator.TabIndex = 7;
            this.cp_Task_Indicator.TabStop = true;
            this.cp_Task_Indicator.Text = "Copy Task";
            this.cp_Task_Indicator.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.Cp_Task_Indicator_LinkClicked);
            this.cp_Task_Indicator.Name = "cp_Task_Indicator";
            // 
            // PFieldEdit
            // 
            this.PFieldEdit.Controls.Add(this.label25);
            this.PFieldEdit.Controls.Add(this.label27);
            this.PFieldEdit.Controls.Add(this.cmdFieldEdit_Field);
            this.PFieldEdit.Controls.Add(this.label21);
            this.PFieldEdit.Controls.Add(this.txt_FieldEditFind);
            this.PFieldEdit.Controls.Add(this.label28);
            this.PFieldEdit.Controls.Add(this.txt_FieldEditReplace);
            this.PFieldEdit.Controls.Add(this.label26);
            this.PFieldEdit.Controls.Add(this.txt_FieldEditPosition);
            this.PFieldEdit.Controls.Add(this.groupBox5);
            this.PFieldEdit.Controls.Add(this.cmdEditField_Process);
            this.PFieldEdit.Controls.Add(this.cmdEditPreview);
            this.PFieldEdit.Controls.Add(this.cmdFieldEdit_Close);
            this.PFieldEdit.Controls.Add(this.cp_Task_EditField);
            this.PFieldEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PFieldEdit.Location = new System.Drawing.Point(170, 0);
            this.PFieldEdit.Size = new System.Drawing.Size(560, 440);
            this.PFieldEdit.TabIndex = 1;
            this.PFieldEdit.Visible = false;
            this.PFieldEdit.Name = "PFieldEdit";
            // 
            // label25
            // 
            this.label25.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(12, 10);
            this.label25.Text = "Edit Field Data";
            this.label25.Name = "label25";
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(12, 44);
            this.label27.Text = "Field:";
            this.label27.Name = "label27";
            // 
            // cmdFieldEdit_Field
            // 
            this.cmdFieldEdit_Field.Location = new System.Drawing.Point(120, 41);
            this.cmdFieldEdit_Field.Size = new System.Drawing.Size(80, 22);
            this.cmdFieldEdit_Field.TabIndex = 0;
            this.cmdFieldEdit_Field.Leave += new System.EventHandler(this.cmdFieldEdit_Field_Leave);
            this.cmdFieldEdit_Field.Name = "cmdFieldEdit_Field";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(12, 72);
            this.label21.Text = "Find:";
            this.label21.Name = "label21";
            // 
            // txt_FieldEditFind
            // 
            this.txt_FieldEditFind.Location = new System.Drawing.Point(120, 69);
            this.txt_FieldEditFind.Size = new System.Drawing.Size(380, 22);
            this.txt_FieldEditFind.TabIndex = 1;
            this.txt_FieldEditFind.Name = "txt_FieldEditFind";
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(12, 100);
            this.label28.Text = "Replace With:";
            this.label28.Name = "label28";
            // 
            // txt_FieldEditReplace
            // 
            this.txt_FieldEditReplace.Location = new System.Drawing.Point(120, 97);
            this.txt_FieldEditReplace.Size = new System.Drawing.Size(380, 22);
            this.txt_FieldEditReplace.TabIndex = 2;
            this.txt_FieldEditReplace.Name = "txt_FieldEditReplace";
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(12, 128);
            this.label26.Text = "Position:";
            this.label26.Name = "label26";
            // 
            // txt_FieldEditPosition
            // 
            this.txt_FieldEditPosition.Location = new System.Drawing.Point(120, 125);
            this.txt_FieldEditPosition.Size = new System.Drawing.Size(80, 22);
            this.txt_FieldEditPosition.TabIndex = 3;
            this.txt_FieldEditPosition.Leave += new System.EventHandler(this.txt_FieldEditPosition_Leave);
            this.txt_FieldEditPosition.Name = "txt_FieldEditPosition";
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.ck_editfield_match_case);
            this.groupBox5.Controls.Add(this.ck_UserRegularExpressions);
            this.groupBox5.Location = new System.Drawing.Point(12, 156);
            this.groupBox5.Size = new System.Drawing.Size(528, 74);
            this.groupBox5.TabIndex = 4;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Options";
            this.groupBox5.Name = "groupBox5";
            // 
            // ck_editfield_match_case
            // 
            this.ck_editfield_match_case.AutoSize = true;
            this.ck_editfield_match_case.Location = new System.Drawing.Point(10, 20);
            this.ck_editfield_match_case.TabIndex = 0;
            this.ck_editfield_match_case.Text = "Match case";
            this.ck_editfield_match_case.UseVisualStyleBackColor = true;
            this.ck_editfield_match_case.CheckedChanged += new System.EventHandler(this.ck_editfield_match_case_CheckedChanged);
            this.ck_editfield_match_case.Name = "ck_editfield_match_case";
            // 
            // ck_UserRegularExpressions
            // 
            this.ck_UserRegularExpressions.AutoSize = true;
            this.ck_UserRegularExpressions.Location = new System.Drawing.Point(10, 44);
            this.ck_UserRegularExpressions.TabIndex = 1;
            this.ck_UserRegularExpressions.Text = "Use regular expressions";
            this.ck_UserRegularExpressions.UseVisualStyleBackColor = true;
            this.ck_UserRegularExpressions.CheckedChanged += new System.EventHandler(this.ck_UserRegularExpressions_CheckedChanged);
            this.ck_UserRegularExpressions.Name = "ck_UserRegularExpressions";
            // 
            // cmdEditField_Process
            // 
            this.cmdEditField_Process.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
            this.cmdEditField_Process.Location = new System.Drawing.Point(12, 396);
            this.cmdEditField_Process.Size = new System.Drawing.Size(90, 28);
            this.cmdEditField_Process.TabIndex = 5;
            this.cmdEditField_Process.Text = "Replace";
            this.cmdEditField_Process.UseVisualStyleBackColor = true;
            this.cmdEditField_Process.Click += new System.EventHandler(this.cmdEditField_Process_Click);
            this.cmdEditField_Process.Name = "cmdEditField_Process";
            // 
            // cmdEditPreview
            // 
            this.cmdEditPreview.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
            this.cmdEditPreview.Location = new System.Drawing.Point(104, 396);
            this.cmdEditPreview.Size = new System.Drawing.Size(70, 28);
            this.cmdEditPreview.TabIndex = 6;
            this.cmdEditPreview.Text = "Preview";
            this.cmdEditPreview.UseVisualStyleBackColor = true;
            this.cmdEditPreview.Click += new System.EventHandler(this.cmdEditPreview_Click);
            this.cmdEditPreview.Name = "cmdEditPreview";
            // 
            // cmdFieldEdit_Close
            // 
            this.cmdFieldEdit_Close.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
            this.cmdFieldEdit_Close.Location = new System.Drawing.Point(450, 396);
            this.cmdFieldEdit_Close.Size = new System.Drawing.Size(90, 28);
            this.cmdFieldEdit_Close.TabIndex = 7;
            this.cmdFieldEdit_Close.Text = "Close";
            this.cmdFieldEdit_Close.UseVisualStyleBackColor = true;
            this.cmdFieldEdit_Close.Click += new System.EventHandler(this.cmdFieldEdit_Close_Click);
            this.cmdFieldEdit_Close.Name = "cmdFieldEdit_Close";
            // 
            // cp_Task_EditField
            // 
            this.cp_Task_EditField.AutoSize = true;
            this.cp_Task_EditField.Location = new System.Drawing.Point(12, 364);
            this.cp_Task_EditField.TabIndex = 8;
            this.cp_Task_EditField.TabStop = true;
            this.cp_Task_EditField.Text = "Copy Task";
            this.cp_Task_EditField.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LinkLabel1_LinkClicked);
            this.cp_Task_EditField.Name = "cp_Task_EditField";
            // 
            // frmBatchEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(730, 440);
            this.Controls.Add(this.PFieldEdit);
            this.Controls.Add(this.PIndicator);
            this.Controls.Add(this.PSubfield);
            this.Controls.Add(this.pCopy);
            this.Controls.Add(this.P_I_Swap);
            this.Controls.Add(this.PAddDelete);
            this.Controls.Add(this.PIndex);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmBatchEdit";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Batch Edit";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmBatchEdit_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmBatchEdit_KeyDown);
            this.Load += new System.EventHandler(this.frmBatchEdit_Load);
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.PFieldEdit.ResumeLayout(false);
            this.PFieldEdit.PerformLayout();
            this.PIndicator.ResumeLayout(false);
            this.PIndicator.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.PSubfield.ResumeLayout(false);
            this.PSubfield.PerformLayout();
            this.tb_copy_move.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.pCopy.ResumeLayout(false);
            this.pCopy.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.P_I_Swap.ResumeLayout(false);
            this.P_I_Swap.PerformLayout();
            this.groupBox8.ResumeLayout(false);
            this.groupBox8.PerformLayout();
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.PAddDelete.ResumeLayout(false);
            this.PAddDelete.PerformLayout();
            this.PIndex.ResumeLayout(false);
            this.PIndex.PerformLayout();
            this.mnuContextPreview.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cmd_add_open)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmd_advanced_options)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmdLDRHelp)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
