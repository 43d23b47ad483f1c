using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using Interfaces;
using System.Resources;
using oai2;
using Zoom.Net;
using System.Collections.Concurrent;

namespace MarcEdit
{
    public partial class meEditor : System.Windows.Forms.Form, Interfaces.IHost
    {

        private void InitializeComponentPart2()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(meEditor));
            internationalKeyboardKeystrokesToolStripMenuItem.Size = new System.Drawing.Size(278, 22);
            internationalKeyboardKeystrokesToolStripMenuItem.Text = "International Keyboard Keystrokes";
            internationalKeyboardKeystrokesToolStripMenuItem.Click += new System.EventHandler(internationalKeyboardKeystrokesToolStripMenuItem_Click);
            // 
            // pPreview
            // 
            this.pPreview.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.pPreview.BackColor = System.Drawing.Color.Linen;
            this.pPreview.Controls.Add(this.cmdlock);
            this.pPreview.Controls.Add(this.lnkLoadAll);
            this.pPreview.Controls.Add(this.lb_bytes);
            this.pPreview.Location = new System.Drawing.Point(0, 70);
            this.pPreview.Name = "pPreview";
            this.pPreview.Size = new System.Drawing.Size(856, 32);
            this.pPreview.TabIndex = 3;
            this.pPreview.Visible = false;
            this.pPreview.Paint += new System.Windows.Forms.PaintEventHandler(this.pPreview_Paint);
            // 
            // cmdlock
            // 
            this.cmdlock.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdlock.Image = ((System.Drawing.Image)(resources.GetObject("cmdlock.Image")));
            this.cmdlock.Location = new System.Drawing.Point(8, 8);
            this.cmdlock.Name = "cmdlock";
            this.cmdlock.Size = new System.Drawing.Size(16, 16);
            this.cmdlock.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.cmdlock.TabIndex = 2;
            this.cmdlock.TabStop = false;
            this.cmdlock.Click += new System.EventHandler(this.cmdlock_Click);
            // 
            // lnkLoadAll
            // 
            this.lnkLoadAll.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.lnkLoadAll.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lnkLoadAll.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.lnkLoadAll.Location = new System.Drawing.Point(664, 8);
            this.lnkLoadAll.Name = "lnkLoadAll";
            this.lnkLoadAll.Size = new System.Drawing.Size(168, 16);
            this.lnkLoadAll.TabIndex = 1;
            this.lnkLoadAll.TabStop = true;
            this.lnkLoadAll.Text = "Load Entire File";
            this.lnkLoadAll.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lnkLoadAll.VisitedLinkColor = System.Drawing.Color.Blue;
            this.lnkLoadAll.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkLoadAll_LinkClicked);
            // 
            // lb_bytes
            // 
            this.lb_bytes.AutoSize = true;
            this.lb_bytes.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lb_bytes.Location = new System.Drawing.Point(32, 8);
            this.lb_bytes.Name = "lb_bytes";
            this.lb_bytes.Size = new System.Drawing.Size(265, 13);
            this.lb_bytes.TabIndex = 0;
            this.lb_bytes.Text = "{loaded_bytes} of {file_bytes} bytes have been loaded.";
            this.lb_bytes.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // tbar1
            // 
            this.tbar1.AutoSize = false;
            this.tbar1.BackColor = System.Drawing.Color.Transparent;
            this.tbar1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.tbar1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.tbar1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tbNew,
            this.tbOpen,
            this.tbSave,
            this.toolStripSeparator1,
            this.tbPrint,
            this.toolStripSeparator2,
            this.tbCompile,
            this.toolStripSeparator3,
            this.tbCut,
            this.tbCopy,
            this.tbPaste,
            this.tbDelete,
            this.toolStripSeparator4,
            this.tbTaskListToolbar,
            this.toolStripSeparator5,
            this.tbALA,
            this.toolStripSeparator6,
            this.tbFind,
            this.toolStripSeparator7,
            this.tbZ39_50,
            this.toolStripSeparator8,
            this.toolStripSplitButton1,
            this.toolbar_atompublish,
            this.toolStripEncoding});
            this.tbar1.Location = new System.Drawing.Point(0, 27);
            this.tbar1.Name = "tbar1";
            this.tbar1.Size = new System.Drawing.Size(856, 41);
            this.tbar1.TabIndex = 4;
            this.tbar1.Text = "toolStrip1";
            // 
            // tbNew
            // 
            this.tbNew.AccessibleDescription = "Open a new document based on Record Type";
            this.tbNew.AccessibleName = "New";
            this.tbNew.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbNew.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuCNewWindow,
            this.toolStripMenuItem1,
            this.ContextAuthority,
            this.toolStripMenuItem2,
            this.cBook,
            this.cSerial,
            this.cVisualMat,
            this.cMaps,
            this.cSoundRec,
            this.cScore,
            this.cElectMat,
            this.cMixedMat});
            this.tbNew.Image = ((System.Drawing.Image)(resources.GetObject("tbNew.Image")));
            this.tbNew.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tbNew.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbNew.Name = "tbNew";
            this.tbNew.Size = new System.Drawing.Size(48, 38);
            this.tbNew.Text = "New Record";
            this.tbNew.ButtonClick += new System.EventHandler(this.tbNew_ButtonClick);
            // 
            // mnuCNewWindow
            // 
            this.mnuCNewWindow.Name = "mnuCNewWindow";
            this.mnuCNewWindow.Size = new System.Drawing.Size(213, 22);
            this.mnuCNewWindow.Text = "Open new window";
            this.mnuCNewWindow.Click += new System.EventHandler(this.menuItem17_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(210, 6);
            // 
            // ContextAuthority
            // 
            this.ContextAuthority.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ContextAuthorityName,
            this.ContextAuthoritySubject});
            this.ContextAuthority.Name = "ContextAuthority";
            this.ContextAuthority.Size = new System.Drawing.Size(213, 22);
            this.ContextAuthority.Text = "Authority";
            // 
            // ContextAuthorityName
            // 
            this.ContextAuthorityName.Name = "ContextAuthorityName";
            this.ContextAuthorityName.Size = new System.Drawing.Size(119, 22);
            this.ContextAuthorityName.Text = "Name";
            this.ContextAuthorityName.Click += new System.EventHandler(this.ContextAuthorityName_Click);
            // 
            // ContextAuthoritySubject
            // 
            this.ContextAuthoritySubject.Name = "ContextAuthoritySubject";
            this.ContextAuthoritySubject.Size = new System.Drawing.Size(119, 22);
            this.ContextAuthoritySubject.Text = "Subject";
            this.ContextAuthoritySubject.Click += new System.EventHandler(this.ContextAuthoritySubject_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(210, 6);
            // 
            // cBook
            // 
            this.cBook.Name = "cBook";
            this.cBook.Size = new System.Drawing.Size(213, 22);
            this.cBook.Text = "Book";
            this.cBook.Click += new System.EventHandler(this.cBook_Click);
            // 
            // cSerial
            // 
            this.cSerial.Name = "cSerial";
            this.cSerial.Size = new System.Drawing.Size(213, 22);
            this.cSerial.Text = "Serial";
            this.cSerial.Click += new System.EventHandler(this.cSerial_Click);
            // 
            // cVisualMat
            // 
            this.cVisualMat.Name = "cVisualMat";
            this.cVisualMat.Size = new System.Drawing.Size(213, 22);
            this.cVisualMat.Text = "Visual Material";
            this.cVisualMat.Click += new System.EventHandler(this.cVisualMat_Click);
            // 
            // cMaps
            // 
            this.cMaps.Name = "cMaps";
            this.cMaps.Size = new System.Drawing.Size(213, 22);
            this.cMaps.Text = "Cartographic Resource";
            this.cMaps.Click += new System.EventHandler(this.cMaps_Click);
            // 
            // cSoundRec
            // 
            this.cSoundRec.Name = "cSoundRec";
            this.cSoundRec.Size = new System.Drawing.Size(213, 22);
            this.cSoundRec.Text = "Sound Recording";
            this.cSoundRec.Click += new System.EventHandler(this.cSoundRec_Click);
            // 
            // cScore
            // 
            this.cScore.Name = "cScore";
            this.cScore.Size = new System.Drawing.Size(213, 22);
            this.cScore.Text = "Score";
            this.cScore.Click += new System.EventHandler(this.cScore_Click);
            // 
            // cElectMat
            // 
            this.cElectMat.Name = "cElectMat";
            this.cElectMat.Size = new System.Drawing.Size(213, 22);
            this.cElectMat.Text = "Electronic Resource";
            this.cElectMat.Click += new System.EventHandler(this.cElectMat_Click);
            // 
            // cMixedMat
            // 
            this.cMixedMat.Name = "cMixedMat";
            this.cMixedMat.Size = new System.Drawing.Size(213, 22);
            this.cMixedMat.Text = "Mixed Material";
            this.cMixedMat.Click += new System.EventHandler(this.cMixedMat_Click);
            // 
            // tbOpen
            // 
            this.tbOpen.AccessibleDescription = "Select a file to Open";
            this.tbOpen.AccessibleName = "Open";
            this.tbOpen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbOpen.Image = ((System.Drawing.Image)(resources.GetObject("tbOpen.Image")));
            this.tbOpen.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tbOpen.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbOpen.Name = "tbOpen";
            this.tbOpen.Size = new System.Drawing.Size(36, 38);
            this.tbOpen.Text = "Open File";
            this.tbOpen.Click += new System.EventHandler(this.mnuFileOpen_Click);
            // 
            // tbSave
            // 
            this.tbSave.AccessibleDescription = "Select a Save File";
            this.tbSave.AccessibleName = "Save";
            this.tbSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbSave.Image = ((System.Drawing.Image)(resources.GetObject("tbSave.Image")));
            this.tbSave.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tbSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbSave.Name = "tbSave";
            this.tbSave.Size = new System.Drawing.Size(36, 38);
            this.tbSave.Text = "Save File";
            this.tbSave.Click += new System.EventHandler(this.mnuFileSave_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 41);
            // 
            // tbPrint
            // 
            this.tbPrint.AccessibleDescription = "Print the current document";
            this.tbPrint.AccessibleName = "Print";
            this.tbPrint.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbPrint.Image = ((System.Drawing.Image)(resources.GetObject("tbPrint.Image")));
            this.tbPrint.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tbPrint.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbPrint.Name = "tbPrint";
            this.tbPrint.Size = new System.Drawing.Size(36, 38);
            this.tbPrint.Text = "Print File";
            this.tbPrint.Click += new System.EventHandler(this.mnuFilePrint_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 41);
            // 
            // tbCompile
            // 
            this.tbCompile.AccessibleDescription = "Compiles the Current Document to MARC";
            this.tbCompile.AccessibleName = "Compile Records";
            this.tbCompile.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbCompile.Image = ((System.Drawing.Image)(resources.GetObject("tbCompile.Image")));
            this.tbCompile.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tbCompile.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbCompile.Name = "tbCompile";
            this.tbCompile.Size = new System.Drawing.Size(36, 38);
            this.tbCompile.Text = "Compile Records";
            this.tbCompile.Click += new System.EventHandler(this.mnuFileCompile_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 41);
            // 
            // tbCut
            // 
            this.tbCut.AccessibleDescription = "Cut the selected data and copy it to the clipboard";
            this.tbCut.AccessibleName = "Cut";
            this.tbCut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbCut.Image = ((System.Drawing.Image)(resources.GetObject("tbCut.Image")));
            this.tbCut.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tbCut.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbCut.Name = "tbCut";
            this.tbCut.Size = new System.Drawing.Size(36, 38);
            this.tbCut.Text = "Cut";
            this.tbCut.Click += new System.EventHandler(this.mnuEditCut_Click);
            // 
            // tbCopy
            // 
            this.tbCopy.AccessibleDescription = "Copy the selected data to the clipboard";
            this.tbCopy.AccessibleName = "Copy";
            this.tbCopy.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbCopy.Image = ((System.Drawing.Image)(resources.GetObject("tbCopy.Image")));
            this.tbCopy.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tbCopy.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbCopy.Name = "tbCopy";
            this.tbCopy.Size = new System.Drawing.Size(36, 38);
            this.tbCopy.Text = "Copy";
            this.tbCopy.Click += new System.EventHandler(this.mnuEditCopy_Click);
            // 
            // tbPaste
            // 
            this.tbPaste.AccessibleDescription = "Paste data from the clipboard to the current cursor location.";
            this.tbPaste.AccessibleName = "Paste";
            this.tbPaste.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbPaste.Image = ((System.Drawing.Image)(resources.GetObject("tbPaste.Image")));
            this.tbPaste.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tbPaste.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbPaste.Name = "tbPaste";
            this.tbPaste.Size = new System.Drawing.Size(36, 38);
            this.tbPaste.Text = "Paste";
            this.tbPaste.Click += new System.EventHandler(this.mnuEditPaste_Click);
            // 
            // tbDelete
            // 
            this.tbDelete.AccessibleDescription = "Delete the selected data";
            this.tbDelete.AccessibleName = "Delete";
            this.tbDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbDelete.Image = ((System.Drawing.Image)(resources.GetObject("tbDelete.Image")));
            this.tbDelete.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tbDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbDelete.Name = "tbDelete";
            this.tbDelete.Size = new System.Drawing.Size(36, 38);
            this.tbDelete.Text = "Delete";
            this.tbDelete.Click += new System.EventHandler(this.mnuEditClear_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 41);
            // 
            // tbTaskListToolbar
            // 
            this.tbTaskListToolbar.AccessibleDescription = "Available Tasks";
            this.tbTaskListToolbar.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbTaskListToolbar.Image = ((System.Drawing.Image)(resources.GetObject("tbTaskListToolbar.Image")));
            this.tbTaskListToolbar.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbTaskListToolbar.Name = "tbTaskListToolbar";
            this.tbTaskListToolbar.Size = new System.Drawing.Size(36, 38);
            this.tbTaskListToolbar.Text = "Available Tasks";
            this.tbTaskListToolbar.ButtonClick += new System.EventHandler(this.tbTaskListToolbar_ButtonClick);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 41);
            // 
            // tbALA
            // 
            this.tbALA.AccessibleDescription = "Open the Character map to access special characters";
            this.tbALA.AccessibleName = "ALA Character Map";
            this.tbALA.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbALA.Image = ((System.Drawing.Image)(resources.GetObject("tbALA.Image")));
            this.tbALA.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tbALA.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbALA.Name = "tbALA";
            this.tbALA.Size = new System.Drawing.Size(36, 38);
            this.tbALA.Text = "MARC8 ALA Characterset";
            this.tbALA.Click += new System.EventHandler(this.mnuEditALA_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(6, 41);
            // 
            // tbFind
            // 
            this.tbFind.AccessibleDescription = "Find information in the current document";
            this.tbFind.AccessibleName = "Find";
            this.tbFind.AutoSize = false;
            this.tbFind.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbFind.Image = ((System.Drawing.Image)(resources.GetObject("tbFind.Image")));
            this.tbFind.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tbFind.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbFind.Name = "tbFind";
            this.tbFind.Size = new System.Drawing.Size(36, 48);
            this.tbFind.Text = "Find";
            this.tbFind.Click += new System.EventHandler(this.mnuEditFind_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(6, 41);
            // 
            // tbZ39_50
            // 
            this.tbZ39_50.AccessibleDescription = "Open the Z39.50/SRU Client";
            this.tbZ39_50.AccessibleName = "Z39.50 Client";
            this.tbZ39_50.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbZ39_50.Image = ((System.Drawing.Image)(resources.GetObject("tbZ39_50.Image")));
            this.tbZ39_50.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tbZ39_50.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbZ39_50.Name = "tbZ39_50";
            this.tbZ39_50.Size = new System.Drawing.Size(36, 38);
            this.tbZ39_50.Text = "Z39.50/SRU Client";
            this.tbZ39_50.Click += new System.EventHandler(this.mnuToolsZ3950_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(6, 41);
            // 
            // toolStripSplitButton1
            // 
            this.toolStripSplitButton1.AccessibleDescription = "Access the primary global editing functions";
            this.toolStripSplitButton1.AccessibleName = "Global MARC Editing Utilities";
            this.toolStripSplitButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripSplitButton1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addDeleteFieldToolStripMenuItem,
            this.buildNewFieldToolStripMenuItem,
            this.copyFieldToolStripMenuItem,
            this.editFieldDataToolStripMenuItem,
            this.editIndicatorDataToolStripMenuItem,
            this.editSubfieldDataToolStripMenuItem,
            this.swapFieldDataToolStripMenuItem});
            this.toolStripSplitButton1.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripSplitButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripSplitButton1.Name = "toolStripSplitButton1";
            this.toolStripSplitButton1.Size = new System.Drawing.Size(16, 38);
            this.toolStripSplitButton1.Text = "Global MARC Editing Utilities";
            this.toolStripSplitButton1.ButtonClick += new System.EventHandler(this.mnuToolsAdd_Click);
            // 
            // addDeleteFieldToolStripMenuItem
            // 
            this.addDeleteFieldToolStripMenuItem.Name = "addDeleteFieldToolStripMenuItem";
            this.addDeleteFieldToolStripMenuItem.Size = new System.Drawing.Size(183, 22);
            this.addDeleteFieldToolStripMenuItem.Text = "Add/Delete Field";
            this.addDeleteFieldToolStripMenuItem.Click += new System.EventHandler(this.mnuToolsAdd_Click);
            // 
            // buildNewFieldToolStripMenuItem
            // 
            this.buildNewFieldToolStripMenuItem.Name = "buildNewFieldToolStripMenuItem";
            this.buildNewFieldToolStripMenuItem.Size = new System.Drawing.Size(183, 22);
            this.buildNewFieldToolStripMenuItem.Text = "Build New Field";
            this.buildNewFieldToolStripMenuItem.Click += new System.EventHandler(this.mnuFieldEditsBuildProxy_Click_1);
            // 
            // copyFieldToolStripMenuItem
            // 
            this.copyFieldToolStripMenuItem.Name = "copyFieldToolStripMenuItem";
            this.copyFieldToolStripMenuItem.Size = new System.Drawing.Size(183, 22);
            this.copyFieldToolStripMenuItem.Text = "Copy Field";
            this.copyFieldToolStripMenuItem.Click += new System.EventHandler(this.toolStripMenuItem26_Click);
            // 
            // editFieldDataToolStripMenuItem
            // 
            this.editFieldDataToolStripMenuItem.Name = "editFieldDataToolStripMenuItem";
            this.editFieldDataToolStripMenuItem.Size = new System.Drawing.Size(183, 22);
            this.editFieldDataToolStripMenuItem.Text = "Edit Field Data";
            this.editFieldDataToolStripMenuItem.Click += new System.EventHandler(this.mnuToolsEditField_Click);
            // 
            // editIndicatorDataToolStripMenuItem
            // 
            this.editIndicatorDataToolStripMenuItem.Name = "editIndicatorDataToolStripMenuItem";
            this.editIndicatorDataToolStripMenuItem.Size = new System.Drawing.Size(183, 22);
            this.editIndicatorDataToolStripMenuItem.Text = "Edit Indicator Data";
            this.editIndicatorDataToolStripMenuItem.Click += new System.EventHandler(this.mnuToolsIndicator_Click);
            // 
            // editSubfieldDataToolStripMenuItem
            // 
            this.editSubfieldDataToolStripMenuItem.Name = "editSubfieldDataToolStripMenuItem";
            this.editSubfieldDataToolStripMenuItem.Size = new System.Drawing.Size(183, 22);
            this.editSubfieldDataToolStripMenuItem.Text = "Edit Subfield Data";
            this.editSubfieldDataToolStripMenuItem.Click += new System.EventHandler(this.mnuToolsSubfield_Click);
            // 
            // swapFieldDataToolStripMenuItem
            // 
            this.swapFieldDataToolStripMenuItem.Name = "swapFieldDataToolStripMenuItem";
            this.swapFieldDataToolStripMenuItem.Size = new System.Drawing.Size(183, 22);
            this.swapFieldDataToolStripMenuItem.Text = "Swap Field Data";
            this.swapFieldDataToolStripMenuItem.Click += new System.EventHandler(this.mnuToolsSwap_Click);
            // 
            // toolbar_atompublish
            // 
            this.toolbar_atompublish.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolbar_atompublish.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolbar_atompublish.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolbar_atompublish.Name = "toolbar_atompublish";
            this.toolbar_atompublish.Size = new System.Drawing.Size(23, 38);
            this.toolbar_atompublish.Text = "AtomPublish";
            this.toolbar_atompublish.Visible = false;
            this.toolbar_atompublish.Click += new System.EventHandler(this.toolbar_atompublish_Click);
            // 
            // toolStripEncoding
            // 
            this.toolStripEncoding.Items.AddRange(new object[] {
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
            this.toolStripEncoding.Name = "toolStripEncoding";
            this.toolStripEncoding.Size = new System.Drawing.Size(98, 41);
            this.toolStripEncoding.Text = "UTF8";
            this.toolStripEncoding.Visible = false;
            this.toolStripEncoding.SelectedIndexChanged += new System.EventHandler(this.toolStripEncoding_SelectedIndexChanged);
            // 
            // mnuObj
            // 
            this.mnuObj.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.mnuObj.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.mnuObj.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFile,
            this.mnuEdit,
            this.mnuFont,
            this.mnuReports,
            this.mnuTools,
            this.mnu_ILS,
            this.mnuOCLC,
            this.pluginsToolStripMenuItem,
            this.mnuAutomation,
            this.mnuHelp,
            this.mnuContextHelp});
            this.mnuObj.Location = new System.Drawing.Point(0, 0);
            this.mnuObj.Name = "mnuObj";
            this.mnuObj.Padding = new System.Windows.Forms.Padding(5, 2, 0, 2);
            this.mnuObj.Size = new System.Drawing.Size(856, 27);
            this.mnuObj.TabIndex = 5;
            this.mnuObj.Text = "menuStrip1";
            this.mnuObj.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.mnuObj_ItemClicked);
            // 
            // mnuFile
            // 
            this.mnuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFileMain,
            this.toolStripMenuItem5,
            this.mnuFileNew,
            this.mnuFileOpen,
            this.mnuFileRecent,
            this.mnuFileClearHistory,
            this.mnuFileClose,
            this.toolStripMenuItem9,
            this.mnuFileExportData,
            this.mnuFileImportData,
            this.toolStripSeparator12,
            this.mnuFileSave,
            this.mnuFileSaveAs,
            this.toolStripMenuItem10,
            this.mnuFilePrint,
            this.toolStripMenuItem34,
            this.toolStripMenuItem11,
            this.FileSelectIndividualMake,
            this.toolStripSeparator11,
            this.mnuFileCompile,
            this.toolStripMenuItem12,
            this.mnuFileExit});
            this.mnuFile.Name = "mnuFile";
            this.mnuFile.Size = new System.Drawing.Size(41, 23);
            this.mnuFile.Text = "&File";
            this.mnuFile.Click += new System.EventHandler(this.mnuFile_Click);
            // 
            // mnuFileMain
            // 
            this.mnuFileMain.Name = "mnuFileMain";
            this.mnuFileMain.Size = new System.Drawing.Size(283, 26);
            this.mnuFileMain.Text = "&Return to Main Window";
            this.mnuFileMain.Click += new System.EventHandler(this.mnuFileMain_Click);
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.toolStripMenuItem5.Size = new System.Drawing.Size(280, 6);
            // 
            // mnuFileNew
            // 
            this.mnuFileNew.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFileNewWindow,
            this.toolStripMenuItem6,
            this.mnuFileNewDefault,
            this.toolStripMenuItem7,
            this.mnuFileNewAuthority,
            this.toolStripMenuItem8,
            this.mnuFileNewBook,
            this.mnuFileNewSerial,
            this.mnuFileVisualMat,
            this.mnuFileNewMap,
            this.mnuFileNewSound,
            this.mnuFileNewScore,
            this.mnuFileNewER,
            this.mnuFileNewMix});
            this.mnuFileNew.Image = ((System.Drawing.Image)(resources.GetObject("mnuFileNew.Image")));
            this.mnuFileNew.Name = "mnuFileNew";
            this.mnuFileNew.Size = new System.Drawing.Size(283, 26);
            this.mnuFileNew.Text = "&New";
            // 
            // mnuFileNewWindow
            // 
            this.mnuFileNewWindow.Name = "mnuFileNewWindow";
            this.mnuFileNewWindow.Size = new System.Drawing.Size(213, 22);
            this.mnuFileNewWindow.Text = "Open new window";
            this.mnuFileNewWindow.Click += new System.EventHandler(this.mnuFileNewWindow_Click);
            // 
            // toolStripMenuItem6
            // 
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            this.toolStripMenuItem6.Size = new System.Drawing.Size(210, 6);
            // 
            // mnuFileNewDefault
            // 
            this.mnuFileNewDefault.Name = "mnuFileNewDefault";
            this.mnuFileNewDefault.Size = new System.Drawing.Size(213, 22);
            this.mnuFileNewDefault.Text = "default";
            this.mnuFileNewDefault.Click += new System.EventHandler(this.mnuFileNewDefault_Click);
            // 
            // toolStripMenuItem7
            // 
            this.toolStripMenuItem7.Name = "toolStripMenuItem7";
            this.toolStripMenuItem7.Size = new System.Drawing.Size(210, 6);
            // 
            // mnuFileNewAuthority
            // 
            this.mnuFileNewAuthority.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFileNewAuthorityName,
            this.mnuFileNewAuthoritySubject});
            this.mnuFileNewAuthority.Name = "mnuFileNewAuthority";
            this.mnuFileNewAuthority.Size = new System.Drawing.Size(213, 22);
            this.mnuFileNewAuthority.Text = "Authority";
            // 
            // mnuFileNewAuthorityName
            // 
            this.mnuFileNewAuthorityName.Name = "mnuFileNewAuthorityName";
            this.mnuFileNewAuthorityName.Size = new System.Drawing.Size(119, 22);
            this.mnuFileNewAuthorityName.Text = "Name";
            this.mnuFileNewAuthorityName.Click += new System.EventHandler(this.mnuFileNewAuthorityName_Click);
            // 
            // mnuFileNewAuthoritySubject
            // 
            this.mnuFileNewAuthoritySubject.Name = "mnuFileNewAuthoritySubject";
            this.mnuFileNewAuthoritySubject.Size = new System.Drawing.Size(119, 22);
            this.mnuFileNewAuthoritySubject.Text = "Subject";
            this.mnuFileNewAuthoritySubject.Click += new System.EventHandler(this.mnuFileNewAuthoritySubject_Click);
            // 
            // toolStripMenuItem8
            // 
            this.toolStripMenuItem8.Name = "toolStripMenuItem8";
            this.toolStripMenuItem8.Size = new System.Drawing.Size(210, 6);
            // 
            // mnuFileNewBook
            // 
            this.mnuFileNewBook.Name = "mnuFileNewBook";
            this.mnuFileNewBook.Size = new System.Drawing.Size(213, 22);
            this.mnuFileNewBook.Text = "Book";
            this.mnuFileNewBook.Click += new System.EventHandler(this.mnuFileNewBook_Click);
            // 
            // mnuFileNewSerial
            // 
            this.mnuFileNewSerial.Name = "mnuFileNewSerial";
            this.mnuFileNewSerial.Size = new System.Drawing.Size(213, 22);
            this.mnuFileNewSerial.Text = "Serial";
            this.mnuFileNewSerial.Click += new System.EventHandler(this.mnuFileNewSerial_Click);
            // 
            // mnuFileVisualMat
            // 
            this.mnuFileVisualMat.Name = "mnuFileVisualMat";
            this.mnuFileVisualMat.Size = new System.Drawing.Size(213, 22);
            this.mnuFileVisualMat.Text = "Visual Material";
            this.mnuFileVisualMat.Click += new System.EventHandler(this.mnuFileVisualMat_Click);
            // 
            // mnuFileNewMap
            // 
            this.mnuFileNewMap.Name = "mnuFileNewMap";
            this.mnuFileNewMap.Size = new System.Drawing.Size(213, 22);
            this.mnuFileNewMap.Text = "Cartographic Resource";
            this.mnuFileNewMap.Click += new System.EventHandler(this.mnuFileNewMap_Click);
            // 
            // mnuFileNewSound
            // 
            this.mnuFileNewSound.Name = "mnuFileNewSound";
            this.mnuFileNewSound.Size = new System.Drawing.Size(213, 22);
            this.mnuFileNewSound.Text = "Sound Recording";
            this.mnuFileNewSound.Click += new System.EventHandler(this.mnuFileNewSound_Click);
            // 
            // mnuFileNewScore
            // 
            this.mnuFileNewScore.Name = "mnuFileNewScore";
            this.mnuFileNewScore.Size = new System.Drawing.Size(213, 22);
            this.mnuFileNewScore.Text = "Score";
            this.mnuFileNewScore.Click += new System.EventHandler(this.mnuFileNewScore_Click);
            // 
            // mnuFileNewER
            // 
            this.mnuFileNewER.Name = "mnuFileNewER";
            this.mnuFileNewER.Size = new System.Drawing.Size(213, 22);
            this.mnuFileNewER.Text = "Electronic Resource";
            this.mnuFileNewER.Click += new System.EventHandler(this.mnuFileNewER_Click);
            // 
            // mnuFileNewMix
            // 
            this.mnuFileNewMix.Name = "mnuFileNewMix";
            this.mnuFileNewMix.Size = new System.Drawing.Size(213, 22);
            this.mnuFileNewMix.Text = "Mixed Material";
            this.mnuFileNewMix.Click += new System.EventHandler(this.mnuFileNewMix_Click);
            // 
            // mnuFileOpen
            // 
            this.mnuFileOpen.Image = ((System.Drawing.Image)(resources.GetObject("mnuFileOpen.Image")));
            this.mnuFileOpen.Name = "mnuFileOpen";
            this.mnuFileOpen.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
            this.mnuFileOpen.Size = new System.Drawing.Size(283, 26);
            this.mnuFileOpen.Text = "&Open";
            this.mnuFileOpen.Click += new System.EventHandler(this.mnuFileOpen_Click);
            // 
            // mnuFileRecent
            // 
            this.mnuFileRecent.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.recoverPreviousVersionToolStripMenuItem,
            this.toolStripMenuItem56,
            this.mnunone9,
            this.mnunone8,
            this.mnunone7,
            this.mnunone6,
            this.mnunone5,
            this.mnunone4,
            this.mnunone3,
            this.mnunone2,
            this.mnunone1});
            this.mnuFileRecent.Name = "mnuFileRecent";
            this.mnuFileRecent.Size = new System.Drawing.Size(283, 26);
            this.mnuFileRecent.Text = "Re&cent Files";
            this.mnuFileRecent.Click += new System.EventHandler(this.mnuFileRecent_Click);
            // 
            // recoverPreviousVersionToolStripMenuItem
            // 
            this.recoverPreviousVersionToolStripMenuItem.Enabled = false;
            this.recoverPreviousVersionToolStripMenuItem.Name = "recoverPreviousVersionToolStripMenuItem";
            this.recoverPreviousVersionToolStripMenuItem.Size = new System.Drawing.Size(231, 22);
            this.recoverPreviousVersionToolStripMenuItem.Text = "Recover Previous Version";
            this.recoverPreviousVersionToolStripMenuItem.Click += new System.EventHandler(this.recoverPreviousVersionToolStripMenuItem_Click);
            // 
            // toolStripMenuItem56
            // 
            this.toolStripMenuItem56.Name = "toolStripMenuItem56";
            this.toolStripMenuItem56.Size = new System.Drawing.Size(228, 6);
            // 
            // mnunone9
            // 
            this.mnunone9.Name = "mnunone9";
            this.mnunone9.Size = new System.Drawing.Size(231, 22);
            this.mnunone9.Text = "none";
            this.mnunone9.Click += new System.EventHandler(this.mnunone1_Click);
            // 
            // mnunone8
            // 
            this.mnunone8.Name = "mnunone8";
            this.mnunone8.Size = new System.Drawing.Size(231, 22);
            this.mnunone8.Text = "none";
            this.mnunone8.Click += new System.EventHandler(this.mnunone1_Click);
            // 
            // mnunone7
            // 
            this.mnunone7.Name = "mnunone7";
            this.mnunone7.Size = new System.Drawing.Size(231, 22);
            this.mnunone7.Text = "none";
            this.mnunone7.Click += new System.EventHandler(this.mnunone1_Click);
            // 
            // mnunone6
            // 
            this.mnunone6.Name = "mnunone6";
            this.mnunone6.Size = new System.Drawing.Size(231, 22);
            this.mnunone6.Text = "none";
            this.mnunone6.Click += new System.EventHandler(this.mnunone1_Click);
            // 
            // mnunone5
            // 
            this.mnunone5.Name = "mnunone5";
            this.mnunone5.Size = new System.Drawing.Size(231, 22);
            this.mnunone5.Text = "none";
            this.mnunone5.Click += new System.EventHandler(this.mnunone1_Click);
            // 
            // mnunone4
            // 
            this.mnunone4.Name = "mnunone4";
            this.mnunone4.Size = new System.Drawing.Size(231, 22);
            this.mnunone4.Text = "none";
            this.mnunone4.Click += new System.EventHandler(this.mnunone1_Click);
            // 
            // mnunone3
            // 
            this.mnunone3.Name = "mnunone3";
            this.mnunone3.Size = new System.Drawing.Size(231, 22);
            this.mnunone3.Text = "none";
            this.mnunone3.Click += new System.EventHandler(this.mnunone1_Click);
            // 
            // mnunone2
            // 
            this.mnunone2.Name = "mnunone2";
            this.mnunone2.Size = new System.Drawing.Size(231, 22);
            this.mnunone2.Text = "none";
            this.mnunone2.Click += new System.EventHandler(this.mnunone1_Click);
            // 
            // mnunone1
            // 
            this.mnunone1.Name = "mnunone1";
            this.mnunone1.Size = new System.Drawing.Size(231, 22);
            this.mnunone1.Text = "none";
            this.mnunone1.Click += new System.EventHandler(this.mnunone1_Click);
            // 
            // mnuFileClearHistory
            // 
            this.mnuFileClearHistory.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFileClearList,
            this.clearEditReplaceHistoryToolStripMenuItem});
            this.mnuFileClearHistory.Name = "mnuFileClearHistory";
            this.mnuFileClearHistory.Size = new System.Drawing.Size(283, 26);
            this.mnuFileClearHistory.Text = "Clear History";
            this.mnuFileClearHistory.Click += new System.EventHandler(this.mnuFileClearHistory_Click);
            // 
            // mnuFileClearList
            // 
            this.mnuFileClearList.Name = "mnuFileClearList";
            this.mnuFileClearList.Size = new System.Drawing.Size(233, 22);
            this.mnuFileClearList.Text = "Clear Recent Files";
            this.mnuFileClearList.Click += new System.EventHandler(this.mnuFileClearList_Click);
            // 
            // clearEditReplaceHistoryToolStripMenuItem
            // 
            this.clearEditReplaceHistoryToolStripMenuItem.Name = "clearEditReplaceHistoryToolStripMenuItem";
            this.clearEditReplaceHistoryToolStripMenuItem.Size = new System.Drawing.Size(233, 22);
            this.clearEditReplaceHistoryToolStripMenuItem.Text = "Clear Edit/Replace History";
            this.clearEditReplaceHistoryToolStripMenuItem.Click += new System.EventHandler(this.clearEditReplaceHistoryToolStripMenuItem_Click);
            // 
            // mnuFileClose
            // 
            this.mnuFileClose.Name = "mnuFileClose";
            this.mnuFileClose.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.W)));
            this.mnuFileClose.Size = new System.Drawing.Size(283, 26);
            this.mnuFileClose.Text = "&Close";
            this.mnuFileClose.Click += new System.EventHandler(this.mnuFileClose_Click);
            // 
            // toolStripMenuItem9
            // 
            this.toolStripMenuItem9.Name = "toolStripMenuItem9";
            this.toolStripMenuItem9.Size = new System.Drawing.Size(280, 6);
            // 
            // mnuFileExportData
            // 
            this.mnuFileExportData.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openRefineExport});
            this.mnuFileExportData.Name = "mnuFileExportData";
            this.mnuFileExportData.Size = new System.Drawing.Size(283, 26);
            this.mnuFileExportData.Text = "Export for...";
            // 
            // openRefineExport
            // 
            this.openRefineExport.Name = "openRefineExport";
            this.openRefineExport.Size = new System.Drawing.Size(146, 22);
            this.openRefineExport.Text = "OpenRefine";
            this.openRefineExport.Click += new System.EventHandler(this.openRefineExport_Click);
            // 
            // mnuFileImportData
            // 
            this.mnuFileImportData.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openRefineImport});
            this.mnuFileImportData.Name = "mnuFileImportData";
            this.mnuFileImportData.Size = new System.Drawing.Size(283, 26);
            this.mnuFileImportData.Text = "Import from...";
            // 
            // openRefineImport
            // 
            this.openRefineImport.Name = "openRefineImport";
            this.openRefineImport.Size = new System.Drawing.Size(146, 22);
            this.openRefineImport.Text = "OpenRefine";
            this.openRefineImport.Click += new System.EventHandler(this.openRefineImport_Click);
            // 
            // toolStripSeparator12
            // 
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            this.toolStripSeparator12.Size = new System.Drawing.Size(280, 6);
            // 
            // mnuFileSave
            // 
            this.mnuFileSave.Image = ((System.Drawing.Image)(resources.GetObject("mnuFileSave.Image")));
            this.mnuFileSave.Name = "mnuFileSave";
            this.mnuFileSave.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this.mnuFileSave.Size = new System.Drawing.Size(283, 26);
            this.mnuFileSave.Text = "&Save";
            this.mnuFileSave.Click += new System.EventHandler(this.mnuFileSave_Click);
            // 
            // mnuFileSaveAs
            // 
            this.mnuFileSaveAs.Name = "mnuFileSaveAs";
            this.mnuFileSaveAs.Size = new System.Drawing.Size(283, 26);
            this.mnuFileSaveAs.Text = "Save As...";
            this.mnuFileSaveAs.Click += new System.EventHandler(this.mnuFileSaveAs_Click);
            // 
            // toolStripMenuItem10
            // 
            this.toolStripMenuItem10.Name = "toolStripMenuItem10";
            this.toolStripMenuItem10.Size = new System.Drawing.Size(280, 6);
            // 
            // mnuFilePrint
            // 
            this.mnuFilePrint.Image = ((System.Drawing.Image)(resources.GetObject("mnuFilePrint.Image")));
            this.mnuFilePrint.Name = "mnuFilePrint";
            this.mnuFilePrint.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.P)));
            this.mnuFilePrint.Size = new System.Drawing.Size(283, 26);
            this.mnuFilePrint.Text = "&Print";
            this.mnuFilePrint.Click += new System.EventHandler(this.mnuFilePrint_Click);
            // 
            // toolStripMenuItem34
            // 
            this.toolStripMenuItem34.Name = "toolStripMenuItem34";
            this.toolStripMenuItem34.Size = new System.Drawing.Size(283, 26);
            this.toolStripMenuItem34.Text = "Print A Record Per Page";
            this.toolStripMenuItem34.Click += new System.EventHandler(this.toolStripMenuItem34_Click);
            // 
            // toolStripMenuItem11
            // 
            this.toolStripMenuItem11.Name = "toolStripMenuItem11";
            this.toolStripMenuItem11.Size = new System.Drawing.Size(280, 6);
            // 
            // FileSelectIndividualMake
            // 
            this.FileSelectIndividualMake.Name = "FileSelectIndividualMake";
            this.FileSelectIndividualMake.Size = new System.Drawing.Size(283, 26);
            this.FileSelectIndividualMake.Text = "Select Records for Edit";
            this.FileSelectIndividualMake.Click += new System.EventHandler(this.FileSelectIndividualMake_Click);
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            this.toolStripSeparator11.Size = new System.Drawing.Size(280, 6);
            // 
            // mnuFileCompile
            // 
            this.mnuFileCompile.Image = ((System.Drawing.Image)(resources.GetObject("mnuFileCompile.Image")));
            this.mnuFileCompile.Name = "mnuFileCompile";
            this.mnuFileCompile.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Alt) 
            | System.Windows.Forms.Keys.C)));
            this.mnuFileCompile.Size = new System.Drawing.Size(283, 26);
            this.mnuFileCompile.Text = "Comp&ile File into MARC";
            this.mnuFileCompile.Click += new System.EventHandler(this.mnuFileCompile_Click);
            // 
            // toolStripMenuItem12
            // 
            this.toolStripMenuItem12.Name = "toolStripMenuItem12";
            this.toolStripMenuItem12.Size = new System.Drawing.Size(280, 6);
            // 
            // mnuFileExit
            // 
            this.mnuFileExit.Name = "mnuFileExit";
            this.mnuFileExit.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Q)));
            this.mnuFileExit.Size = new System.Drawing.Size(283, 26);
            this.mnuFileExit.Text = "E&xit";
            this.mnuFileExit.Click += new System.EventHandler(this.mnuFileExit_Click);
            // 
            // mnuEdit
            // 
            this.mnuEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuEditUndo,
            this.mnuEditRedo,
            this.toolStripMenuItem18,
            this.mnuEditSpecialUndo,
            this.toolStripMenuItem19,
            this.mnuEditCut,
            this.mnuEditCopy,
            this.mnuEditPaste,
            this.toolStripSeparator18,
            this.mnuEditDeleteRecord,
            this.mnuEditDupLines,
            this.toolStripMenuItem20,
            this.mnuEditClear,
            this.toolStripMenuItem21,
            this.mnuEditFind,
            this.mnuEditReplace,
            this.toolStripMenuItem28,
            this.mnuEditJumpTo,
            this.toolStripMenuItem22,
            this.mnuEditControl,
            this.mnuEdit006,
            this.mnuEdit008,
            this.toolStripMenuItem36,
            this.toolStripMenuItem27,
            this.toolStripMenuItem54,
            this.mnuEditALA,
            this.mnEditStripDiacritics,
            this.mnuEditUTF8CharacterMap,
            this.toolStripMenuItem51,
            this.toolStripMenuItem37,
            this.mnuEditSelectAll,
            this.mnuShowLineNumbers,
            this.mnuEditWrap,
            this.toolStripMenuItem38,
            this.mnuEditRTL,
            this.toolStripSeparator10,
            this.mnuToolsOptions});
            this.mnuEdit.Name = "mnuEdit";
            this.mnuEdit.Size = new System.Drawing.Size(42, 23);
            this.mnuEdit.Text = "&Edit";
            this.mnuEdit.MouseHover += new System.EventHandler(this.mnuEdit_MouseHover);
            // 
            // mnuEditUndo
            // 
            this.mnuEditUndo.Name = "mnuEditUndo";
            this.mnuEditUndo.ShortcutKeys = System.Windows.Forms.Keys.F2;
            this.mnuEditUndo.Size = new System.Drawing.Size(267, 22);
            this.mnuEditUndo.Text = "&Undo";
            this.mnuEditUndo.Click += new System.EventHandler(this.mnuEditUndo_Click);
            // 
            // mnuEditRedo
            // 
            this.mnuEditRedo.Name = "mnuEditRedo";
            this.mnuEditRedo.ShortcutKeys = System.Windows.Forms.Keys.F3;
            this.mnuEditRedo.Size = new System.Drawing.Size(267, 22);
            this.mnuEditRedo.Text = "Re&Do";
            this.mnuEditRedo.Visible = false;
            this.mnuEditRedo.Click += new System.EventHandler(this.mnuEditRedo_Click);
            // 
            // toolStripMenuItem18
            // 
            this.toolStripMenuItem18.Name = "toolStripMenuItem18";
            this.toolStripMenuItem18.Size = new System.Drawing.Size(264, 6);
            // 
            // mnuEditSpecialUndo
            // 
            this.mnuEditSpecialUndo.Name = "mnuEditSpecialUndo";
            this.mnuEditSpecialUndo.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Alt) 
            | System.Windows.Forms.Keys.F2)));
            this.mnuEditSpecialUndo.Size = new System.Drawing.Size(267, 22);
            this.mnuEditSpecialUndo.Text = "Special U&ndo";
            this.mnuEditSpecialUndo.Click += new System.EventHandler(this.mnuEditSpecialUndo_Click);
            // 
            // toolStripMenuItem19
            // 
            this.toolStripMenuItem19.Name = "toolStripMenuItem19";
            this.toolStripMenuItem19.Size = new System.Drawing.Size(264, 6);
            // 
            // mnuEditCut
            // 
            this.mnuEditCut.Name = "mnuEditCut";
            this.mnuEditCut.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X)));
        }
    }
}
