/*
 * Configures the editor's Edit, Fonts, Reports and Tools menu items (captions, sizes, shortcut
 * keys, click handlers) and nests submenus through DropDownItems.AddRange.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Reflection;
using System.IO.MemoryMappedFiles;
using System.Security.AccessControl;
using System.Security.Principal;
using Interfaces;
using System.Media;

namespace MarcEdit
{
    public partial class meEditor : System.Windows.Forms.Form, Interfaces.IHost
    {
        /// <summary>
        /// Every referenced menu item field must already be constructed, or its first property
        /// assignment throws NullReferenceException.
        /// </summary>
        private void InitializeComponentPart3()
        {
            mnuEditCut.Size = new System.Drawing.Size(267, 22);
            mnuEditCut.Text = "Cu&t";
            mnuEditCut.Click += new System.EventHandler(this.mnuEditCut_Click);
            // 
            // mnuEditCopy
            // 
            this.mnuEditCopy.Name = "mnuEditCopy";
            this.mnuEditCopy.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
            this.mnuEditCopy.Size = new System.Drawing.Size(267, 22);
            this.mnuEditCopy.Text = "&Copy";
            this.mnuEditCopy.Click += new System.EventHandler(this.mnuEditCopy_Click);
            // 
            // mnuEditPaste
            // 
            this.mnuEditPaste.Name = "mnuEditPaste";
            this.mnuEditPaste.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V)));
            this.mnuEditPaste.Size = new System.Drawing.Size(267, 22);
            this.mnuEditPaste.Text = "&Paste";
            this.mnuEditPaste.Click += new System.EventHandler(this.mnuEditPaste_Click);
            // 
            // toolStripSeparator18
            // 
            this.toolStripSeparator18.Name = "toolStripSeparator18";
            this.toolStripSeparator18.Size = new System.Drawing.Size(264, 6);
            // 
            // mnuEditDeleteRecord
            // 
            this.mnuEditDeleteRecord.DropDownItems.AddRange(new ToolStripItem[] {
            this.byRangeToolStripMenuItem,
            this.withInvalidCharactersToolStripMenuItem,
            this.toolStripSeparator19,
            this.mnuEditDeleteRecordsSelected
            });
            this.mnuEditDeleteRecord.Name = "mnuEditDeleteRecord";
            mnuEditDeleteRecord.Size = new System.Drawing.Size(267, 22);
            mnuEditDeleteRecord.Text = "Delete Record(s)";
            // 
            // byRangeToolStripMenuItem
            // 
            this.byRangeToolStripMenuItem.Name = "byRangeToolStripMenuItem";
            this.byRangeToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Delete)));
            this.byRangeToolStripMenuItem.Size = new System.Drawing.Size(251, 22);
            this.byRangeToolStripMenuItem.Text = "By Range";
            this.byRangeToolStripMenuItem.Click += new EventHandler(byRangeToolStripMenuItem_Click);
            // 
            // withInvalidCharactersToolStripMenuItem
            // 
            this.withInvalidCharactersToolStripMenuItem.Name = "withInvalidCharactersToolStripMenuItem";
            this.withInvalidCharactersToolStripMenuItem.Size = new System.Drawing.Size(251, 22);
            this.withInvalidCharactersToolStripMenuItem.Text = "With Invalid UTF-8 Characters";
            this.withInvalidCharactersToolStripMenuItem.Click += new EventHandler(withInvalidCharactersToolStripMenuItem_Click);
            // 
            // toolStripSeparator19
            // 
            this.toolStripSeparator19.Name = "toolStripSeparator19";
            this.toolStripSeparator19.Size = new System.Drawing.Size(248, 6);
            // 
            // mnuEditDeleteRecordsSelected
            // 
            this.mnuEditDeleteRecordsSelected.Name = "mnuEditDeleteRecordsSelected";
            this.mnuEditDeleteRecordsSelected.Size = new System.Drawing.Size(251, 22);
            this.mnuEditDeleteRecordsSelected.Text = "Delete Selected Records";
            this.mnuEditDeleteRecordsSelected.Click += new EventHandler(mnuEditDeleteRecordsSelected_Click);
            // 
            // mnuEditDupLines
            // 
            this.mnuEditDupLines.Name = "mnuEditDupLines";
            this.mnuEditDupLines.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D)));
            this.mnuEditDupLines.Size = new System.Drawing.Size(267, 22);
            this.mnuEditDupLines.Text = "Duplicate Lines";
            this.mnuEditDupLines.Click += new System.EventHandler(this.mnuEditDupLines_Click);
            // 
            // toolStripMenuItem20
            // 
            this.toolStripMenuItem20.Name = "toolStripMenuItem20";
            this.toolStripMenuItem20.Size = new System.Drawing.Size(264, 6);
            // 
            // mnuEditClear
            // 
            this.mnuEditClear.Name = "mnuEditClear";
            this.mnuEditClear.ShortcutKeys = System.Windows.Forms.Keys.Delete;
            this.mnuEditClear.Size = new System.Drawing.Size(267, 22);
            this.mnuEditClear.Text = "Cl&ear";
            this.mnuEditClear.Click += new System.EventHandler(this.mnuEditClear_Click);
            // 
            // toolStripMenuItem21
            // 
            this.toolStripMenuItem21.Name = "toolStripMenuItem21";
            this.toolStripMenuItem21.Size = new System.Drawing.Size(264, 6);
            // 
            // mnuEditFind
            // 
            this.mnuEditFind.Name = "mnuEditFind";
            this.mnuEditFind.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F)));
            this.mnuEditFind.Size = new System.Drawing.Size(267, 22);
            this.mnuEditFind.Text = "&Find";
            this.mnuEditFind.Click += new System.EventHandler(this.mnuEditFind_Click);
            // 
            // mnuEditReplace
            // 
            this.mnuEditReplace.Name = "mnuEditReplace";
            this.mnuEditReplace.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.R)));
            this.mnuEditReplace.Size = new System.Drawing.Size(267, 22);
            this.mnuEditReplace.Text = "&Replace";
            this.mnuEditReplace.Click += new System.EventHandler(this.mnuEditReplace_Click);
            //
            // toolStripMenuItem28
            // 
            this.toolStripMenuItem28.DropDownItems.AddRange(new ToolStripItem[] {
            this.changeCaseToolStripMenuItem,
            this.fieldEditsToolStripMenuItem,
            this.mathFunctionsToolStripMenuItem
            });
            this.toolStripMenuItem28.Name = "toolStripMenuItem28";
            this.toolStripMenuItem28.Size = new System.Drawing.Size(267, 22);
            this.toolStripMenuItem28.Text = "Edit Shortcuts";
            // 
            // changeCaseToolStripMenuItem
            // 
            this.changeCaseToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.lowerCaseToolStripMenuItem,
            this.upperCaseToolStripMenuItem,
            this.sentenceCaseToolStripMenuItem,
            this.initialCaseToolStripMenuItem,
            this.capitalizeInitialCharacterToolStripMenuItem
            });
            this.changeCaseToolStripMenuItem.Name = "changeCaseToolStripMenuItem";
            this.changeCaseToolStripMenuItem.Size = new System.Drawing.Size(163, 22);
            this.changeCaseToolStripMenuItem.Text = "Change Case";
            // 
            // lowerCaseToolStripMenuItem
            // 
            this.lowerCaseToolStripMenuItem.Name = "lowerCaseToolStripMenuItem";
            this.lowerCaseToolStripMenuItem.Size = new System.Drawing.Size(227, 22);
            this.lowerCaseToolStripMenuItem.Text = "lower case";
            this.lowerCaseToolStripMenuItem.Click += new System.EventHandler(this.lowerCaseToolStripMenuItem_Click);
            // 
            // upperCaseToolStripMenuItem
            // 
            this.upperCaseToolStripMenuItem.Name = "upperCaseToolStripMenuItem";
            this.upperCaseToolStripMenuItem.Size = new System.Drawing.Size(227, 22);
            this.upperCaseToolStripMenuItem.Text = "UPPER CASE";
            this.upperCaseToolStripMenuItem.Click += new System.EventHandler(this.upperCaseToolStripMenuItem_Click);
            // 
            // sentenceCaseToolStripMenuItem
            // 
            this.sentenceCaseToolStripMenuItem.Name = "sentenceCaseToolStripMenuItem";
            this.sentenceCaseToolStripMenuItem.Size = new System.Drawing.Size(227, 22);
            this.sentenceCaseToolStripMenuItem.Text = "Title Case";
            this.sentenceCaseToolStripMenuItem.Click += new System.EventHandler(this.sentenceCaseToolStripMenuItem_Click);
            // 
            // initialCaseToolStripMenuItem
            // 
            this.initialCaseToolStripMenuItem.Name = "initialCaseToolStripMenuItem";
            this.initialCaseToolStripMenuItem.Size = new System.Drawing.Size(227, 22);
            this.initialCaseToolStripMenuItem.Text = "Initial case";
            this.initialCaseToolStripMenuItem.Click += new System.EventHandler(this.initialCaseToolStripMenuItem_Click);
            // 
            // capitalizeInitialCharacterToolStripMenuItem
            // 
            this.capitalizeInitialCharacterToolStripMenuItem.Name = "capitalizeInitialCharacterToolStripMenuItem";
            this.capitalizeInitialCharacterToolStripMenuItem.Size = new System.Drawing.Size(227, 22);
            this.capitalizeInitialCharacterToolStripMenuItem.Text = "Capitalize Initial Character";
            this.capitalizeInitialCharacterToolStripMenuItem.Click += new System.EventHandler(this.capitalizeInitialCharacterToolStripMenuItem_Click);
            // 
            // fieldEditsToolStripMenuItem
            // 
            this.fieldEditsToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            toolStripMenuItem35,
            toolStripMenuItem62,
            this.generatePairedISBN13ValuesToolStripMenuItem,
            this.toolStripMenuItem59,
            this.replaceHTMLEntitiesToolStripMenuItem,
            this.set005ToCurrentTimeToolStripMenuItem,
            this.swapTitleToolStripMenuItem
            });
            this.fieldEditsToolStripMenuItem.Name = "fieldEditsToolStripMenuItem";
            this.fieldEditsToolStripMenuItem.Size = new System.Drawing.Size(163, 22);
            this.fieldEditsToolStripMenuItem.Text = "Field Edits";
            this.fieldEditsToolStripMenuItem.Click += new EventHandler(this.fieldEditsToolStripMenuItem_Click);
            // 
            // toolStripMenuItem35
            // 
            this.toolStripMenuItem35.DropDownItems.AddRange(new ToolStripItem[] {
            this.mnuEditShortCutFieldEditCleanISBDPunct, 
            this.mnuEditShortcutFieldEditCleanSmartChars,
            this.correctlcubrcubMnemonicErrorsToolStripMenuItem,
            this.mnuEditLimitFields
            });
            this.toolStripMenuItem35.Name = "toolStripMenuItem35";
            this.toolStripMenuItem35.Size = new System.Drawing.Size(270, 22);
            this.toolStripMenuItem35.Text = "Data Clean-up Tools";
            // 
            // mnuEditShortCutFieldEditCleanISBDPunct
            // 
            this.mnuEditShortCutFieldEditCleanISBDPunct.Name = "mnuEditShortCutFieldEditCleanISBDPunct";
            this.mnuEditShortCutFieldEditCleanISBDPunct.Size = new System.Drawing.Size(299, 22);
            this.mnuEditShortCutFieldEditCleanISBDPunct.Text = "Clean ISBD Punctuation";
            this.mnuEditShortCutFieldEditCleanISBDPunct.Click += new System.EventHandler(this.mnuEditShortCutFieldEditCleanISBDPunct_Click);
            // 
            // mnuEditShortcutFieldEditCleanSmartChars
            // 
            this.mnuEditShortcutFieldEditCleanSmartChars.Name = "mnuEditShortcutFieldEditCleanSmartChars";
            this.mnuEditShortcutFieldEditCleanSmartChars.Size = new System.Drawing.Size(299, 22);
            this.mnuEditShortcutFieldEditCleanSmartChars.Text = "Clean Smart Characters";
            this.mnuEditShortcutFieldEditCleanSmartChars.Click += new System.EventHandler(this.mnuEditShortcutFieldEditCleanSmartChars_Click);
            // 
            // correctlcubrcubMnemonicErrorsToolStripMenuItem
            // 
            this.correctlcubrcubMnemonicErrorsToolStripMenuItem.Name = "correctlcubrcubMnemonicErrorsToolStripMenuItem";
            this.correctlcubrcubMnemonicErrorsToolStripMenuItem.Size = new System.Drawing.Size(299, 22);
            this.correctlcubrcubMnemonicErrorsToolStripMenuItem.Text = "Correct {lcub}/{rcub} Mnemonic Errors";
            this.correctlcubrcubMnemonicErrorsToolStripMenuItem.Click += new System.EventHandler(this.correctlcubrcubMnemonicErrorsToolStripMenuItem_Click);
            // 
            // mnuEditLimitFields
            // 
            this.mnuEditLimitFields.Name = "mnuEditLimitFields";
            this.mnuEditLimitFields.ShowShortcutKeys = false;
            this.mnuEditLimitFields.Size = new System.Drawing.Size(299, 22);
            this.mnuEditLimitFields.Text = "Limit Number of Fields";
            this.mnuEditLimitFields.Click += new System.EventHandler(this.toolStripMenuItem33_Click);
            // 
            // toolStripMenuItem62 (Find Data Tools)
            // 
            this.toolStripMenuItem62.DropDownItems.AddRange(new ToolStripItem[] {
            this.mnuEditShortCutsMissingWord,
            this.findRecordsMissingFieldToolStripMenuItem,
            toolStripMenuItem39,
            toolStripMenuItem40
            });
            this.toolStripMenuItem62.Name = "toolStripMenuItem62";
            this.toolStripMenuItem62.Size = new System.Drawing.Size(270, 22);
            this.toolStripMenuItem62.Text = "Find Data Tools";
            // 
            // mnuEditShortCutsMissingWord
            // 
            this.mnuEditShortCutsMissingWord.Name = "mnuEditShortCutsMissingWord";
            this.mnuEditShortCutsMissingWord.Size = new System.Drawing.Size(309, 22);
            this.mnuEditShortCutsMissingWord.Text = "Find Fields Missing A Word";
            this.mnuEditShortCutsMissingWord.Click += new System.EventHandler(this.mnuEditShortCutsMissingWord_Click);
            // 
            // findRecordsMissingFieldToolStripMenuItem
            // 
            this.findRecordsMissingFieldToolStripMenuItem.Name = "findRecordsMissingFieldToolStripMenuItem";
            this.findRecordsMissingFieldToolStripMenuItem.Size = new System.Drawing.Size(309, 22);
            this.findRecordsMissingFieldToolStripMenuItem.Text = "Find Records Missing Field";
            this.findRecordsMissingFieldToolStripMenuItem.Click += new System.EventHandler(this.findRecordsMissingFieldToolStripMenuItem_Click);
            // 
            // toolStripMenuItem39
            // 
            toolStripMenuItem39.Name = "toolStripMenuItem39";
            toolStripMenuItem39.Size = new System.Drawing.Size(309, 22);
            toolStripMenuItem39.Text = "Find Records With Duplicate Tags";
            toolStripMenuItem39.Click += new System.EventHandler(this.toolStripMenuItem39_Click);
            // 
            // toolStripMenuItem40
            // 
            toolStripMenuItem40.Name = "toolStripMenuItem40";
            toolStripMenuItem40.Size = new System.Drawing.Size(309, 22);
            toolStripMenuItem40.Text = "Find Records With Duplicate Field Data";
            toolStripMenuItem40.Visible = false;
            toolStripMenuItem40.Click += new System.EventHandler(this.toolStripMenuItem40_Click);            
            // 
            // generatePairedISBN13ValuesToolStripMenuItem
            // 
            this.generatePairedISBN13ValuesToolStripMenuItem.Name = "generatePairedISBN13ValuesToolStripMenuItem";
            this.generatePairedISBN13ValuesToolStripMenuItem.Size = new System.Drawing.Size(270, 22);
            this.generatePairedISBN13ValuesToolStripMenuItem.Text = "Generate Paired ISBN-13 Values";
            this.generatePairedISBN13ValuesToolStripMenuItem.Click += new System.EventHandler(this.generatePairedISBN13ValuesToolStripMenuItem_Click);
            // 
            // toolStripMenuItem59
            // 
            this.toolStripMenuItem59.Name = "toolStripMenuItem59";
            this.toolStripMenuItem59.Size = new System.Drawing.Size(270, 22);
            this.toolStripMenuItem59.Text = "Insert Generic LDR If Missing";
            this.toolStripMenuItem59.Click += new System.EventHandler(this.toolStripMenuItem59_Click);
            // 
            // replaceHTMLEntitiesToolStripMenuItem
            // 
            this.replaceHTMLEntitiesToolStripMenuItem.Name = "replaceHTMLEntitiesToolStripMenuItem";
            this.replaceHTMLEntitiesToolStripMenuItem.Size = new System.Drawing.Size(270, 22);
            this.replaceHTMLEntitiesToolStripMenuItem.Text = "Replace HTML Entities";
            this.replaceHTMLEntitiesToolStripMenuItem.Click += new System.EventHandler(this.replaceHTMLEntitiesToolStripMenuItem_Click);
            // 
            // set005ToCurrentTimeToolStripMenuItem
            // 
            this.set005ToCurrentTimeToolStripMenuItem.Name = "set005ToCurrentTimeToolStripMenuItem";
            this.set005ToCurrentTimeToolStripMenuItem.Size = new System.Drawing.Size(270, 22);
            this.set005ToCurrentTimeToolStripMenuItem.Text = "Set 005 to Current Time";
            this.set005ToCurrentTimeToolStripMenuItem.Click += new System.EventHandler(this.set005ToCurrentTimeToolStripMenuItem_Click);
            // 
            // swapTitleToolStripMenuItem
            // 
            this.swapTitleToolStripMenuItem.Name = "swapTitleToolStripMenuItem";
            this.swapTitleToolStripMenuItem.Size = new System.Drawing.Size(270, 22);
            this.swapTitleToolStripMenuItem.Text = "Swap Title";
            this.swapTitleToolStripMenuItem.Click += new System.EventHandler(this.swapTitleToolStripMenuItem_Click);
            // 
            // mathFunctionsToolStripMenuItem
            // 
            this.mathFunctionsToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.convertToDecimalDegreesToolStripMenuItem});
            this.mathFunctionsToolStripMenuItem.Name = "mathFunctionsToolStripMenuItem";
            this.mathFunctionsToolStripMenuItem.Size = new System.Drawing.Size(163, 22);
            this.mathFunctionsToolStripMenuItem.Text = "Math Functions";
            this.mathFunctionsToolStripMenuItem.Click += new EventHandler(mathFunctionsToolStripMenuItem_Click);
            // 
            // convertToDecimalDegreesToolStripMenuItem
            // 
            this.convertToDecimalDegreesToolStripMenuItem.Name = "convertToDecimalDegreesToolStripMenuItem";
            this.convertToDecimalDegreesToolStripMenuItem.Size = new System.Drawing.Size(249, 22);
            this.convertToDecimalDegreesToolStripMenuItem.Text = "Convert To Decimal Degrees";
            this.convertToDecimalDegreesToolStripMenuItem.Click += new EventHandler(convertToDecimalDegreesToolStripMenuItem_Click);
            // 
            // mnuEditJumpTo
            // 
            this.mnuEditJumpTo.DropDownItems.AddRange(new ToolStripItem[] {
            this.jumpToRecordToolStripMenuItem,
            this.jumpToPageToolStripMenuItem
            });
            this.mnuEditJumpTo.Name = "mnuEditJumpTo";
            this.mnuEditJumpTo.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.J)));
            this.mnuEditJumpTo.Size = new System.Drawing.Size(267, 22);
            this.mnuEditJumpTo.Text = "&Jump to...";
            // 
            // jumpToRecordToolStripMenuItem
            // 
            this.jumpToRecordToolStripMenuItem.Name = "jumpToRecordToolStripMenuItem";
            this.jumpToRecordToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Alt)
                            | System.Windows.Forms.Keys.R)));
            this.jumpToRecordToolStripMenuItem.Size = new System.Drawing.Size(240, 22);
            this.jumpToRecordToolStripMenuItem.Text = "Jump to...Record";
            this.jumpToRecordToolStripMenuItem.Click += new System.EventHandler(this.mnuEditJumpTo_Click);
            // 
            // jumpToPageToolStripMenuItem
            // 
            this.jumpToPageToolStripMenuItem.Name = "jumpToPageToolStripMenuItem";
            this.jumpToPageToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Alt)
                            | System.Windows.Forms.Keys.P)));
            this.jumpToPageToolStripMenuItem.Size = new System.Drawing.Size(240, 22);
            this.jumpToPageToolStripMenuItem.Text = "Jump to...Page";
            this.jumpToPageToolStripMenuItem.Click += new System.EventHandler(this.jumpToPageToolStripMenuItem_Click);
            // 
            // toolStripMenuItem22
            // 
            this.toolStripMenuItem22.Name = "toolStripMenuItem22";
            this.toolStripMenuItem22.Size = new System.Drawing.Size(264, 6);
            // 
            // mnuEditControl
            // 
            this.mnuEditControl.Name = "mnuEditControl";
            this.mnuEditControl.Size = new System.Drawing.Size(267, 22);
            this.mnuEditControl.Text = "Insert Single Control Number";
            this.mnuEditControl.Click += new System.EventHandler(this.mnuEditControl_Click);
            // 
            // mnuEdit006
            // 
            this.mnuEdit006.DropDownItems.AddRange(new ToolStripItem[] {
            this.mnuEdit006Edit,
            this.toolStripMenuItem23,
            this.mnuEdit006Book,
            this.mnuEdit006Serial,
            this.mnuEdit006Map,
            this.mnuEdit006Sound,
            this.mnuEdit006Score,
            this.mnuEdit006ER,
            this.mnuEdit006Visual,
            this.mnuEdit006Mixed
            });
            this.mnuEdit006.Name = "mnuEdit006";
            mnuEdit006.Size = new System.Drawing.Size(267, 22);
            mnuEdit006.Text = "Insert/Edit 00&6";
            // 
            // mnuEdit006Edit
            // 
            this.mnuEdit006Edit.Name = "mnuEdit006Edit";
            this.mnuEdit006Edit.Size = new System.Drawing.Size(213, 22);
            this.mnuEdit006Edit.Text = "Edit";
            this.mnuEdit006Edit.Click += new System.EventHandler(this.mnuEdit006Edit_Click);
            // 
            // toolStripMenuItem23
            // 
            this.toolStripMenuItem23.Name = "toolStripMenuItem23";
            this.toolStripMenuItem23.Size = new System.Drawing.Size(210, 6);
            // 
            // mnuEdit006Book
            // 
            this.mnuEdit006Book.Name = "mnuEdit006Book";
            this.mnuEdit006Book.Size = new System.Drawing.Size(213, 22);
            this.mnuEdit006Book.Text = "Book";
            this.mnuEdit006Book.Click += new System.EventHandler(this.mnuEdit006Book_Click);
            // 
            // mnuEdit006Serial
            // 
            this.mnuEdit006Serial.Name = "mnuEdit006Serial";
            this.mnuEdit006Serial.Size = new System.Drawing.Size(213, 22);
            this.mnuEdit006Serial.Text = "Continuing Resource";
            this.mnuEdit006Serial.Click += new System.EventHandler(this.mnuEdit006Serial_Click);
            // 
            // mnuEdit006Map
            // 
            this.mnuEdit006Map.Name = "mnuEdit006Map";
            this.mnuEdit006Map.Size = new System.Drawing.Size(213, 22);
            this.mnuEdit006Map.Text = "Cartographic Resource";
            this.mnuEdit006Map.Click += new System.EventHandler(this.mnuEdit006Map_Click);
            // 
            // mnuEdit006Sound
            // 
            this.mnuEdit006Sound.Name = "mnuEdit006Sound";
            this.mnuEdit006Sound.Size = new System.Drawing.Size(213, 22);
            this.mnuEdit006Sound.Text = "Sound Recording";
            this.mnuEdit006Sound.Click += new System.EventHandler(this.mnuEdit006Sound_Click);
            // 
            // mnuEdit006Score
            // 
            this.mnuEdit006Score.Name = "mnuEdit006Score";
            this.mnuEdit006Score.Size = new System.Drawing.Size(213, 22);
            this.mnuEdit006Score.Text = "Score";
            this.mnuEdit006Score.Click += new System.EventHandler(this.mnuEdit006Score_Click);
            // 
            // mnuEdit006ER
            // 
            this.mnuEdit006ER.Name = "mnuEdit006ER";
            this.mnuEdit006ER.Size = new System.Drawing.Size(213, 22);
            this.mnuEdit006ER.Text = "Electronic Resource";
            this.mnuEdit006ER.Click += new System.EventHandler(this.mnuEdit006ER_Click);
            // 
            // mnuEdit006Visual
            // 
            this.mnuEdit006Visual.Name = "mnuEdit006Visual";
            this.mnuEdit006Visual.Size = new System.Drawing.Size(213, 22);
            this.mnuEdit006Visual.Text = "Visual Material";
            this.mnuEdit006Visual.Click += new System.EventHandler(this.mnuEdit006Visual_Click);
            // 
            // mnuEdit006Mixed
            // 
            this.mnuEdit006Mixed.Name = "mnuEdit006Mixed";
            this.mnuEdit006Mixed.Size = new System.Drawing.Size(213, 22);
            this.mnuEdit006Mixed.Text = "Mixed Material";
            this.mnuEdit006Mixed.Click += new System.EventHandler(this.mnuEdit006Mixed_Click);
            // 
            // mnuEdit008
            // 
            this.mnuEdit008.DropDownItems.AddRange(new ToolStripItem[] {
            this.mnuEdit008Edit,
            this.toolStripSeparator9,
            this.mnuEdit008Book,
            this.mnuEdit008Serial,
            this.mnuEdit008Map,
            this.mnuEdit008Sound,
            this.mnuEdit008Score,
            this.mnuEdit008ER,
            this.mnuEdit008Visual,
            this.mnuEdit008Mixed
            });
            this.mnuEdit008.Name = "mnuEdit008";
            this.mnuEdit008.Size = new System.Drawing.Size(267, 22);
            this.mnuEdit008.Text = "Insert/Edit 00&8";
            // 
            // mnuEdit008Edit
            // 
            this.mnuEdit008Edit.Name = "mnuEdit008Edit";
            this.mnuEdit008Edit.Size = new System.Drawing.Size(213, 22);
            this.mnuEdit008Edit.Text = "Edit";
            this.mnuEdit008Edit.Click += new System.EventHandler(this.mnuEdit008Edit_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(210, 6);
            // 
            // mnuEdit008Book
            // 
            this.mnuEdit008Book.Name = "mnuEdit008Book";
            this.mnuEdit008Book.Size = new System.Drawing.Size(213, 22);
            this.mnuEdit008Book.Text = "Book";
            this.mnuEdit008Book.Click += new System.EventHandler(this.mnuEdit008Book_Click);
            // 
            // mnuEdit008Serial
            // 
            this.mnuEdit008Serial.Name = "mnuEdit008Serial";
            this.mnuEdit008Serial.Size = new System.Drawing.Size(213, 22);
            this.mnuEdit008Serial.Text = "Continuing Resource";
            this.mnuEdit008Serial.Click += new System.EventHandler(this.mnuEdit008Serial_Click);
            // 
            // mnuEdit008Map
            // 
            this.mnuEdit008Map.Name = "mnuEdit008Map";
            this.mnuEdit008Map.Size = new System.Drawing.Size(213, 22);
            this.mnuEdit008Map.Text = "Cartographic Resource";
            this.mnuEdit008Map.Click += new System.EventHandler(this.mnuEdit008Map_Click);
            // 
            // mnuEdit008Sound
            // 
            this.mnuEdit008Sound.Name = "mnuEdit008Sound";
            this.mnuEdit008Sound.Size = new System.Drawing.Size(213, 22);
            this.mnuEdit008Sound.Text = "Sound Recording";
            this.mnuEdit008Sound.Click += new System.EventHandler(this.mnuEdit008Sound_Click);
            // 
            // mnuEdit008Score
            // 
            this.mnuEdit008Score.Name = "mnuEdit008Score";
            this.mnuEdit008Score.Size = new System.Drawing.Size(213, 22);
            this.mnuEdit008Score.Text = "Score";
            this.mnuEdit008Score.Click += new System.EventHandler(this.mnuEdit008Score_Click);
            // 
            // mnuEdit008ER
            // 
            this.mnuEdit008ER.Name = "mnuEdit008ER";
            this.mnuEdit008ER.Size = new System.Drawing.Size(213, 22);
            this.mnuEdit008ER.Text = "Electronic Resource";
            this.mnuEdit008ER.Click += new System.EventHandler(this.mnuEdit008ER_Click);
            // 
            // mnuEdit008Visual
            // 
            this.mnuEdit008Visual.Name = "mnuEdit008Visual";
            this.mnuEdit008Visual.Size = new System.Drawing.Size(213, 22);
            this.mnuEdit008Visual.Text = "Visual Material";
            this.mnuEdit008Visual.Click += new System.EventHandler(this.mnuEdit008Visual_Click);
            // 
            // mnuEdit008Mixed
            // 
            this.mnuEdit008Mixed.Name = "mnuEdit008Mixed";
            this.mnuEdit008Mixed.Size = new System.Drawing.Size(213, 22);
            this.mnuEdit008Mixed.Text = "Mixed Material";
            this.mnuEdit008Mixed.Click += new System.EventHandler(this.mnuEdit008Mixed_Click);
            // 
            // toolStripMenuItem36
            // 
            this.toolStripMenuItem36.Name = "toolStripMenuItem36";
            this.toolStripMenuItem36.Size = new System.Drawing.Size(264, 6);
            // 
            // toolStripMenuItem27
            // 
            this.toolStripMenuItem27.DropDownItems.AddRange(new ToolStripItem[] {
            this.mnuEditConverttoUTF8,
            this.mnuEditConvertoMarc8});
            this.toolStripMenuItem27.Name = "toolStripMenuItem27";
            this.toolStripMenuItem27.Size = new System.Drawing.Size(267, 22);
            this.toolStripMenuItem27.Text = "Convert Clipboard Content";
            // 
            // mnuEditConverttoUTF8
            // 
            this.mnuEditConverttoUTF8.Name = "mnuEditConverttoUTF8";
            this.mnuEditConverttoUTF8.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Alt)
                        | System.Windows.Forms.Keys.U)));
            this.mnuEditConverttoUTF8.Size = new System.Drawing.Size(245, 22);
            this.mnuEditConverttoUTF8.Text = "MARC-8 to UTF-8";
            this.mnuEditConverttoUTF8.Click += new System.EventHandler(this.mnuEditConverttoUTF8_Click);
            // 
            // mnuEditConvertoMarc8
            // 
            this.mnuEditConvertoMarc8.Name = "mnuEditConvertoMarc8";
            this.mnuEditConvertoMarc8.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Alt)
                        | System.Windows.Forms.Keys.M)));
            this.mnuEditConvertoMarc8.Size = new System.Drawing.Size(245, 22);
            this.mnuEditConvertoMarc8.Text = "UTF-8 to MARC-8";
            this.mnuEditConvertoMarc8.Click += new System.EventHandler(this.mnuEditConvertoMarc8_Click);
            // 
            // toolStripMenuItem54
            // 
            this.toolStripMenuItem54.Name = "toolStripMenuItem54";
            this.toolStripMenuItem54.Size = new System.Drawing.Size(267, 22);
            this.toolStripMenuItem54.Text = "International Keyboard Shortcuts";
            this.toolStripMenuItem54.Click += new System.EventHandler(this.toolStripMenuItem54_Click);
            // 
            // mnuEditALA
            // 
            this.mnuEditALA.Name = "mnuEditALA";
            this.mnuEditALA.ShortcutKeys = System.Windows.Forms.Keys.F12;
            this.mnuEditALA.Size = new System.Drawing.Size(267, 22);
            this.mnuEditALA.Text = "MARC-8 A&LA characterset";
            this.mnuEditALA.Click += new System.EventHandler(this.mnuEditALA_Click);
            //
            // mnEditStripDiacritics
            //
            this.mnEditStripDiacritics.Name = "mnEditStripDiacritics";
            this.mnEditStripDiacritics.Size = new System.Drawing.Size(267, 22);
            this.mnEditStripDiacritics.Text = "Strip Diacritics";
            this.mnEditStripDiacritics.Click += new EventHandler(this.mnEditStripDiacritics_Click);
            // 
            // mnuEditUTF8CharacterMap
            // 
            this.mnuEditUTF8CharacterMap.Name = "mnuEditUTF8CharacterMap";
            this.mnuEditUTF8CharacterMap.Size = new System.Drawing.Size(267, 22);
            this.mnuEditUTF8CharacterMap.Text = "UTF-8 Character Map";
            this.mnuEditUTF8CharacterMap.Click += new System.EventHandler(this.mnuEditUTF8CharacterMap_Click);
            // 
            // toolStripMenuItem51
            // 
            this.toolStripMenuItem51.Name = "toolStripMenuItem51";
            this.toolStripMenuItem51.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift)
                        | System.Windows.Forms.Keys.V)));
            this.toolStripMenuItem51.Size = new System.Drawing.Size(267, 22);
            this.toolStripMenuItem51.Text = "Virtual Keyboard";
            this.toolStripMenuItem51.Click += new System.EventHandler(this.toolStripMenuItem51_Click);
            // 
            // toolStripMenuItem37
            // 
            this.toolStripMenuItem37.Name = "toolStripMenuItem37";
            this.toolStripMenuItem37.Size = new System.Drawing.Size(264, 6);
            // 
            // mnuEditSelectAll
            // 
            this.mnuEditSelectAll.Name = "mnuEditSelectAll";
            this.mnuEditSelectAll.ShortcutKeys = ((System.Windows.Forms.Keys)(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A));
            this.mnuEditSelectAll.Size = new System.Drawing.Size(267, 22);
            this.mnuEditSelectAll.Text = "Select &All";
            this.mnuEditSelectAll.Click += new System.EventHandler(this.mnuEditSelectAll_Click);
            // 
            // mnuShowLineNumbers
            // 
            this.mnuShowLineNumbers.Name = "mnuShowLineNumbers";
            this.mnuShowLineNumbers.Size = new System.Drawing.Size(267, 22);
            this.mnuShowLineNumbers.Text = "Show Line Numbers";
            this.mnuShowLineNumbers.CheckedChanged += new System.EventHandler(this.mnuShowLineNumbers_CheckedChanged);
            this.mnuShowLineNumbers.Click += new System.EventHandler(this.mnuShowLineNumbers_Click);
            // 
            // mnuEditWrap
            // 
            this.mnuEditWrap.Checked = true;
            this.mnuEditWrap.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mnuEditWrap.Name = "mnuEditWrap";
            this.mnuEditWrap.Size = new System.Drawing.Size(267, 22);
            this.mnuEditWrap.Text = "Word Wrap";
            this.mnuEditWrap.Click += new System.EventHandler(this.mnuEditWrap_Click);
            // 
            // toolStripMenuItem38
            // 
            this.toolStripMenuItem38.Name = "toolStripMenuItem38";
            this.toolStripMenuItem38.Size = new System.Drawing.Size(264, 6);
            // 
            // mnuEditRTL
            // 
            this.mnuEditRTL.Name = "mnuEditRTL";
            this.mnuEditRTL.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift)
                        | System.Windows.Forms.Keys.R)));
            this.mnuEditRTL.Size = new System.Drawing.Size(267, 22);
            this.mnuEditRTL.Text = "Display Right to Left";
            this.mnuEditRTL.Click += new System.EventHandler(this.mnuEditRTL_Click);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.toolStripSeparator10.Size = new System.Drawing.Size(264, 6);
            // 
            // mnuToolsOptions
            // 
            this.mnuToolsOptions.Name = "mnuToolsOptions";
            this.mnuToolsOptions.Size = new System.Drawing.Size(267, 22);
            this.mnuToolsOptions.Text = "Preferences";
            this.mnuToolsOptions.Click += new System.EventHandler(this.mnuToolsOptions_Click);
            // 
            // mnuFont
            // 
            this.mnuFont.DropDownItems.AddRange(new ToolStripItem[] {
            this.mnuFontFont,
            this.mnuFontColor});
            this.mnuFont.Name = "mnuFont";
            this.mnuFont.Size = new System.Drawing.Size(52, 23);
            this.mnuFont.Text = "F&onts";
            this.mnuFont.Click += new System.EventHandler(this.mnuFont_Click);
            // 
            // mnuFontFont
            // 
            this.mnuFontFont.Name = "mnuFontFont";
            this.mnuFontFont.Size = new System.Drawing.Size(115, 22);
            this.mnuFontFont.Text = "&Font...";
            this.mnuFontFont.Click += new System.EventHandler(this.mnuFontFont_Click);
            // 
            // mnuFontColor
            // 
            this.mnuFontColor.Name = "mnuFontColor";
            this.mnuFontColor.Size = new System.Drawing.Size(115, 22);
            this.mnuFontColor.Text = "&Color...";
            this.mnuFontColor.Click += new System.EventHandler(this.mnuFontColor_Click);
            // 
            // mnuReports
            // 
            this.mnuReports.DropDownItems.AddRange(new ToolStripItem[] {
            this.mnuReportsCustom,
            this.mnuReportsField,
            this.tlReportsMaterialReport,
            this.toolStripMenuItem4,
            this.mARCValidatorToolStripMenuItem,
            this.validateISBNSToolStripMenuItem,
            this.validateISSNSToolStripMenuItem,
            this.toolStripMenuItem45,
            this.toolStripMenuItem24,
            this.manageLogFilesToolStripMenuItem
            });
            this.mnuReports.Name = "mnuReports";
            this.mnuReports.Size = new System.Drawing.Size(67, 23);
            this.mnuReports.Text = "&Reports";
            // 
            // mnuReportsCustom
            // 
            this.mnuReportsCustom.Name = "mnuReportsCustom";
            this.mnuReportsCustom.Size = new System.Drawing.Size(211, 22);
            this.mnuReportsCustom.Text = "Custom Report";
            this.mnuReportsCustom.Click += new System.EventHandler(this.mnuReportsCustom_Click);
            // 
            // mnuReportsField
            // 
            this.mnuReportsField.Name = "mnuReportsField";
            this.mnuReportsField.Size = new System.Drawing.Size(211, 22);
            this.mnuReportsField.Text = "&Field Count";
            this.mnuReportsField.Click += new System.EventHandler(this.mnuReportsField_Click);
            // 
            // tlReportsMaterialReport
            // 
            this.tlReportsMaterialReport.DropDownItems.AddRange(new ToolStripItem[] {
            this.generateReportToolStripMenuItem,
            this.toolStripMenuItem30,
            this.findBookToolStripMenuItem});
            this.tlReportsMaterialReport.Name = "tlReportsMaterialReport";
            this.tlReportsMaterialReport.Size = new System.Drawing.Size(211, 22);
            this.tlReportsMaterialReport.Text = "Material Type Report";
            this.tlReportsMaterialReport.Click += new System.EventHandler(this.tlReportsMaterialReport_Click);
            // 
            // generateReportToolStripMenuItem
            // 
            this.generateReportToolStripMenuItem.Name = "generateReportToolStripMenuItem";
            this.generateReportToolStripMenuItem.Size = new System.Drawing.Size(209, 22);
            this.generateReportToolStripMenuItem.Text = "Generate Report";
            this.generateReportToolStripMenuItem.Click += new System.EventHandler(this.generateReportToolStripMenuItem_Click);
            // 
            // toolStripMenuItem30
            // 
            this.toolStripMenuItem30.Name = "toolStripMenuItem30";
            this.toolStripMenuItem30.Size = new System.Drawing.Size(206, 6);
            // 
            // findBookToolStripMenuItem
            // 
            this.findBookToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.booksToolStripMenuItem,
            this.toolStripMenuItem32,
            this.continuingResourcesToolStripMenuItem,
            this.mapsToolStripMenuItem,
            this.mixedMaterialsToolStripMenuItem,
            this.scoresToolStripMenuItem,
            this.soundRecordingsToolStripMenuItem,
            this.visualMaterialsToolStripMenuItem,
            this.toolStripMenuItem63,
            this.userDefinedToolStripMenuItem
            });
            this.findBookToolStripMenuItem.Name = "findBookToolStripMenuItem";
            this.findBookToolStripMenuItem.Size = new System.Drawing.Size(209, 22);
            this.findBookToolStripMenuItem.Text = "Find Records By Type";
            // 
            // booksToolStripMenuItem
            // 
            this.booksToolStripMenuItem.Name = "booksToolStripMenuItem";
            this.booksToolStripMenuItem.Size = new System.Drawing.Size(205, 22);
            this.booksToolStripMenuItem.Text = "Books";
            this.booksToolStripMenuItem.Click += new System.EventHandler(this.booksToolStripMenuItem_Click);
            // 
            // toolStripMenuItem32
            // 
            this.toolStripMenuItem32.Name = "toolStripMenuItem32";
            this.toolStripMenuItem32.Size = new System.Drawing.Size(205, 22);
            this.toolStripMenuItem32.Text = "Computer Files";
            this.toolStripMenuItem32.Click += new System.EventHandler(this.toolStripMenuItem32_Click);
            // 
            // continuingResourcesToolStripMenuItem
            // 
            this.continuingResourcesToolStripMenuItem.Name = "continuingResourcesToolStripMenuItem";
            this.continuingResourcesToolStripMenuItem.Size = new System.Drawing.Size(205, 22);
            this.continuingResourcesToolStripMenuItem.Text = "Continuing Resources";
            this.continuingResourcesToolStripMenuItem.Click += new System.EventHandler(this.continuingResourcesToolStripMenuItem_Click);
            // 
            // mapsToolStripMenuItem
            // 
            this.mapsToolStripMenuItem.Name = "mapsToolStripMenuItem";
            this.mapsToolStripMenuItem.Size = new System.Drawing.Size(205, 22);
            this.mapsToolStripMenuItem.Text = "Maps";
            this.mapsToolStripMenuItem.Click += new System.EventHandler(this.mapsToolStripMenuItem_Click);
            // 
            // mixedMaterialsToolStripMenuItem
            // 
            this.mixedMaterialsToolStripMenuItem.Name = "mixedMaterialsToolStripMenuItem";
            this.mixedMaterialsToolStripMenuItem.Size = new System.Drawing.Size(205, 22);
            this.mixedMaterialsToolStripMenuItem.Text = "Mixed Materials";
            this.mixedMaterialsToolStripMenuItem.Click += new System.EventHandler(this.mixedMaterialsToolStripMenuItem_Click);
            // 
            // scoresToolStripMenuItem
            // 
            this.scoresToolStripMenuItem.Name = "scoresToolStripMenuItem";
            this.scoresToolStripMenuItem.Size = new System.Drawing.Size(205, 22);
            this.scoresToolStripMenuItem.Text = "Scores";
            this.scoresToolStripMenuItem.Click += new System.EventHandler(this.scoresToolStripMenuItem_Click);
            // 
            // soundRecordingsToolStripMenuItem
            // 
            this.soundRecordingsToolStripMenuItem.Name = "soundRecordingsToolStripMenuItem";
            this.soundRecordingsToolStripMenuItem.Size = new System.Drawing.Size(205, 22);
            this.soundRecordingsToolStripMenuItem.Text = "Sound Recordings";
            this.soundRecordingsToolStripMenuItem.Click += new System.EventHandler(this.soundRecordingsToolStripMenuItem_Click);
            // 
            // visualMaterialsToolStripMenuItem
            // 
            this.visualMaterialsToolStripMenuItem.Name = "visualMaterialsToolStripMenuItem";
            this.visualMaterialsToolStripMenuItem.Size = new System.Drawing.Size(205, 22);
            this.visualMaterialsToolStripMenuItem.Text = "Visual Materials";
            this.visualMaterialsToolStripMenuItem.Click += new System.EventHandler(this.visualMaterialsToolStripMenuItem_Click);
            // 
            // toolStripMenuItem63
            // 
            this.toolStripMenuItem63.Name = "toolStripMenuItem63";
            this.toolStripMenuItem63.Size = new System.Drawing.Size(202, 6);
            // 
            // userDefinedToolStripMenuItem
            // 
            this.userDefinedToolStripMenuItem.Name = "userDefinedToolStripMenuItem";
            this.userDefinedToolStripMenuItem.Size = new System.Drawing.Size(205, 22);
            this.userDefinedToolStripMenuItem.Text = "User Defined";
            this.userDefinedToolStripMenuItem.Click += new System.EventHandler(this.userDefinedToolStripMenuItem_Click);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(208, 6);
            // 
            // mARCValidatorToolStripMenuItem
            // 
            this.mARCValidatorToolStripMenuItem.Name = "mARCValidatorToolStripMenuItem";
            this.mARCValidatorToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.M)));
            this.mARCValidatorToolStripMenuItem.Size = new System.Drawing.Size(211, 22);
            this.mARCValidatorToolStripMenuItem.Text = "&MARCValidator";
            this.mARCValidatorToolStripMenuItem.Click += new System.EventHandler(this.mnuReportsValidate_Click);
            // 
            // validateISBNSToolStripMenuItem
            // 
            this.validateISBNSToolStripMenuItem.Name = "validateISBNSToolStripMenuItem";
            this.validateISBNSToolStripMenuItem.Size = new System.Drawing.Size(211, 22);
            this.validateISBNSToolStripMenuItem.Text = "Validate ISBNS";
            this.validateISBNSToolStripMenuItem.Click += new System.EventHandler(this.validateISBNSToolStripMenuItem_Click);
            // 
            // validateISSNSToolStripMenuItem
            // 
            this.validateISSNSToolStripMenuItem.Name = "validateISSNSToolStripMenuItem";
            this.validateISSNSToolStripMenuItem.Size = new System.Drawing.Size(211, 22);
            this.validateISSNSToolStripMenuItem.Text = "Validate ISSNS";
            this.validateISSNSToolStripMenuItem.Click += new System.EventHandler(this.validateISSNSToolStripMenuItem_Click);
            // 
            // toolStripMenuItem45
            // 
            this.toolStripMenuItem45.DropDownItems.AddRange(new ToolStripItem[] {
            this.serviceStatusToolStripMenuItem,
            this.toolStripMenuItem46,
            this.validateHeadingsToolStripMenuItem});
            this.toolStripMenuItem45.Name = "toolStripMenuItem45";
            this.toolStripMenuItem45.Size = new System.Drawing.Size(211, 22);
            this.toolStripMenuItem45.Text = "Validate Headings";
            // 
            // serviceStatusToolStripMenuItem
            // 
            this.serviceStatusToolStripMenuItem.Name = "serviceStatusToolStripMenuItem";
            this.serviceStatusToolStripMenuItem.Size = new System.Drawing.Size(186, 22);
            this.serviceStatusToolStripMenuItem.Text = "Service Status";
            this.serviceStatusToolStripMenuItem.Click += new System.EventHandler(this.serviceStatusToolStripMenuItem_Click);
            // 
            // toolStripMenuItem46
            // 
            this.toolStripMenuItem46.Name = "toolStripMenuItem46";
            this.toolStripMenuItem46.Size = new System.Drawing.Size(183, 6);
            // 
            // validateHeadingsToolStripMenuItem
            // 
            this.validateHeadingsToolStripMenuItem.Name = "validateHeadingsToolStripMenuItem";
            this.validateHeadingsToolStripMenuItem.Size = new System.Drawing.Size(186, 22);
            this.validateHeadingsToolStripMenuItem.Text = "Validate Headings";
            this.validateHeadingsToolStripMenuItem.Click += new System.EventHandler(this.validateHeadingsToolStripMenuItem_Click);
            // 
            // toolStripMenuItem24
            // 
            this.toolStripMenuItem24.Name = "toolStripMenuItem24";
            this.toolStripMenuItem24.Size = new System.Drawing.Size(208, 6);
            // 
            // manageLogFilesToolStripMenuItem
            // 
            this.manageLogFilesToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.viewCurrentLogFileToolStripMenuItem,
            this.toolStripMenuItem44,
            this.advancedLogManagmentToolStripMenuItem,
            this.deleteLogFilesToolStripMenuItem,
            this.viewAllLogFilesToolStripMenuItem});
            this.manageLogFilesToolStripMenuItem.Name = "manageLogFilesToolStripMenuItem";
            this.manageLogFilesToolStripMenuItem.Size = new System.Drawing.Size(211, 22);
            this.manageLogFilesToolStripMenuItem.Text = "Manage Log Files";
            // 
            // viewCurrentLogFileToolStripMenuItem
            // 
            this.viewCurrentLogFileToolStripMenuItem.Name = "viewCurrentLogFileToolStripMenuItem";
            this.viewCurrentLogFileToolStripMenuItem.Size = new System.Drawing.Size(236, 22);
            this.viewCurrentLogFileToolStripMenuItem.Text = "View Current Log File";
            this.viewCurrentLogFileToolStripMenuItem.Click += new System.EventHandler(this.viewCurrentLogFileToolStripMenuItem_Click);
            // 
            // toolStripMenuItem44
            // 
            this.toolStripMenuItem44.Name = "toolStripMenuItem44";
            this.toolStripMenuItem44.Size = new System.Drawing.Size(233, 6);
            // 
            // advancedLogManagmentToolStripMenuItem
            // 
            this.advancedLogManagmentToolStripMenuItem.Name = "advancedLogManagmentToolStripMenuItem";
            this.advancedLogManagmentToolStripMenuItem.Size = new System.Drawing.Size(236, 22);
            this.advancedLogManagmentToolStripMenuItem.Text = "Advanced Log Managment";
            this.advancedLogManagmentToolStripMenuItem.Click += new System.EventHandler(this.advancedLogManagmentToolStripMenuItem_Click);
            // 
            // deleteLogFilesToolStripMenuItem
            // 
            this.deleteLogFilesToolStripMenuItem.Name = "deleteLogFilesToolStripMenuItem";
            this.deleteLogFilesToolStripMenuItem.Size = new System.Drawing.Size(236, 22);
            this.deleteLogFilesToolStripMenuItem.Text = "Delete Log Files";
            this.deleteLogFilesToolStripMenuItem.Click += new System.EventHandler(this.deleteLogFilesToolStripMenuItem_Click);
            // 
            // viewAllLogFilesToolStripMenuItem
            // 
            this.viewAllLogFilesToolStripMenuItem.Name = "viewAllLogFilesToolStripMenuItem";
            this.viewAllLogFilesToolStripMenuItem.Size = new System.Drawing.Size(236, 22);
            this.viewAllLogFilesToolStripMenuItem.Text = "View All Log Files";
            this.viewAllLogFilesToolStripMenuItem.Click += new System.EventHandler(this.viewAllLogFilesToolStripMenuItem_Click);
            //
            // mnuTools
            //
            this.mnuTools.DropDownItems.AddRange(new ToolStripItem[] {
            this.toolStripMenuItem49,
            this.mnuToolsCluster,
            this.mnuToolsControlNumber,
            this.toolStripMenuItem33,
            this.mnuToolsDedup,
            this.mnuToolsRDAHelpers,
            this.toolStripMenuItem50,
            this.mnuToolsZ3950,
            this.toolStripSeparator16,
            this.mnuToolsExpressionStore,
            this.toolStripMenuItem13,
            this.mnuToolsEditConstant,
            this.mnuToolsAssigned,
            this.toolStripMenuItem14,
            this.mnutoolmanageAutomate,
            this.mnuToolsAssignedTasks,
            this.toolStripMenuItem15,
            this.mnuToolsValidate,
            this.toolStripMenuItem16,
            this.mnuToolsOAI,
            this.mnutoolsurl,
            this.toolStripMenuItem43,
            this.toolStripMenuItem17,
            this.mnuToolsAdd,
            this.mnuFieldEditsBuildProxy,
            this.toolStripMenuItem26,
            this.mnuToolsEditField,
            this.mnuToolsIndicator,
            this.mnuToolsSubfield,
            this.mnuToolsSortby,
            this.mnuToolsSwap
            });
            this.mnuTools.Name = "mnuTools";
            this.mnuTools.Size = new System.Drawing.Size(54, 23);
            this.mnuTools.Text = "&Tools";
            //
            // toolStripMenuItem49
            //
            this.toolStripMenuItem49.DropDownItems.AddRange(new ToolStripItem[] { this.mnuToolsCallNum, this.mnutoolCutters });
            this.toolStripMenuItem49.Name = "toolStripMenuItem49";
            this.toolStripMenuItem49.Size = new System.Drawing.Size(310, 26);
            this.toolStripMenuItem49.Text = "&Call Number Tools";
            //
            // mnuToolsCallNum
            // 
            this.mnuToolsCallNum.Name = "mnuToolsCallNum";
            this.mnuToolsCallNum.Size = new System.Drawing.Size(214, 22);
            this.mnuToolsCallNum.Text = "Generate Call &Numbers";
            this.mnuToolsCallNum.Click += new System.EventHandler(this.mnuToolsCallNum_Click);
            // 
            // mnutoolCutters
            // 
            this.mnutoolCutters.DropDownItems.AddRange(new ToolStripItem[] { this.mnuToolsCalculator, this.generateCuttersToolStripMenuItem, this.sanbornTable3CuttersToolStripMenuItem });
            this.mnutoolCutters.Name = "mnutoolCutters";
            this.mnutoolCutters.Size = new System.Drawing.Size(214, 22);
            this.mnutoolCutters.Text = "C&uttering Tools";
            //
            // mnuToolsCalculator
            // 
            this.mnuToolsCalculator.Name = "mnuToolsCalculator";
            this.mnuToolsCalculator.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift)
                        | System.Windows.Forms.Keys.C)));
            this.mnuToolsCalculator.Size = new System.Drawing.Size(258, 22);
            this.mnuToolsCalculator.Text = "&Catalog Calculator";
            this.mnuToolsCalculator.Click += new System.EventHandler(this.mnuToolsCalculator_Click);
            // 
            // generateCuttersToolStripMenuItem
            // 
            this.generateCuttersToolStripMenuItem.Name = "generateCuttersToolStripMenuItem";
            this.generateCuttersToolStripMenuItem.Size = new System.Drawing.Size(258, 22);
            this.generateCuttersToolStripMenuItem.Text = "&Generate Cutters";
            this.generateCuttersToolStripMenuItem.Click += new System.EventHandler(this.generateCuttersToolStripMenuItem_Click);
            // 
            // sanbornTable3CuttersToolStripMenuItem
            // 
            this.sanbornTable3CuttersToolStripMenuItem.Name = "sanbornTable3CuttersToolStripMenuItem";
            this.sanbornTable3CuttersToolStripMenuItem.Size = new System.Drawing.Size(258, 22);
            this.sanbornTable3CuttersToolStripMenuItem.Text = "&Sanborn Table 3 Cutters";
            this.sanbornTable3CuttersToolStripMenuItem.Click += new System.EventHandler(this.sanbornTable3CuttersToolStripMenuItem_Click);
            // 
            // mnuToolsCluster
            // 
            this.mnuToolsCluster.Name = "mnuToolsCluster";
            this.mnuToolsCluster.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift)
                        | System.Windows.Forms.Keys.T)));
            this.mnuToolsCluster.Size = new System.Drawing.Size(310, 26);
            this.mnuToolsCluster.Text = "C&lustering Tools";
        }
    }

}
