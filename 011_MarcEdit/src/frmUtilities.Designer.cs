using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace MarcEdit;

partial class frmUtilities
{
    private IContainer components;
    internal ComboBox cmbTFields;
    private ToolTip toolTip1;
    internal Panel PMerge1;
    private Button cmd_merge_cancel;
    private Button cmd_merge_next;
    private Label lb_merge_title;
    private ComboBox cmb_merge_id;
    private Label lb_id;
    private TextBox txt_merge_merge;
    private Label lb_merge;
    private TextBox txt_merge_Source;
    private Label lb_source;
    private Panel P_Merge_SelectFields;
    private Label label5;
    private ListBox lst_merge_select_field;
    private Label label6;
    private ListBox lst_merge_merge_field;
    private PictureBox pictureBox2;
    private PictureBox pictureBox1;
    private Label label7;
    private Button button1;
    private Button cmd_merge_select_fields_next;
    private Button cmd_merge_select_fields_back;
    private Panel P_Merge_Final;
    private Button button5;
    private Label label15;
    private Label label13;
    private PictureBox cmd_merge_save;
    private PictureBox cmd_merge_open;
    private CheckBox ck_SameFile;
    private TextBox txt_merge_c_source;
    private Label label16;
    private CheckBox ck_merge_to_source;
    private PictureBox cmd_merge_save_dialog;
    private TextBox txt_merge_save;
    private Label label17;
    private TextBox txt_merge_select_field;
    private CheckBox ck_mergeUnique;
    private CheckBox ck_merge_repeatable;
    private CheckBox ckIsUTF8;
    private Label label4;
    private TextBox txt_merge_confidence;
    private CheckBox ck_overlayexisting;
    private LinkLabel lnkSettings;
    private ContextMenuStrip contextMenuStrip1;
    private ToolStripMenuItem saveSettingsToolStripMenuItem;
    private ToolStripMenuItem loadSettingsToolStripMenuItem;
    private ToolStripSeparator toolStripMenuItem1;
    private LinkLabel lnkclear;
    private Button cmdEditRecords;
    private CheckBox ck_merge_subfields;

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        this.components = new Container();
        ComponentResourceManager resources = new ComponentResourceManager(typeof(frmUtilities));
        this.toolTip1 = new ToolTip(this.components);
        this.PMerge1 = new Panel();
        this.ckIsUTF8 = new CheckBox();
        this.ck_merge_to_source = new CheckBox();
        this.cmd_merge_save_dialog = new PictureBox();
        this.txt_merge_save = new TextBox();
        this.label17 = new Label();
        this.txt_merge_c_source = new TextBox();
        this.label16 = new Label();
        this.ck_SameFile = new CheckBox();
        this.cmd_merge_save = new PictureBox();
        this.cmd_merge_open = new PictureBox();
        this.cmd_merge_cancel = new Button();
        this.cmd_merge_next = new Button();
        this.lb_merge_title = new Label();
        this.ck_merge_repeatable = new CheckBox();
        this.cmb_merge_id = new ComboBox();
        this.lb_id = new Label();
        this.txt_merge_merge = new TextBox();
        this.lb_merge = new Label();
        this.txt_merge_Source = new TextBox();
        this.lb_source = new Label();
        this.P_Merge_SelectFields = new Panel();
        this.ck_merge_subfields = new CheckBox();
        this.lnkclear = new LinkLabel();
        this.lnkSettings = new LinkLabel();
        this.contextMenuStrip1 = new ContextMenuStrip(this.components);
        this.loadSettingsToolStripMenuItem = new ToolStripMenuItem();
        this.toolStripMenuItem1 = new ToolStripSeparator();
        this.saveSettingsToolStripMenuItem = new ToolStripMenuItem();
        this.ck_overlayexisting = new CheckBox();
        this.txt_merge_confidence = new TextBox();
        this.label4 = new Label();
        this.ck_mergeUnique = new CheckBox();
        this.txt_merge_select_field = new TextBox();
        this.button1 = new Button();
        this.cmd_merge_select_fields_next = new Button();
        this.cmd_merge_select_fields_back = new Button();
        this.label7 = new Label();
        this.lst_merge_merge_field = new ListBox();
        this.pictureBox2 = new PictureBox();
        this.pictureBox1 = new PictureBox();
        this.lst_merge_select_field = new ListBox();
        this.label6 = new Label();
        this.label5 = new Label();
        this.P_Merge_Final = new Panel();
        this.cmdEditRecords = new Button();
        this.button5 = new Button();
        this.label15 = new Label();
        this.label13 = new Label();
        this.PMerge1.SuspendLayout();
        ((ISupportInitialize)this.cmd_merge_save_dialog).BeginInit();
        ((ISupportInitialize)this.cmd_merge_save).BeginInit();
        ((ISupportInitialize)this.cmd_merge_open).BeginInit();
        this.P_Merge_SelectFields.SuspendLayout();
        this.contextMenuStrip1.SuspendLayout();
        ((ISupportInitialize)this.pictureBox2).BeginInit();
        ((ISupportInitialize)this.pictureBox1).BeginInit();
        this.P_Merge_Final.SuspendLayout();
        this.SuspendLayout();

