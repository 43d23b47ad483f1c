/*
 * Creates the editor window's controls, then sets up the status bar, image list and right-click
 * edit menu before passing the remaining setup to four follow-on methods.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.Tracing;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Interfaces;
using check_url;


namespace MarcEdit
{
	public partial class meEditor : System.Windows.Forms.Form, Interfaces.IHost
	{
		/// <summary>
		/// All controls are created first because the menu AddRange calls refer to items that are
		/// configured further down.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(meEditor));
			this.SBar1 = new System.Windows.Forms.StatusStrip();
			this.sbar1_label = new System.Windows.Forms.ToolStripStatusLabel();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.fontDialog = new System.Windows.Forms.FontDialog();
			this.colorDialog = new System.Windows.Forms.ColorDialog();
			this.printDialog = new System.Windows.Forms.PrintDialog();
			this.printDocument = new System.Drawing.Printing.PrintDocument();
			this.cEditMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.mnuContextFont = new System.Windows.Forms.ToolStripMenuItem();
			this.strikeThroughToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.underlineToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator17 = new System.Windows.Forms.ToolStripSeparator();
			this.cutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.pasteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem47 = new System.Windows.Forms.ToolStripSeparator();
			this.clearToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem48 = new System.Windows.Forms.ToolStripSeparator();
			this.findToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.replaceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem55 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem57 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem58 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem52 = new System.Windows.Forms.ToolStripSeparator();
			this.transliterateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.arabicToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.fromArabicToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.toArabicToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.belorussianToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.fromBelorussianToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toBelorussianToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.bulgarianToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.fromBulgarianToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.toBulgarianToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem61 = new System.Windows.Forms.ToolStripMenuItem();
			this.fromGreekToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.toGreekToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.russianToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.fromRussianToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toRussianToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.serbianMacedonianToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.fromSerbianToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toSerbianToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.ukrainianToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.fromUkrainianToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toUkrainianToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.yiddishToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toYiddishToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator21 = new System.Windows.Forms.ToolStripSeparator();
			this.mnucEditMenuTransferFields = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem53 = new System.Windows.Forms.ToolStripSeparator();
			this.internationalKeyboardKeystrokesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.pPreview = new System.Windows.Forms.Panel();
			this.cmdlock = new System.Windows.Forms.PictureBox();
			this.lnkLoadAll = new System.Windows.Forms.LinkLabel();
			this.lb_bytes = new System.Windows.Forms.Label();
			this.tbar1 = new System.Windows.Forms.ToolStrip();
			this.tbNew = new System.Windows.Forms.ToolStripSplitButton();
			this.mnuCNewWindow = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
			this.ContextAuthority = new System.Windows.Forms.ToolStripMenuItem();
			this.ContextAuthorityName = new System.Windows.Forms.ToolStripMenuItem();
			this.ContextAuthoritySubject = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
			this.cBook = new System.Windows.Forms.ToolStripMenuItem();
			this.cSerial = new System.Windows.Forms.ToolStripMenuItem();
			this.cVisualMat = new System.Windows.Forms.ToolStripMenuItem();
			this.cMaps = new System.Windows.Forms.ToolStripMenuItem();
			this.cSoundRec = new System.Windows.Forms.ToolStripMenuItem();
			this.cScore = new System.Windows.Forms.ToolStripMenuItem();
			this.cElectMat = new System.Windows.Forms.ToolStripMenuItem();
			this.cMixedMat = new System.Windows.Forms.ToolStripMenuItem();
			this.tbOpen = new System.Windows.Forms.ToolStripButton();
			this.tbSave = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.tbPrint = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.tbCompile = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.tbCut = new System.Windows.Forms.ToolStripButton();
			this.tbCopy = new System.Windows.Forms.ToolStripButton();
			this.tbPaste = new System.Windows.Forms.ToolStripButton();
			this.tbDelete = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			this.tbTaskListToolbar = new System.Windows.Forms.ToolStripSplitButton();
			this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
			this.tbALA = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
			this.tbFind = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
			this.tbZ39_50 = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripSplitButton1 = new System.Windows.Forms.ToolStripSplitButton();
			this.addDeleteFieldToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.buildNewFieldToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.copyFieldToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.editFieldDataToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.editIndicatorDataToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.editSubfieldDataToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.swapFieldDataToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolbar_atompublish = new System.Windows.Forms.ToolStripButton();
			this.toolStripEncoding = new System.Windows.Forms.ToolStripComboBox();
			this.mnuObj = new System.Windows.Forms.MenuStrip();
			this.mnuFile = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuFileMain = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuFileNew = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuFileNewWindow = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuFileNewDefault = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuFileNewAuthority = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuFileNewAuthorityName = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuFileNewAuthoritySubject = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem8 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuFileNewBook = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuFileNewSerial = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuFileVisualMat = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuFileNewMap = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuFileNewSound = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuFileNewScore = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuFileNewER = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuFileNewMix = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuFileOpen = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuFileRecent = new System.Windows.Forms.ToolStripMenuItem();
			this.recoverPreviousVersionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem56 = new System.Windows.Forms.ToolStripSeparator();
			this.mnunone9 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnunone8 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnunone7 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnunone6 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnunone5 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnunone4 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnunone3 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnunone2 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnunone1 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuFileClearHistory = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuFileClearList = new System.Windows.Forms.ToolStripMenuItem();
			this.clearEditReplaceHistoryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuFileClose = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem9 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuFileExportData = new System.Windows.Forms.ToolStripMenuItem();
			this.openRefineExport = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuFileImportData = new System.Windows.Forms.ToolStripMenuItem();
			this.openRefineImport = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuFileSave = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuFileSaveAs = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem10 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuFilePrint = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem34 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem11 = new System.Windows.Forms.ToolStripSeparator();
			this.FileSelectIndividualMake = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuFileCompile = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem12 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuFileExit = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuEdit = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuEditUndo = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuEditRedo = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem18 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuEditSpecialUndo = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem19 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuEditCut = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuEditCopy = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuEditPaste = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator18 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuEditDeleteRecord = new System.Windows.Forms.ToolStripMenuItem();
			this.byRangeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.withInvalidCharactersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator19 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuEditDeleteRecordsSelected = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuEditDupLines = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem20 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuEditClear = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem21 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuEditFind = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuEditReplace = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem28 = new System.Windows.Forms.ToolStripMenuItem();
			this.changeCaseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.lowerCaseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.upperCaseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.sentenceCaseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.initialCaseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.capitalizeInitialCharacterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.fieldEditsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem35 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuEditShortCutFieldEditCleanISBDPunct = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuEditShortcutFieldEditCleanSmartChars = new System.Windows.Forms.ToolStripMenuItem();
			this.correctlcubrcubMnemonicErrorsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuEditLimitFields = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem62 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuEditShortCutsMissingWord = new System.Windows.Forms.ToolStripMenuItem();
			this.findRecordsMissingFieldToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem39 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem40 = new System.Windows.Forms.ToolStripMenuItem();
			this.generatePairedISBN13ValuesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem59 = new System.Windows.Forms.ToolStripMenuItem();
			this.replaceHTMLEntitiesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.set005ToCurrentTimeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.swapTitleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mathFunctionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.convertToDecimalDegreesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuEditJumpTo = new System.Windows.Forms.ToolStripMenuItem();
			this.jumpToRecordToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.jumpToPageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem22 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuEditControl = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuEdit006 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuEdit006Edit = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem23 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuEdit006Book = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuEdit006Serial = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuEdit006Map = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuEdit006Sound = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuEdit006Score = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuEdit006ER = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuEdit006Visual = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuEdit006Mixed = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuEdit008 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuEdit008Edit = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuEdit008Book = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuEdit008Serial = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuEdit008Map = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuEdit008Sound = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuEdit008Score = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuEdit008ER = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuEdit008Visual = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuEdit008Mixed = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem36 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripMenuItem27 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuEditConverttoUTF8 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuEditConvertoMarc8 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem54 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuEditALA = new System.Windows.Forms.ToolStripMenuItem();
			this.mnEditStripDiacritics = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuEditUTF8CharacterMap = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem51 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem37 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuEditSelectAll = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuShowLineNumbers = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuEditWrap = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem38 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuEditRTL = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuToolsOptions = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuFont = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuFontFont = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuFontColor = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuReports = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuReportsCustom = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuReportsField = new System.Windows.Forms.ToolStripMenuItem();
			this.tlReportsMaterialReport = new System.Windows.Forms.ToolStripMenuItem();
			this.generateReportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem30 = new System.Windows.Forms.ToolStripSeparator();
			this.findBookToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.booksToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem32 = new System.Windows.Forms.ToolStripMenuItem();
			this.continuingResourcesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mapsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mixedMaterialsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.scoresToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.soundRecordingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.visualMaterialsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem63 = new System.Windows.Forms.ToolStripSeparator();
			this.userDefinedToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
			this.mARCValidatorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.validateISBNSToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.validateISSNSToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem45 = new System.Windows.Forms.ToolStripMenuItem();
			this.serviceStatusToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem46 = new System.Windows.Forms.ToolStripSeparator();
			this.validateHeadingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem24 = new System.Windows.Forms.ToolStripSeparator();
			this.manageLogFilesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.viewCurrentLogFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem44 = new System.Windows.Forms.ToolStripSeparator();
			this.advancedLogManagmentToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.deleteLogFilesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.viewAllLogFilesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuTools = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem49 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuToolsCallNum = new System.Windows.Forms.ToolStripMenuItem();
			this.mnutoolCutters = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuToolsCalculator = new System.Windows.Forms.ToolStripMenuItem();
			this.generateCuttersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.sanbornTable3CuttersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuToolsCluster = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuToolsControlNumber = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem33 = new System.Windows.Forms.ToolStripMenuItem();
			this.buildLinkedRecordsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuToolsDedup = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuToolsRDAHelpers = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem50 = new System.Windows.Forms.ToolStripMenuItem();
			this.arabicToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.fromArabicToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toArabicToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.belorussianMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.fromBelorussianToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.toBelorussianToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.bulgarianToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.fromBulgarianToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toBulgarianToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem60 = new System.Windows.Forms.ToolStripMenuItem();
			this.fromGreekToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toGreekToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.russianToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.fromRussianToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.toRussianToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.serbianMacedonianToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.fromSerbianToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.toSerbianToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.ukrainianToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.fromUkrainianToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.toUkrainianToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.yiddishToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.toYiddishToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuToolsZ3950 = new System.Windows.Forms.ToolStripMenuItem();
			this.marcEditZ3950SRUClientToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem25 = new System.Windows.Forms.ToolStripSeparator();
			this.uploadEditedRecordToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolz3950delete = new System.Windows.Forms.ToolStripMenuItem();
			this.z3950UpdateHoldingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator16 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuToolsExpressionStore = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem13 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuToolsEditConstant = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuToolsAssigned = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuConstant1 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuConstant2 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuConstant3 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuConstant4 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuConstant5 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuConstant6 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuConstant7 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuConstant8 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuConstant9 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuConstant10 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem14 = new System.Windows.Forms.ToolStripSeparator();
			this.mnutoolmanageAutomate = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuToolsAssignedTasks = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuDefTask = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
			this.task1 = new System.Windows.Forms.ToolStripMenuItem();
			this.task2 = new System.Windows.Forms.ToolStripMenuItem();
			this.task3 = new System.Windows.Forms.ToolStripMenuItem();
			this.task4 = new System.Windows.Forms.ToolStripMenuItem();
			this.task5 = new System.Windows.Forms.ToolStripMenuItem();
			this.task6 = new System.Windows.Forms.ToolStripMenuItem();
			this.task7 = new System.Windows.Forms.ToolStripMenuItem();
			this.task8 = new System.Windows.Forms.ToolStripMenuItem();
			this.task9 = new System.Windows.Forms.ToolStripMenuItem();
			this.task10 = new System.Windows.Forms.ToolStripMenuItem();
			this.task11 = new System.Windows.Forms.ToolStripMenuItem();
			this.task12 = new System.Windows.Forms.ToolStripMenuItem();
			this.task13 = new System.Windows.Forms.ToolStripMenuItem();
			this.task14 = new System.Windows.Forms.ToolStripMenuItem();
			this.task15 = new System.Windows.Forms.ToolStripMenuItem();
			this.task16 = new System.Windows.Forms.ToolStripMenuItem();
			this.task17 = new System.Windows.Forms.ToolStripMenuItem();
			this.task18 = new System.Windows.Forms.ToolStripMenuItem();
			this.task19 = new System.Windows.Forms.ToolStripMenuItem();
			this.task20 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem15 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuToolsValidate = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem16 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuToolsOAI = new System.Windows.Forms.ToolStripMenuItem();
			this.mnutoolsurl = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem43 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
			this.normalizeLCRecordToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.normalizeMicrolifRecordsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.removeBlankLinesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuToolsRemoveEmpty = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem17 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuToolsAdd = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuFieldEditsBuildProxy = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem26 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuToolsEditField = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuToolsIndicator = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuToolsSubfield = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuToolsSortby = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem41 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuToolsSortRecordOrderCustom = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuToolsSortAuthor = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuToolsSortByCall = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuToolsSortControl = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuToolsSortbyTitle = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem42 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuToolsCustomSort = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuToolsSort2 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuToolsSort = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuToolsSwap = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_ILS = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_ils_search = new System.Windows.Forms.ToolStripMenuItem();
			this.updateCreateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem29 = new System.Windows.Forms.ToolStripSeparator();
			this.processSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuOCLC = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem31 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator15 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuOCLCLocalBibData = new System.Windows.Forms.ToolStripMenuItem();
			this.createUpdateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.deleteHoldingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.validateRecordsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator20 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuOCLCSessionData = new System.Windows.Forms.ToolStripMenuItem();
			this.pluginsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuAutomation = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuAutomationPowershell = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuHelp = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuHelpContents = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuEditInfo = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuEditInfoOCLC = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuHelpRDAToolkit = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuEditInfoLC = new System.Windows.Forms.ToolStripMenuItem();
			this.packageFilesForDebuggingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.viewInAHexEditorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.aboutMarcEditToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuContextHelp = new System.Windows.Forms.ToolStripComboBox();
			this.macro1 = new System.Windows.Forms.ToolStripMenuItem();
			this.macro2 = new System.Windows.Forms.ToolStripMenuItem();
			this.macro3 = new System.Windows.Forms.ToolStripMenuItem();
			this.macro4 = new System.Windows.Forms.ToolStripMenuItem();
			this.macro5 = new System.Windows.Forms.ToolStripMenuItem();
			this.macro6 = new System.Windows.Forms.ToolStripMenuItem();
			this.macro7 = new System.Windows.Forms.ToolStripMenuItem();
			this.macro8 = new System.Windows.Forms.ToolStripMenuItem();
			this.macro9 = new System.Windows.Forms.ToolStripMenuItem();
			this.macro10 = new System.Windows.Forms.ToolStripMenuItem();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.txtCPP = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.lblPage = new System.Windows.Forms.Label();
			this.btnPre = new System.Windows.Forms.Button();
			this.btnNext = new System.Windows.Forms.Button();
			this.btnLast = new System.Windows.Forms.Button();
			this.btnFirst = new System.Windows.Forms.Button();
			this.intellisense_list = new System.Windows.Forms.ListBox();
			this.timer_autosave = new System.Windows.Forms.Timer(this.components);
			this.tmp_strip = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.LineNumberTextBox = new RichEdit80();
			this.rtxt_Edit = new RichEdit80();
			this.SBar1.SuspendLayout();
			this.cEditMenu.SuspendLayout();
			this.pPreview.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cmdlock)).BeginInit();
			this.tbar1.SuspendLayout();
			this.mnuObj.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// SBar1
			// 
			this.SBar1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sbar1_label});
			this.SBar1.Location = new System.Drawing.Point(0, 564);
			this.SBar1.Margin = new System.Windows.Forms.Padding(3);
			this.SBar1.Name = "SBar1";
			this.SBar1.Padding = new System.Windows.Forms.Padding(1, 0, 11, 0);
			this.SBar1.Size = new System.Drawing.Size(856, 22);
			this.SBar1.TabIndex = 0;
			// 
			// sbar1_label
			// 
			this.sbar1_label.BackColor = System.Drawing.Color.Transparent;
			this.sbar1_label.Name = "sbar1_label";
			this.sbar1_label.Size = new System.Drawing.Size(0, 17);
			// 
			// imageList1
			// 
			this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList1.Images.SetKeyName(0, "");
			this.imageList1.Images.SetKeyName(1, "");
			this.imageList1.Images.SetKeyName(2, "");
			this.imageList1.Images.SetKeyName(3, "");
			this.imageList1.Images.SetKeyName(4, "");
			this.imageList1.Images.SetKeyName(5, "");
			this.imageList1.Images.SetKeyName(6, "");
			this.imageList1.Images.SetKeyName(7, "");
			this.imageList1.Images.SetKeyName(8, "");
			this.imageList1.Images.SetKeyName(9, "");
			this.imageList1.Images.SetKeyName(10, "");
			this.imageList1.Images.SetKeyName(11, "");
			this.imageList1.Images.SetKeyName(12, "");
			this.imageList1.Images.SetKeyName(13, "");
			this.imageList1.Images.SetKeyName(14, "automate_icon.png");
			// 
			// fontDialog
			// 
			this.fontDialog.Color = System.Drawing.SystemColors.ControlText;
			this.fontDialog.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
			// 
			// printDialog
			// 
			this.printDialog.Document = this.printDocument;
			// 
			// cEditMenu
			// 
			this.cEditMenu.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
			this.cEditMenu.ImageScalingSize = new System.Drawing.Size(20, 20);
			this.cEditMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuContextFont,
            this.toolStripSeparator17,
            this.cutToolStripMenuItem,
            this.copyToolStripMenuItem,
            this.pasteToolStripMenuItem,
            this.toolStripMenuItem47,
            this.clearToolStripMenuItem,
            this.toolStripMenuItem48,
            this.findToolStripMenuItem,
            this.replaceToolStripMenuItem,
            this.toolStripMenuItem55,
            this.toolStripMenuItem52,
            this.transliterateToolStripMenuItem,
            this.toolStripSeparator21,
            this.mnucEditMenuTransferFields,
            this.toolStripMenuItem53,
            this.internationalKeyboardKeystrokesToolStripMenuItem});
			this.cEditMenu.Name = "contextMenuStrip1";
			this.cEditMenu.Size = new System.Drawing.Size(279, 282);
			this.cEditMenu.Opening += new System.ComponentModel.CancelEventHandler(this.cEditMenu_Opening);
			// 
			// mnuContextFont
			// 
			this.mnuContextFont.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.strikeThroughToolStripMenuItem,
            this.underlineToolStripMenuItem});
			this.mnuContextFont.Name = "mnuContextFont";
			this.mnuContextFont.Size = new System.Drawing.Size(278, 22);
			this.mnuContextFont.Text = "Font Options";
			// 
			// strikeThroughToolStripMenuItem
			// 
			this.strikeThroughToolStripMenuItem.Name = "strikeThroughToolStripMenuItem";
			this.strikeThroughToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
			this.strikeThroughToolStripMenuItem.Text = "StrikeThrough";
			this.strikeThroughToolStripMenuItem.Click += new System.EventHandler(this.strikeThroughToolStripMenuItem_Click);
			// 
			// underlineToolStripMenuItem
			// 
			this.underlineToolStripMenuItem.Name = "underlineToolStripMenuItem";
			this.underlineToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
			this.underlineToolStripMenuItem.Text = "Underline";
			this.underlineToolStripMenuItem.Click += new System.EventHandler(this.underlineToolStripMenuItem_Click);
			// 
			// toolStripSeparator17
			// 
			this.toolStripSeparator17.Name = "toolStripSeparator17";
			this.toolStripSeparator17.Size = new System.Drawing.Size(275, 6);
			// 
			// cutToolStripMenuItem
			// 
			this.cutToolStripMenuItem.Name = "cutToolStripMenuItem";
			this.cutToolStripMenuItem.Size = new System.Drawing.Size(278, 22);
			this.cutToolStripMenuItem.Text = "Cu&t";
			this.cutToolStripMenuItem.Click += new System.EventHandler(this.cutToolStripMenuItem_Click);
			// 
			// copyToolStripMenuItem
			// 
			this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
			this.copyToolStripMenuItem.Size = new System.Drawing.Size(278, 22);
			this.copyToolStripMenuItem.Text = "&Copy";
			this.copyToolStripMenuItem.Click += new System.EventHandler(this.copyToolStripMenuItem_Click);
			// 
			// pasteToolStripMenuItem
			// 
			this.pasteToolStripMenuItem.Name = "pasteToolStripMenuItem";
			this.pasteToolStripMenuItem.Size = new System.Drawing.Size(278, 22);
			this.pasteToolStripMenuItem.Text = "&Paste";
			this.pasteToolStripMenuItem.Click += new System.EventHandler(this.pasteToolStripMenuItem_Click);
			// 
			// toolStripMenuItem47
			// 
			this.toolStripMenuItem47.Name = "toolStripMenuItem47";
			this.toolStripMenuItem47.Size = new System.Drawing.Size(275, 6);
			// 
			// clearToolStripMenuItem
			// 
			this.clearToolStripMenuItem.Name = "clearToolStripMenuItem";
			this.clearToolStripMenuItem.Size = new System.Drawing.Size(278, 22);
			this.clearToolStripMenuItem.Text = "Cl&ear";
			this.clearToolStripMenuItem.Click += new System.EventHandler(this.clearToolStripMenuItem_Click);
			// 
			// toolStripMenuItem48
			// 
			this.toolStripMenuItem48.Name = "toolStripMenuItem48";
			this.toolStripMenuItem48.Size = new System.Drawing.Size(275, 6);
			// 
			// findToolStripMenuItem
			// 
			this.findToolStripMenuItem.Name = "findToolStripMenuItem";
			this.findToolStripMenuItem.Size = new System.Drawing.Size(278, 22);
			this.findToolStripMenuItem.Text = "Find";
			this.findToolStripMenuItem.Click += new System.EventHandler(this.findToolStripMenuItem_Click);
			// 
			// replaceToolStripMenuItem
			// 
			this.replaceToolStripMenuItem.Name = "replaceToolStripMenuItem";
			this.replaceToolStripMenuItem.Size = new System.Drawing.Size(278, 22);
			this.replaceToolStripMenuItem.Text = "Replace";
			this.replaceToolStripMenuItem.Click += new System.EventHandler(this.replaceToolStripMenuItem_Click);
			// 
			// toolStripMenuItem55
			// 
			this.toolStripMenuItem55.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem57,
            this.toolStripMenuItem58});
			this.toolStripMenuItem55.Name = "toolStripMenuItem55";
			this.toolStripMenuItem55.Size = new System.Drawing.Size(278, 22);
			this.toolStripMenuItem55.Text = "Edit...";
			// 
			// toolStripMenuItem57
			// 
			this.toolStripMenuItem57.Name = "toolStripMenuItem57";
			this.toolStripMenuItem57.Size = new System.Drawing.Size(128, 22);
			this.toolStripMenuItem57.Text = "Field 006";
			this.toolStripMenuItem57.Click += new System.EventHandler(this.toolStripMenuItem57_Click);
			// 
			// toolStripMenuItem58
			// 
			this.toolStripMenuItem58.Name = "toolStripMenuItem58";
			this.toolStripMenuItem58.Size = new System.Drawing.Size(128, 22);
			this.toolStripMenuItem58.Text = "Field 008";
			this.toolStripMenuItem58.Click += new System.EventHandler(this.toolStripMenuItem58_Click);
			// 
			// toolStripMenuItem52
			// 
			this.toolStripMenuItem52.Name = "toolStripMenuItem52";
			this.toolStripMenuItem52.Size = new System.Drawing.Size(275, 6);
			// 
			// transliterateToolStripMenuItem
			// 
			this.transliterateToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.arabicToolStripMenuItem1,
            this.belorussianToolStripMenuItem1,
            this.bulgarianToolStripMenuItem1,
            this.toolStripMenuItem61,
            this.russianToolStripMenuItem,
            this.serbianMacedonianToolStripMenuItem,
            this.ukrainianToolStripMenuItem,
            this.yiddishToolStripMenuItem});
			this.transliterateToolStripMenuItem.Name = "transliterateToolStripMenuItem";
			this.transliterateToolStripMenuItem.Size = new System.Drawing.Size(278, 22);
			this.transliterateToolStripMenuItem.Text = "Transliterate";
			// 
			// arabicToolStripMenuItem1
			// 
			this.arabicToolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fromArabicToolStripMenuItem1,
            this.toArabicToolStripMenuItem1});
			this.arabicToolStripMenuItem1.Name = "arabicToolStripMenuItem1";
			this.arabicToolStripMenuItem1.Size = new System.Drawing.Size(200, 22);
			this.arabicToolStripMenuItem1.Text = "Arabic";
			// 
			// fromArabicToolStripMenuItem1
			// 
			this.fromArabicToolStripMenuItem1.Name = "fromArabicToolStripMenuItem1";
			this.fromArabicToolStripMenuItem1.Size = new System.Drawing.Size(147, 22);
			this.fromArabicToolStripMenuItem1.Text = "From Arabic";
			this.fromArabicToolStripMenuItem1.Click += new System.EventHandler(this.fromArabicToolStripMenuItem1_Click);
			// 
			// toArabicToolStripMenuItem1
			// 
			this.toArabicToolStripMenuItem1.Name = "toArabicToolStripMenuItem1";
			this.toArabicToolStripMenuItem1.Size = new System.Drawing.Size(147, 22);
			this.toArabicToolStripMenuItem1.Text = "To Arabic";
			this.toArabicToolStripMenuItem1.Click += new System.EventHandler(this.toArabicToolStripMenuItem1_Click);
			// 
			// belorussianToolStripMenuItem1
			// 
			this.belorussianToolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fromBelorussianToolStripMenuItem,
            this.toBelorussianToolStripMenuItem});
			this.belorussianToolStripMenuItem1.Name = "belorussianToolStripMenuItem1";
			this.belorussianToolStripMenuItem1.Size = new System.Drawing.Size(200, 22);
			this.belorussianToolStripMenuItem1.Text = "Belorussian";
			this.belorussianToolStripMenuItem1.Click += new System.EventHandler(this.toolStripMenuItem60_Click);
			// 
			// fromBelorussianToolStripMenuItem
			// 
			this.fromBelorussianToolStripMenuItem.Name = "fromBelorussianToolStripMenuItem";
			this.fromBelorussianToolStripMenuItem.Size = new System.Drawing.Size(179, 22);
			this.fromBelorussianToolStripMenuItem.Text = "From Belorussian";
			this.fromBelorussianToolStripMenuItem.Click += new System.EventHandler(this.fromBelorussianToolStripMenuItem1_Click);
			// 
			// toBelorussianToolStripMenuItem
			// 
			this.toBelorussianToolStripMenuItem.Name = "toBelorussianToolStripMenuItem";
			this.toBelorussianToolStripMenuItem.Size = new System.Drawing.Size(179, 22);
			this.toBelorussianToolStripMenuItem.Text = "To Belorussian";
			this.toBelorussianToolStripMenuItem.Click += new System.EventHandler(this.toBelorussianToolStripMenuItem1_Click);
			// 
			// bulgarianToolStripMenuItem1
			// 
			this.bulgarianToolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fromBulgarianToolStripMenuItem1,
            this.toBulgarianToolStripMenuItem1});
			this.bulgarianToolStripMenuItem1.Name = "bulgarianToolStripMenuItem1";
			this.bulgarianToolStripMenuItem1.Size = new System.Drawing.Size(200, 22);
			this.bulgarianToolStripMenuItem1.Text = "Bulgarian";
			// 
			// fromBulgarianToolStripMenuItem1
			// 
			this.fromBulgarianToolStripMenuItem1.Name = "fromBulgarianToolStripMenuItem1";
			this.fromBulgarianToolStripMenuItem1.Size = new System.Drawing.Size(165, 22);
			this.fromBulgarianToolStripMenuItem1.Text = "From Bulgarian";
			this.fromBulgarianToolStripMenuItem1.Click += new System.EventHandler(this.fromBulgarianToolStripMenuItem_Click);
			// 
			// toBulgarianToolStripMenuItem1
			// 
			this.toBulgarianToolStripMenuItem1.Name = "toBulgarianToolStripMenuItem1";
			this.toBulgarianToolStripMenuItem1.Size = new System.Drawing.Size(165, 22);
			this.toBulgarianToolStripMenuItem1.Text = "To Bulgarian";
			this.toBulgarianToolStripMenuItem1.Click += new System.EventHandler(this.toBulgarianToolStripMenuItem_Click);
			// 
			// toolStripMenuItem61
			// 
			this.toolStripMenuItem61.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fromGreekToolStripMenuItem1,
            this.toGreekToolStripMenuItem1});
			this.toolStripMenuItem61.Name = "toolStripMenuItem61";
			this.toolStripMenuItem61.Size = new System.Drawing.Size(200, 22);
			this.toolStripMenuItem61.Text = "Classical Greek";
			// 
			// fromGreekToolStripMenuItem1
			// 
			this.fromGreekToolStripMenuItem1.Name = "fromGreekToolStripMenuItem1";
			this.fromGreekToolStripMenuItem1.Size = new System.Drawing.Size(145, 22);
			this.fromGreekToolStripMenuItem1.Text = "From Greek";
			this.fromGreekToolStripMenuItem1.Click += new System.EventHandler(this.fromGreekToolStripMenuItem1_Click);
			// 
			// toGreekToolStripMenuItem1
			// 
			this.toGreekToolStripMenuItem1.Name = "toGreekToolStripMenuItem1";
			this.toGreekToolStripMenuItem1.Size = new System.Drawing.Size(145, 22);
			this.toGreekToolStripMenuItem1.Text = "To Greek";
			this.toGreekToolStripMenuItem1.Click += new System.EventHandler(this.toGreekToolStripMenuItem1_Click);
			// 
			// russianToolStripMenuItem
			// 
			this.russianToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fromRussianToolStripMenuItem,
            this.toRussianToolStripMenuItem});
			this.russianToolStripMenuItem.Name = "russianToolStripMenuItem";
			this.russianToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
			this.russianToolStripMenuItem.Text = "Russian";
			// 
			// fromRussianToolStripMenuItem
			// 
			this.fromRussianToolStripMenuItem.Name = "fromRussianToolStripMenuItem";
			this.fromRussianToolStripMenuItem.Size = new System.Drawing.Size(157, 22);
			this.fromRussianToolStripMenuItem.Text = "From Russian";
			this.fromRussianToolStripMenuItem.Click += new System.EventHandler(this.fromRussianToolStripMenuItem_Click);
			// 
			// toRussianToolStripMenuItem
			// 
			this.toRussianToolStripMenuItem.Name = "toRussianToolStripMenuItem";
			this.toRussianToolStripMenuItem.Size = new System.Drawing.Size(157, 22);
			this.toRussianToolStripMenuItem.Text = "To Russian";
			this.toRussianToolStripMenuItem.Click += new System.EventHandler(this.toRussianToolStripMenuItem_Click);
			// 
			// serbianMacedonianToolStripMenuItem
			// 
			this.serbianMacedonianToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fromSerbianToolStripMenuItem,
            this.toSerbianToolStripMenuItem});
			this.serbianMacedonianToolStripMenuItem.Name = "serbianMacedonianToolStripMenuItem";
			this.serbianMacedonianToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
			this.serbianMacedonianToolStripMenuItem.Text = "Serbian/Macedonian";
			// 
			// fromSerbianToolStripMenuItem
			// 
			this.fromSerbianToolStripMenuItem.Name = "fromSerbianToolStripMenuItem";
			this.fromSerbianToolStripMenuItem.Size = new System.Drawing.Size(155, 22);
			this.fromSerbianToolStripMenuItem.Text = "From Serbian";
			this.fromSerbianToolStripMenuItem.Click += new System.EventHandler(this.fromSerbianToolStripMenuItem_Click);
			// 
			// toSerbianToolStripMenuItem
			// 
			this.toSerbianToolStripMenuItem.Name = "toSerbianToolStripMenuItem";
			this.toSerbianToolStripMenuItem.Size = new System.Drawing.Size(155, 22);
			this.toSerbianToolStripMenuItem.Text = "To Serbian";
			this.toSerbianToolStripMenuItem.Click += new System.EventHandler(this.toSerbianToolStripMenuItem_Click);
			// 
			// ukrainianToolStripMenuItem
			// 
			this.ukrainianToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fromUkrainianToolStripMenuItem,
            this.toUkrainianToolStripMenuItem});
			this.ukrainianToolStripMenuItem.Name = "ukrainianToolStripMenuItem";
			this.ukrainianToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
			this.ukrainianToolStripMenuItem.Text = "Ukrainian";
			// 
			// fromUkrainianToolStripMenuItem
			// 
			this.fromUkrainianToolStripMenuItem.Name = "fromUkrainianToolStripMenuItem";
			this.fromUkrainianToolStripMenuItem.Size = new System.Drawing.Size(165, 22);
			this.fromUkrainianToolStripMenuItem.Text = "From Ukrainian";
			this.fromUkrainianToolStripMenuItem.Click += new System.EventHandler(this.fromUkrainianToolStripMenuItem_Click);
			// 
			// toUkrainianToolStripMenuItem
			// 
			this.toUkrainianToolStripMenuItem.Name = "toUkrainianToolStripMenuItem";
			this.toUkrainianToolStripMenuItem.Size = new System.Drawing.Size(165, 22);
			this.toUkrainianToolStripMenuItem.Text = "To Ukrainian";
			this.toUkrainianToolStripMenuItem.Click += new System.EventHandler(this.toUkrainianToolStripMenuItem_Click);
			// 
			// yiddishToolStripMenuItem
			// 
			this.yiddishToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toYiddishToolStripMenuItem});
			this.yiddishToolStripMenuItem.Name = "yiddishToolStripMenuItem";
			this.yiddishToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
			this.yiddishToolStripMenuItem.Text = "Yiddish";
			// 
			// toYiddishToolStripMenuItem
			// 
			this.toYiddishToolStripMenuItem.Name = "toYiddishToolStripMenuItem";
			this.toYiddishToolStripMenuItem.Size = new System.Drawing.Size(139, 22);
			this.toYiddishToolStripMenuItem.Text = "To Yiddish";
			this.toYiddishToolStripMenuItem.Click += new System.EventHandler(this.toYiddishToolStripMenuItem_Click);
			// 
			// toolStripSeparator21
			// 
			this.toolStripSeparator21.Name = "toolStripSeparator21";
			this.toolStripSeparator21.Size = new System.Drawing.Size(275, 6);
			// 
			// mnucEditMenuTransferFields
			// 
			this.mnucEditMenuTransferFields.Name = "mnucEditMenuTransferFields";
			this.mnucEditMenuTransferFields.Size = new System.Drawing.Size(278, 22);
			this.mnucEditMenuTransferFields.Text = "Transfer Fields";
			this.mnucEditMenuTransferFields.Click += new System.EventHandler(this.mnucEditMenuTransferFields_Click);
			// 
			// toolStripMenuItem53
			// 
			this.toolStripMenuItem53.Name = "toolStripMenuItem53";
			this.toolStripMenuItem53.Size = new System.Drawing.Size(275, 6);
			// 
			// internationalKeyboardKeystrokesToolStripMenuItem
			// 
			this.internationalKeyboardKeystrokesToolStripMenuItem.Name = "internationalKeyboardKeystrokesToolStripMenuItem";
			InitializeComponentPart2();
			InitializeComponentPart3();
			InitializeComponentPart4();
			InitializeComponentPart5();
		}
	}
}
