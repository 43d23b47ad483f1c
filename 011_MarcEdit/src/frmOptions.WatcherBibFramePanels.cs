/*
 * Sets up the accessibility, watch-folder and BibFrame option panels and the left link column,
 * adds the panels to the form, then ends initialization and resumes layout.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Media;

using System.Runtime.InteropServices;


using Icon = System.Drawing.Icon;

using Message = System.Windows.Forms.Message;
using Application = System.Windows.Forms.Application;

using Timer = System.Windows.Forms.Timer;

namespace MarcEdit
    {
    public partial class frmOptions : Form
        {
        /// <summary>
        /// PWatcherSettings and PBibFrame get the same location and size, so they stack in the same
        /// area beside the link column.
        /// </summary>
        private void InitializeComponentPart6()
            {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmOptions));
            label56.TabIndex = 33;
            label56.Text = "Font Settings";
            label43.BackColor = Color.Gainsboro;
            label43.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold);
            label43.Location = new Point(20, 428);
            label43.Margin = new Padding( 2, 0, 2, 0);
            label43.Name = "label43";
            label43.Size = new Size(392, 18);
            label43.TabIndex = 32;
            label43.Text = "Form Transparency";
            cktransparency.AutoSize = true;
            cktransparency.Location = new Point(42, 450);
            cktransparency.Margin = new Padding( 2);
            cktransparency.Name = "cktransparency";
            cktransparency.Size = new Size(174, 19);
            cktransparency.TabIndex = 31;
            cktransparency.Text = "Enable Form Transparency";
            cktransparency.UseVisualStyleBackColor = true;
            cktransparency.KeyPress += new KeyPressEventHandler(CheckBox_KeyPress);
            //
            //pictureBox10
            //
            this.pictureBox10.Image = ((Image)(resources.GetObject("pictureBox10.Image")));
            this.pictureBox10.Location = new Point(23, 6);
            this.pictureBox10.Margin = new Padding( 2);
            this.pictureBox10.Name = "pictureBox10";
            this.pictureBox10.Size = new Size(38, 38);
            this.pictureBox10.SizeMode = PictureBoxSizeMode.Zoom;
            this.pictureBox10.TabIndex = 30;
            this.pictureBox10.TabStop = false;
            //
            //ckShowDescriptionInScreenTips
            //
            ckShowDescriptionInScreenTips.AutoSize = true;
            ckShowDescriptionInScreenTips.Location = new Point(42, 402);
            ckShowDescriptionInScreenTips.Margin = new Padding( 2);
            ckShowDescriptionInScreenTips.Name = "ckShowDescriptionInScreenTips";
            ckShowDescriptionInScreenTips.Size = new Size(256, 19);
            ckShowDescriptionInScreenTips.TabIndex = 30;
            ckShowDescriptionInScreenTips.Text = "Show Function Descriptions in ScreenTips";
            ckShowDescriptionInScreenTips.UseVisualStyleBackColor = true;
            ckShowDescriptionInScreenTips.KeyPress += new KeyPressEventHandler(CheckBox_KeyPress);
            //
            //ckScreenTipShortcuts
            //
            ckScreenTipShortcuts.AutoSize = true;
            ckScreenTipShortcuts.Location = new Point(43, 380);
            ckScreenTipShortcuts.Margin = new Padding( 2);
            ckScreenTipShortcuts.Name = "ckScreenTipShortcuts";
            ckScreenTipShortcuts.Size = new Size(212, 19);
            ckScreenTipShortcuts.TabIndex = 29;
            ckScreenTipShortcuts.Text = "Show Shortcut Keys In ScreenTips";
            ckScreenTipShortcuts.UseVisualStyleBackColor = true;
            ckScreenTipShortcuts.KeyPress += new KeyPressEventHandler(CheckBox_KeyPress);
            //
            //label42
            //
            label42.BackColor = Color.Gainsboro;
            label42.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold);
            label42.Location = new Point(23, 356);
            label42.Margin = new Padding( 2, 0, 2, 0);
            label42.Name = "label42";
            label42.Size = new Size(392, 18);
            label42.TabIndex = 27;
            label42.Text = "Keyboard Options";
            //
            //ckProvideSoundAccess
            //
            ckProvideSoundAccess.AutoSize = true;
            ckProvideSoundAccess.Location = new Point(46, 325);
            ckProvideSoundAccess.Margin = new Padding( 2);
            ckProvideSoundAccess.Name = "ckProvideSoundAccess";
            ckProvideSoundAccess.Size = new Size(188, 19);
            ckProvideSoundAccess.TabIndex = 28;
            ckProvideSoundAccess.Text = "Provide Feedback with Sound";
            ckProvideSoundAccess.UseVisualStyleBackColor = true;
            ckProvideSoundAccess.CheckedChanged += new EventHandler(ckProvideSoundAccess_CheckedChanged);
            ckProvideSoundAccess.KeyPress += new KeyPressEventHandler(CheckBox_KeyPress);

            //
            //label41
            //
            label41.BackColor = Color.Gainsboro;
            label41.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold);
            label41.Location = new Point(26, 301);
            label41.Margin = new Padding( 2, 0, 2, 0);
            label41.Name = "label41";
            label41.Size = new Size(392, 17);
            label41.TabIndex = 25;
            label41.Text = "Feedback Options";
            //
            //groupBox3
            //
            groupBox3.Controls.Add(lnkSearch4Themes);
            groupBox3.Controls.Add(lnkNewTheme);
            groupBox3.Location = new Point(46, 139);
            groupBox3.Margin = new Padding( 2);
            groupBox3.Name = "groupBox3";
            groupBox3.Padding = new Padding( 2);
            groupBox3.Size = new Size(371, 69);
            groupBox3.TabIndex = 24;
            groupBox3.TabStop = false;
            groupBox3.Text = "Actions:";
            //
            //lnkSearch4Themes
            //
            lnkSearch4Themes.AutoSize = true;
            lnkSearch4Themes.LinkBehavior = LinkBehavior.HoverUnderline;
            lnkSearch4Themes.LinkColor = Color.Navy;
            lnkSearch4Themes.Location = new Point(19, 43);
            lnkSearch4Themes.Margin = new Padding( 2, 0, 2, 0);
            lnkSearch4Themes.Name = "lnkSearch4Themes";
            lnkSearch4Themes.Size = new Size(136, 15);
            lnkSearch4Themes.TabIndex = 24;
            lnkSearch4Themes.TabStop = true;
            lnkSearch4Themes.Text = "Delete Selected Theme";
            lnkSearch4Themes.VisitedLinkColor = Color.Navy;
            lnkSearch4Themes.LinkClicked += new LinkLabelLinkClickedEventHandler(lnkSearch4Themes_LinkClicked);
            //
            //lnkNewTheme
            //
            lnkNewTheme.AutoSize = true;
            lnkNewTheme.LinkBehavior = LinkBehavior.HoverUnderline;
            lnkNewTheme.LinkColor = Color.Navy;
            lnkNewTheme.Location = new Point(19, 20);
            lnkNewTheme.Margin = new Padding( 2, 0, 2, 0);
            lnkNewTheme.Name = "lnkNewTheme";
            lnkNewTheme.Size = new Size(113, 15);
            lnkNewTheme.TabIndex = 23;
            lnkNewTheme.TabStop = true;
            lnkNewTheme.Text = "Create New Theme";
            lnkNewTheme.VisitedLinkColor = Color.Navy;
            lnkNewTheme.LinkClicked += new LinkLabelLinkClickedEventHandler(lnkNewTheme_LinkClicked);
            //
            //label40
            //
            label40.AutoSize = true;
            label40.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold);
            label40.Location = new Point(63, 18);
            label40.Margin = new Padding( 2, 0, 2, 0);
            label40.Name = "label40";
            label40.Size = new Size(264, 20);
            label40.TabIndex = 23;
            label40.Text = "Make MarcEdit More Accessible";
            //
            //PWatcherSettings
            //
            PWatcherSettings.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            PWatcherSettings.AutoScroll = true;
            PWatcherSettings.BackColor = Color.White;
            PWatcherSettings.BorderStyle = BorderStyle.FixedSingle;
            PWatcherSettings.Controls.Add(timepicker);
            PWatcherSettings.Controls.Add(label50);
            PWatcherSettings.Controls.Add(rdScheduleMonitor);
            PWatcherSettings.Controls.Add(rdContinuousMonitor);
            PWatcherSettings.Controls.Add(ckEnableWatcher);
            PWatcherSettings.Controls.Add(lnkDeleteWatcher);
            PWatcherSettings.Controls.Add(lnkEditWatcher);
            PWatcherSettings.Controls.Add(lnkAddWatcher);
            PWatcherSettings.Controls.Add(label49);
            PWatcherSettings.Controls.Add(lstWatcherProfile);
            PWatcherSettings.Controls.Add(label48);
            PWatcherSettings.Controls.Add(label47);
            PWatcherSettings.Location = new Point(162, 15);
            PWatcherSettings.Margin = new Padding( 2);
            PWatcherSettings.Name = "PWatcherSettings";
            PWatcherSettings.Size = new Size(496, 399);
            PWatcherSettings.TabIndex = 30;
            PWatcherSettings.Paint += new PaintEventHandler(PWatcherSettings_Paint);
            //
            //timepicker
            //
            timepicker.Cursor = Cursors.Hand;
            timepicker.Location = new Point(63, 246);
            timepicker.Margin = new Padding( 2);
            timepicker.Name = "timepicker";
            timepicker.Size = new Size(161, 21);
            timepicker.TabIndex = 12;
            //
            //label50
            //
            label50.AutoSize = true;
            label50.Location = new Point(25, 247);
            label50.Margin = new Padding( 2, 0, 2, 0);
            label50.Name = "label50";
            label50.Size = new Size(38, 15);
            label50.TabIndex = 11;
            label50.Text = "Time:";
            label50.Click += new EventHandler(label50_Click);
            //
            //rdScheduleMonitor
            //
            rdScheduleMonitor.AutoSize = true;
            rdScheduleMonitor.Location = new Point(24, 224);
            rdScheduleMonitor.Margin = new Padding( 2);
            rdScheduleMonitor.Name = "rdScheduleMonitor";
            rdScheduleMonitor.Size = new Size(141, 19);
            rdScheduleMonitor.TabIndex = 9;
            rdScheduleMonitor.TabStop = true;
            rdScheduleMonitor.Text = "Schedule Processing";
            rdScheduleMonitor.UseVisualStyleBackColor = true;
            rdScheduleMonitor.CheckedChanged += new EventHandler(rdScheduleMonitor_CheckedChanged);
            //
            //rdContinuousMonitor
            //
            rdContinuousMonitor.AutoSize = true;
            rdContinuousMonitor.Checked = true;
            rdContinuousMonitor.Location = new Point(24, 205);
            rdContinuousMonitor.Margin = new Padding( 2);
            rdContinuousMonitor.Name = "rdContinuousMonitor";
            rdContinuousMonitor.Size = new Size(221, 19);
            rdContinuousMonitor.TabIndex = 8;
            rdContinuousMonitor.TabStop = true;
            rdContinuousMonitor.Text = "Continuous Monitoring (15 Minutes)";
            rdContinuousMonitor.UseVisualStyleBackColor = true;
            rdContinuousMonitor.CheckedChanged += new EventHandler(rdContinuousMonitor_CheckedChanged);
            //
            //ckEnableWatcher
            //
            ckEnableWatcher.AutoSize = true;
            ckEnableWatcher.Location = new Point(24, 40);
            ckEnableWatcher.Margin = new Padding( 2);
            ckEnableWatcher.Name = "ckEnableWatcher";
            ckEnableWatcher.Size = new Size(183, 19);
            ckEnableWatcher.TabIndex = 7;
            ckEnableWatcher.Text = "Enable Watch Folder Service";
            ckEnableWatcher.UseVisualStyleBackColor = true;


            //
            //lnkDeleteWatcher
            //
            lnkDeleteWatcher.AutoSize = true;
            lnkDeleteWatcher.LinkBehavior = LinkBehavior.HoverUnderline;
            lnkDeleteWatcher.Location = new Point(38, 307);
            lnkDeleteWatcher.Margin = new Padding( 2, 0, 2, 0);
            lnkDeleteWatcher.Name = "lnkDeleteWatcher";
            lnkDeleteWatcher.Size = new Size(91, 15);
            lnkDeleteWatcher.TabIndex = 15;
            lnkDeleteWatcher.TabStop = true;
            lnkDeleteWatcher.Text = "Delete Watcher";
            lnkDeleteWatcher.LinkClicked += new LinkLabelLinkClickedEventHandler(lnkDeleteWatcher_LinkClicked);
            //
            //lnkEditWatcher
            //
            lnkEditWatcher.AutoSize = true;
            lnkEditWatcher.LinkBehavior = LinkBehavior.HoverUnderline;
            lnkEditWatcher.Location = new Point(38, 324);
            lnkEditWatcher.Margin = new Padding( 2, 0, 2, 0);
            lnkEditWatcher.Name = "lnkEditWatcher";
            lnkEditWatcher.Size = new Size(76, 15);
            lnkEditWatcher.TabIndex = 16;
            lnkEditWatcher.TabStop = true;
            lnkEditWatcher.Text = "Edit Watcher";
            lnkEditWatcher.LinkClicked += new LinkLabelLinkClickedEventHandler(lnkEditWatcher_LinkClicked);


            //
            //lnkAddWatcher
            //
            lnkAddWatcher.AutoSize = true;
            lnkAddWatcher.LinkBehavior = LinkBehavior.HoverUnderline;
            lnkAddWatcher.Location = new Point(38, 290);
            lnkAddWatcher.Margin = new Padding( 2, 0, 2, 0);
            lnkAddWatcher.Name = "lnkAddWatcher";
            lnkAddWatcher.Size = new Size(76, 15);
            lnkAddWatcher.TabIndex = 14;
            lnkAddWatcher.TabStop = true;
            lnkAddWatcher.Text = "Add Watcher";
            lnkAddWatcher.LinkClicked += new LinkLabelLinkClickedEventHandler(lnkAddWatcher_LinkClicked);


            //
            //label49
            //
            label49.AutoSize = true;
            label49.Font = new Font("Microsoft Sans Serif", 9F);
            label49.Location = new Point(25, 273);
            label49.Margin = new Padding( 2, 0, 2, 0);
            label49.Name = "label49";
            label49.Size = new Size(52, 15);
            label49.TabIndex = 3;
            label49.Text = "Options:";
            //
            //lstWatcherProfile
            //
            lstWatcherProfile.FormattingEnabled = true;
            lstWatcherProfile.ItemHeight = 15;
            lstWatcherProfile.Location = new Point(24, 78);
            lstWatcherProfile.Margin = new Padding( 2);
            lstWatcherProfile.Name = "lstWatcherProfile";
            lstWatcherProfile.Size = new Size(458, 109);
            lstWatcherProfile.TabIndex = 7;
            lstWatcherProfile.SelectedIndexChanged += new EventHandler(lstWatcherProfile_SelectedIndexChanged);
            //
            //label48
            //
            label48.AutoSize = true;
            label48.Location = new Point(25, 61);
            label48.Margin = new Padding( 2, 0, 2, 0);
            label48.Name = "label48";
            label48.Size = new Size(51, 15);
            label48.TabIndex = 1;
            label48.Text = "Profiles:";
            //
            //label47
            //
            label47.AutoSize = true;
            label47.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold);
            label47.Location = new Point(22, 18);
            label47.Margin = new Padding( 2, 0, 2, 0);
            label47.Name = "label47";
            label47.Size = new Size(168, 17);
            label47.TabIndex = 0;
            label47.Text = "Watch Folder Settings";
            //
            //lnkWatcher
            //
            lnkWatcher.AutoEllipsis = true;
            lnkWatcher.LinkBehavior = LinkBehavior.NeverUnderline;
            lnkWatcher.Location = new Point(3, 274);
            lnkWatcher.Margin = new Padding( 2, 0, 2, 0);
            lnkWatcher.Name = "lnkWatcher";
            lnkWatcher.Size = new Size(139, 15);
            lnkWatcher.TabIndex = 11;
            lnkWatcher.TabStop = true;
            lnkWatcher.Text = "Configure Watcher";
            lnkWatcher.TextAlign = ContentAlignment.MiddleLeft;
            lnkWatcher.VisitedLinkColor = Color.Blue;
            lnkWatcher.LinkClicked += new LinkLabelLinkClickedEventHandler(lnkWatcher_LinkClicked);
            lnkWatcher.Click += new EventHandler(lnkWatcher_Click);
            //
            //lnkBibFrame
            //
            lnkBibFrame.AutoEllipsis = true;
            lnkBibFrame.LinkBehavior = LinkBehavior.NeverUnderline;
            lnkBibFrame.Location = new Point(3, 29);
            lnkBibFrame.Margin = new Padding( 2, 0, 2, 0);
            lnkBibFrame.Name = "lnkBibFrame";
            lnkBibFrame.Size = new Size(139, 15);
            lnkBibFrame.TabIndex = 2;
            lnkBibFrame.TabStop = true;
            lnkBibFrame.Text = "BibFrame";
            lnkBibFrame.TextAlign = ContentAlignment.MiddleLeft;
            lnkBibFrame.VisitedLinkColor = Color.Blue;
            lnkBibFrame.LinkClicked += new LinkLabelLinkClickedEventHandler(lnkBibFrame_LinkClicked);
            lnkBibFrame.Click += new EventHandler(lnkBibFrame_Click);
            //
            //PBibFrame
            //
            PBibFrame.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            PBibFrame.AutoScroll = true;
            PBibFrame.BackColor = Color.White;
            PBibFrame.BorderStyle = BorderStyle.FixedSingle;
            PBibFrame.Controls.Add(pictureBox20);
            PBibFrame.Controls.Add(txtBibframemarc2bib);
            PBibFrame.Controls.Add(label62);
            PBibFrame.Controls.Add(pictureBox19);
            PBibFrame.Controls.Add(txtBibframe_XSLT);
            PBibFrame.Controls.Add(txtBibFrame_id);
            PBibFrame.Controls.Add(txtBibframe_baseuri);
            PBibFrame.Controls.Add(label63);
            PBibFrame.Controls.Add(label61);
            PBibFrame.Controls.Add(label60);
            PBibFrame.Controls.Add(label59);
            PBibFrame.Location = new Point(162, 15);
            PBibFrame.Name = "PBibFrame";
            PBibFrame.Size = new Size(496, 399);
            PBibFrame.TabIndex = 33;
            //
            //pictureBox20
            //
            pictureBox20.Image = global::MarcEdit.Properties.Resources.open_32_t;
            pictureBox20.Location = new Point(252, 232);
            pictureBox20.Name = "pictureBox20";
            pictureBox20.Size = new Size(28, 28);
            pictureBox20.SizeMode = PictureBoxSizeMode.Zoom;
            pictureBox20.TabIndex = 11;
            pictureBox20.TabStop = false;
            pictureBox20.Click += new EventHandler(pictureBox20_Click);
            //
            //txtBibframemarc2bib
            //
            txtBibframemarc2bib.Location = new Point(27, 236);
            txtBibframemarc2bib.Name = "txtBibframemarc2bib";
            txtBibframemarc2bib.Size = new Size(205, 21);
            txtBibframemarc2bib.TabIndex = 10;
            //
            //label62
            //
            label62.AutoSize = true;
            label62.Location = new Point(26, 165);
            label62.Name = "label62";
            label62.Size = new Size(173, 15);
            label62.TabIndex = 9;
            label62.Text = "MARC 2 BibFrame XSLT Path:";
            //
            //pictureBox19
            //
            pictureBox19.Image = global::MarcEdit.Properties.Resources.open_32_t;
            pictureBox19.Location = new Point(251, 179);
            pictureBox19.Name = "pictureBox19";
            pictureBox19.Size = new Size(28, 28);
            pictureBox19.SizeMode = PictureBoxSizeMode.Zoom;
            pictureBox19.TabIndex = 8;
            pictureBox19.TabStop = false;
            pictureBox19.Click += new EventHandler(pictureBox19_Click);
            //
            //txtBibframe_XSLT
            //
            txtBibframe_XSLT.Location = new Point(26, 183);
            txtBibframe_XSLT.Name = "txtBibframe_XSLT";
            txtBibframe_XSLT.Size = new Size(205, 21);
            txtBibframe_XSLT.TabIndex = 7;
            //
            //txtBibFrame_id
            //
            txtBibFrame_id.Location = new Point(26, 127);
            txtBibFrame_id.Name = "txtBibFrame_id";
            txtBibFrame_id.Size = new Size(205, 21);
            txtBibFrame_id.TabIndex = 6;
            txtBibFrame_id.Text = "001";
            //
            //txtBibframe_baseuri
            //
            txtBibframe_baseuri.Location = new Point(26, 75);
            txtBibframe_baseuri.Name = "txtBibframe_baseuri";
            txtBibframe_baseuri.Size = new Size(205, 21);
            txtBibframe_baseuri.TabIndex = 5;
            txtBibframe_baseuri.Text = "http://example.org/";
            txtBibframe_baseuri.TextChanged += new EventHandler(txtBibframe_baseuri_TextChanged);
            //
            //label63
            //
            label63.AutoSize = true;
            label63.Location = new Point(27, 219);
            label63.Name = "label63";
            label63.Size = new Size(173, 15);
            label63.TabIndex = 4;
            label63.Text = "BibFrame 2 MARC XSLT Path:";
            //
            //label61
            //
            label61.AutoSize = true;
            label61.Location = new Point(26, 108);
            label61.Name = "label61";
            label61.Size = new Size(50, 15);
            label61.TabIndex = 2;
            label61.Text = "Id Field:";
            //
            //label60
            //
            label60.AutoSize = true;
            label60.Location = new Point(26, 58);
            label60.Name = "label60";
            label60.Size = new Size(51, 15);
            label60.TabIndex = 1;
            label60.Text = "baseuri:";
            label60.Click += new EventHandler(label60_Click);
            //
            //label59
            //
            label59.AutoSize = true;
            label59.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold);
            label59.Location = new Point(15, 18);
            label59.Name = "label59";
            label59.Size = new Size(215, 15);
            label59.TabIndex = 0;
            label59.Text = "BibFrame 2.0 Conversion Values";
            //
            //panel1
            //
            panel1.BorderStyle = BorderStyle.FixedSingle;
            panel1.Controls.Add(lnkMainWindow);
            panel1.Controls.Add(lnkMarcEditor);
            panel1.Controls.Add(lnkLanguage);
            panel1.Controls.Add(lnkEaseOfUse);
            panel1.Controls.Add(lnkMarcEngine);
            panel1.Controls.Add(lnkUpdates);
            panel1.Controls.Add(lnkFileAssociations);
            panel1.Controls.Add(lnkBibFrame);
            panel1.Controls.Add(lnkOther);
            panel1.Controls.Add(lnkILSIntegration);
            panel1.Controls.Add(lnkOCLCAPI);
            panel1.Controls.Add(lnkFilePaths);
            panel1.Controls.Add(pictureBox7);
            panel1.Controls.Add(pictureBox8);
            panel1.Controls.Add(pictureBox9);
            panel1.Controls.Add(lnkWatcher);
            panel1.Location = new Point(9, 15);
            panel1.Name = "panel1";
            panel1.Size = new Size(147, 400);
            panel1.TabIndex = 34;
            //
            // frmOptions
            //
            base.AutoScaleDimensions = new SizeF(96, 96);
            base.AutoScaleMode = AutoScaleMode.Dpi;
            BackColor = Color.White;
            base.ClientSize = new Size(674, 458);
            base.Controls.Add(POCLCAPI);
            base.Controls.Add(PFileAssociations);
            base.Controls.Add(PMarcEditor);
            base.Controls.Add(PILSInt);
            base.Controls.Add(PMainWindow);
            base.Controls.Add(POther);
            base.Controls.Add(PLocations);
            base.Controls.Add(PMARCEngine);
            base.Controls.Add(PWatcherSettings);
            base.Controls.Add(PUpdates);
            base.Controls.Add(PLanguage);
            base.Controls.Add(PExport);
            base.Controls.Add(PEaseOfUse);
            base.Controls.Add(PBibFrame);

            base.Controls.Add(panel1);           
            base.Controls.Add(cmd_options_apply);
            base.Controls.Add(cmd_options_ok);
            base.Controls.Add(cmd_options_cancel);
            Font = new Font("Microsoft Sans Serif", 9F);
            base.Icon = (Icon)resources.GetObject("$this.Icon");
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "frmOptions";
            base.StartPosition = FormStartPosition.CenterScreen;
            base.FormClosed += new FormClosedEventHandler(frmOptions_FormClosed);
            base.Load += new EventHandler(frmOptions_Load);


            ((System.ComponentModel.ISupportInitialize)(this.btn_reset_network_path)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox12)).EndInit();
            PMainWindow.ResumeLayout(false);
            PMainWindow.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pict_start_hexeditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.start_pic_unimarc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.start_pict_characterconversion)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pict_start_marccompare)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_ExtractSelected)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picstart_xmleditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictstart_clustering)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictstart_BatchProcess)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picstart_OpenRefine)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictstart_CallNum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictstart_ExportTab)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictstart_Validator)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictstart_RDA)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictstart_Merge)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictstart_Split)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictstart_Join)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictstart_Z3950)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictstart_Harvester)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictstart_Explorer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictstart_Delimiter)).EndInit();
            PMarcEditor.ResumeLayout(false);
            PMarcEditor.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox22)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmd_global_font)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmdLogging)).EndInit();
            PLanguage.ResumeLayout(false);
            PLanguage.PerformLayout();

            PExport.ResumeLayout(false);
            PExport.PerformLayout();

            PMARCEngine.ResumeLayout(false);
            PMARCEngine.PerformLayout();
            groupBox2.ResumeLayout(false);
            groupBox2.PerformLayout();            
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();

            PUpdates.ResumeLayout(false);
            PUpdates.PerformLayout();
            groupBox4.ResumeLayout(false);
            groupBox4.PerformLayout();
            PFileAssociations.ResumeLayout(false);

            groupBox5.ResumeLayout(false);
            groupBox5.PerformLayout();
            PILSInt.ResumeLayout(false);
            PILSInt.PerformLayout();
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox17)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox16)).EndInit();

            POCLCAPI.ResumeLayout(false);
            POCLCAPI.PerformLayout();
            PLocations.ResumeLayout(false);
            PLocations.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmdDelimitedTextPath)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmdMARCToolsDrive)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn_task_network)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmdTmpPath)).EndInit();
            POther.ResumeLayout(false);
            POther.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox21)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox18)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox9)).EndInit();
            PEaseOfUse.ResumeLayout(false);
            PEaseOfUse.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox10)).EndInit();
            groupBox3.ResumeLayout(false);
            groupBox3.PerformLayout();
            PWatcherSettings.ResumeLayout(false);
            PWatcherSettings.PerformLayout();
            PBibFrame.ResumeLayout(false);
            PBibFrame.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox20)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox19)).EndInit();
            panel1.ResumeLayout(false);
            this.ResumeLayout(false);

            }
        }
    }