        this.toolTip1.IsBalloon = true;

        this.PMerge1.Controls.Add(this.ckIsUTF8);
        this.PMerge1.Controls.Add(this.ck_merge_to_source);
        this.PMerge1.Controls.Add(this.cmd_merge_save_dialog);
        this.PMerge1.Controls.Add(this.txt_merge_save);
        this.PMerge1.Controls.Add(this.label17);
        this.PMerge1.Controls.Add(this.txt_merge_c_source);
        this.PMerge1.Controls.Add(this.label16);
        this.PMerge1.Controls.Add(this.ck_SameFile);
        this.PMerge1.Controls.Add(this.cmd_merge_save);
        this.PMerge1.Controls.Add(this.cmd_merge_open);
        this.PMerge1.Controls.Add(this.cmd_merge_cancel);
        this.PMerge1.Controls.Add(this.cmd_merge_next);
        this.PMerge1.Controls.Add(this.lb_merge_title);
        this.PMerge1.Controls.Add(this.ck_merge_repeatable);
        this.PMerge1.Controls.Add(this.cmb_merge_id);
        this.PMerge1.Controls.Add(this.lb_id);
        this.PMerge1.Controls.Add(this.txt_merge_merge);
        this.PMerge1.Controls.Add(this.lb_merge);
        this.PMerge1.Controls.Add(this.txt_merge_Source);
        this.PMerge1.Controls.Add(this.lb_source);
        this.PMerge1.Location = new Point(5, 1);
        this.PMerge1.Margin = new Padding(4);
        this.PMerge1.Name = "PMerge1";
        this.PMerge1.Size = new Size(637, 454);
        this.PMerge1.TabIndex = 7;
        this.PMerge1.Visible = false;

        this.ckIsUTF8.AutoSize = true;
        this.ckIsUTF8.Location = new Point(32, 358);
        this.ckIsUTF8.Margin = new Padding(2);
        this.ckIsUTF8.Name = "ckIsUTF8";
        this.ckIsUTF8.Size = new Size(139, 21);
        this.ckIsUTF8.TabIndex = 27;
        this.ckIsUTF8.Text = "Unicode Encoded";
        this.ckIsUTF8.UseVisualStyleBackColor = true;

        this.ck_merge_to_source.Location = new Point(333, 265);
        this.ck_merge_to_source.Margin = new Padding(4);
        this.ck_merge_to_source.Name = "ck_merge_to_source";
        this.ck_merge_to_source.Size = new Size(234, 25);
        this.ck_merge_to_source.TabIndex = 26;
        this.ck_merge_to_source.Text = "Merge into Source";
        this.ck_merge_to_source.UseVisualStyleBackColor = true;
        this.ck_merge_to_source.Visible = false;
        this.ck_merge_to_source.CheckedChanged += new System.EventHandler(this.ck_merge_to_source_CheckedChanged);

        this.cmd_merge_save_dialog.Cursor = Cursors.Hand;
        this.cmd_merge_save_dialog.Image = Properties.Resources.save;
        this.cmd_merge_save_dialog.Location = new Point(581, 217);
        this.cmd_merge_save_dialog.Margin = new Padding(4);
        this.cmd_merge_save_dialog.Name = "cmd_merge_save_dialog";
        this.cmd_merge_save_dialog.Size = new Size(32, 32);
        this.cmd_merge_save_dialog.SizeMode = PictureBoxSizeMode.Zoom;
        this.cmd_merge_save_dialog.TabIndex = 25;
        this.cmd_merge_save_dialog.TabStop = false;
        this.cmd_merge_save_dialog.Click += new System.EventHandler(this.cmd_merge_save_dialog_Click);

