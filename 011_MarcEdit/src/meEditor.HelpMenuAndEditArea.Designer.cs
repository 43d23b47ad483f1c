using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using Interfaces;
using System.Resources;

namespace MarcEdit
{
	public partial class meEditor : System.Windows.Forms.Form, IHost
	{
		private void InitializeComponentPart5()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MarcEdit.meEditor));
			this.mnuOCLCLocalBibData.Text = "Add/Delete/Update &Local Bibliographic Data";
			this.mnuOCLCLocalBibData.Click += new System.EventHandler(this.mnuOCLCLocalBibData_Click);
			// 
			// createUpdateToolStripMenuItem
			// 
			this.createUpdateToolStripMenuItem.Name = "createUpdateToolStripMenuItem";
			this.createUpdateToolStripMenuItem.Size = new System.Drawing.Size(342, 22);
			this.createUpdateToolStripMenuItem.Text = "Create/Update &Bibliographic Data";
			this.createUpdateToolStripMenuItem.Click += new System.EventHandler(this.createUpdateToolStripMenuItem_Click);
			// 
			// deleteHoldingsToolStripMenuItem
			// 
			this.deleteHoldingsToolStripMenuItem.Name = "deleteHoldingsToolStripMenuItem";
			this.deleteHoldingsToolStripMenuItem.Size = new System.Drawing.Size(342, 22);
			this.deleteHoldingsToolStripMenuItem.Text = "Update &Holdings";
			this.deleteHoldingsToolStripMenuItem.Click += new System.EventHandler(this.deleteHoldingsToolStripMenuItem_Click);
			// 
			// validateRecordsToolStripMenuItem
			// 
			this.validateRecordsToolStripMenuItem.Enabled = false;
			this.validateRecordsToolStripMenuItem.Name = "validateRecordsToolStripMenuItem";
			this.validateRecordsToolStripMenuItem.Size = new System.Drawing.Size(342, 22);
			this.validateRecordsToolStripMenuItem.Text = "Validate OCLC Records";
			this.validateRecordsToolStripMenuItem.Visible = false;
			this.validateRecordsToolStripMenuItem.Click += new System.EventHandler(this.validateRecordsToolStripMenuItem_Click);
			// 
			// toolStripSeparator20
			// 
			this.toolStripSeparator20.Name = "toolStripSeparator20";
			this.toolStripSeparator20.Size = new System.Drawing.Size(339, 6);
			// 
			// mnuOCLCSessionData
			// 
			this.mnuOCLCSessionData.Name = "mnuOCLCSessionData";
			this.mnuOCLCSessionData.Size = new System.Drawing.Size(342, 22);
			this.mnuOCLCSessionData.Text = "View Session Data";
			this.mnuOCLCSessionData.Click += new System.EventHandler(this.mnuOCLCSessionData_Click);
			// 
			// pluginsToolStripMenuItem
			// 
			this.pluginsToolStripMenuItem.Name = "pluginsToolStripMenuItem";
			this.pluginsToolStripMenuItem.Size = new System.Drawing.Size(67, 23);
			this.pluginsToolStripMenuItem.Text = "Plug-ins";
			this.pluginsToolStripMenuItem.Click += new System.EventHandler(this.pluginsToolStripMenuItem_Click);
			// 
			// mnuAutomation
			// 
			this.mnuAutomation.DropDownItems.AddRange(new ToolStripItem[] { this.mnuAutomationPowershell });
			this.mnuAutomation.Name = "mnuAutomation";
			this.mnuAutomation.Size = new System.Drawing.Size(86, 23);
			this.mnuAutomation.Text = "Automation";
			// 
			// mnuAutomationPowershell
			// 
			this.mnuAutomationPowershell.Name = "mnuAutomationPowershell";
			this.mnuAutomationPowershell.Size = new System.Drawing.Size(206, 22);
			this.mnuAutomationPowershell.Text = "Run PowerShell Script";
			this.mnuAutomationPowershell.Click += new System.EventHandler(this.MnuAutomationPowershell_Click);
			// 
			// mnuHelp
			// 
			this.mnuHelp.DropDownItems.AddRange(new ToolStripItem[] {
            this.mnuHelpContents,
            this.mnuEditInfo,
            this.packageFilesForDebuggingToolStripMenuItem,
            this.viewInAHexEditorToolStripMenuItem,
            this.aboutMarcEditToolStripMenuItem});
			this.mnuHelp.Name = "mnuHelp";
			this.mnuHelp.Size = new System.Drawing.Size(48, 23);
			this.mnuHelp.Text = "&Help";
			// 
			// mnuHelpContents
			// 
			this.mnuHelpContents.Image = ((System.Drawing.Image)(resources.GetObject("mnuHelpContents.Image")));
			this.mnuHelpContents.Name = "mnuHelpContents";
			this.mnuHelpContents.ShortcutKeys = System.Windows.Forms.Keys.F1;
			this.mnuHelpContents.Size = new System.Drawing.Size(253, 26);
			this.mnuHelpContents.Text = "&Contents and Help";
			this.mnuHelpContents.Click += new System.EventHandler(this.mnuHelpContents_Click);
			// 
			// mnuEditInfo
			// 
			this.mnuEditInfo.DropDownItems.AddRange(new ToolStripItem[] {
            this.mnuEditInfoOCLC,
            this.mnuHelpRDAToolkit,
            this.mnuEditInfoLC});
			this.mnuEditInfo.Name = "mnuEditInfo";
			this.mnuEditInfo.Size = new System.Drawing.Size(253, 26);
			this.mnuEditInfo.Text = "MARC Info";
			// 
			// mnuEditInfoOCLC
			// 
			this.mnuEditInfoOCLC.Name = "mnuEditInfoOCLC";
			this.mnuEditInfoOCLC.Size = new System.Drawing.Size(292, 22);
			this.mnuEditInfoOCLC.Text = "OCLC MARC Help";
			this.mnuEditInfoOCLC.Click += new System.EventHandler(this.mnuEditInfoOCLC_Click);
			// 
			// mnuHelpRDAToolkit
			// 
			this.mnuHelpRDAToolkit.Name = "mnuHelpRDAToolkit";
			this.mnuHelpRDAToolkit.Size = new System.Drawing.Size(292, 22);
			this.mnuHelpRDAToolkit.Text = "RDA Toolkit";
			this.mnuHelpRDAToolkit.Click += new System.EventHandler(this.mnuHelpRDAToolkit_Click);
			// 
			// mnuEditInfoLC
			// 
			this.mnuEditInfoLC.Name = "mnuEditInfoLC";
			this.mnuEditInfoLC.Size = new System.Drawing.Size(292, 22);
			this.mnuEditInfoLC.Text = "U.S. Library of Congress MARC Help";
			this.mnuEditInfoLC.Click += new System.EventHandler(this.mnuEditInfoLC_Click);
			// 
			// packageFilesForDebuggingToolStripMenuItem
			// 
			this.packageFilesForDebuggingToolStripMenuItem.Name = "packageFilesForDebuggingToolStripMenuItem";
			this.packageFilesForDebuggingToolStripMenuItem.Size = new System.Drawing.Size(253, 26);
			this.packageFilesForDebuggingToolStripMenuItem.Text = "Package Files for Debugging";
			this.packageFilesForDebuggingToolStripMenuItem.Click += new System.EventHandler(this.packageFilesForDebuggingToolStripMenuItem_Click);
			// 
			// viewInAHexEditorToolStripMenuItem
			// 
			this.viewInAHexEditorToolStripMenuItem.Name = "viewInAHexEditorToolStripMenuItem";
			this.viewInAHexEditorToolStripMenuItem.Size = new System.Drawing.Size(253, 26);
			this.viewInAHexEditorToolStripMenuItem.Text = "View in a HexEditor";
			this.viewInAHexEditorToolStripMenuItem.Click += new System.EventHandler(this.viewInAHexEditorToolStripMenuItem_Click);
			// 
			// aboutMarcEditToolStripMenuItem
			// 
			this.aboutMarcEditToolStripMenuItem.Name = "aboutMarcEditToolStripMenuItem";
			this.aboutMarcEditToolStripMenuItem.Size = new System.Drawing.Size(253, 26);
			this.aboutMarcEditToolStripMenuItem.Text = "About MarcEdit";
			this.aboutMarcEditToolStripMenuItem.Click += new System.EventHandler(this.aboutMarcEditToolStripMenuItem_Click);
			// 
			// mnuContextHelp
			// 
			this.mnuContextHelp.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.mnuContextHelp.Name = "mnuContextHelp";
			this.mnuContextHelp.Size = new System.Drawing.Size(181, 23);
			this.mnuContextHelp.Text = "What would you like to do?";
			this.mnuContextHelp.KeyDown += new System.Windows.Forms.KeyEventHandler(this.mnuContextHelp_KeyDown);
			this.mnuContextHelp.Click += new System.EventHandler(this.mnuContextHelp_Click);
			this.mnuContextHelp.TextChanged += new System.EventHandler(this.mnuContextHelp_TextChanged);
			// 
			// macro1
			// 
			this.macro1.Name = "macro1";
			this.macro1.Size = new System.Drawing.Size(32, 19);
			// 
			// macro2
			// 
			this.macro2.Name = "macro2";
			this.macro2.Size = new System.Drawing.Size(32, 19);
			// 
			// macro3
			// 
			this.macro3.Name = "macro3";
			this.macro3.Size = new System.Drawing.Size(32, 19);
			// 
			// macro4
			// 
			this.macro4.Name = "macro4";
			this.macro4.Size = new System.Drawing.Size(32, 19);
			// 
			// macro5
			// 
			this.macro5.Name = "macro5";
			this.macro5.Size = new System.Drawing.Size(32, 19);
			// 
			// macro6
			// 
			this.macro6.Name = "macro6";
			this.macro6.Size = new System.Drawing.Size(32, 19);
			// 
			// macro7
			// 
			this.macro7.Name = "macro7";
			this.macro7.Size = new System.Drawing.Size(32, 19);
			// 
			// macro8
			// 
			this.macro8.Name = "macro8";
			this.macro8.Size = new System.Drawing.Size(32, 19);
			// 
			// macro9
			// 
			this.macro9.Name = "macro9";
			this.macro9.Size = new System.Drawing.Size(32, 19);
			// 
			// macro10
			// 
			this.macro10.Name = "macro10";
			this.macro10.Size = new System.Drawing.Size(32, 19);
			// 
			// groupBox1
			// 
			this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox1.Controls.Add(this.txtCPP);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.lblPage);
			this.groupBox1.Controls.Add(this.btnPre);
			this.groupBox1.Controls.Add(this.btnNext);
			this.groupBox1.Controls.Add(this.btnLast);
			this.groupBox1.Controls.Add(this.btnFirst);
			this.groupBox1.Location = new System.Drawing.Point(0, 522);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(855, 39);
			this.groupBox1.TabIndex = 6;
			this.groupBox1.TabStop = false;
			// 
			// txtCPP
			// 
			this.txtCPP.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.txtCPP.BackColor = System.Drawing.Color.White;
			this.txtCPP.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.txtCPP.Location = new System.Drawing.Point(780, 16);
			this.txtCPP.Name = "txtCPP";
			this.txtCPP.ReadOnly = true;
			this.txtCPP.Size = new System.Drawing.Size(52, 15);
			this.txtCPP.TabIndex = 3;
			this.txtCPP.TextChanged += new System.EventHandler(this.txtCPP_TextChanged);
			// 
			// label1
			// 
			this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(650, 15);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(118, 16);
			this.label1.TabIndex = 2;
			this.label1.Text = "Records per Page";
			// 
			// lblPage
			// 
			this.lblPage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.lblPage.AutoSize = true;
			this.lblPage.Location = new System.Drawing.Point(114, 17);
			this.lblPage.Name = "lblPage";
			this.lblPage.Size = new System.Drawing.Size(46, 16);
			this.lblPage.TabIndex = 1;
			this.lblPage.Text = "pages";
			// 
			// btnPre
			// 
			this.btnPre.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnPre.Location = new System.Drawing.Point(36, 12);
			this.btnPre.Name = "btnPre";
			this.btnPre.Size = new System.Drawing.Size(19, 23);
			this.btnPre.TabIndex = 0;
			this.btnPre.Text = "<";
			this.btnPre.UseVisualStyleBackColor = true;
			this.btnPre.Click += new System.EventHandler(this.btnPre_Click);
			// 
			// btnNext
			// 
			this.btnNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnNext.Location = new System.Drawing.Point(59, 12);
			this.btnNext.Name = "btnNext";
			this.btnNext.Size = new System.Drawing.Size(19, 23);
			this.btnNext.TabIndex = 0;
			this.btnNext.Text = ">";
			this.btnNext.UseVisualStyleBackColor = true;
			this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
			// 
			// btnLast
			// 
			this.btnLast.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnLast.Location = new System.Drawing.Point(77, 12);
			this.btnLast.Name = "btnLast";
			this.btnLast.Size = new System.Drawing.Size(31, 23);
			this.btnLast.TabIndex = 0;
			this.btnLast.Text = ">>";
			this.btnLast.UseVisualStyleBackColor = true;
			this.btnLast.Click += new System.EventHandler(this.btnLast_Click);
			// 
			// btnFirst
			// 
			this.btnFirst.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnFirst.Location = new System.Drawing.Point(6, 12);
			this.btnFirst.Name = "btnFirst";
			this.btnFirst.Size = new System.Drawing.Size(31, 23);
			this.btnFirst.TabIndex = 0;
			this.btnFirst.Text = "<<";
			this.btnFirst.UseVisualStyleBackColor = true;
			this.btnFirst.Click += new System.EventHandler(this.btnFirst_Click);
			// 
			// intellisense_list
			// 
			this.intellisense_list.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.intellisense_list.FormattingEnabled = true;
			this.intellisense_list.Items.AddRange(new object[] {
            "aacute -- á",
            "Aacute -- Á",
            "abreve -- ă",
            "Abreve -- Ă",
            "acirc -- â",
            "Acirc -- Â",
            "acute -- ´",
            "aelig -- æ",
            "AElig -- Æ",
            "agr -- ɑ",
            "agrave -- à",
            "Agrave -- À",
            "alif -- ʾ",
            "amp -- &",
            "aogon -- ą",
            "Aogon -- Ą",
            "arab (begin arab script)",
            "aring -- å",
            "Aring -- Å",
            "atilde -- ã",
            "Atilde -- Ã",
            "auml -- ä",
            "Auml -- Ä",
            "ayn -- ʿ",
            "bgr -- β",
            "breve -- ˘",
            "breveb --  ̮̮̮̮̮̮̮̮̮",
            "brvbar -- ¦",
            "bull -- •",
            "cacute -- ć",
            "Cacute -- Ć",
            "candra --  ̐̐̐",
            "caron -- ˇ",
            "ccaron -- č",
            "Ccaron -- Č",
            "ccedil -- ç",
            "Ccedil -- Ç",
            "cedil -- ¸",
            "circ -- ˆ",
            "circb -- ̭̭",
            "cjk (begin cjk)",
            "commaa --  ̒",
            "commab --  ̦",
            "copy -- ©",
            "dagger -- †",
            "Dagger -- ‡",
            "dblac -- ˝",
            "dbldotb -- ‥",
            "dblunder -- ‗",
            "dcaron -- ď",
            "Dcaron -- Ď",
            "deg -- °",
            "diaer -- ¨",
            "dollar ($)",
            "dot -- ˙",
            "dotb -- ․",
            "dstrok -- đ",
            "Dstrok -- Đ",
            "ea -- ˚",
            "eacute -- é",
            "Eacute -- É",
            "ecaron -- ě",
            "Ecaron -- Ě",
            "ecirc -- ê",
            "Ecirc -- Ê",
            "egrave -- è",
            "Egrave -- È",
            "ehookr -- ę",
            "Ehookr -- Ę",
            "eogon -- ę",
            "Eogon -- Ę",
            "eth -- ð",
            "Eth -- Ð",
            "euml -- ë",
            "Euml -- Ë",
            "flat -- ♭",
            "frac12 -- ½",
            "frac14 -- ¼",
            "frac34 -- ¾",
            "ggr -- ɣ",
            "grave -- `",
            "greek (begin greek script)",
            "hardsign -- ъ",
            "hebrew (begin hebrew script)",
            "hellip -- …",
            "hooka (combining hook above)",
            "iacute -- í",
            "Iacute -- Í",
            "icaron -- ǐ",
            "Icaron -- Ǐ",
            "icirc -- î",
            "Icirc -- Î",
            "Idot -- İ",
            "iexcl -- ¡",
            "igrave -- ì",
            "Igrave -- Ì",
            "ijlig -- ĳ",
            "IJlig -- Ĳ",
            "inodot -- ı",
            "iquest -- ¿",
            "iuml -- ï",
            "Iuml -- Ï",
            "joiner (zero width joiner)",
            "lacute -- ĺ",
            "Lacute -- Ĺ",
            "latin (begin latin script)",
            "lcub ({)",
            "ldbltil -- ︢",
            "llig (combining left ligature)",
            "lstrok -- ł",
            "Lstrok -- Ł",
            "macr -- ¯",
            "mdash -- —",
            "middot -- ·",
            "mllhring -- ʿ ",
            "mlPrime -- ʹ",
            "mlprime -- ʺ",
            "mlrhring -- ʾ",
            "nacute -- ń",
            "Nacute -- Ń",
            "ncaron -- ň",
            "Ncaron -- Ň",
            "ndash -- –",
            "nonjoin (zero width non-joiner)",
            "ntilde -- ñ",
            "Ntilde -- Ñ",
            "oacute -- ó",
            "Oacute -- Ó",
            "ocirc -- ô",
            "Ocirc -- Ô",
            "odblac -- ő",
            "Odblac -- Ő",
            "oelig -- œ",
            "OElig -- Œ",
            "ogon -- ˛",
            "ograve -- ò",
            "Ograve -- Ò",
            "ohorn -- ơ",
            "Ohorn -- Ơ",
            "ostrok -- ø",
            "Ostrok -- Ø",
            "otilde -- õ",
            "Otilde -- Õ",
            "ouml -- ö",
            "Ouml -- Ö",
            "para (paragraph)",
            "phono -- ℗",
            "plusmn -- ±",
            "pound -- £",
            "racute -- ŕ",
            "Racute -- Ŕ",
            "rcaron -- ř",
            "Rcaron -- Ř",
            "rcedil -- ¸",
            "rcommaa -- ̕",
            "rcub -- }",
            "rdbltil -- ︣̕",
            "reg -- ®",
            "ring -- ˚",
            "ringb --  ̥",
            "rlig -- ︡",
            "sacute -- ś",
            "Sacute -- Ś",
            "scommab -- ş",
            "Scommab -- Ş",
            "scriptl -- ℓ",
            "sharp -- ♯",
            "softsign -- Ь",
            "spcirc (spacing circumflex)",
            "spgrave (spacing grave)",
            "sptilde (spacing tilde)",
            "spundscr (spacing underscore)",
            "sub (begin subscript)",
            "sup1 -- ¹",
            "sup2 -- ²",
            "sup3 -- ³",
            "super",
            "szlig -- ß",
            "tcaron -- ť",
            "Tcaron -- Ť",
            "tcommab -- ţ",
            "Tcommab -- Ţ",
            "thorn -- þ",
            "THORN -- Þ",
            "tilde -- ~",
            "trade -- ™",
            "uacute -- ú",
            "Uacute -- Ú",
            "ucirc -- û",
            "Ucirc -- Û",
            "udblac -- ű",
            "Udblac -- Ű",
            "ugrave -- ù",
            "Ugrave -- Ù",
            "uhorn -- ư",
            "Uhorn -- Ư",
            "uml -- ¨",
            "under (combining underscore)",
            "uring -- ů",
            "Uring -- Ů",
            "uuml -- ü",
            "Uuml -- Ü",
            "vlineb (combining vertical line below)",
            "yacute -- ý",
            "Yacute -- Ý",
            "zacute -- ź",
            "Zacute -- Ź",
            "zdot -- ż",
            "Zdot -- Ż"});
			this.intellisense_list.Location = new System.Drawing.Point(446, 300);
			this.intellisense_list.Name = "intellisense_list";
			this.intellisense_list.Size = new System.Drawing.Size(192, 50);
			this.intellisense_list.Sorted = true;
			this.intellisense_list.TabIndex = 7;
			this.intellisense_list.Visible = false;
			this.intellisense_list.SelectedIndexChanged += new System.EventHandler(this.intellisense_list_SelectedIndexChanged);
			this.intellisense_list.DoubleClick += new System.EventHandler(this.intellisense_list_DoubleClick);
			this.intellisense_list.KeyDown += new System.Windows.Forms.KeyEventHandler(this.intellisense_list_KeyDown);
			// 
			// timer_autosave
			// 
			this.timer_autosave.Interval = 300000;
			this.timer_autosave.Tick += new System.EventHandler(this.timer_autosave_Tick);
			// 
			// tmp_strip
			// 
			this.tmp_strip.ImageScalingSize = new System.Drawing.Size(20, 20);
			this.tmp_strip.Name = "tmp_strip";
			this.tmp_strip.Size = new System.Drawing.Size(61, 4);
			this.tmp_strip.Closed += new System.Windows.Forms.ToolStripDropDownClosedEventHandler(this.tmp_strip_Closed);
			// 
			// LineNumberTextBox
			// 
			this.LineNumberTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
			this.LineNumberTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.LineNumberTextBox.DetectUrls = false;
			this.LineNumberTextBox.HighlightColor = System.Drawing.Color.Yellow;
			this.LineNumberTextBox.Location = new System.Drawing.Point(0, 67);
			this.LineNumberTextBox.Margin = new System.Windows.Forms.Padding(2);
			this.LineNumberTextBox.Name = "LineNumberTextBox";
			this.LineNumberTextBox.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
			this.LineNumberTextBox.ShortcutsEnabled = false;
			this.LineNumberTextBox.ShouldHighlightLine = false;
			this.LineNumberTextBox.Size = new System.Drawing.Size(34, 461);
			this.LineNumberTextBox.TabIndex = 8;
			this.LineNumberTextBox.Text = "";
			this.LineNumberTextBox.Visible = false;
			this.LineNumberTextBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.LineNumberTextBox_MouseDown);
			// 
			// rtxt_Edit
			// 
			this.rtxt_Edit.AcceptsTab = true;
			this.rtxt_Edit.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
			this.rtxt_Edit.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.rtxt_Edit.BackColor = System.Drawing.Color.White;
			this.rtxt_Edit.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.rtxt_Edit.ContextMenuStrip = this.cEditMenu;
			this.rtxt_Edit.DetectUrls = false;
			this.rtxt_Edit.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
			this.rtxt_Edit.HighlightColor = System.Drawing.Color.Yellow;
			this.rtxt_Edit.Location = new System.Drawing.Point(0, 67);
			this.rtxt_Edit.MaxLength = 524288000;
			this.rtxt_Edit.Name = "rtxt_Edit";
			this.rtxt_Edit.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.ForcedBoth;
			this.rtxt_Edit.ShouldHighlightLine = false;
			this.rtxt_Edit.Size = new System.Drawing.Size(858, 461);
			this.rtxt_Edit.TabIndex = 2;
			this.rtxt_Edit.Text = "";
			this.rtxt_Edit.ImeChange += new System.EventHandler(this.rtxt_Edit_ImeChange);
			this.rtxt_Edit.SelectionChanged += new System.EventHandler(this.rtxt_Edit_SelectionChanged_1);
			this.rtxt_Edit.VScroll += new System.EventHandler(this.rtxt_Edit_VScroll);
			this.rtxt_Edit.MouseClick += new System.Windows.Forms.MouseEventHandler(this.rtxt_Edit_MouseClick);
			this.rtxt_Edit.FontChanged += new System.EventHandler(this.rtxt_Edit_FontChanged);
			this.rtxt_Edit.TextChanged += new System.EventHandler(this.rtxt_Edit_TextChanged);
			this.rtxt_Edit.DoubleClick += new System.EventHandler(this.rtxt_Edit_DoubleClick);
			this.rtxt_Edit.KeyDown += new System.Windows.Forms.KeyEventHandler(this.rtxt_Edit_KeyDown);
			this.rtxt_Edit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.rtxt_Edit_KeyPress);
			this.rtxt_Edit.KeyUp += new System.Windows.Forms.KeyEventHandler(this.rtxt_Edit_KeyUp_1);
			this.rtxt_Edit.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.rtxt_Edit_MouseDoubleClick);
			this.rtxt_Edit.MouseDown += new System.Windows.Forms.MouseEventHandler(this.rtxt_Edit_MouseDown);
			this.rtxt_Edit.MouseMove += new System.Windows.Forms.MouseEventHandler(this.rtxt_Edit_MouseMove);
			this.rtxt_Edit.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.rtxt_Edit_PreviewKeyDown);
			// 
			// meEditor
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(856, 586);
			this.Controls.Add(this.LineNumberTextBox);
			this.Controls.Add(this.rtxt_Edit);
			this.Controls.Add(this.intellisense_list);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.tbar1);
			this.Controls.Add(this.mnuObj);
			this.Controls.Add(this.pPreview);
			this.Controls.Add(this.SBar1);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.MainMenuStrip = this.mnuObj;
			this.Name = "meEditor";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "MarcEditor";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.meEditor_Closing);
			this.Closed += new System.EventHandler(this.meEditor_Closed);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.meEditor_FormClosed);
			this.Load += new System.EventHandler(this.meEditor_Load);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.meEditor_Paint);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.meEditor_KeyDown);
			this.Resize += new System.EventHandler(this.meEditor_Resize_1);
			this.SBar1.ResumeLayout(false);
			this.SBar1.PerformLayout();
			this.cEditMenu.ResumeLayout(false);
			this.pPreview.ResumeLayout(false);
			this.pPreview.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.cmdlock)).EndInit();
			this.tbar1.ResumeLayout(false);
			this.tbar1.PerformLayout();
			this.mnuObj.ResumeLayout(false);
			this.mnuObj.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
