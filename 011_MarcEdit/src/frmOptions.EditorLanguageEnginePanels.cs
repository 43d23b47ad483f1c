/*
 * Lays out the options form's editor, language, export and engine controls, setting their defaults
 * and wiring their event handlers.
 */
namespace MarcEdit
{
    public partial class frmOptions : System.Windows.Forms.Form
    {
        private void InitializeComponentPart3()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmOptions));
            this.txt_highlight_color.Location = new System.Drawing.Point(31, 842);
            this.txt_highlight_color.Margin = new System.Windows.Forms.Padding(2);
            this.txt_highlight_color.Name = "txt_highlight_color";
            this.txt_highlight_color.Size = new System.Drawing.Size(81, 21);
            this.txt_highlight_color.TabIndex = 88;
            // 
            // label45
            // 
            this.label45.AutoSize = true;
            this.label45.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
            this.label45.Location = new System.Drawing.Point(28, 797);
            this.label45.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(142, 15);
            this.label45.TabIndex = 73;
            this.label45.Text = "Highlighting Options:";
            // 
            // ckEnableHighlighting
            // 
            this.ckEnableHighlighting.AutoSize = true;
            this.ckEnableHighlighting.Location = new System.Drawing.Point(34, 816);
            this.ckEnableHighlighting.Margin = new System.Windows.Forms.Padding(2);
            this.ckEnableHighlighting.Name = "ckEnableHighlighting";
            this.ckEnableHighlighting.Size = new System.Drawing.Size(204, 19);
            this.ckEnableHighlighting.TabIndex = 87;
            this.ckEnableHighlighting.Text = "Enable Current Line Highlighting";
            this.ckEnableHighlighting.UseVisualStyleBackColor = true;
            this.ckEnableHighlighting.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.CheckBox_KeyPress);
            // 
            // ckAtomPub
            // 
            this.ckAtomPub.AutoSize = true;
            this.ckAtomPub.Location = new System.Drawing.Point(33, 567);
            this.ckAtomPub.Margin = new System.Windows.Forms.Padding(2);
            this.ckAtomPub.Name = "ckAtomPub";
            this.ckAtomPub.Size = new System.Drawing.Size(118, 19);
            this.ckAtomPub.TabIndex = 81;
            this.ckAtomPub.Text = "Enable AtomPub";
            this.ckAtomPub.UseVisualStyleBackColor = true;
            this.ckAtomPub.CheckedChanged += new System.EventHandler(ckAtomPub_CheckedChanged);
            this.ckAtomPub.Click += new System.EventHandler(ckAtomPub_Click);
            this.ckAtomPub.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.CheckBox_KeyPress);
            // 
            // ckEvaluate4Preview
            // 
            this.ckEvaluate4Preview.AutoSize = true;
            this.ckEvaluate4Preview.Checked = true;
            this.ckEvaluate4Preview.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckEvaluate4Preview.Location = new System.Drawing.Point(33, 498);
            this.ckEvaluate4Preview.Name = "ckEvaluate4Preview";
            this.ckEvaluate4Preview.Size = new System.Drawing.Size(233, 19);
            this.ckEvaluate4Preview.TabIndex = 78;
            this.ckEvaluate4Preview.Text = "Suggest Preview Mode on Large Files";
            this.ckEvaluate4Preview.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.CheckBox_KeyPress);
            // 
            // ckLogging
            // 
            this.ckLogging.AutoSize = true;
            this.ckLogging.Location = new System.Drawing.Point(33, 651);
            this.ckLogging.Margin = new System.Windows.Forms.Padding(2);
            this.ckLogging.Name = "ckLogging";
            this.ckLogging.Size = new System.Drawing.Size(116, 19);
            this.ckLogging.TabIndex = 83;
            this.ckLogging.Text = "Enable Logging:";
            this.ckLogging.UseVisualStyleBackColor = true;
            this.ckLogging.CheckedChanged += new System.EventHandler(ckLogging_CheckedChanged);
            this.ckLogging.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.CheckBox_KeyPress);
            // 
            // cmdLogging
            // 
            this.cmdLogging.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdLogging.Enabled = false;
            this.cmdLogging.Image = (System.Drawing.Image)resources.GetObject("cmdLogging.Image");
            this.cmdLogging.Location = new System.Drawing.Point(389, 694);
            this.cmdLogging.Name = "cmdLogging";
            this.cmdLogging.Size = new System.Drawing.Size(21, 23);
            this.cmdLogging.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.cmdLogging.TabIndex = 68;
            this.cmdLogging.TabStop = false;
            this.cmdLogging.Click += new System.EventHandler(cmdLogging_Click);
            // 
            // ckAutosave
            // 
            this.ckAutosave.AutoSize = true;
            this.ckAutosave.Location = new System.Drawing.Point(33, 590);
            this.ckAutosave.Margin = new System.Windows.Forms.Padding(2);
            this.ckAutosave.Name = "ckAutosave";
            this.ckAutosave.Size = new System.Drawing.Size(117, 19);
            this.ckAutosave.TabIndex = 82;
            this.ckAutosave.Text = "Enable Autosave";
            this.ckAutosave.UseVisualStyleBackColor = true;
            this.ckAutosave.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.CheckBox_KeyPress);
            // 
            // ck_enhanced_editor_loading
            // 
            this.ck_enhanced_editor_loading.AutoSize = true;
            this.ck_enhanced_editor_loading.Checked = true;
            this.ck_enhanced_editor_loading.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ck_enhanced_editor_loading.Location = new System.Drawing.Point(33, 521);
            this.ck_enhanced_editor_loading.Name = "ck_enhanced_editor_loading";
            this.ck_enhanced_editor_loading.Size = new System.Drawing.Size(226, 19);
            this.ck_enhanced_editor_loading.TabIndex = 79;
            this.ck_enhanced_editor_loading.Text = "Use Enhanced Paging Management";
            this.ck_enhanced_editor_loading.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.CheckBox_KeyPress);
            // 
            // txt_logging
            // 
            this.txt_logging.Enabled = false;
            this.txt_logging.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_logging.Location = new System.Drawing.Point(30, 694);
            this.txt_logging.Name = "txt_logging";
            this.txt_logging.Size = new System.Drawing.Size(353, 21);
            this.txt_logging.TabIndex = 84;
            // 
            // ckRDATemplates
            // 
            this.ckRDATemplates.AutoSize = true;
            this.ckRDATemplates.Location = new System.Drawing.Point(36, 85);
            this.ckRDATemplates.Margin = new System.Windows.Forms.Padding(2);
            this.ckRDATemplates.Name = "ckRDATemplates";
            this.ckRDATemplates.Size = new System.Drawing.Size(137, 19);
            this.ckRDATemplates.TabIndex = 30;
            this.ckRDATemplates.Text = "Use RDA Templates";
            this.ckRDATemplates.UseVisualStyleBackColor = true;
            this.ckRDATemplates.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.CheckBox_KeyPress);
            // 
            // ckCompileMarc8
            // 
            this.ckCompileMarc8.AutoSize = true;
            this.ckCompileMarc8.Location = new System.Drawing.Point(27, 324);
            this.ckCompileMarc8.Name = "ckCompileMarc8";
            this.ckCompileMarc8.Size = new System.Drawing.Size(182, 19);
            this.ckCompileMarc8.TabIndex = 44;
            this.ckCompileMarc8.Text = "Compile Records as MARC8";
            this.ckCompileMarc8.UseVisualStyleBackColor = true;
            this.ckCompileMarc8.CheckedChanged += new System.EventHandler(this.ckCompileMarc8_CheckedChanged);
            this.ckCompileMarc8.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.CheckBox_KeyPress);
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Enabled = false;
            this.label37.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
            this.label37.Location = new System.Drawing.Point(30, 675);
            this.label37.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(96, 15);
            this.label37.TabIndex = 66;
            this.label37.Text = "Logging Path:";
            // 
            // cksaveutf8
            // 
            this.cksaveutf8.AutoSize = true;
            this.cksaveutf8.Location = new System.Drawing.Point(27, 302);
            this.cksaveutf8.Name = "cksaveutf8";
            this.cksaveutf8.Size = new System.Drawing.Size(170, 19);
            this.cksaveutf8.TabIndex = 43;
            this.cksaveutf8.Text = "Compile Records as UTF8";
            this.cksaveutf8.UseVisualStyleBackColor = true;
            this.cksaveutf8.CheckedChanged += new System.EventHandler(this.cksaveutf8_CheckedChanged);
            this.cksaveutf8.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.CheckBox_KeyPress);
            // 
            // ck_intellisense
            // 
            this.ck_intellisense.Location = new System.Drawing.Point(27, 367);
            this.ck_intellisense.Name = "ck_intellisense";
            this.ck_intellisense.Size = new System.Drawing.Size(296, 18);
            this.ck_intellisense.TabIndex = 46;
            this.ck_intellisense.Text = "Enable Intellisense";
            this.ck_intellisense.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.CheckBox_KeyPress);
            // 
            // txt_pages
            // 
            this.txt_pages.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_pages.Location = new System.Drawing.Point(27, 442);
            this.txt_pages.Name = "txt_pages";
            this.txt_pages.Size = new System.Drawing.Size(72, 21);
            this.txt_pages.TabIndex = 49;
            this.txt_pages.TextChanged += new System.EventHandler(this.txt_pages_TextChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(103, 443);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(105, 15);
            this.label2.TabIndex = 40;
            this.label2.Text = "Records per page";
            // 
            // cmb_encoding
            // 
            this.cmb_encoding.FormattingEnabled = true;
            this.cmb_encoding.Items.AddRange(new object[] {
            "ANSEL",
            "UTF8",
            "1250 (Central Europe)",
            "1251 (Cyrillic)",
            "1252 (US/Western European)",
            "28591 (ISO-8859-1)",
            "1253 (Greek)",
            "1254 (Turkish)",
            "1255 (Hebrew)",
            "1256 (Arabic)",
            "1257 (Baltic)",
            "1258 (Vietnam)",
            "874 (Thai)",
            "932 (Japanese Shift-JIS)",
            "936 (Simplified Chinese GBK)",
            "949 (Korean)",
            "950 (Traditional Chinese Big5)"});
            this.cmb_encoding.Location = new System.Drawing.Point(32, 270);
            this.cmb_encoding.Name = "cmb_encoding";
            this.cmb_encoding.Size = new System.Drawing.Size(203, 23);
            this.cmb_encoding.TabIndex = 39;
            this.cmb_encoding.Text = "UTF8";
            // 
            // lb_Encoding
            // 
            this.lb_Encoding.AutoSize = true;
            this.lb_Encoding.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
            this.lb_Encoding.Location = new System.Drawing.Point(27, 246);
            this.lb_Encoding.Name = "lb_Encoding";
            this.lb_Encoding.Size = new System.Drawing.Size(121, 15);
            this.lb_Encoding.TabIndex = 38;
            this.lb_Encoding.Text = "Default Encoding:";
            // 
            // ck_nwindow
            // 
            this.ck_nwindow.AutoSize = true;
            this.ck_nwindow.Location = new System.Drawing.Point(33, 544);
            this.ck_nwindow.Name = "ck_nwindow";
            this.ck_nwindow.Size = new System.Drawing.Size(165, 19);
            this.ck_nwindow.TabIndex = 80;
            this.ck_nwindow.Text = "Open files in new window";
            this.ck_nwindow.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.CheckBox_KeyPress);
            // 
            // ck_append
            // 
            this.ck_append.Location = new System.Drawing.Point(27, 346);
            this.ck_append.Name = "ck_append";
            this.ck_append.Size = new System.Drawing.Size(296, 18);
            this.ck_append.TabIndex = 45;
            this.ck_append.Text = "Append New Records";
            this.ck_append.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.CheckBox_KeyPress);
            // 
            // txtPSize
            // 
            this.txtPSize.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtPSize.Location = new System.Drawing.Point(27, 413);
            this.txtPSize.Name = "txtPSize";
            this.txtPSize.Size = new System.Drawing.Size(72, 21);
            this.txtPSize.TabIndex = 48;
            // 
            // lb_psize
            // 
            this.lb_psize.AutoSize = true;
            this.lb_psize.Location = new System.Drawing.Point(102, 414);
            this.lb_psize.Name = "lb_psize";
            this.lb_psize.Size = new System.Drawing.Size(80, 15);
            this.lb_psize.TabIndex = 34;
            this.lb_psize.Text = "Preview Size:";
            // 
            // ckUsePreview
            // 
            this.ckUsePreview.Location = new System.Drawing.Point(27, 389);
            this.ckUsePreview.Name = "ckUsePreview";
            this.ckUsePreview.Size = new System.Drawing.Size(296, 18);
            this.ckUsePreview.TabIndex = 47;
            this.ckUsePreview.Text = "Use Preview Mode";
            this.ckUsePreview.CheckedChanged += new System.EventHandler(this.ckUsePreview_CheckedChanged);
            this.ckUsePreview.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.CheckBox_KeyPress);
            // 
            // lst_font_props
            // 
            this.lst_font_props.ItemHeight = 15;
            this.lst_font_props.Location = new System.Drawing.Point(35, 150);
            this.lst_font_props.Name = "lst_font_props";
            this.lst_font_props.Size = new System.Drawing.Size(176, 64);
            this.lst_font_props.TabIndex = 32;
            this.lst_font_props.TabStop = false;
            // 
            // cmd_editor_font_default
            // 
            this.cmd_editor_font_default.Location = new System.Drawing.Point(235, 174);
            this.cmd_editor_font_default.Name = "cmd_editor_font_default";
            this.cmd_editor_font_default.Size = new System.Drawing.Size(104, 24);
            this.cmd_editor_font_default.TabIndex = 34;
            this.cmd_editor_font_default.Text = "Set &Defaults";
            this.cmd_editor_font_default.Click += new System.EventHandler(this.cmd_editor_font_default_Click);
            // 
            // cmd_editor_set_font
            // 
            this.cmd_editor_set_font.Location = new System.Drawing.Point(235, 142);
            this.cmd_editor_set_font.Name = "cmd_editor_set_font";
            this.cmd_editor_set_font.Size = new System.Drawing.Size(104, 24);
            this.cmd_editor_set_font.TabIndex = 32;
            this.cmd_editor_set_font.Text = "S&et Font";
            this.cmd_editor_set_font.Click += new System.EventHandler(this.cmd_editor_set_font_Click);
            // 
            // lb_Editor_Font_Props
            // 
            this.lb_Editor_Font_Props.AutoSize = true;
            this.lb_Editor_Font_Props.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
            this.lb_Editor_Font_Props.Location = new System.Drawing.Point(19, 126);
            this.lb_Editor_Font_Props.Name = "lb_Editor_Font_Props";
            this.lb_Editor_Font_Props.Size = new System.Drawing.Size(208, 15);
            this.lb_Editor_Font_Props.TabIndex = 29;
            this.lb_Editor_Font_Props.Text = "Set MarcEditor Font Properties:";
            // 
            // cmd_editor_template_default
            // 
            this.cmd_editor_template_default.Location = new System.Drawing.Point(227, 57);
            this.cmd_editor_template_default.Name = "cmd_editor_template_default";
            this.cmd_editor_template_default.Size = new System.Drawing.Size(112, 24);
            this.cmd_editor_template_default.TabIndex = 28;
            this.cmd_editor_template_default.Text = "&Set Defaults";
            this.cmd_editor_template_default.Click += new System.EventHandler(this.cmd_editor_template_default_Click);
            // 
            // cmd_editor_modify
            // 
            this.cmd_editor_modify.Location = new System.Drawing.Point(227, 25);
            this.cmd_editor_modify.Name = "cmd_editor_modify";
            this.cmd_editor_modify.Size = new System.Drawing.Size(112, 24);
            this.cmd_editor_modify.TabIndex = 27;
            this.cmd_editor_modify.Text = "&Modify";
            this.cmd_editor_modify.Click += new System.EventHandler(this.cmd_editor_modify_Click);
            // 
            // txt_editor_template
            // 
            this.txt_editor_template.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_editor_template.Location = new System.Drawing.Point(35, 57);
            this.txt_editor_template.Name = "txt_editor_template";
            this.txt_editor_template.Size = new System.Drawing.Size(176, 21);
            this.txt_editor_template.TabIndex = 26;
            // 
            // lb_Current_Template
            // 
            this.lb_Current_Template.AutoSize = true;
            this.lb_Current_Template.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.lb_Current_Template.Location = new System.Drawing.Point(27, 33);
            this.lb_Current_Template.Name = "lb_Current_Template";
            this.lb_Current_Template.Size = new System.Drawing.Size(113, 16);
            this.lb_Current_Template.TabIndex = 25;
            this.lb_Current_Template.Text = "Current Template:";
            // 
            // lb_Editor_Template
            // 
            this.lb_Editor_Template.AutoSize = true;
            this.lb_Editor_Template.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
            this.lb_Editor_Template.Location = new System.Drawing.Point(19, 9);
            this.lb_Editor_Template.Name = "lb_Editor_Template";
            this.lb_Editor_Template.Size = new System.Drawing.Size(170, 15);
            this.lb_Editor_Template.TabIndex = 24;
            this.lb_Editor_Template.Text = "Set MarcEditor Template:";
            // 
            // PLanguage
            // 
            this.PLanguage.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.PLanguage.AutoScroll = true;
            this.PLanguage.BackColor = System.Drawing.Color.White;
            this.PLanguage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.PLanguage.Controls.Add(this.lst_lang_font);
            this.PLanguage.Controls.Add(this.lnkMarcEditorFont);
            this.PLanguage.Controls.Add(this.pictureBox5);
            this.PLanguage.Controls.Add(this.label9);
            this.PLanguage.Controls.Add(this.label8);
            this.PLanguage.Controls.Add(this.cmb_global_font_size);
            this.PLanguage.Controls.Add(this.label4);
            this.PLanguage.Controls.Add(this.lb_Example);
            this.PLanguage.Controls.Add(this.lb_lang_font);
            this.PLanguage.Controls.Add(this.lst_language);
            this.PLanguage.Controls.Add(this.lb_Set_Lang);
            this.PLanguage.Location = new System.Drawing.Point(162, 15);
            this.PLanguage.Margin = new System.Windows.Forms.Padding(2);
            this.PLanguage.Name = "PLanguage";
            this.PLanguage.Size = new System.Drawing.Size(496, 399);
            this.PLanguage.TabIndex = 16;
            this.PLanguage.Tag = "Language Settings";
            this.PLanguage.Scroll += new System.Windows.Forms.ScrollEventHandler(this.PLanguage_Scroll);
            // 
            // lst_lang_font
            // 
            this.lst_lang_font.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.lst_lang_font.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.lst_lang_font.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
            this.lst_lang_font.FormattingEnabled = true;
            this.lst_lang_font.Location = new System.Drawing.Point(25, 59);
            this.lst_lang_font.Margin = new System.Windows.Forms.Padding(2);
            this.lst_lang_font.Name = "lst_lang_font";
            this.lst_lang_font.Size = new System.Drawing.Size(270, 84);
            this.lst_lang_font.TabIndex = 20;
            this.lst_lang_font.SelectedIndexChanged += new System.EventHandler(this.lst_lang_font_SelectedIndexChanged);
            // 
            // lnkMarcEditorFont
            // 
            this.lnkMarcEditorFont.AutoSize = true;
            this.lnkMarcEditorFont.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.lnkMarcEditorFont.LinkColor = System.Drawing.Color.Blue;
            this.lnkMarcEditorFont.Location = new System.Drawing.Point(29, 8);
            this.lnkMarcEditorFont.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lnkMarcEditorFont.Name = "lnkMarcEditorFont";
            this.lnkMarcEditorFont.Size = new System.Drawing.Size(174, 15);
            this.lnkMarcEditorFont.TabIndex = 19;
            this.lnkMarcEditorFont.TabStop = true;
            this.lnkMarcEditorFont.Text = "Set MarcEditor Font Properties";
            this.lnkMarcEditorFont.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkMarcEditorFont_LinkClicked);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.ForeColor = System.Drawing.Color.Red;
            this.label9.Location = new System.Drawing.Point(24, 199);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(154, 15);
            this.label9.TabIndex = 17;
            this.label9.Text = "*Requires program restart*";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(104, 244);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(20, 15);
            this.label8.TabIndex = 16;
            this.label8.Text = "pt.";
            // 
            // cmb_global_font_size
            // 
            this.cmb_global_font_size.FormattingEnabled = true;
            this.cmb_global_font_size.Items.AddRange(new object[] {
            "9",
            "10",
            "11",
            "12",
            "13",
            "14",
            "16",
            "18"});
            this.cmb_global_font_size.Location = new System.Drawing.Point(29, 238);
            this.cmb_global_font_size.Name = "cmb_global_font_size";
            this.cmb_global_font_size.Size = new System.Drawing.Size(61, 23);
            this.cmb_global_font_size.TabIndex = 22;
            this.cmb_global_font_size.Text = "10";
            this.cmb_global_font_size.SelectedIndexChanged += new System.EventHandler(this.cmb_global_font_size_SelectedIndexChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(26, 219);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(61, 15);
            this.label4.TabIndex = 14;
            this.label4.Text = "Font Size:";
            // 
            // lb_Example
            // 
            this.lb_Example.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lb_Example.Location = new System.Drawing.Point(26, 150);
            this.lb_Example.Name = "lb_Example";
            this.lb_Example.Size = new System.Drawing.Size(412, 40);
            this.lb_Example.TabIndex = 13;
            this.lb_Example.Text = "Example Text";
            // 
            // lb_lang_font
            // 
            this.lb_lang_font.AutoSize = true;
            this.lb_lang_font.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.lb_lang_font.Location = new System.Drawing.Point(56, 32);
            this.lb_lang_font.Name = "lb_lang_font";
            this.lb_lang_font.Size = new System.Drawing.Size(123, 16);
            this.lb_lang_font.TabIndex = 11;
            this.lb_lang_font.Text = "Set Language Font:";
            // 
            // lst_language
            // 
            this.lst_language.ItemHeight = 15;
            this.lst_language.Location = new System.Drawing.Point(26, 290);
            this.lst_language.Name = "lst_language";
            this.lst_language.Size = new System.Drawing.Size(192, 64);
            this.lst_language.TabIndex = 28;
            this.lst_language.SelectedIndexChanged += new System.EventHandler(this.lst_language_SelectedIndexChanged);
            // 
            // lb_Set_Lang
            // 
            this.lb_Set_Lang.AutoSize = true;
            this.lb_Set_Lang.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.lb_Set_Lang.Location = new System.Drawing.Point(26, 266);
            this.lb_Set_Lang.Name = "lb_Set_Lang";
            this.lb_Set_Lang.Size = new System.Drawing.Size(128, 16);
            this.lb_Set_Lang.TabIndex = 9;
            this.lb_Set_Lang.Text = "Set Language Pack:";
            // 
            // cmb_theme_picker
            // 
            this.cmb_theme_picker.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_theme_picker.Enabled = false;
            this.cmb_theme_picker.FormattingEnabled = true;
            this.cmb_theme_picker.Location = new System.Drawing.Point(62, 114);
            this.cmb_theme_picker.Margin = new System.Windows.Forms.Padding(2);
            this.cmb_theme_picker.Name = "cmb_theme_picker";
            this.cmb_theme_picker.Size = new System.Drawing.Size(203, 23);
            this.cmb_theme_picker.Sorted = true;
            this.cmb_theme_picker.TabIndex = 22;
            // 
            // rd_theme_dark
            // 
            this.rd_theme_dark.AutoSize = true;
            this.rd_theme_dark.Location = new System.Drawing.Point(45, 93);
            this.rd_theme_dark.Margin = new System.Windows.Forms.Padding(2);
            this.rd_theme_dark.Name = "rd_theme_dark";
            this.rd_theme_dark.Size = new System.Drawing.Size(118, 19);
            this.rd_theme_dark.TabIndex = 21;
            this.rd_theme_dark.TabStop = true;
            this.rd_theme_dark.Text = "Custom Themes:";
            this.rd_theme_dark.UseVisualStyleBackColor = true;
            this.rd_theme_dark.CheckedChanged += new System.EventHandler(this.rd_theme_dark_CheckedChanged);
            // 
            // rd_theme_normal
            // 
            this.rd_theme_normal.AutoSize = true;
            this.rd_theme_normal.Checked = true;
            this.rd_theme_normal.Location = new System.Drawing.Point(45, 74);
            this.rd_theme_normal.Margin = new System.Windows.Forms.Padding(2);
            this.rd_theme_normal.Name = "rd_theme_normal";
            this.rd_theme_normal.Size = new System.Drawing.Size(114, 19);
            this.rd_theme_normal.TabIndex = 20;
            this.rd_theme_normal.TabStop = true;
            this.rd_theme_normal.Text = "Normal (default)";
            this.rd_theme_normal.UseVisualStyleBackColor = true;
            // 
            // label39
            // 
            this.label39.BackColor = System.Drawing.Color.Gainsboro;
            this.label39.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
            this.label39.Location = new System.Drawing.Point(25, 53);
            this.label39.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(392, 18);
            this.label39.TabIndex = 19;
            this.label39.Text = "Application Display Options";
            // 
            // PExport
            // 
            this.PExport.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.PExport.AutoScroll = true;
            this.PExport.BackColor = System.Drawing.Color.White;
            this.PExport.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.PExport.Controls.Add(this.ck_export_output);
            this.PExport.Controls.Add(this.txt_export_timeout);
            this.PExport.Controls.Add(this.txt_export_port);
            this.PExport.Controls.Add(this.txt_export_host);
            this.PExport.Controls.Add(this.lb_TCP_Timeout);
            this.PExport.Controls.Add(this.lb_TCP_Port);
            this.PExport.Controls.Add(this.lb_TCP_Host);
            this.PExport.Controls.Add(this.lb_TCPIP_Props);
            this.PExport.Enabled = false;
            this.PExport.Location = new System.Drawing.Point(162, 15);
            this.PExport.Margin = new System.Windows.Forms.Padding(2);
            this.PExport.Name = "PExport";
            this.PExport.Size = new System.Drawing.Size(496, 399);
            this.PExport.TabIndex = 17;
            this.PExport.Tag = "Export Settings";
            this.PExport.Visible = false;
            this.PExport.Scroll += new System.Windows.Forms.ScrollEventHandler(this.PExport_Scroll);
            // 
            // ck_export_output
            // 
            this.ck_export_output.Location = new System.Drawing.Point(48, 147);
            this.ck_export_output.Name = "ck_export_output";
            this.ck_export_output.Size = new System.Drawing.Size(296, 24);
            this.ck_export_output.TabIndex = 16;
            this.ck_export_output.Text = "Export Receipt (capture ILS output)";
            // 
            // txt_export_timeout
            // 
            this.txt_export_timeout.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_export_timeout.Location = new System.Drawing.Point(144, 107);
            this.txt_export_timeout.Name = "txt_export_timeout";
            this.txt_export_timeout.Size = new System.Drawing.Size(184, 21);
            this.txt_export_timeout.TabIndex = 15;
            // 
            // txt_export_port
            // 
            this.txt_export_port.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_export_port.Location = new System.Drawing.Point(144, 75);
            this.txt_export_port.Name = "txt_export_port";
            this.txt_export_port.Size = new System.Drawing.Size(184, 21);
            this.txt_export_port.TabIndex = 14;
            // 
            // txt_export_host
            // 
            this.txt_export_host.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_export_host.Location = new System.Drawing.Point(144, 43);
            this.txt_export_host.Name = "txt_export_host";
            this.txt_export_host.Size = new System.Drawing.Size(184, 21);
            this.txt_export_host.TabIndex = 13;
            // 
            // lb_TCP_Timeout
            // 
            this.lb_TCP_Timeout.Location = new System.Drawing.Point(32, 109);
            this.lb_TCP_Timeout.Name = "lb_TCP_Timeout";
            this.lb_TCP_Timeout.Size = new System.Drawing.Size(104, 30);
            this.lb_TCP_Timeout.TabIndex = 12;
            this.lb_TCP_Timeout.Text = "Timeout:";
            // 
            // lb_TCP_Port
            // 
            this.lb_TCP_Port.Location = new System.Drawing.Point(32, 77);
            this.lb_TCP_Port.Name = "lb_TCP_Port";
            this.lb_TCP_Port.Size = new System.Drawing.Size(96, 21);
            this.lb_TCP_Port.TabIndex = 11;
            this.lb_TCP_Port.Text = "Port:";
            // 
            // lb_TCP_Host
            // 
            this.lb_TCP_Host.Location = new System.Drawing.Point(32, 45);
            this.lb_TCP_Host.Name = "lb_TCP_Host";
            this.lb_TCP_Host.Size = new System.Drawing.Size(104, 30);
            this.lb_TCP_Host.TabIndex = 10;
            this.lb_TCP_Host.Text = "Host Address:";
            // 
            // lb_TCPIP_Props
            // 
            this.lb_TCPIP_Props.AutoSize = true;
            this.lb_TCPIP_Props.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.lb_TCPIP_Props.Location = new System.Drawing.Point(24, 19);
            this.lb_TCPIP_Props.Name = "lb_TCPIP_Props";
            this.lb_TCPIP_Props.Size = new System.Drawing.Size(118, 16);
            this.lb_TCPIP_Props.TabIndex = 9;
            this.lb_TCPIP_Props.Text = "TCP/IP Properties:";
            // 
            // PMARCEngine
            // 
            this.PMARCEngine.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.PMARCEngine.AutoScroll = true;
            this.PMARCEngine.BackColor = System.Drawing.Color.White;
            this.PMARCEngine.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.PMARCEngine.Controls.Add(this.ckFixBadMnemonics);
            this.PMARCEngine.Controls.Add(this.ckEngineReplaceSmartCharacters);
            this.PMARCEngine.Controls.Add(this.ck_marc21);
            this.PMARCEngine.Controls.Add(this.ck_marcxml_sax);
            this.PMARCEngine.Controls.Add(this.groupBox2);
            this.PMARCEngine.Controls.Add(this.groupBox1);
            this.PMARCEngine.Controls.Add(this.ck_Diacritics);
            this.PMARCEngine.Controls.Add(this.lb_Diacritics);
            this.PMARCEngine.Controls.Add(this.lb_Engine_XML_Options);
            this.PMARCEngine.Controls.Add(this.ck_engine_namespace);
            this.PMARCEngine.Controls.Add(this.pictureBox2);
            this.PMARCEngine.Controls.Add(this.txt_engine_xslt);
            this.PMARCEngine.Controls.Add(this.lb_Global_XSLT_Path);
            this.PMARCEngine.Location = new System.Drawing.Point(162, 15);
            this.PMARCEngine.Margin = new System.Windows.Forms.Padding(2);
            this.PMARCEngine.Name = "PMARCEngine";
            this.PMARCEngine.Size = new System.Drawing.Size(496, 399);
            this.PMARCEngine.TabIndex = 18;
            this.PMARCEngine.Tag = "MARCEngine Settings";
            this.PMARCEngine.Scroll += new System.Windows.Forms.ScrollEventHandler(this.PMARCEngine_Scroll);
            // 
            // ckFixBadMnemonics
            // 
            this.ckFixBadMnemonics.AutoSize = true;
            this.ckFixBadMnemonics.Checked = true;
            this.ckFixBadMnemonics.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckFixBadMnemonics.Location = new System.Drawing.Point(30, 90);
            this.ckFixBadMnemonics.Margin = new System.Windows.Forms.Padding(2);
            this.ckFixBadMnemonics.Name = "ckFixBadMnemonics";
            this.ckFixBadMnemonics.Size = new System.Drawing.Size(204, 19);
            this.ckFixBadMnemonics.TabIndex = 30;
            this.ckFixBadMnemonics.Text = "Fix Bad Mnemonics {lcub}/{rcub}";
            this.ckFixBadMnemonics.UseVisualStyleBackColor = true;
            this.ckFixBadMnemonics.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.CheckBox_KeyPress);
            // 
            // ckEngineReplaceSmartCharacters
            // 
            this.ckEngineReplaceSmartCharacters.AutoSize = true;
            this.ckEngineReplaceSmartCharacters.Checked = true;
            this.ckEngineReplaceSmartCharacters.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckEngineReplaceSmartCharacters.Location = new System.Drawing.Point(30, 70);
            this.ckEngineReplaceSmartCharacters.Margin = new System.Windows.Forms.Padding(2);
            this.ckEngineReplaceSmartCharacters.Name = "ckEngineReplaceSmartCharacters";
            this.ckEngineReplaceSmartCharacters.Size = new System.Drawing.Size(170, 19);
            this.ckEngineReplaceSmartCharacters.TabIndex = 29;
            this.ckEngineReplaceSmartCharacters.Text = "Remove Smart Characters";
            this.ckEngineReplaceSmartCharacters.UseVisualStyleBackColor = true;
            this.ckEngineReplaceSmartCharacters.CheckedChanged += new System.EventHandler(this.ckEngineReplaceSmartCharacters_CheckedChanged);
            this.ckEngineReplaceSmartCharacters.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.CheckBox_KeyPress);
            // 
            // ck_marc21
            // 
            this.ck_marc21.AutoSize = true;
            this.ck_marc21.Checked = true;
            this.ck_marc21.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ck_marc21.Location = new System.Drawing.Point(30, 50);
            this.ck_marc21.Name = "ck_marc21";
            this.ck_marc21.Size = new System.Drawing.Size(175, 19);
            this.ck_marc21.TabIndex = 28;
            this.ck_marc21.Text = "Records in MARC21 format";
            this.ck_marc21.CheckedChanged += new System.EventHandler(this.ck_marc21_CheckedChanged);
            this.ck_marc21.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.CheckBox_KeyPress);
            // 
            // ck_marcxml_sax
            // 
            this.ck_marcxml_sax.AutoSize = true;
            this.ck_marcxml_sax.Checked = true;
            this.ck_marcxml_sax.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ck_marcxml_sax.Location = new System.Drawing.Point(30, 170);
            this.ck_marcxml_sax.Name = "ck_marcxml_sax";
            this.ck_marcxml_sax.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.ck_marcxml_sax.Size = new System.Drawing.Size(239, 19);
            this.ck_marcxml_sax.TabIndex = 34;
            this.ck_marcxml_sax.Text = "Use Native Option (Non-XSLT Process)";
            this.ck_marcxml_sax.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.CheckBox_KeyPress);
            // 
            // groupBox2
            // 
            this.groupBox2.BackColor = System.Drawing.Color.Ivory;
            this.groupBox2.Controls.Add(this.rd_Saxon);
            this.groupBox2.Controls.Add(this.rd_MSXML);
            this.groupBox2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
            this.groupBox2.Location = new System.Drawing.Point(26, 218);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(429, 70);
            this.groupBox2.TabIndex = 26;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "XSLT Engine";
            this.groupBox2.Enter += new System.EventHandler(this.groupBox2_Enter);
            // 
            // rd_Saxon
            // 
            this.rd_Saxon.AutoSize = true;
            this.rd_Saxon.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.rd_Saxon.Location = new System.Drawing.Point(11, 41);
            this.rd_Saxon.Name = "rd_Saxon";
            this.rd_Saxon.Size = new System.Drawing.Size(93, 19);
            this.rd_Saxon.TabIndex = 40;
            this.rd_Saxon.TabStop = true;
            this.rd_Saxon.Text = "SAXON.NET";
            // 
            // rd_MSXML
            // 
            this.rd_MSXML.AutoSize = true;
            this.rd_MSXML.Checked = true;
            this.rd_MSXML.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.rd_MSXML.Location = new System.Drawing.Point(11, 20);
            this.rd_MSXML.Name = "rd_MSXML";
            this.rd_MSXML.Size = new System.Drawing.Size(70, 19);
            this.rd_MSXML.TabIndex = 38;
            this.rd_MSXML.TabStop = true;
            this.rd_MSXML.Text = "MSXML";
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.Ivory;
            this.groupBox1.Controls.Add(this.ck880Special);
            this.groupBox1.Controls.Add(this.ckEnforceNormalization);
            this.groupBox1.Controls.Add(this.cmd_encoding);
            this.groupBox1.Controls.Add(this.label35);
            this.groupBox1.Controls.Add(this.ckC);
            this.groupBox1.Controls.Add(this.ckKD);
            this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
            this.groupBox1.Location = new System.Drawing.Point(26, 298);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(430, 163);
            this.groupBox1.TabIndex = 25;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Unicode Normalization";
            // 
            // ck880Special
            // 
            this.ck880Special.AutoSize = true;
            this.ck880Special.Checked = true;
            this.ck880Special.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ck880Special.Enabled = false;
            this.ck880Special.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.ck880Special.Location = new System.Drawing.Point(17, 82);
            this.ck880Special.Margin = new System.Windows.Forms.Padding(2);
            this.ck880Special.Name = "ck880Special";
            this.ck880Special.Size = new System.Drawing.Size(273, 19);
            this.ck880Special.TabIndex = 54;
            this.ck880Special.Text = "Exclude 880 Fields from Normalization Rules";
            this.ck880Special.UseVisualStyleBackColor = true;
            this.ck880Special.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.CheckBox_KeyPress);
            // 
            // ckEnforceNormalization
            // 
            this.ckEnforceNormalization.AutoSize = true;
            this.ckEnforceNormalization.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.ckEnforceNormalization.Location = new System.Drawing.Point(17, 62);
            this.ckEnforceNormalization.Margin = new System.Windows.Forms.Padding(2);
            this.ckEnforceNormalization.Name = "ckEnforceNormalization";
            this.ckEnforceNormalization.Size = new System.Drawing.Size(194, 19);
            this.ckEnforceNormalization.TabIndex = 52;
            this.ckEnforceNormalization.Text = "Enforce Defined Normalization";
            this.ckEnforceNormalization.UseVisualStyleBackColor = true;
            this.ckEnforceNormalization.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.CheckBox_KeyPress);
            // 
            // cmd_encoding
            // 
            this.cmd_encoding.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.cmd_encoding.Items.AddRange(new object[] {
            "MARC8",
            "UTF8",
            "1250 (Central Europe)",
            "1251 (Cyrillic)",
            "1252 (US/Western European)",
            "28591 (ISO-8859-1)",
            "1253 (Greek)",
            "1254 (Turkish)",
            "1255 (Hebrew)",
            "1256 (Arabic)",
            "1257 (Baltic)",
            "1258 (Vietnam)",
            "874 (Thai)",
            "932 (Japanese Shift-JIS)",
            "936 (Simplified Chinese GBK)",
            "949 (Korean)",
            "950 (Traditional Chinese Big5)",
            "5426 (ISO-5426)"});
            this.cmd_encoding.Location = new System.Drawing.Point(17, 35);
            this.cmd_encoding.Name = "cmd_encoding";
            this.cmd_encoding.Size = new System.Drawing.Size(152, 23);
            this.cmd_encoding.TabIndex = 50;
            this.cmd_encoding.Text = "MARC8";
            this.cmd_encoding.SelectedIndexChanged += new System.EventHandler(this.cmd_encoding_SelectedIndexChanged);
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.label35.Location = new System.Drawing.Point(13, 18);
            this.label35.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(160, 15);
            this.label35.TabIndex = 29;
            this.label35.Text = "Default Character Encoding:";
            this.label35.Click += new System.EventHandler(this.label35_Click);
            // 
            // ckC
            // 
            this.ckC.AutoSize = true;
            this.ckC.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.ckC.Location = new System.Drawing.Point(17, 138);
            this.ckC.Name = "ckC";
            this.ckC.Size = new System.Drawing.Size(276, 19);
            this.ckC.TabIndex = 58;
            this.ckC.Text = "NFC Normalization (Canonical Unicode Form)";
            this.ckC.UseVisualStyleBackColor = true;
            // 
            // ckKD
            // 
            this.ckKD.AutoSize = true;
            this.ckKD.Checked = true;
            this.ckKD.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.ckKD.Location = new System.Drawing.Point(17, 118);
            this.ckKD.Name = "ckKD";
            this.ckKD.Size = new System.Drawing.Size(253, 19);
            this.ckKD.TabIndex = 56;
            this.ckKD.TabStop = true;
            this.ckKD.Text = "NFKD Normalization (LC Recommended)";
            this.ckKD.UseVisualStyleBackColor = true;
            // 
            // ck_Diacritics
            // 
            this.ck_Diacritics.AutoSize = true;
            this.ck_Diacritics.Checked = true;
            this.ck_Diacritics.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ck_Diacritics.Location = new System.Drawing.Point(30, 30);
            this.ck_Diacritics.Name = "ck_Diacritics";
            this.ck_Diacritics.Size = new System.Drawing.Size(185, 19);
            this.ck_Diacritics.TabIndex = 24;
            this.ck_Diacritics.Text = "Use Diacritics when breaking";
            this.ck_Diacritics.CheckedChanged += new System.EventHandler(this.ck_Diacritics_CheckedChanged);
            this.ck_Diacritics.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.CheckBox_KeyPress);
            // 
            // lb_Diacritics
            // 
            this.lb_Diacritics.AutoSize = true;
            this.lb_Diacritics.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
            this.lb_Diacritics.Location = new System.Drawing.Point(23, 10);
            this.lb_Diacritics.Name = "lb_Diacritics";
            this.lb_Diacritics.Size = new System.Drawing.Size(115, 15);
            this.lb_Diacritics.TabIndex = 23;
            this.lb_Diacritics.Text = "General Options:";
            // 
            // lb_Engine_XML_Options
            // 
            this.lb_Engine_XML_Options.AutoSize = true;
            this.lb_Engine_XML_Options.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
            this.lb_Engine_XML_Options.Location = new System.Drawing.Point(24, 114);
            this.lb_Engine_XML_Options.Name = "lb_Engine_XML_Options";
            this.lb_Engine_XML_Options.Size = new System.Drawing.Size(93, 15);
            this.lb_Engine_XML_Options.TabIndex = 22;
            this.lb_Engine_XML_Options.Text = "XML Options:";
            // 
            // ck_engine_namespace
            // 
            this.ck_engine_namespace.AutoSize = true;
            this.ck_engine_namespace.Checked = true;
            this.ck_engine_namespace.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ck_engine_namespace.Location = new System.Drawing.Point(30, 192);
            this.ck_engine_namespace.Name = "ck_engine_namespace";
            this.ck_engine_namespace.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.ck_engine_namespace.Size = new System.Drawing.Size(118, 19);
            this.ck_engine_namespace.TabIndex = 36;
            this.ck_engine_namespace.Text = "Use Namespace";
            this.ck_engine_namespace.CheckedChanged += new System.EventHandler(this.ck_engine_namespace_CheckedChanged);
            this.ck_engine_namespace.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.CheckBox_KeyPress);
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = (System.Drawing.Image)resources.GetObject("pictureBox2.Image");
            this.pictureBox2.Location = new System.Drawing.Point(301, 128);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(28, 28);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox2.TabIndex = 20;
            this.pictureBox2.TabStop = false;
            this.pictureBox2.Click += new System.EventHandler(pictureBox2_Click);
            // 
            // txt_engine_xslt
            // 
            this.txt_engine_xslt.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_engine_xslt.Location = new System.Drawing.Point(149, 132);
            this.txt_engine_xslt.Name = "txt_engine_xslt";
            this.txt_engine_xslt.Size = new System.Drawing.Size(136, 21);
            this.txt_engine_xslt.TabIndex = 32;
            // 
            // lb_Global_XSLT_Path
            // 
            this.lb_Global_XSLT_Path.AutoSize = true;
            this.lb_Global_XSLT_Path.Location = new System.Drawing.Point(29, 135);
            this.lb_Global_XSLT_Path.Name = "lb_Global_XSLT_Path";
            this.lb_Global_XSLT_Path.Size = new System.Drawing.Size(104, 15);
            this.lb_Global_XSLT_Path.TabIndex = 18;
            this.lb_Global_XSLT_Path.Text = "MARCXML XSLT:";
            // 
            // PUpdates
            // 
            this.PUpdates.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.PUpdates.AutoScroll = true;
            this.PUpdates.BackColor = System.Drawing.Color.White;
            this.PUpdates.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.PUpdates.Controls.Add(this.ckForSettingsUpdatesOnline);
            this.PUpdates.Controls.Add(this.label19);
            this.PUpdates.Controls.Add(this.cmbNotifications);
            this.PUpdates.Controls.Add(this.label52);
            this.PUpdates.Controls.Add(this.label51);
            this.PUpdates.Controls.Add(this.labelAutoUpdateDisabled);
        }
    }
}