        this.txt_merge_save.AllowDrop = true;
        this.txt_merge_save.Location = new Point(33, 220);
        this.txt_merge_save.Margin = new Padding(4);
        this.txt_merge_save.Name = "txt_merge_save";
        this.txt_merge_save.Size = new Size(534, 23);
        this.txt_merge_save.TabIndex = 24;
        this.txt_merge_save.DragDrop += new DragEventHandler(this.txt_merge_save_DragDrop);
        this.txt_merge_save.DragEnter += new DragEventHandler(this.txt_merge_save_DragEnter);

        this.label17.AutoSize = true;
        this.label17.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
        this.label17.Location = new Point(29, 196);
        this.label17.Margin = new Padding(4, 0, 4, 0);
        this.label17.Name = "label17";
        this.label17.Size = new Size(77, 16);
        this.label17.TabIndex = 23;
        this.label17.Text = "Save File:";

        this.txt_merge_c_source.Location = new Point(33, 288);
        this.txt_merge_c_source.Margin = new Padding(4);
        this.txt_merge_c_source.MaxLength = 3;
        this.txt_merge_c_source.Name = "txt_merge_c_source";
        this.txt_merge_c_source.Size = new Size(56, 23);
        this.txt_merge_c_source.TabIndex = 22;
        this.txt_merge_c_source.Text = "DLC";
        this.txt_merge_c_source.Visible = false;

        this.label16.AutoSize = true;
        this.label16.Location = new Point(28, 266);
        this.label16.Margin = new Padding(4, 0, 4, 0);
        this.label16.Name = "label16";
        this.label16.Size = new Size(124, 17);
        this.label16.TabIndex = 21;
        this.label16.Text = "Cataloging Source";
        this.label16.Visible = false;

        this.ck_SameFile.Location = new Point(333, 288);
        this.ck_SameFile.Margin = new Padding(4);
        this.ck_SameFile.Name = "ck_SameFile";
        this.ck_SameFile.Size = new Size(241, 25);
        this.ck_SameFile.TabIndex = 20;
        this.ck_SameFile.Text = "Process Source File";
        this.ck_SameFile.UseVisualStyleBackColor = true;
        this.ck_SameFile.Visible = false;
        this.ck_SameFile.CheckedChanged += new System.EventHandler(this.ck_SameFile_CheckedChanged);

        this.cmd_merge_save.Cursor = Cursors.Hand;
        this.cmd_merge_save.Image = Properties.Resources.open;
        this.cmd_merge_save.Location = new Point(581, 152);
        this.cmd_merge_save.Margin = new Padding(4);
        this.cmd_merge_save.Name = "cmd_merge_save";
        this.cmd_merge_save.Size = new Size(32, 32);
        this.cmd_merge_save.SizeMode = PictureBoxSizeMode.Zoom;
        this.cmd_merge_save.TabIndex = 19;
        this.cmd_merge_save.TabStop = false;
        this.cmd_merge_save.Click += new System.EventHandler(this.cmd_merge_save_Click);

        this.cmd_merge_open.Cursor = Cursors.Hand;
        this.cmd_merge_open.Image = Properties.Resources.open;
        this.cmd_merge_open.Location = new Point(581, 83);
        this.cmd_merge_open.Margin = new Padding(4);
        this.cmd_merge_open.Name = "cmd_merge_open";
        this.cmd_merge_open.Size = new Size(32, 32);
        this.cmd_merge_open.SizeMode = PictureBoxSizeMode.Zoom;
        this.cmd_merge_open.TabIndex = 18;
        this.cmd_merge_open.TabStop = false;
        this.cmd_merge_open.Click += new System.EventHandler(this.cmd_merge_open_Click);

        this.cmd_merge_cancel.Location = new Point(289, 408);
        this.cmd_merge_cancel.Margin = new Padding(4);
        this.cmd_merge_cancel.Name = "cmd_merge_cancel";
        this.cmd_merge_cancel.Size = new Size(110, 34);
        this.cmd_merge_cancel.TabIndex = 17;
        this.cmd_merge_cancel.Text = "Cancel";
        this.cmd_merge_cancel.UseVisualStyleBackColor = true;
        this.cmd_merge_cancel.Click += new System.EventHandler(this.cmd_merge_cancel_Click);

        this.cmd_merge_next.Location = new Point(147, 408);
        this.cmd_merge_next.Margin = new Padding(4);
        this.cmd_merge_next.Name = "cmd_merge_next";
        this.cmd_merge_next.Size = new Size(110, 34);
        this.cmd_merge_next.TabIndex = 16;
        this.cmd_merge_next.Text = "Next =>";
        this.cmd_merge_next.UseVisualStyleBackColor = true;
        this.cmd_merge_next.Click += new System.EventHandler(this.cmd_merge_next_Click);

        this.lb_merge_title.AutoSize = true;
        this.lb_merge_title.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
        this.lb_merge_title.Location = new Point(28, 8);
        this.lb_merge_title.Margin = new Padding(4, 0, 4, 0);
        this.lb_merge_title.Name = "lb_merge_title";
        this.lb_merge_title.Size = new Size(166, 20);
        this.lb_merge_title.TabIndex = 15;
        this.lb_merge_title.Text = "Merge Record Data";

        this.ck_merge_repeatable.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.ck_merge_repeatable.Location = new Point(306, 328);
        this.ck_merge_repeatable.Margin = new Padding(4);
        this.ck_merge_repeatable.Name = "ck_merge_repeatable";
        this.ck_merge_repeatable.Size = new Size(202, 25);
        this.ck_merge_repeatable.TabIndex = 14;
        this.ck_merge_repeatable.Text = "Is Repeatable";
        this.ck_merge_repeatable.UseVisualStyleBackColor = true;
        this.ck_merge_repeatable.Visible = false;
        this.ck_merge_repeatable.CheckedChanged += new System.EventHandler(this.ck_merge_repeatable_CheckedChanged);

        this.cmb_merge_id.FormattingEnabled = true;
        this.cmb_merge_id.Items.AddRange(new object[] {
        "001",
        "010$a",
        "020$a",
        "022$a",
        "035$a",
        "MARC21"});
        this.cmb_merge_id.Location = new Point(203, 326);
        this.cmb_merge_id.Margin = new Padding(4);
        this.cmb_merge_id.Name = "cmb_merge_id";
        this.cmb_merge_id.Size = new Size(82, 25);
        this.cmb_merge_id.TabIndex = 13;
        this.cmb_merge_id.Text = "001";
        this.cmb_merge_id.SelectedIndexChanged += new System.EventHandler(this.cmb_merge_id_SelectedIndexChanged);
        this.cmb_merge_id.TextChanged += new System.EventHandler(this.cmb_merge_id_TextChanged);

        this.lb_id.AutoSize = true;
        this.lb_id.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
        this.lb_id.Location = new Point(28, 330);
        this.lb_id.Margin = new Padding(4, 0, 4, 0);
        this.lb_id.Name = "lb_id";
        this.lb_id.Size = new Size(126, 16);
        this.lb_id.TabIndex = 12;
        this.lb_id.Text = "Record Identifier:";

        this.txt_merge_merge.AllowDrop = true;
        this.txt_merge_merge.Location = new Point(33, 155);
        this.txt_merge_merge.Margin = new Padding(4);
        this.txt_merge_merge.Name = "txt_merge_merge";
        this.txt_merge_merge.Size = new Size(534, 23);
        this.txt_merge_merge.TabIndex = 11;
        this.txt_merge_merge.DragDrop += new DragEventHandler(this.txt_merge_merge_DragDrop);
        this.txt_merge_merge.DragEnter += new DragEventHandler(this.txt_merge_merge_DragEnter);

        this.lb_merge.AutoSize = true;
        this.lb_merge.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
        this.lb_merge.Location = new Point(28, 130);
        this.lb_merge.Margin = new Padding(4, 0, 4, 0);
        this.lb_merge.Name = "lb_merge";
        this.lb_merge.Size = new Size(85, 16);
        this.lb_merge.TabIndex = 10;
        this.lb_merge.Text = "Merge File:";

        this.txt_merge_Source.AllowDrop = true;
        this.txt_merge_Source.Location = new Point(32, 86);
        this.txt_merge_Source.Margin = new Padding(4);
        this.txt_merge_Source.Name = "txt_merge_Source";
        this.txt_merge_Source.Size = new Size(535, 23);
        this.txt_merge_Source.TabIndex = 9;
        this.txt_merge_Source.DragDrop += new DragEventHandler(this.txt_merge_Source_DragDrop);
        this.txt_merge_Source.DragEnter += new DragEventHandler(this.txt_merge_Source_DragEnter);

        this.lb_source.AutoSize = true;
        this.lb_source.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
        this.lb_source.Location = new Point(28, 59);
        this.lb_source.Margin = new Padding(4, 0, 4, 0);
        this.lb_source.Name = "lb_source";
        this.lb_source.Size = new Size(90, 16);
        this.lb_source.TabIndex = 8;
        this.lb_source.Text = "Source File:";

        this.P_Merge_SelectFields.Controls.Add(this.ck_merge_subfields);
        this.P_Merge_SelectFields.Controls.Add(this.lnkclear);
        this.P_Merge_SelectFields.Controls.Add(this.lnkSettings);
        this.P_Merge_SelectFields.Controls.Add(this.ck_overlayexisting);
        this.P_Merge_SelectFields.Controls.Add(this.txt_merge_confidence);
        this.P_Merge_SelectFields.Controls.Add(this.label4);
        this.P_Merge_SelectFields.Controls.Add(this.ck_mergeUnique);
        this.P_Merge_SelectFields.Controls.Add(this.txt_merge_select_field);
        this.P_Merge_SelectFields.Controls.Add(this.button1);
        this.P_Merge_SelectFields.Controls.Add(this.cmd_merge_select_fields_next);
        this.P_Merge_SelectFields.Controls.Add(this.cmd_merge_select_fields_back);
        this.P_Merge_SelectFields.Controls.Add(this.label7);
        this.P_Merge_SelectFields.Controls.Add(this.lst_merge_merge_field);
        this.P_Merge_SelectFields.Controls.Add(this.pictureBox2);
        this.P_Merge_SelectFields.Controls.Add(this.pictureBox1);
        this.P_Merge_SelectFields.Controls.Add(this.lst_merge_select_field);
        this.P_Merge_SelectFields.Controls.Add(this.label6);
        this.P_Merge_SelectFields.Controls.Add(this.label5);
        this.P_Merge_SelectFields.Location = new Point(3, 1);
        this.P_Merge_SelectFields.Margin = new Padding(4);
        this.P_Merge_SelectFields.Name = "P_Merge_SelectFields";
        this.P_Merge_SelectFields.Size = new Size(637, 454);
        this.P_Merge_SelectFields.TabIndex = 9;
        this.P_Merge_SelectFields.Visible = false;

        this.ck_merge_subfields.AutoSize = true;
        this.ck_merge_subfields.Location = new Point(22, 328);
        this.ck_merge_subfields.Margin = new Padding(2);
        this.ck_merge_subfields.Name = "ck_merge_subfields";
        this.ck_merge_subfields.Size = new Size(206, 21);
        this.ck_merge_subfields.TabIndex = 20;
        this.ck_merge_subfields.Text = "Add Subfield to Exsting Field";
        this.ck_merge_subfields.UseVisualStyleBackColor = true;
        this.ck_merge_subfields.Click += new System.EventHandler(this.ck_merge_subfields_Click);

        this.lnkclear.AutoSize = true;
        this.lnkclear.Location = new Point(280, 95);
        this.lnkclear.Name = "lnkclear";
        this.lnkclear.Size = new Size(41, 17);
        this.lnkclear.TabIndex = 19;
        this.lnkclear.TabStop = true;
        this.lnkclear.Text = "Clear";
        this.lnkclear.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lnkclear_LinkClicked);

        this.lnkSettings.AutoSize = true;
        this.lnkSettings.ContextMenuStrip = this.contextMenuStrip1;
        this.lnkSettings.Location = new Point(521, 411);
        this.lnkSettings.Name = "lnkSettings";
        this.lnkSettings.Size = new Size(75, 17);
        this.lnkSettings.TabIndex = 18;
        this.lnkSettings.TabStop = true;
        this.lnkSettings.Text = "Settings....";
        this.lnkSettings.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lnkSettings_LinkClicked);

        this.contextMenuStrip1.ImageScalingSize = new Size(20, 20);
        this.contextMenuStrip1.Items.AddRange(new ToolStripItem[] {
        this.loadSettingsToolStripMenuItem,
        this.toolStripMenuItem1,
        this.saveSettingsToolStripMenuItem});
        this.contextMenuStrip1.Name = "contextMenuStrip1";
        this.contextMenuStrip1.Size = new Size(146, 54);

        this.loadSettingsToolStripMenuItem.Name = "loadSettingsToolStripMenuItem";
        this.loadSettingsToolStripMenuItem.Size = new Size(145, 22);
        this.loadSettingsToolStripMenuItem.Text = "Load Settings";
        this.loadSettingsToolStripMenuItem.Click += new System.EventHandler(this.loadSettingsToolStripMenuItem_Click);

        this.toolStripMenuItem1.Name = "toolStripMenuItem1";
        this.toolStripMenuItem1.Size = new Size(142, 6);

        this.saveSettingsToolStripMenuItem.Name = "saveSettingsToolStripMenuItem";
        this.saveSettingsToolStripMenuItem.Size = new Size(145, 22);
        this.saveSettingsToolStripMenuItem.Text = "Save Settings";
        this.saveSettingsToolStripMenuItem.Click += new System.EventHandler(this.saveSettingsToolStripMenuItem_Click);

        this.ck_overlayexisting.AutoSize = true;
        this.ck_overlayexisting.Location = new Point(22, 350);
        this.ck_overlayexisting.Margin = new Padding(2);
        this.ck_overlayexisting.Name = "ck_overlayexisting";
        this.ck_overlayexisting.Size = new Size(165, 21);
        this.ck_overlayexisting.TabIndex = 17;
        this.ck_overlayexisting.Text = "Overlay Existing Items";
        this.ck_overlayexisting.UseVisualStyleBackColor = true;
        this.ck_overlayexisting.Click += new System.EventHandler(this.ck_overlayexisting_Click);

        this.txt_merge_confidence.Location = new Point(22, 422);
        this.txt_merge_confidence.Margin = new Padding(2);
        this.txt_merge_confidence.Name = "txt_merge_confidence";
        this.txt_merge_confidence.Size = new Size(55, 23);
        this.txt_merge_confidence.TabIndex = 15;
        this.txt_merge_confidence.Text = "0.70";

        this.label4.AutoSize = true;
        this.label4.Location = new Point(18, 399);
        this.label4.Margin = new Padding(2, 0, 2, 0);
        this.label4.Name = "label4";
        this.label4.Size = new Size(123, 17);
        this.label4.TabIndex = 16;
        this.label4.Text = "Confidence Value:";

        this.ck_mergeUnique.AutoSize = true;
        this.ck_mergeUnique.Location = new Point(22, 372);
        this.ck_mergeUnique.Margin = new Padding(2);
        this.ck_mergeUnique.Name = "ck_mergeUnique";
        this.ck_mergeUnique.Size = new Size(153, 21);
        this.ck_mergeUnique.TabIndex = 14;
        this.ck_mergeUnique.Text = "Merge Unique Items";
        this.ck_mergeUnique.UseVisualStyleBackColor = true;
        this.ck_mergeUnique.Click += new System.EventHandler(this.ck_mergeUnique_Click);

        this.txt_merge_select_field.Location = new Point(22, 96);
        this.txt_merge_select_field.Margin = new Padding(4);
        this.txt_merge_select_field.Name = "txt_merge_select_field";
        this.txt_merge_select_field.Size = new Size(102, 23);
        this.txt_merge_select_field.TabIndex = 13;

        this.button1.Location = new Point(473, 179);
        this.button1.Margin = new Padding(4);
        this.button1.Name = "button1";
        this.button1.Size = new Size(116, 40);
        this.button1.TabIndex = 12;
        this.button1.Text = "Cancel";
        this.button1.UseVisualStyleBackColor = true;
        this.button1.Click += new System.EventHandler(this.button1_Click_1);

        this.cmd_merge_select_fields_next.Location = new Point(473, 129);
        this.cmd_merge_select_fields_next.Margin = new Padding(4);
        this.cmd_merge_select_fields_next.Name = "cmd_merge_select_fields_next";
        this.cmd_merge_select_fields_next.Size = new Size(116, 40);
        this.cmd_merge_select_fields_next.TabIndex = 11;
        this.cmd_merge_select_fields_next.Text = "Next =>";
        this.cmd_merge_select_fields_next.UseVisualStyleBackColor = true;
        this.cmd_merge_select_fields_next.Click += new System.EventHandler(this.button2_Click);

        this.cmd_merge_select_fields_back.Location = new Point(473, 73);
        this.cmd_merge_select_fields_back.Margin = new Padding(4);
        this.cmd_merge_select_fields_back.Name = "cmd_merge_select_fields_back";
        this.cmd_merge_select_fields_back.Size = new Size(116, 40);
        this.cmd_merge_select_fields_back.TabIndex = 10;
        this.cmd_merge_select_fields_back.Text = "<= Back";
        this.cmd_merge_select_fields_back.UseVisualStyleBackColor = true;
        this.cmd_merge_select_fields_back.Click += new System.EventHandler(this.cmd_merge_select_fields_back_Click);

        this.label7.AutoSize = true;
        this.label7.Location = new Point(280, 72);
        this.label7.Margin = new Padding(4, 0, 4, 0);
        this.label7.Name = "label7";
        this.label7.Size = new Size(93, 17);
        this.label7.TabIndex = 8;
        this.label7.Text = "Merge Fields:";

        this.lst_merge_merge_field.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
        this.lst_merge_merge_field.FormattingEnabled = true;
        this.lst_merge_merge_field.IntegralHeight = false;
        this.lst_merge_merge_field.ItemHeight = 17;
        this.lst_merge_merge_field.Location = new Point(283, 132);
        this.lst_merge_merge_field.Margin = new Padding(4);
        this.lst_merge_merge_field.Name = "lst_merge_merge_field";
        this.lst_merge_merge_field.Size = new Size(155, 185);
        this.lst_merge_merge_field.TabIndex = 7;

        this.pictureBox2.Image = (Image)resources.GetObject("pictureBox2.Image");
        this.pictureBox2.Location = new Point(207, 217);
        this.pictureBox2.Margin = new Padding(4);
        this.pictureBox2.Name = "pictureBox2";
        this.pictureBox2.Size = new Size(46, 50);
        this.pictureBox2.SizeMode = PictureBoxSizeMode.Zoom;
        this.pictureBox2.TabIndex = 6;
        this.pictureBox2.TabStop = false;
        this.pictureBox2.Click += new System.EventHandler(this.pictureBox2_Click_1);

        this.pictureBox1.Image = (Image)resources.GetObject("pictureBox1.Image");
        this.pictureBox1.Location = new Point(207, 152);
        this.pictureBox1.Margin = new Padding(4);
        this.pictureBox1.Name = "pictureBox1";
        this.pictureBox1.Size = new Size(46, 50);
        this.pictureBox1.SizeMode = PictureBoxSizeMode.Zoom;
        this.pictureBox1.TabIndex = 5;
        this.pictureBox1.TabStop = false;
        this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);

        this.lst_merge_select_field.FormattingEnabled = true;
        this.lst_merge_select_field.IntegralHeight = false;
        this.lst_merge_select_field.ItemHeight = 17;
        this.lst_merge_select_field.Location = new Point(22, 132);
        this.lst_merge_select_field.Margin = new Padding(4);
        this.lst_merge_select_field.Name = "lst_merge_select_field";
        this.lst_merge_select_field.Size = new Size(141, 184);
        this.lst_merge_select_field.TabIndex = 2;
        this.lst_merge_select_field.SelectedIndexChanged += new System.EventHandler(this.lst_merge_select_field_SelectedIndexChanged);

        this.label6.AutoSize = true;
        this.label6.Location = new Point(18, 62);
        this.label6.Margin = new Padding(4, 0, 4, 0);
        this.label6.Name = "label6";
        this.label6.Size = new Size(85, 17);
        this.label6.TabIndex = 1;
        this.label6.Text = "Select Field:";

        this.label5.AutoSize = true;
        this.label5.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
        this.label5.Location = new Point(29, 15);
        this.label5.Margin = new Padding(4, 0, 4, 0);
        this.label5.Name = "label5";
        this.label5.Size = new Size(280, 20);
        this.label5.TabIndex = 0;
        this.label5.Text = "Merge Record Data: Select Fields";

        this.P_Merge_Final.Controls.Add(this.cmdEditRecords);
        this.P_Merge_Final.Controls.Add(this.button5);
        this.P_Merge_Final.Controls.Add(this.label15);
        this.P_Merge_Final.Controls.Add(this.label13);
        this.P_Merge_Final.Location = new Point(-2, 1);
        this.P_Merge_Final.Margin = new Padding(4);
        this.P_Merge_Final.Name = "P_Merge_Final";
        this.P_Merge_Final.Size = new Size(637, 454);
        this.P_Merge_Final.TabIndex = 11;
        this.P_Merge_Final.Visible = false;

        this.cmdEditRecords.Location = new Point(217, 389);
        this.cmdEditRecords.Name = "cmdEditRecords";
        this.cmdEditRecords.Size = new Size(152, 39);
        this.cmdEditRecords.TabIndex = 3;
        this.cmdEditRecords.Text = "Edit Records";
        this.cmdEditRecords.UseVisualStyleBackColor = true;
        this.cmdEditRecords.Visible = false;
        this.cmdEditRecords.Click += new System.EventHandler(this.cmdEditRecords_Click);

        this.button5.Location = new Point(396, 390);
        this.button5.Margin = new Padding(4);
        this.button5.Name = "button5";
        this.button5.Size = new Size(152, 39);
        this.button5.TabIndex = 2;
        this.button5.Text = "Close";
        this.button5.UseVisualStyleBackColor = true;
        this.button5.Click += new System.EventHandler(this.button5_Click);

        this.label15.Location = new Point(41, 88);
        this.label15.Margin = new Padding(4, 0, 4, 0);
        this.label15.Name = "label15";
        this.label15.Size = new Size(558, 89);
        this.label15.TabIndex = 1;
        this.label15.Text = "Files have been merged.  Results located in {merge_results_file}.";

        this.label13.AutoSize = true;
        this.label13.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
        this.label13.Location = new Point(40, 12);
        this.label13.Margin = new Padding(4, 0, 4, 0);
        this.label13.Name = "label13";
        this.label13.Size = new Size(177, 24);
        this.label13.TabIndex = 0;
        this.label13.Text = "Merge Completed";

        this.AutoScaleDimensions = new SizeF(96F, 96F);
        this.AutoScaleMode = AutoScaleMode.Dpi;
        this.BackColor = Color.White;
        this.ClientSize = new Size(643, 459);
        this.Controls.Add(this.P_Merge_SelectFields);
        this.Controls.Add(this.PMerge1);
        this.Controls.Add(this.P_Merge_Final);
        this.Font = new Font("Microsoft Sans Serif", 10.2F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.FormBorderStyle = FormBorderStyle.FixedSingle;
        this.Icon = (Icon)resources.GetObject("$this.Icon");
        this.KeyPreview = true;
        this.Margin = new Padding(4);
        this.MaximizeBox = false;
        this.Name = "frmUtilities";
        this.StartPosition = FormStartPosition.CenterParent;
        this.Text = "Merge MARC Records";
        this.Load += new System.EventHandler(this.frmUtilities_Load);
        this.KeyDown += new KeyEventHandler(this.frmUtilities_KeyDown);
        this.PMerge1.ResumeLayout(false);
        this.PMerge1.PerformLayout();
        ((ISupportInitialize)this.cmd_merge_save_dialog).EndInit();
        ((ISupportInitialize)this.cmd_merge_save).EndInit();
        ((ISupportInitialize)this.cmd_merge_open).EndInit();
        this.P_Merge_SelectFields.ResumeLayout(false);
        this.P_Merge_SelectFields.PerformLayout();
        this.contextMenuStrip1.ResumeLayout(false);
        ((ISupportInitialize)this.pictureBox2).EndInit();
        ((ISupportInitialize)this.pictureBox1).EndInit();
        this.P_Merge_Final.ResumeLayout(false);
        this.P_Merge_Final.PerformLayout();
        this.ResumeLayout(false);
    }
}
