namespace MarcEdit
{
    partial class frmMain
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Builds the main window: the menus, the start page's tool buttons and the highlight box,
        /// and the start panel shown in place of the start page off Windows and macOS.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.iList = new System.Windows.Forms.ImageList(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.tmp_strip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.menuStrip2 = new System.Windows.Forms.MenuStrip();
            this.mnuContextHelp = new System.Windows.Forms.ToolStripComboBox();
            this.private_place_holder = new System.Windows.Forms.ToolStripMenuItem();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel8 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel9 = new System.Windows.Forms.TableLayoutPanel();
            this.pictTools = new System.Windows.Forms.PictureBox();
            this.lnkMarcToolsStart = new System.Windows.Forms.LinkLabel();
            this.pictEditor = new System.Windows.Forms.PictureBox();
            this.startEditor = new System.Windows.Forms.LinkLabel();
            this.cmbLastToolUsed = new System.Windows.Forms.ComboBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.pictUserDefined1 = new System.Windows.Forms.PictureBox();
            this.lnkUserDefined1 = new System.Windows.Forms.LinkLabel();
            this.pictUserDefined2 = new System.Windows.Forms.PictureBox();
            this.lnkUserDefined2 = new System.Windows.Forms.LinkLabel();
            this.pictUserDefined3 = new System.Windows.Forms.PictureBox();
            this.lnkUserDefined3 = new System.Windows.Forms.LinkLabel();
            this.pictUserDefined4 = new System.Windows.Forms.PictureBox();
            this.lnkUserDefined4 = new System.Windows.Forms.LinkLabel();
            this.pictUserDefined5 = new System.Windows.Forms.PictureBox();
            this.lnkUserDefined5 = new System.Windows.Forms.LinkLabel();
            this.pictUserDefined6 = new System.Windows.Forms.PictureBox();
            this.lnkUserDefined6 = new System.Windows.Forms.LinkLabel();
            this.pictUserDefined7 = new System.Windows.Forms.PictureBox();
            this.lnkUserDefined7 = new System.Windows.Forms.LinkLabel();
            this.pictUserDefined8 = new System.Windows.Forms.PictureBox();
            this.lnkUserDefined8 = new System.Windows.Forms.LinkLabel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.pictOpenClose = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.cmdResearchBox = new System.Windows.Forms.PictureBox();
            this.lnkResearch = new System.Windows.Forms.LinkLabel();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.lnkAskMabel = new System.Windows.Forms.LinkLabel();
            this.cmdUnicodeHelp = new System.Windows.Forms.PictureBox();
            this.pictUpdate = new System.Windows.Forms.PictureBox();
            this.lb_icon = new System.Windows.Forms.PictureBox();
            this.linux_panel = new System.Windows.Forms.Panel();
            this.linux_box_tools = new System.Windows.Forms.PictureBox();
            this.linux_link_tools = new System.Windows.Forms.LinkLabel();
            this.linux_box_editor = new System.Windows.Forms.PictureBox();
            this.linux_link_editor = new System.Windows.Forms.LinkLabel();
            this.linux_box_translator = new System.Windows.Forms.PictureBox();
            this.linux_link_translator = new System.Windows.Forms.LinkLabel();
            this.linux_box_harvester = new System.Windows.Forms.PictureBox();
            this.linux_link_harvester = new System.Windows.Forms.LinkLabel();
            this.linux_box_z3950 = new System.Windows.Forms.PictureBox();
            this.linux_link_z3950 = new System.Windows.Forms.LinkLabel();
            this.linux_box_rda = new System.Windows.Forms.PictureBox();
            this.linux_link_rda_helper = new System.Windows.Forms.LinkLabel();
            this.linux_box_next = new System.Windows.Forms.PictureBox();
            this.linux_link_next = new System.Windows.Forms.LinkLabel();
            this.mnuTools = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuToolsSelect = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuToolsExtract = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuToolsDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuToolsMARCProcessingGroup = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuToolsJoin = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuToolsSplit = new System.Windows.Forms.ToolStripMenuItem();
            this.mnutoolsmerge = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuToolsBatch = new System.Windows.Forms.ToolStripMenuItem();
            this.muntoolsMarcCompare = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuToolsDedup = new System.Windows.Forms.ToolStripMenuItem();
            this.toolClusterData = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuToolsValidateHeadings = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuExportGroup = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuToolsTabbed = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuToolsGateway = new System.Windows.Forms.ToolStripMenuItem();
            this.generateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuGenerateCallnumber = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.lCSubjectHeadingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuToolsCharacterConversion = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuToolCharacterConversionConversionTools = new System.Windows.Forms.ToolStripMenuItem();
            this.characterDetectionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuToolsUnimarcTools = new System.Windows.Forms.ToolStripMenuItem();
            this.openRefineToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuToolOpenRefineExport = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuToolOpenRefineImport = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripMenuItem();
            this.oCLCRecordDownloaderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.updateWorldCatRecordHoldingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.uploadBibliographRecordsToWorldCatToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.harvestOAIRecordsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.batchHarvesterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.createBatchJobToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.runBatchHarvestToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            this.scheduleOAIJobToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuToolReports = new System.Windows.Forms.ToolStripMenuItem();
            this.fieldCountReportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fileCharacterizationReportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.materialTypeReportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAddinsEditLinkedData = new System.Windows.Forms.ToolStripMenuItem();
            this.editXMLRulesFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.howDoIProfileNewEndPointsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.updateRulesFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.serviceStatusToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.validateHeadingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFileUtilities = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuToolsUtilitiesCompareRecords = new System.Windows.Forms.ToolStripMenuItem();
            this.openInHexEditorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuToolsExpressionStore = new System.Windows.Forms.ToolStripMenuItem();
            this.mnutoolsVirtualKeyboard = new System.Windows.Forms.ToolStripMenuItem();
            this.downloadNotoFontsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuToolsTerminal = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuExplorer = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAddinZ39_50 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAddinValidator = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAddinURL = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAddinTranslator = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuaddincdsisis = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuToolsPreferences = new System.Windows.Forms.ToolStripMenuItem();
            this.pluginsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAddinPluginManager = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHelpContents = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHelpTutorials = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHelpOnline = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHelpList = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuBlog = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHelpError = new System.Windows.Forms.ToolStripMenuItem();
            this.marcEditKnownIssuesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAddLang = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.applicationDataPathToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.xSLTDataPathToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.languageDataPathToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.themeDataPathToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.temporaryDataPathToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.taskDataPathToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem9 = new System.Windows.Forms.ToolStripMenuItem();
            this.viewAllLogFilesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteLogFilesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.advancedLogManagementToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem11 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHelpDeleteTempFiles = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem12 = new System.Windows.Forms.ToolStripSeparator();
            this.repairTaskFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.restoreFromBackupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.selectTasksToRelinkToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.configurationSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.resetConfigurationDataToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.restoreConfigurationDataFromBackupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.resetZ3950SettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
            this.importSettingsFromAPreviousVersionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFileShare = new System.Windows.Forms.ToolStripMenuItem();
            this.applicationSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportSettingsToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.importSettingsToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.integrationSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportIntegrationSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.importIntegrationSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHelpStartWatcher = new System.Windows.Forms.ToolStripMenuItem();
            this.startWatcherToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.endWatcherToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.systemInfoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.updateMarcEditToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.troubleshootingWizardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuRestartIn32bitMode = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHelpDebugLoader = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem10 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuHelpAboutGroup = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHelpAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutTheAuthorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.marcEditEULAToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mARCToolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.marcEditorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.preferencesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.pictTools)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictUserDefined1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictUserDefined2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictUserDefined3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictUserDefined4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictUserDefined5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictUserDefined6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictUserDefined7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictUserDefined8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictOpenClose)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmdResearchBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmdUnicodeHelp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictUpdate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lb_icon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.linux_box_tools)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.linux_box_editor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.linux_box_translator)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.linux_box_harvester)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.linux_box_z3950)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.linux_box_rda)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.linux_box_next)).BeginInit();
            this.menuStrip1.SuspendLayout();
            this.menuStrip2.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.tableLayoutPanel5.SuspendLayout();
            this.tableLayoutPanel8.SuspendLayout();
            this.tableLayoutPanel9.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.linux_panel.SuspendLayout();
            this.SuspendLayout();
            // 
            // iList
            // 
            this.iList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.iList.ImageSize = new System.Drawing.Size(16, 16);
            this.iList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // tmp_strip
            // 
            this.tmp_strip.Name = "tmp_strip";
            this.tmp_strip.Size = new System.Drawing.Size(61, 4);
            this.tmp_strip.Closed += new System.Windows.Forms.ToolStripDropDownClosedEventHandler(this.tmp_strip_Closed);
            // 
            // private_place_holder
            // 
            this.private_place_holder.Name = "private_place_holder";
            this.private_place_holder.Text = "";
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.mnuTools, this.pluginsToolStripMenuItem, this.mnuHelp, this.mnuContextHelp });
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(784, 27);
            this.menuStrip1.TabIndex = 0;
            // 
            // mnuContextHelp
            // 
            this.mnuContextHelp.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.mnuContextHelp.Name = "mnuContextHelp";
            this.mnuContextHelp.Size = new System.Drawing.Size(200, 23);
            this.mnuContextHelp.Text = "What would you like to do?";
            this.mnuContextHelp.KeyDown += new System.Windows.Forms.KeyEventHandler(this.mnuContextHelp_KeyDown);
            this.mnuContextHelp.Click += new System.EventHandler(this.mnuContextHelp_Click);
            this.mnuContextHelp.TextChanged += new System.EventHandler(this.mnuContextHelp_TextChanged);
            // 
            // menuStrip2
            // 
            this.menuStrip2.Dock = System.Windows.Forms.DockStyle.Left;
            this.menuStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.mARCToolsToolStripMenuItem, this.marcEditorToolStripMenuItem, this.preferencesToolStripMenuItem });
            this.menuStrip2.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.VerticalStackWithOverflow;
            this.menuStrip2.Location = new System.Drawing.Point(0, 27);
            this.menuStrip2.Name = "menuStrip2";
            this.menuStrip2.Size = new System.Drawing.Size(100, 434);
            this.menuStrip2.TabIndex = 1;
            // 
            // mnuTools
            // 
            this.mnuTools.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.mnuToolsSelect, this.toolStripSeparator4, this.mnuToolsMARCProcessingGroup, this.mnuExportGroup, this.generateToolStripMenuItem, this.toolStripMenuItem5, this.mnuToolsCharacterConversion, this.mnuToolsUnimarcTools, this.openRefineToolStripMenuItem, this.toolStripMenuItem6, this.toolStripMenuItem4, this.mnuToolReports, this.mnuAddinsEditLinkedData, this.mnuFileUtilities, this.toolStripSeparator5, this.mnuExplorer, this.mnuAddinZ39_50, this.mnuAddinValidator, this.mnuAddinURL, this.mnuAddinTranslator, this.mnuaddincdsisis, this.toolStripSeparator6, this.mnuToolsPreferences });
            this.mnuTools.Name = "mnuTools";
            this.mnuTools.Text = "&Tools";
            // 
            // mnuToolsSelect
            // 
            this.mnuToolsSelect.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.mnuToolsExtract, this.mnuToolsDelete });
            this.mnuToolsSelect.Name = "mnuToolsSelect";
            this.mnuToolsSelect.Text = "Select Records";
            // 
            // mnuToolsExtract
            // 
            this.mnuToolsExtract.Name = "mnuToolsExtract";
            this.mnuToolsExtract.Text = "Extract Selected Records";
            this.mnuToolsExtract.Click += new System.EventHandler(this.mnuToolsExtract_Click);
            // 
            // mnuToolsDelete
            // 
            this.mnuToolsDelete.Name = "mnuToolsDelete";
            this.mnuToolsDelete.Text = "Delete Selected Records";
            this.mnuToolsDelete.Click += new System.EventHandler(this.mnuToolsDelete_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            // 
            // mnuToolsMARCProcessingGroup
            // 
            this.mnuToolsMARCProcessingGroup.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.mnuToolsJoin, this.mnuToolsSplit, this.mnutoolsmerge, this.mnuToolsBatch, this.muntoolsMarcCompare, this.mnuToolsDedup, this.toolClusterData, this.mnuToolsValidateHeadings });
            this.mnuToolsMARCProcessingGroup.Name = "mnuToolsMARCProcessingGroup";
            this.mnuToolsMARCProcessingGroup.Text = "MARC Processing Tools";
            // 
            // mnuToolsJoin
            // 
            this.mnuToolsJoin.Name = "mnuToolsJoin";
            this.mnuToolsJoin.Text = "MARCJoin";
            this.mnuToolsJoin.Click += new System.EventHandler(this.mnuToolsJoin_Click);
            // 
            // mnuToolsSplit
            // 
            this.mnuToolsSplit.Name = "mnuToolsSplit";
            this.mnuToolsSplit.Text = "MARCSplit";
            this.mnuToolsSplit.Click += new System.EventHandler(this.mnuToolsSplit_Click);
            // 
            // mnutoolsmerge
            // 
            this.mnutoolsmerge.Name = "mnutoolsmerge";
            this.mnutoolsmerge.Text = "MARC Merge";
            this.mnutoolsmerge.Click += new System.EventHandler(this.mnutoolsmerge_Click);
            // 
            // mnuToolsBatch
            // 
            this.mnuToolsBatch.Name = "mnuToolsBatch";
            this.mnuToolsBatch.Text = "Batch Process Records";
            this.mnuToolsBatch.Click += new System.EventHandler(this.mnuFileToolsBatch_Click);
            // 
            // muntoolsMarcCompare
            // 
            this.muntoolsMarcCompare.Name = "muntoolsMarcCompare";
            this.muntoolsMarcCompare.Text = "MARC Compare";
            this.muntoolsMarcCompare.Click += new System.EventHandler(this.muntoolsMarcCompare_Click);
            // 
            // mnuToolsDedup
            // 
            this.mnuToolsDedup.Name = "mnuToolsDedup";
            this.mnuToolsDedup.Text = "Deduplicate Records";
            this.mnuToolsDedup.Click += new System.EventHandler(this.mnuToolsDedup_Click);
            // 
            // toolClusterData
            // 
            this.toolClusterData.Name = "toolClusterData";
            this.toolClusterData.Text = "Cluster Data";
            this.toolClusterData.Click += new System.EventHandler(this.toolClusterData_Click);
            // 
            // mnuToolsValidateHeadings
            // 
            this.mnuToolsValidateHeadings.Name = "mnuToolsValidateHeadings";
            this.mnuToolsValidateHeadings.Text = "Validate Headings";
            this.mnuToolsValidateHeadings.Click += new System.EventHandler(this.mnuToolsValidateHeadings_Click);
            // 
            // mnuExportGroup
            // 
            this.mnuExportGroup.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.mnuToolsTabbed, this.mnuToolsGateway });
            this.mnuExportGroup.Name = "mnuExportGroup";
            this.mnuExportGroup.Text = "Export";
            // 
            // mnuToolsTabbed
            // 
            this.mnuToolsTabbed.Name = "mnuToolsTabbed";
            this.mnuToolsTabbed.Text = "Export Tab Delimited Records";
            this.mnuToolsTabbed.Click += new System.EventHandler(this.mnuToolsTabbed_Click);
            // 
            // mnuToolsGateway
            // 
            this.mnuToolsGateway.Name = "mnuToolsGateway";
            this.mnuToolsGateway.Text = "Export to a Network Gateway";
            this.mnuToolsGateway.Click += new System.EventHandler(this.mnuToolsGateway_Click);
            // 
            // generateToolStripMenuItem
            // 
            this.generateToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.mnuGenerateCallnumber, this.toolStripMenuItem3, this.lCSubjectHeadingsToolStripMenuItem });
            this.generateToolStripMenuItem.Name = "generateToolStripMenuItem";
            this.generateToolStripMenuItem.Text = "Generate";
            // 
            // mnuGenerateCallnumber
            // 
            this.mnuGenerateCallnumber.Name = "mnuGenerateCallnumber";
            this.mnuGenerateCallnumber.Text = "Call Numbers";
            this.mnuGenerateCallnumber.Click += new System.EventHandler(this.mnuGenerateCallnumber_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Text = "FAST Headings";
            this.toolStripMenuItem3.Click += new System.EventHandler(this.toolStripMenuItem3_Click_2);
            // 
            // lCSubjectHeadingsToolStripMenuItem
            // 
            this.lCSubjectHeadingsToolStripMenuItem.Name = "lCSubjectHeadingsToolStripMenuItem";
            this.lCSubjectHeadingsToolStripMenuItem.Text = "LC Subject Headings";
            this.lCSubjectHeadingsToolStripMenuItem.Click += new System.EventHandler(this.lCSubjectHeadingsToolStripMenuItem_Click);
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.toolStripMenuItem5.Text = "RDA Helper";
            this.toolStripMenuItem5.Click += new System.EventHandler(this.toolStripMenuItem5_Click);
            // 
            // mnuToolsCharacterConversion
            // 
            this.mnuToolsCharacterConversion.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.mnuToolCharacterConversionConversionTools, this.characterDetectionToolStripMenuItem });
            this.mnuToolsCharacterConversion.Name = "mnuToolsCharacterConversion";
            this.mnuToolsCharacterConversion.Text = "Character Conversions";
            // 
            // mnuToolCharacterConversionConversionTools
            // 
            this.mnuToolCharacterConversionConversionTools.Name = "mnuToolCharacterConversionConversionTools";
            this.mnuToolCharacterConversionConversionTools.Text = "Conversion Tools";
            this.mnuToolCharacterConversionConversionTools.Click += new System.EventHandler(this.convertToolStripMenuItem_Click);
            // 
            // characterDetectionToolStripMenuItem
            // 
            this.characterDetectionToolStripMenuItem.Name = "characterDetectionToolStripMenuItem";
            this.characterDetectionToolStripMenuItem.Text = "Character Detection";
            this.characterDetectionToolStripMenuItem.Click += new System.EventHandler(this.characterDetectionToolStripMenuItem_Click);
            // 
            // mnuToolsUnimarcTools
            // 
            this.mnuToolsUnimarcTools.Name = "mnuToolsUnimarcTools";
            this.mnuToolsUnimarcTools.Text = "UNIMARC Tools";
            this.mnuToolsUnimarcTools.Click += new System.EventHandler(this.mnuToolsUnimarcTools_Click);
            // 
            // openRefineToolStripMenuItem
            // 
            this.openRefineToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.mnuToolOpenRefineExport, this.mnuToolOpenRefineImport });
            this.openRefineToolStripMenuItem.Name = "openRefineToolStripMenuItem";
            this.openRefineToolStripMenuItem.Text = "OpenRefine";
            // 
            // mnuToolOpenRefineExport
            // 
            this.mnuToolOpenRefineExport.Name = "mnuToolOpenRefineExport";
            this.mnuToolOpenRefineExport.Text = "Export to OpenRefine";
            this.mnuToolOpenRefineExport.Click += new System.EventHandler(this.mnuToolOpenRefineExport_Click);
            // 
            // mnuToolOpenRefineImport
            // 
            this.mnuToolOpenRefineImport.Name = "mnuToolOpenRefineImport";
            this.mnuToolOpenRefineImport.Text = "Import from OpenRefine";
            this.mnuToolOpenRefineImport.Click += new System.EventHandler(this.mnuToolOpenRefineImport_Click);
            // 
            // toolStripMenuItem6
            // 
            this.toolStripMenuItem6.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.oCLCRecordDownloaderToolStripMenuItem, this.updateWorldCatRecordHoldingsToolStripMenuItem, this.uploadBibliographRecordsToWorldCatToolStripMenuItem });
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            this.toolStripMenuItem6.Text = "OCLC WorldCat";
            // 
            // oCLCRecordDownloaderToolStripMenuItem
            // 
            this.oCLCRecordDownloaderToolStripMenuItem.Name = "oCLCRecordDownloaderToolStripMenuItem";
            this.oCLCRecordDownloaderToolStripMenuItem.Text = "OCLC Record Downloader";
            this.oCLCRecordDownloaderToolStripMenuItem.Click += new System.EventHandler(this.oCLCRecordDownloaderToolStripMenuItem_Click);
            // 
            // updateWorldCatRecordHoldingsToolStripMenuItem
            // 
            this.updateWorldCatRecordHoldingsToolStripMenuItem.Name = "updateWorldCatRecordHoldingsToolStripMenuItem";
            this.updateWorldCatRecordHoldingsToolStripMenuItem.Text = "Update WorldCat Record Holdings";
            this.updateWorldCatRecordHoldingsToolStripMenuItem.Click += new System.EventHandler(this.updateWorldCatRecordHoldingsToolStripMenuItem_Click);
            // 
            // uploadBibliographRecordsToWorldCatToolStripMenuItem
            // 
            this.uploadBibliographRecordsToWorldCatToolStripMenuItem.Name = "uploadBibliographRecordsToWorldCatToolStripMenuItem";
            this.uploadBibliographRecordsToWorldCatToolStripMenuItem.Text = "Upload Bibliographic Records to WorldCat";
            this.uploadBibliographRecordsToWorldCatToolStripMenuItem.Click += new System.EventHandler(this.uploadBibliographRecordsToWorldCatToolStripMenuItem_Click);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.harvestOAIRecordsToolStripMenuItem, this.batchHarvesterToolStripMenuItem, this.toolStripSeparator12, this.scheduleOAIJobToolStripMenuItem });
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Text = "OAI Harvesting";
            // 
            // harvestOAIRecordsToolStripMenuItem
            // 
            this.harvestOAIRecordsToolStripMenuItem.Name = "harvestOAIRecordsToolStripMenuItem";
            this.harvestOAIRecordsToolStripMenuItem.Text = "Harvest OAI Records";
            this.harvestOAIRecordsToolStripMenuItem.Click += new System.EventHandler(this.harvestOAIRecordsToolStripMenuItem_Click);
            // 
            // batchHarvesterToolStripMenuItem
            // 
            this.batchHarvesterToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.createBatchJobToolStripMenuItem, this.toolStripSeparator3, this.runBatchHarvestToolStripMenuItem });
            this.batchHarvesterToolStripMenuItem.Name = "batchHarvesterToolStripMenuItem";
            this.batchHarvesterToolStripMenuItem.Text = "Batch Harvester";
            // 
            // createBatchJobToolStripMenuItem
            // 
            this.createBatchJobToolStripMenuItem.Name = "createBatchJobToolStripMenuItem";
            this.createBatchJobToolStripMenuItem.Text = "Create Batch Job";
            this.createBatchJobToolStripMenuItem.Click += new System.EventHandler(this.createBatchJobToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            // 
            // runBatchHarvestToolStripMenuItem
            // 
            this.runBatchHarvestToolStripMenuItem.Name = "runBatchHarvestToolStripMenuItem";
            this.runBatchHarvestToolStripMenuItem.Text = "Run Batch Harvest";
            this.runBatchHarvestToolStripMenuItem.Click += new System.EventHandler(this.runBatchHarvestToolStripMenuItem_Click);
            // 
            // toolStripSeparator12
            // 
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            // 
            // scheduleOAIJobToolStripMenuItem
            // 
            this.scheduleOAIJobToolStripMenuItem.Name = "scheduleOAIJobToolStripMenuItem";
            this.scheduleOAIJobToolStripMenuItem.Text = "Schedule OAI Job";
            this.scheduleOAIJobToolStripMenuItem.Click += new System.EventHandler(this.scheduleOAIJobToolStripMenuItem_Click);
            // 
            // mnuToolReports
            // 
            this.mnuToolReports.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.fieldCountReportToolStripMenuItem, this.fileCharacterizationReportToolStripMenuItem, this.materialTypeReportToolStripMenuItem });
            this.mnuToolReports.Name = "mnuToolReports";
            this.mnuToolReports.Text = "Reports";
            // 
            // fieldCountReportToolStripMenuItem
            // 
            this.fieldCountReportToolStripMenuItem.Name = "fieldCountReportToolStripMenuItem";
            this.fieldCountReportToolStripMenuItem.Text = "Field Count Report";
            this.fieldCountReportToolStripMenuItem.Click += new System.EventHandler(this.fieldCountReportToolStripMenuItem_Click);
            // 
            // fileCharacterizationReportToolStripMenuItem
            // 
            this.fileCharacterizationReportToolStripMenuItem.Name = "fileCharacterizationReportToolStripMenuItem";
            this.fileCharacterizationReportToolStripMenuItem.Text = "File Characterization Report";
            this.fileCharacterizationReportToolStripMenuItem.Click += new System.EventHandler(this.fileCharacterizationReportToolStripMenuItem_Click);
            // 
            // materialTypeReportToolStripMenuItem
            // 
            this.materialTypeReportToolStripMenuItem.Name = "materialTypeReportToolStripMenuItem";
            this.materialTypeReportToolStripMenuItem.Text = "Material Type Report";
            this.materialTypeReportToolStripMenuItem.Click += new System.EventHandler(this.materialTypeReportToolStripMenuItem_Click);
            // 
            // mnuAddinsEditLinkedData
            // 
            this.mnuAddinsEditLinkedData.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.editXMLRulesFileToolStripMenuItem, this.howDoIProfileNewEndPointsToolStripMenuItem, this.updateRulesFileToolStripMenuItem, this.toolStripSeparator2, this.serviceStatusToolStripMenuItem, this.validateHeadingsToolStripMenuItem });
            this.mnuAddinsEditLinkedData.Name = "mnuAddinsEditLinkedData";
            this.mnuAddinsEditLinkedData.Text = "Linked Data Tools";
            // 
            // editXMLRulesFileToolStripMenuItem
            // 
            this.editXMLRulesFileToolStripMenuItem.Name = "editXMLRulesFileToolStripMenuItem";
            this.editXMLRulesFileToolStripMenuItem.Text = "Edit XML Rules File";
            this.editXMLRulesFileToolStripMenuItem.Click += new System.EventHandler(this.editXMLRulesFileToolStripMenuItem_Click);
            // 
            // howDoIProfileNewEndPointsToolStripMenuItem
            // 
            this.howDoIProfileNewEndPointsToolStripMenuItem.Name = "howDoIProfileNewEndPointsToolStripMenuItem";
            this.howDoIProfileNewEndPointsToolStripMenuItem.Text = "How do I profile new end points?";
            this.howDoIProfileNewEndPointsToolStripMenuItem.Click += new System.EventHandler(this.howDoIProfileNewEndPointsToolStripMenuItem_Click);
            // 
            // updateRulesFileToolStripMenuItem
            // 
            this.updateRulesFileToolStripMenuItem.Name = "updateRulesFileToolStripMenuItem";
            this.updateRulesFileToolStripMenuItem.Text = "Update Rules File";
            this.updateRulesFileToolStripMenuItem.Click += new System.EventHandler(this.updateRulesFileToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            // 
            // serviceStatusToolStripMenuItem
            // 
            this.serviceStatusToolStripMenuItem.Name = "serviceStatusToolStripMenuItem";
            this.serviceStatusToolStripMenuItem.Text = "Service Status";
            this.serviceStatusToolStripMenuItem.Click += new System.EventHandler(this.serviceStatusToolStripMenuItem_Click);
            // 
            // validateHeadingsToolStripMenuItem
            // 
            this.validateHeadingsToolStripMenuItem.Name = "validateHeadingsToolStripMenuItem";
            this.validateHeadingsToolStripMenuItem.Text = "Validate Headings";
            this.validateHeadingsToolStripMenuItem.Click += new System.EventHandler(this.mnuToolsValidateHeadings_Click);
            // 
            // mnuFileUtilities
            // 
            this.mnuFileUtilities.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.mnuToolsUtilitiesCompareRecords, this.openInHexEditorToolStripMenuItem, this.mnuToolsExpressionStore, this.mnutoolsVirtualKeyboard, this.downloadNotoFontsToolStripMenuItem, this.toolStripSeparator7, this.mnuToolsTerminal });
            this.mnuFileUtilities.Name = "mnuFileUtilities";
            this.mnuFileUtilities.Text = "Utilities";
            // 
            // mnuToolsUtilitiesCompareRecords
            // 
            this.mnuToolsUtilitiesCompareRecords.Name = "mnuToolsUtilitiesCompareRecords";
            this.mnuToolsUtilitiesCompareRecords.Text = "Compare Records";
            this.mnuToolsUtilitiesCompareRecords.Click += new System.EventHandler(this.mnuToolsUtilitiesCompareRecords_Click);
            // 
            // openInHexEditorToolStripMenuItem
            // 
            this.openInHexEditorToolStripMenuItem.Name = "openInHexEditorToolStripMenuItem";
            this.openInHexEditorToolStripMenuItem.Text = "Open in Hex Editor";
            this.openInHexEditorToolStripMenuItem.Click += new System.EventHandler(this.mnuFileMARCSpy_Click);
            // 
            // mnuToolsExpressionStore
            // 
            this.mnuToolsExpressionStore.Name = "mnuToolsExpressionStore";
            this.mnuToolsExpressionStore.Text = "Expression Store";
            this.mnuToolsExpressionStore.Click += new System.EventHandler(this.mnuToolsExpressionStore_Click);
            // 
            // mnutoolsVirtualKeyboard
            // 
            this.mnutoolsVirtualKeyboard.Name = "mnutoolsVirtualKeyboard";
            this.mnutoolsVirtualKeyboard.Text = "Virtual Keyboard";
            this.mnutoolsVirtualKeyboard.Click += new System.EventHandler(this.mnutoolsVirtualKeyboard_Click);
            // 
            // downloadNotoFontsToolStripMenuItem
            // 
            this.downloadNotoFontsToolStripMenuItem.Name = "downloadNotoFontsToolStripMenuItem";
            this.downloadNotoFontsToolStripMenuItem.Text = "Download Noto Fonts";
            this.downloadNotoFontsToolStripMenuItem.Click += new System.EventHandler(this.downloadNotoFontsToolStripMenuItem_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            // 
            // mnuToolsTerminal
            // 
            this.mnuToolsTerminal.Name = "mnuToolsTerminal";
            this.mnuToolsTerminal.Text = "MarcEdit Terminal";
            this.mnuToolsTerminal.Click += new System.EventHandler(this.mnuToolsTerminal_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            // 
            // mnuExplorer
            // 
            this.mnuExplorer.Name = "mnuExplorer";
            this.mnuExplorer.Text = "MARC SQL Explorer";
            this.mnuExplorer.Click += new System.EventHandler(this.toolStripMenuItem3_Click);
            // 
            // mnuAddinZ39_50
            // 
            this.mnuAddinZ39_50.Name = "mnuAddinZ39_50";
            this.mnuAddinZ39_50.Text = "Z39.50/SRU Client";
            this.mnuAddinZ39_50.Click += new System.EventHandler(this.mnuAddinZ39_50_Click);
            // 
            // mnuAddinValidator
            // 
            this.mnuAddinValidator.Name = "mnuAddinValidator";
            this.mnuAddinValidator.Text = "MARCValidator";
            this.mnuAddinValidator.Click += new System.EventHandler(this.mnuAddinValidator_Click);
            // 
            // mnuAddinURL
            // 
            this.mnuAddinURL.Name = "mnuAddinURL";
            this.mnuAddinURL.Text = "Validate URLs";
            this.mnuAddinURL.Click += new System.EventHandler(this.mnuAddinURL_Click);
            // 
            // mnuAddinTranslator
            // 
            this.mnuAddinTranslator.Name = "mnuAddinTranslator";
            this.mnuAddinTranslator.Text = "Delimited Text Translator";
            this.mnuAddinTranslator.Click += new System.EventHandler(this.mnuAddinTranslator_Click);
            // 
            // mnuaddincdsisis
            // 
            this.mnuaddincdsisis.Name = "mnuaddincdsisis";
            this.mnuaddincdsisis.Text = "Special Formats (CDS/ISIS)";
            this.mnuaddincdsisis.Click += new System.EventHandler(this.mnuaddincdsisis_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            // 
            // mnuToolsPreferences
            // 
            this.mnuToolsPreferences.Name = "mnuToolsPreferences";
            this.mnuToolsPreferences.Text = "Preferences";
            this.mnuToolsPreferences.Click += new System.EventHandler(this.mnuToolsPreferences_Click);
            // 
            // pluginsToolStripMenuItem
            // 
            this.pluginsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.mnuAddinPluginManager, this.toolStripSeparator9 });
            this.pluginsToolStripMenuItem.Name = "pluginsToolStripMenuItem";
            this.pluginsToolStripMenuItem.Text = "&Plug-ins";
            // 
            // mnuAddinPluginManager
            // 
            this.mnuAddinPluginManager.Name = "mnuAddinPluginManager";
            this.mnuAddinPluginManager.Text = "Plug-in Manager";
            this.mnuAddinPluginManager.Click += new System.EventHandler(this.mnuAddinPluginManager_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            // 
            // mnuHelp
            // 
            this.mnuHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.mnuHelpContents, this.mnuHelpTutorials, this.mnuHelpOnline, this.toolStripSeparator8, this.toolStripMenuItem2, this.toolStripMenuItem9, this.toolStripMenuItem11, this.mnuHelpStartWatcher, this.toolStripMenuItem1, this.systemInfoToolStripMenuItem, this.updateMarcEditToolStripMenuItem, this.troubleshootingWizardToolStripMenuItem, this.mnuRestartIn32bitMode, this.mnuHelpDebugLoader, this.toolStripMenuItem10, this.mnuHelpAboutGroup });
            this.mnuHelp.Name = "mnuHelp";
            this.mnuHelp.Text = "&Help";
            // 
            // mnuHelpContents
            // 
            this.mnuHelpContents.Name = "mnuHelpContents";
            this.mnuHelpContents.Text = "Help Contents";
            this.mnuHelpContents.Click += new System.EventHandler(this.mnuHelpContents_Click);
            // 
            // mnuHelpTutorials
            // 
            this.mnuHelpTutorials.Name = "mnuHelpTutorials";
            this.mnuHelpTutorials.Text = "Tutorials";
            this.mnuHelpTutorials.Click += new System.EventHandler(this.mnuHelpTutorials_Click);
            // 
            // mnuHelpOnline
            // 
            this.mnuHelpOnline.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.mnuHelpList, this.mnuBlog, this.mnuHelpError, this.marcEditKnownIssuesToolStripMenuItem, this.mnuAddLang });
            this.mnuHelpOnline.Name = "mnuHelpOnline";
            this.mnuHelpOnline.Text = "Online Resources";
            // 
            // mnuHelpList
            // 
            this.mnuHelpList.Name = "mnuHelpList";
            this.mnuHelpList.Text = "MarcEdit Listserv";
            this.mnuHelpList.Click += new System.EventHandler(this.mnuHelpList_Click);
            // 
            // mnuBlog
            // 
            this.mnuBlog.Name = "mnuBlog";
            this.mnuBlog.Text = "Blog";
            this.mnuBlog.Click += new System.EventHandler(this.mnuBlog_Click);
            // 
            // mnuHelpError
            // 
            this.mnuHelpError.Name = "mnuHelpError";
            this.mnuHelpError.Text = "Report a Bug";
            this.mnuHelpError.Click += new System.EventHandler(this.mnuHelpError_Click);
            // 
            // marcEditKnownIssuesToolStripMenuItem
            // 
            this.marcEditKnownIssuesToolStripMenuItem.Name = "marcEditKnownIssuesToolStripMenuItem";
            this.marcEditKnownIssuesToolStripMenuItem.Text = "MarcEdit Known Issues";
            this.marcEditKnownIssuesToolStripMenuItem.Click += new System.EventHandler(this.marcEditKnownIssuesToolStripMenuItem_Click);
            // 
            // mnuAddLang
            // 
            this.mnuAddLang.Name = "mnuAddLang";
            this.mnuAddLang.Text = "Add a Language";
            this.mnuAddLang.Click += new System.EventHandler(this.mnuAddLang_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.applicationDataPathToolStripMenuItem, this.xSLTDataPathToolStripMenuItem, this.languageDataPathToolStripMenuItem, this.themeDataPathToolStripMenuItem, this.temporaryDataPathToolStripMenuItem, this.taskDataPathToolStripMenuItem });
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Text = "Data Paths";
            // 
            // applicationDataPathToolStripMenuItem
            // 
            this.applicationDataPathToolStripMenuItem.Name = "applicationDataPathToolStripMenuItem";
            this.applicationDataPathToolStripMenuItem.Text = "Application Data Path";
            this.applicationDataPathToolStripMenuItem.Click += new System.EventHandler(this.applicationDataPathToolStripMenuItem_Click);
            // 
            // xSLTDataPathToolStripMenuItem
            // 
            this.xSLTDataPathToolStripMenuItem.Name = "xSLTDataPathToolStripMenuItem";
            this.xSLTDataPathToolStripMenuItem.Text = "XSLT Data Path";
            this.xSLTDataPathToolStripMenuItem.Click += new System.EventHandler(this.xSLTDataPathToolStripMenuItem_Click);
            // 
            // languageDataPathToolStripMenuItem
            // 
            this.languageDataPathToolStripMenuItem.Name = "languageDataPathToolStripMenuItem";
            this.languageDataPathToolStripMenuItem.Text = "Language Data Path";
            this.languageDataPathToolStripMenuItem.Click += new System.EventHandler(this.languageDataPathToolStripMenuItem_Click);
            // 
            // themeDataPathToolStripMenuItem
            // 
            this.themeDataPathToolStripMenuItem.Name = "themeDataPathToolStripMenuItem";
            this.themeDataPathToolStripMenuItem.Text = "Theme Data Path";
            this.themeDataPathToolStripMenuItem.Click += new System.EventHandler(this.themeDataPathToolStripMenuItem_Click);
            // 
            // temporaryDataPathToolStripMenuItem
            // 
            this.temporaryDataPathToolStripMenuItem.Name = "temporaryDataPathToolStripMenuItem";
            this.temporaryDataPathToolStripMenuItem.Text = "Temporary Data Path";
            this.temporaryDataPathToolStripMenuItem.Click += new System.EventHandler(this.temporaryDataPathToolStripMenuItem_Click);
            // 
            // taskDataPathToolStripMenuItem
            // 
            this.taskDataPathToolStripMenuItem.Name = "taskDataPathToolStripMenuItem";
            this.taskDataPathToolStripMenuItem.Text = "Task Data Path";
            this.taskDataPathToolStripMenuItem.Click += new System.EventHandler(this.taskDataPathToolStripMenuItem_Click);
            // 
            // toolStripMenuItem9
            // 
            this.toolStripMenuItem9.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.viewAllLogFilesToolStripMenuItem, this.deleteLogFilesToolStripMenuItem, this.toolStripSeparator1, this.advancedLogManagementToolStripMenuItem });
            this.toolStripMenuItem9.Name = "toolStripMenuItem9";
            this.toolStripMenuItem9.Text = "Log Files";
            // 
            // viewAllLogFilesToolStripMenuItem
            // 
            this.viewAllLogFilesToolStripMenuItem.Name = "viewAllLogFilesToolStripMenuItem";
            this.viewAllLogFilesToolStripMenuItem.Text = "View All Log Files";
            this.viewAllLogFilesToolStripMenuItem.Click += new System.EventHandler(this.viewAllLogFilesToolStripMenuItem_Click);
            // 
            // deleteLogFilesToolStripMenuItem
            // 
            this.deleteLogFilesToolStripMenuItem.Name = "deleteLogFilesToolStripMenuItem";
            this.deleteLogFilesToolStripMenuItem.Text = "Delete Log Files";
            this.deleteLogFilesToolStripMenuItem.Click += new System.EventHandler(this.deleteLogFilesToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // advancedLogManagementToolStripMenuItem
            // 
            this.advancedLogManagementToolStripMenuItem.Name = "advancedLogManagementToolStripMenuItem";
            this.advancedLogManagementToolStripMenuItem.Text = "Advanced Log Management";
            this.advancedLogManagementToolStripMenuItem.Click += new System.EventHandler(this.advancedLogManagementToolStripMenuItem_Click);
            // 
            // toolStripMenuItem11
            // 
            this.toolStripMenuItem11.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.mnuHelpDeleteTempFiles, this.toolStripMenuItem12, this.repairTaskFileToolStripMenuItem, this.configurationSettingsToolStripMenuItem, this.mnuFileShare });
            this.toolStripMenuItem11.Name = "toolStripMenuItem11";
            this.toolStripMenuItem11.Text = "Maintenance";
            // 
            // mnuHelpDeleteTempFiles
            // 
            this.mnuHelpDeleteTempFiles.Name = "mnuHelpDeleteTempFiles";
            this.mnuHelpDeleteTempFiles.Text = "Delete Temporary Files";
            this.mnuHelpDeleteTempFiles.Click += new System.EventHandler(this.mnuHelpDeleteTempFiles_Click);
            // 
            // toolStripMenuItem12
            // 
            this.toolStripMenuItem12.Name = "toolStripMenuItem12";
            // 
            // repairTaskFileToolStripMenuItem
            // 
            this.repairTaskFileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.restoreFromBackupToolStripMenuItem, this.selectTasksToRelinkToolStripMenuItem });
            this.repairTaskFileToolStripMenuItem.Name = "repairTaskFileToolStripMenuItem";
            this.repairTaskFileToolStripMenuItem.Text = "Repair Task Files";
            // 
            // restoreFromBackupToolStripMenuItem
            // 
            this.restoreFromBackupToolStripMenuItem.Name = "restoreFromBackupToolStripMenuItem";
            this.restoreFromBackupToolStripMenuItem.Text = "Restore Network Tasks from Backup";
            this.restoreFromBackupToolStripMenuItem.Click += new System.EventHandler(this.restoreFromBackupToolStripMenuItem_Click);
            // 
            // selectTasksToRelinkToolStripMenuItem
            // 
            this.selectTasksToRelinkToolStripMenuItem.Name = "selectTasksToRelinkToolStripMenuItem";
            this.selectTasksToRelinkToolStripMenuItem.Text = "Select Tasks to Relink";
            this.selectTasksToRelinkToolStripMenuItem.Click += new System.EventHandler(this.selectTasksToRelinkToolStripMenuItem_Click);
            // 
            // configurationSettingsToolStripMenuItem
            // 
            this.configurationSettingsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.resetConfigurationDataToolStripMenuItem, this.restoreConfigurationDataFromBackupToolStripMenuItem, this.resetZ3950SettingsToolStripMenuItem, this.toolStripSeparator13, this.importSettingsFromAPreviousVersionToolStripMenuItem });
            this.configurationSettingsToolStripMenuItem.Name = "configurationSettingsToolStripMenuItem";
            this.configurationSettingsToolStripMenuItem.Text = "Configuration Settings";
            // 
            // resetConfigurationDataToolStripMenuItem
            // 
            this.resetConfigurationDataToolStripMenuItem.Name = "resetConfigurationDataToolStripMenuItem";
            this.resetConfigurationDataToolStripMenuItem.Text = "Reset Configuration Data";
            this.resetConfigurationDataToolStripMenuItem.Click += new System.EventHandler(this.resetConfigurationDataToolStripMenuItem_Click);
            // 
            // restoreConfigurationDataFromBackupToolStripMenuItem
            // 
            this.restoreConfigurationDataFromBackupToolStripMenuItem.Name = "restoreConfigurationDataFromBackupToolStripMenuItem";
            this.restoreConfigurationDataFromBackupToolStripMenuItem.Text = "Restore Configuration Data from Backup";
            this.restoreConfigurationDataFromBackupToolStripMenuItem.Click += new System.EventHandler(this.restoreConfigurationDataFromBackupToolStripMenuItem_Click);
            // 
            // resetZ3950SettingsToolStripMenuItem
            // 
            this.resetZ3950SettingsToolStripMenuItem.Name = "resetZ3950SettingsToolStripMenuItem";
            this.resetZ3950SettingsToolStripMenuItem.Text = "Reset Z39.50 Settings";
            this.resetZ3950SettingsToolStripMenuItem.Click += new System.EventHandler(this.resetZ3950SettingsToolStripMenuItem_Click);
            // 
            // toolStripSeparator13
            // 
            this.toolStripSeparator13.Name = "toolStripSeparator13";
            // 
            // importSettingsFromAPreviousVersionToolStripMenuItem
            // 
            this.importSettingsFromAPreviousVersionToolStripMenuItem.Name = "importSettingsFromAPreviousVersionToolStripMenuItem";
            this.importSettingsFromAPreviousVersionToolStripMenuItem.Text = "Import Settings from a Previous Version";
            this.importSettingsFromAPreviousVersionToolStripMenuItem.Click += new System.EventHandler(this.importSettingsFromAPreviousVersionToolStripMenuItem_Click);
            // 
            // mnuFileShare
            // 
            this.mnuFileShare.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.applicationSettingsToolStripMenuItem, this.integrationSettingsToolStripMenuItem });
            this.mnuFileShare.Name = "mnuFileShare";
            this.mnuFileShare.Text = "Share Settings";
            // 
            // applicationSettingsToolStripMenuItem
            // 
            this.applicationSettingsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.exportSettingsToolStripMenuItem1, this.importSettingsToolStripMenuItem1 });
            this.applicationSettingsToolStripMenuItem.Name = "applicationSettingsToolStripMenuItem";
            this.applicationSettingsToolStripMenuItem.Text = "Application Settings";
            // 
            // exportSettingsToolStripMenuItem1
            // 
            this.exportSettingsToolStripMenuItem1.Name = "exportSettingsToolStripMenuItem1";
            this.exportSettingsToolStripMenuItem1.Text = "Export Settings";
            this.exportSettingsToolStripMenuItem1.Click += new System.EventHandler(this.exportSettingsToolStripMenuItem1_Click);
            // 
            // importSettingsToolStripMenuItem1
            // 
            this.importSettingsToolStripMenuItem1.Name = "importSettingsToolStripMenuItem1";
            this.importSettingsToolStripMenuItem1.Text = "Import Settings";
            this.importSettingsToolStripMenuItem1.Click += new System.EventHandler(this.importSettingsToolStripMenuItem1_Click);
            // 
            // integrationSettingsToolStripMenuItem
            // 
            this.integrationSettingsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.exportIntegrationSettingsToolStripMenuItem, this.importIntegrationSettingsToolStripMenuItem });
            this.integrationSettingsToolStripMenuItem.Name = "integrationSettingsToolStripMenuItem";
            this.integrationSettingsToolStripMenuItem.Text = "Integration Settings";
            // 
            // exportIntegrationSettingsToolStripMenuItem
            // 
            this.exportIntegrationSettingsToolStripMenuItem.Name = "exportIntegrationSettingsToolStripMenuItem";
            this.exportIntegrationSettingsToolStripMenuItem.Text = "Export Integration Settings";
            this.exportIntegrationSettingsToolStripMenuItem.Click += new System.EventHandler(this.exportIntegrationSettingsToolStripMenuItem_Click);
            // 
            // importIntegrationSettingsToolStripMenuItem
            // 
            this.importIntegrationSettingsToolStripMenuItem.Name = "importIntegrationSettingsToolStripMenuItem";
            this.importIntegrationSettingsToolStripMenuItem.Text = "Import Integration Settings";
            this.importIntegrationSettingsToolStripMenuItem.Click += new System.EventHandler(this.importIntegrationSettingsToolStripMenuItem_Click);
            // 
            // mnuHelpStartWatcher
            // 
            this.mnuHelpStartWatcher.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.startWatcherToolStripMenuItem, this.endWatcherToolStripMenuItem });
            this.mnuHelpStartWatcher.Name = "mnuHelpStartWatcher";
            this.mnuHelpStartWatcher.Text = "Watcher";
            // 
            // startWatcherToolStripMenuItem
            // 
            this.startWatcherToolStripMenuItem.Name = "startWatcherToolStripMenuItem";
            this.startWatcherToolStripMenuItem.Text = "Start Watcher";
            this.startWatcherToolStripMenuItem.Click += new System.EventHandler(this.startWatcherToolStripMenuItem_Click);
            // 
            // endWatcherToolStripMenuItem
            // 
            this.endWatcherToolStripMenuItem.Name = "endWatcherToolStripMenuItem";
            this.endWatcherToolStripMenuItem.Text = "End Watcher";
            this.endWatcherToolStripMenuItem.Click += new System.EventHandler(this.endWatcherToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            // 
            // systemInfoToolStripMenuItem
            // 
            this.systemInfoToolStripMenuItem.Name = "systemInfoToolStripMenuItem";
            this.systemInfoToolStripMenuItem.Text = "System Information";
            this.systemInfoToolStripMenuItem.Click += new System.EventHandler(this.systemInfoToolStripMenuItem_Click);
            // 
            // updateMarcEditToolStripMenuItem
            // 
            this.updateMarcEditToolStripMenuItem.Name = "updateMarcEditToolStripMenuItem";
            this.updateMarcEditToolStripMenuItem.Text = "Check for Updates";
            this.updateMarcEditToolStripMenuItem.Click += new System.EventHandler(this.updateMarcEditToolStripMenuItem_Click);
            // 
            // troubleshootingWizardToolStripMenuItem
            // 
            this.troubleshootingWizardToolStripMenuItem.Name = "troubleshootingWizardToolStripMenuItem";
            this.troubleshootingWizardToolStripMenuItem.Text = "Troubleshooting Wizard";
            this.troubleshootingWizardToolStripMenuItem.Click += new System.EventHandler(this.troubleshootingWizardToolStripMenuItem_Click);
            // 
            // mnuRestartIn32bitMode
            // 
            this.mnuRestartIn32bitMode.Name = "mnuRestartIn32bitMode";
            this.mnuRestartIn32bitMode.Text = "Restart in 32-bit Mode";
            this.mnuRestartIn32bitMode.Click += new System.EventHandler(this.mnuRestartIn32bitMode_Click);
            // 
            // mnuHelpDebugLoader
            // 
            this.mnuHelpDebugLoader.Name = "mnuHelpDebugLoader";
            this.mnuHelpDebugLoader.Text = "Debug Loader";
            this.mnuHelpDebugLoader.Click += new System.EventHandler(this.mnuHelpDebugLoader_Click);
            // 
            // toolStripMenuItem10
            // 
            this.toolStripMenuItem10.Name = "toolStripMenuItem10";
            // 
            // mnuHelpAboutGroup
            // 
            this.mnuHelpAboutGroup.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.mnuHelpAbout, this.aboutTheAuthorToolStripMenuItem, this.marcEditEULAToolStripMenuItem });
            this.mnuHelpAboutGroup.Name = "mnuHelpAboutGroup";
            this.mnuHelpAboutGroup.Text = "About";
            // 
            // mnuHelpAbout
            // 
            this.mnuHelpAbout.Name = "mnuHelpAbout";
            this.mnuHelpAbout.Text = "About MarcEdit";
            this.mnuHelpAbout.Click += new System.EventHandler(this.mnuHelpAbout_Click);
            // 
            // aboutTheAuthorToolStripMenuItem
            // 
            this.aboutTheAuthorToolStripMenuItem.Name = "aboutTheAuthorToolStripMenuItem";
            this.aboutTheAuthorToolStripMenuItem.Text = "About the Author";
            this.aboutTheAuthorToolStripMenuItem.Click += new System.EventHandler(this.aboutTheAuthorToolStripMenuItem_Click);
            // 
            // marcEditEULAToolStripMenuItem
            // 
            this.marcEditEULAToolStripMenuItem.Name = "marcEditEULAToolStripMenuItem";
            this.marcEditEULAToolStripMenuItem.Text = "MarcEdit EULA";
            this.marcEditEULAToolStripMenuItem.Click += new System.EventHandler(this.marcEditEULAToolStripMenuItem_Click);
            // 
            // mARCToolsToolStripMenuItem
            // 
            this.mARCToolsToolStripMenuItem.Name = "mARCToolsToolStripMenuItem";
            this.mARCToolsToolStripMenuItem.Text = "MARC Tools";
            this.mARCToolsToolStripMenuItem.Click += new System.EventHandler(this.mARCToolsToolStripMenuItem_Click);
            // 
            // marcEditorToolStripMenuItem
            // 
            this.marcEditorToolStripMenuItem.Name = "marcEditorToolStripMenuItem";
            this.marcEditorToolStripMenuItem.Text = "MARC Editor";
            this.marcEditorToolStripMenuItem.Click += new System.EventHandler(this.marcEditorToolStripMenuItem_Click);
            // 
            // preferencesToolStripMenuItem
            // 
            this.preferencesToolStripMenuItem.Name = "preferencesToolStripMenuItem";
            this.preferencesToolStripMenuItem.Text = "Preferences";
            this.preferencesToolStripMenuItem.Click += new System.EventHandler(this.preferencesToolStripMenuItem_Click);
            this.mnuHelpDebugLoader.Visible = false;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel5, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.groupBox1, 0, 2);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(100, 27);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(684, 434);
            this.tableLayoutPanel1.TabIndex = 2;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 5;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 64F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 64F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 180F));
            this.tableLayoutPanel2.Controls.Add(this.pictTools, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.lnkMarcToolsStart, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.pictEditor, 2, 0);
            this.tableLayoutPanel2.Controls.Add(this.startEditor, 3, 0);
            this.tableLayoutPanel2.Controls.Add(this.cmbLastToolUsed, 4, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.TabIndex = 0;
            // 
            // pictTools
            // 
            this.pictTools.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictTools.Location = new System.Drawing.Point(3, 3);
            this.pictTools.Name = "pictTools";
            this.pictTools.Size = new System.Drawing.Size(56, 56);
            this.pictTools.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictTools.TabStop = false;
            this.pictTools.Click += new System.EventHandler(this.pictTools_Click);
            this.pictTools.Image = global::MarcEdit.Properties.Resources.marctools_new;
            // 
            // lnkMarcToolsStart
            // 
            this.lnkMarcToolsStart.AutoSize = true;
            this.lnkMarcToolsStart.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.lnkMarcToolsStart.Location = new System.Drawing.Point(67, 22);
            this.lnkMarcToolsStart.Name = "lnkMarcToolsStart";
            this.lnkMarcToolsStart.TabIndex = 0;
            this.lnkMarcToolsStart.TabStop = true;
            this.lnkMarcToolsStart.Text = "MARC Tools";
            this.lnkMarcToolsStart.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkMarcToolsStart_LinkClicked);
            this.lnkMarcToolsStart.ChangeUICues += new System.Windows.Forms.UICuesEventHandler(this.lnkMarcToolsStart_ChangeUICues);
            // 
            // pictEditor
            // 
            this.pictEditor.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictEditor.Location = new System.Drawing.Point(250, 3);
            this.pictEditor.Name = "pictEditor";
            this.pictEditor.Size = new System.Drawing.Size(56, 56);
            this.pictEditor.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictEditor.TabStop = false;
            this.pictEditor.Click += new System.EventHandler(this.pictEditor_Click);
            this.pictEditor.Image = global::MarcEdit.Properties.Resources.marceditor_new;
            // 
            // startEditor
            // 
            this.startEditor.AutoSize = true;
            this.startEditor.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.startEditor.Location = new System.Drawing.Point(314, 22);
            this.startEditor.Name = "startEditor";
            this.startEditor.TabIndex = 1;
            this.startEditor.TabStop = true;
            this.startEditor.Text = "MarcEditor";
            this.startEditor.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.startEditor_LinkClicked);
            // 
            // cmbLastToolUsed
            // 
            this.cmbLastToolUsed.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLastToolUsed.Location = new System.Drawing.Point(503, 22);
            this.cmbLastToolUsed.Name = "cmbLastToolUsed";
            this.cmbLastToolUsed.Size = new System.Drawing.Size(174, 24);
            this.cmbLastToolUsed.TabIndex = 2;
            this.cmbLastToolUsed.Visible = false;
            this.cmbLastToolUsed.SelectionChangeCommitted += new System.EventHandler(this.cmbLastToolUsed_SelectionChangeCommitted);
            // 
            // tableLayoutPanel5
            // 
            this.tableLayoutPanel5.ColumnCount = 2;
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel5.Controls.Add(this.panel1, 0, 0);
            this.tableLayoutPanel5.Controls.Add(this.panel2, 1, 0);
            this.tableLayoutPanel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            this.tableLayoutPanel5.RowCount = 1;
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel5.TabIndex = 1;
            // 
            // panel1
            // 
            this.panel1.AutoScroll = true;
            this.panel1.Controls.Add(this.pictUserDefined1);
            this.panel1.Controls.Add(this.lnkUserDefined1);
            this.panel1.Controls.Add(this.pictUserDefined2);
            this.panel1.Controls.Add(this.lnkUserDefined2);
            this.panel1.Controls.Add(this.pictUserDefined3);
            this.panel1.Controls.Add(this.lnkUserDefined3);
            this.panel1.Controls.Add(this.pictUserDefined4);
            this.panel1.Controls.Add(this.lnkUserDefined4);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Name = "panel1";
            this.panel1.TabIndex = 0;
            // 
            // pictUserDefined1
            // 
            this.pictUserDefined1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictUserDefined1.Location = new System.Drawing.Point(8, 8);
            this.pictUserDefined1.Name = "pictUserDefined1";
            this.pictUserDefined1.Size = new System.Drawing.Size(44, 44);
            this.pictUserDefined1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictUserDefined1.TabStop = false;
            this.pictUserDefined1.Visible = false;
            // 
            // lnkUserDefined1
            // 
            this.lnkUserDefined1.AutoSize = true;
            this.lnkUserDefined1.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.lnkUserDefined1.Location = new System.Drawing.Point(60, 22);
            this.lnkUserDefined1.Name = "lnkUserDefined1";
            this.lnkUserDefined1.TabIndex = 0;
            this.lnkUserDefined1.TabStop = true;
            this.lnkUserDefined1.Text = "";
            this.lnkUserDefined1.Visible = false;
            this.lnkUserDefined1.Resize += new System.EventHandler(this.lnkUserDefined1_Resize);
            // 
            // pictUserDefined2
            // 
            this.pictUserDefined2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictUserDefined2.Location = new System.Drawing.Point(8, 60);
            this.pictUserDefined2.Name = "pictUserDefined2";
            this.pictUserDefined2.Size = new System.Drawing.Size(44, 44);
            this.pictUserDefined2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictUserDefined2.TabStop = false;
            this.pictUserDefined2.Visible = false;
            // 
            // lnkUserDefined2
            // 
            this.lnkUserDefined2.AutoSize = true;
            this.lnkUserDefined2.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.lnkUserDefined2.Location = new System.Drawing.Point(60, 74);
            this.lnkUserDefined2.Name = "lnkUserDefined2";
            this.lnkUserDefined2.TabIndex = 1;
            this.lnkUserDefined2.TabStop = true;
            this.lnkUserDefined2.Text = "";
            this.lnkUserDefined2.Visible = false;
            this.lnkUserDefined2.Resize += new System.EventHandler(this.lnkUserDefined2_Resize);
            // 
            // pictUserDefined3
            // 
            this.pictUserDefined3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictUserDefined3.Location = new System.Drawing.Point(8, 112);
            this.pictUserDefined3.Name = "pictUserDefined3";
            this.pictUserDefined3.Size = new System.Drawing.Size(44, 44);
            this.pictUserDefined3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictUserDefined3.TabStop = false;
            this.pictUserDefined3.Visible = false;
            // 
            // lnkUserDefined3
            // 
            this.lnkUserDefined3.AutoSize = true;
            this.lnkUserDefined3.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.lnkUserDefined3.Location = new System.Drawing.Point(60, 126);
            this.lnkUserDefined3.Name = "lnkUserDefined3";
            this.lnkUserDefined3.TabIndex = 2;
            this.lnkUserDefined3.TabStop = true;
            this.lnkUserDefined3.Text = "";
            this.lnkUserDefined3.Visible = false;
            this.lnkUserDefined3.Resize += new System.EventHandler(this.lnkUserDefined3_Resize);
            // 
            // pictUserDefined4
            // 
            this.pictUserDefined4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictUserDefined4.Location = new System.Drawing.Point(8, 164);
            this.pictUserDefined4.Name = "pictUserDefined4";
            this.pictUserDefined4.Size = new System.Drawing.Size(44, 44);
            this.pictUserDefined4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictUserDefined4.TabStop = false;
            this.pictUserDefined4.Visible = false;
            // 
            // lnkUserDefined4
            // 
            this.lnkUserDefined4.AutoSize = true;
            this.lnkUserDefined4.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.lnkUserDefined4.Location = new System.Drawing.Point(60, 178);
            this.lnkUserDefined4.Name = "lnkUserDefined4";
            this.lnkUserDefined4.TabIndex = 3;
            this.lnkUserDefined4.TabStop = true;
            this.lnkUserDefined4.Text = "";
            this.lnkUserDefined4.Visible = false;
            this.lnkUserDefined4.Resize += new System.EventHandler(this.lnkUserDefined4_Resize);
            // 
            // panel2
            // 
            this.panel2.AutoScroll = true;
            this.panel2.Controls.Add(this.pictUserDefined5);
            this.panel2.Controls.Add(this.lnkUserDefined5);
            this.panel2.Controls.Add(this.pictUserDefined6);
            this.panel2.Controls.Add(this.lnkUserDefined6);
            this.panel2.Controls.Add(this.pictUserDefined7);
            this.panel2.Controls.Add(this.lnkUserDefined7);
            this.panel2.Controls.Add(this.pictUserDefined8);
            this.panel2.Controls.Add(this.lnkUserDefined8);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Name = "panel2";
            this.panel2.TabIndex = 1;
            // 
            // pictUserDefined5
            // 
            this.pictUserDefined5.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictUserDefined5.Location = new System.Drawing.Point(8, 8);
            this.pictUserDefined5.Name = "pictUserDefined5";
            this.pictUserDefined5.Size = new System.Drawing.Size(44, 44);
            this.pictUserDefined5.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictUserDefined5.TabStop = false;
            this.pictUserDefined5.Visible = false;
            // 
            // lnkUserDefined5
            // 
            this.lnkUserDefined5.AutoSize = true;
            this.lnkUserDefined5.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.lnkUserDefined5.Location = new System.Drawing.Point(60, 22);
            this.lnkUserDefined5.Name = "lnkUserDefined5";
            this.lnkUserDefined5.TabIndex = 0;
            this.lnkUserDefined5.TabStop = true;
            this.lnkUserDefined5.Text = "";
            this.lnkUserDefined5.Visible = false;
            // 
            // pictUserDefined6
            // 
            this.pictUserDefined6.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictUserDefined6.Location = new System.Drawing.Point(8, 60);
            this.pictUserDefined6.Name = "pictUserDefined6";
            this.pictUserDefined6.Size = new System.Drawing.Size(44, 44);
            this.pictUserDefined6.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictUserDefined6.TabStop = false;
            this.pictUserDefined6.Visible = false;
            // 
            // lnkUserDefined6
            // 
            this.lnkUserDefined6.AutoSize = true;
            this.lnkUserDefined6.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.lnkUserDefined6.Location = new System.Drawing.Point(60, 74);
            this.lnkUserDefined6.Name = "lnkUserDefined6";
            this.lnkUserDefined6.TabIndex = 1;
            this.lnkUserDefined6.TabStop = true;
            this.lnkUserDefined6.Text = "";
            this.lnkUserDefined6.Visible = false;
            // 
            // pictUserDefined7
            // 
            this.pictUserDefined7.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictUserDefined7.Location = new System.Drawing.Point(8, 112);
            this.pictUserDefined7.Name = "pictUserDefined7";
            this.pictUserDefined7.Size = new System.Drawing.Size(44, 44);
            this.pictUserDefined7.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictUserDefined7.TabStop = false;
            this.pictUserDefined7.Visible = false;
            // 
            // lnkUserDefined7
            // 
            this.lnkUserDefined7.AutoSize = true;
            this.lnkUserDefined7.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.lnkUserDefined7.Location = new System.Drawing.Point(60, 126);
            this.lnkUserDefined7.Name = "lnkUserDefined7";
            this.lnkUserDefined7.TabIndex = 2;
            this.lnkUserDefined7.TabStop = true;
            this.lnkUserDefined7.Text = "";
            this.lnkUserDefined7.Visible = false;
            // 
            // pictUserDefined8
            // 
            this.pictUserDefined8.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictUserDefined8.Location = new System.Drawing.Point(8, 164);
            this.pictUserDefined8.Name = "pictUserDefined8";
            this.pictUserDefined8.Size = new System.Drawing.Size(44, 44);
            this.pictUserDefined8.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictUserDefined8.TabStop = false;
            this.pictUserDefined8.Visible = false;
            // 
            // lnkUserDefined8
            // 
            this.lnkUserDefined8.AutoSize = true;
            this.lnkUserDefined8.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.lnkUserDefined8.Location = new System.Drawing.Point(60, 178);
            this.lnkUserDefined8.Name = "lnkUserDefined8";
            this.lnkUserDefined8.TabIndex = 3;
            this.lnkUserDefined8.TabStop = true;
            this.lnkUserDefined8.Text = "";
            this.lnkUserDefined8.Visible = false;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.pictOpenClose);
            this.groupBox1.Controls.Add(this.pictureBox1);
            this.groupBox1.Controls.Add(this.tableLayoutPanel8);
            this.groupBox1.Controls.Add(this.tableLayoutPanel9);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(678, 110);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Highlights";
            // 
            // pictOpenClose
            // 
            this.pictOpenClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictOpenClose.Location = new System.Drawing.Point(656, 0);
            this.pictOpenClose.Name = "pictOpenClose";
            this.pictOpenClose.Size = new System.Drawing.Size(16, 16);
            this.pictOpenClose.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictOpenClose.TabStop = false;
            this.pictOpenClose.Click += new System.EventHandler(this.pictOpenClose_Click);
            this.pictOpenClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // pictureBox1
            // 
            this.pictureBox1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox1.Location = new System.Drawing.Point(636, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(16, 16);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Visible = false;
            this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // tableLayoutPanel8
            // 
            this.tableLayoutPanel8.ColumnCount = 2;
            this.tableLayoutPanel8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 48F));
            this.tableLayoutPanel8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel8.Controls.Add(this.cmdResearchBox, 0, 0);
            this.tableLayoutPanel8.Controls.Add(this.lnkResearch, 1, 0);
            this.tableLayoutPanel8.Controls.Add(this.pictureBox2, 0, 1);
            this.tableLayoutPanel8.Controls.Add(this.lnkAskMabel, 1, 1);
            this.tableLayoutPanel8.Location = new System.Drawing.Point(8, 20);
            this.tableLayoutPanel8.Name = "tableLayoutPanel8";
            this.tableLayoutPanel8.RowCount = 2;
            this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel8.Size = new System.Drawing.Size(360, 84);
            this.tableLayoutPanel8.TabIndex = 0;
            // 
            // cmdResearchBox
            // 
            this.cmdResearchBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdResearchBox.Location = new System.Drawing.Point(3, 3);
            this.cmdResearchBox.Name = "cmdResearchBox";
            this.cmdResearchBox.Size = new System.Drawing.Size(36, 36);
            this.cmdResearchBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.cmdResearchBox.TabStop = false;
            this.cmdResearchBox.Click += new System.EventHandler(this.cmdResearchBox_Click);
            // 
            // lnkResearch
            // 
            this.lnkResearch.AutoSize = true;
            this.lnkResearch.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.lnkResearch.Location = new System.Drawing.Point(51, 12);
            this.lnkResearch.Name = "lnkResearch";
            this.lnkResearch.TabIndex = 0;
            this.lnkResearch.TabStop = true;
            this.lnkResearch.Text = "MarcNext Research Toolkit";
            this.lnkResearch.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkResearch_LinkClicked);
            // 
            // pictureBox2
            // 
            this.pictureBox2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox2.Location = new System.Drawing.Point(3, 45);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(36, 36);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox2.TabStop = false;
            // 
            // lnkAskMabel
            // 
            this.lnkAskMabel.AutoSize = true;
            this.lnkAskMabel.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.lnkAskMabel.Location = new System.Drawing.Point(51, 54);
            this.lnkAskMabel.Name = "lnkAskMabel";
            this.lnkAskMabel.TabIndex = 1;
            this.lnkAskMabel.TabStop = true;
            this.lnkAskMabel.Text = "Ask Mabel";
            this.lnkAskMabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkAskMabel_LinkClicked);
            // 
            // tableLayoutPanel9
            // 
            this.tableLayoutPanel9.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel9.ColumnCount = 3;
            this.tableLayoutPanel9.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 48F));
            this.tableLayoutPanel9.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 48F));
            this.tableLayoutPanel9.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 48F));
            this.tableLayoutPanel9.Controls.Add(this.cmdUnicodeHelp, 0, 0);
            this.tableLayoutPanel9.Controls.Add(this.pictUpdate, 1, 0);
            this.tableLayoutPanel9.Controls.Add(this.lb_icon, 2, 0);
            this.tableLayoutPanel9.Location = new System.Drawing.Point(520, 20);
            this.tableLayoutPanel9.Name = "tableLayoutPanel9";
            this.tableLayoutPanel9.RowCount = 1;
            this.tableLayoutPanel9.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel9.Size = new System.Drawing.Size(150, 48);
            this.tableLayoutPanel9.TabIndex = 1;
            // 
            // cmdUnicodeHelp
            // 
            this.cmdUnicodeHelp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdUnicodeHelp.Location = new System.Drawing.Point(3, 3);
            this.cmdUnicodeHelp.Name = "cmdUnicodeHelp";
            this.cmdUnicodeHelp.Size = new System.Drawing.Size(40, 40);
            this.cmdUnicodeHelp.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.cmdUnicodeHelp.TabStop = false;
            this.cmdUnicodeHelp.Click += new System.EventHandler(this.cmdUnicodeHelp_Click);
            this.toolTip1.SetToolTip(this.cmdUnicodeHelp, "Unicode font help");
            // 
            // pictUpdate
            // 
            this.pictUpdate.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictUpdate.Location = new System.Drawing.Point(51, 3);
            this.pictUpdate.Name = "pictUpdate";
            this.pictUpdate.Size = new System.Drawing.Size(40, 40);
            this.pictUpdate.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictUpdate.TabStop = false;
            this.pictUpdate.Click += new System.EventHandler(this.pictUpdate_Click);
            this.toolTip1.SetToolTip(this.pictUpdate, "Check for updates");
            // 
            // lb_icon
            // 
            this.lb_icon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lb_icon.Location = new System.Drawing.Point(99, 3);
            this.lb_icon.Name = "lb_icon";
            this.lb_icon.Size = new System.Drawing.Size(40, 40);
            this.lb_icon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.lb_icon.TabStop = false;
            this.lb_icon.Click += new System.EventHandler(this.lb_icon_Click);
            this.toolTip1.SetToolTip(this.lb_icon, "MarcEdit web site");
            // 
            // linux_panel
            // 
            this.linux_panel.Controls.Add(this.linux_box_tools);
            this.linux_panel.Controls.Add(this.linux_link_tools);
            this.linux_panel.Controls.Add(this.linux_box_editor);
            this.linux_panel.Controls.Add(this.linux_link_editor);
            this.linux_panel.Controls.Add(this.linux_box_translator);
            this.linux_panel.Controls.Add(this.linux_link_translator);
            this.linux_panel.Controls.Add(this.linux_box_harvester);
            this.linux_panel.Controls.Add(this.linux_link_harvester);
            this.linux_panel.Controls.Add(this.linux_box_z3950);
            this.linux_panel.Controls.Add(this.linux_link_z3950);
            this.linux_panel.Controls.Add(this.linux_box_rda);
            this.linux_panel.Controls.Add(this.linux_link_rda_helper);
            this.linux_panel.Controls.Add(this.linux_box_next);
            this.linux_panel.Controls.Add(this.linux_link_next);
            this.linux_panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.linux_panel.Name = "linux_panel";
            this.linux_panel.TabIndex = 3;
            this.linux_panel.Visible = false;
            // 
            // linux_box_tools
            // 
            this.linux_box_tools.Cursor = System.Windows.Forms.Cursors.Hand;
            this.linux_box_tools.Location = new System.Drawing.Point(16, 16);
            this.linux_box_tools.Name = "linux_box_tools";
            this.linux_box_tools.Size = new System.Drawing.Size(48, 48);
            this.linux_box_tools.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.linux_box_tools.TabStop = false;
            this.linux_box_tools.Click += new System.EventHandler(this.linux_box_tools_Click);
            this.linux_box_tools.Image = global::MarcEdit.Properties.Resources.marctools_new;
            // 
            // linux_link_tools
            // 
            this.linux_link_tools.AutoSize = true;
            this.linux_link_tools.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.linux_link_tools.Location = new System.Drawing.Point(72, 32);
            this.linux_link_tools.Name = "linux_link_tools";
            this.linux_link_tools.TabIndex = 0;
            this.linux_link_tools.TabStop = true;
            this.linux_link_tools.Text = "MARC Tools";
            this.linux_link_tools.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linux_link_tools_LinkClicked);
            // 
            // linux_box_editor
            // 
            this.linux_box_editor.Cursor = System.Windows.Forms.Cursors.Hand;
            this.linux_box_editor.Location = new System.Drawing.Point(316, 16);
            this.linux_box_editor.Name = "linux_box_editor";
            this.linux_box_editor.Size = new System.Drawing.Size(48, 48);
            this.linux_box_editor.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.linux_box_editor.TabStop = false;
            this.linux_box_editor.Click += new System.EventHandler(this.linux_box_editor_Click);
            this.linux_box_editor.Image = global::MarcEdit.Properties.Resources.marceditor_new;
            // 
            // linux_link_editor
            // 
            this.linux_link_editor.AutoSize = true;
            this.linux_link_editor.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.linux_link_editor.Location = new System.Drawing.Point(372, 32);
            this.linux_link_editor.Name = "linux_link_editor";
            this.linux_link_editor.TabIndex = 1;
            this.linux_link_editor.TabStop = true;
            this.linux_link_editor.Text = "MarcEditor";
            this.linux_link_editor.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linux_link_editor_LinkClicked);
            // 
            // linux_box_translator
            // 
            this.linux_box_translator.Cursor = System.Windows.Forms.Cursors.Hand;
            this.linux_box_translator.Location = new System.Drawing.Point(16, 80);
            this.linux_box_translator.Name = "linux_box_translator";
            this.linux_box_translator.Size = new System.Drawing.Size(48, 48);
            this.linux_box_translator.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.linux_box_translator.TabStop = false;
            this.linux_box_translator.Click += new System.EventHandler(this.linux_box_translator_Click);
            this.linux_box_translator.Image = global::MarcEdit.Properties.Resources.marcedit_tabdelimited;
            // 
            // linux_link_translator
            // 
            this.linux_link_translator.AutoSize = true;
            this.linux_link_translator.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.linux_link_translator.Location = new System.Drawing.Point(72, 96);
            this.linux_link_translator.Name = "linux_link_translator";
            this.linux_link_translator.TabIndex = 2;
            this.linux_link_translator.TabStop = true;
            this.linux_link_translator.Text = "Delimited Text Translator";
            this.linux_link_translator.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linux_link_translator_LinkClicked);
            // 
            // linux_box_harvester
            // 
            this.linux_box_harvester.Cursor = System.Windows.Forms.Cursors.Hand;
            this.linux_box_harvester.Location = new System.Drawing.Point(316, 80);
            this.linux_box_harvester.Name = "linux_box_harvester";
            this.linux_box_harvester.Size = new System.Drawing.Size(48, 48);
            this.linux_box_harvester.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.linux_box_harvester.TabStop = false;
            this.linux_box_harvester.Click += new System.EventHandler(this.linux_box_harvester_Click);
            this.linux_box_harvester.Image = global::MarcEdit.Properties.Resources.oai_harvester_new;
            // 
            // linux_link_harvester
            // 
            this.linux_link_harvester.AutoSize = true;
            this.linux_link_harvester.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.linux_link_harvester.Location = new System.Drawing.Point(372, 96);
            this.linux_link_harvester.Name = "linux_link_harvester";
            this.linux_link_harvester.TabIndex = 3;
            this.linux_link_harvester.TabStop = true;
            this.linux_link_harvester.Text = "OAI Harvester";
            this.linux_link_harvester.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkOAIHarvest_LinkClicked);
            // 
            // linux_box_z3950
            // 
            this.linux_box_z3950.Cursor = System.Windows.Forms.Cursors.Hand;
            this.linux_box_z3950.Location = new System.Drawing.Point(16, 144);
            this.linux_box_z3950.Name = "linux_box_z3950";
            this.linux_box_z3950.Size = new System.Drawing.Size(48, 48);
            this.linux_box_z3950.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.linux_box_z3950.TabStop = false;
            this.linux_box_z3950.Click += new System.EventHandler(this.linux_box_z3950_Click);
            this.linux_box_z3950.Image = global::MarcEdit.Properties.Resources.z3950_new;
            // 
            // linux_link_z3950
            // 
            this.linux_link_z3950.AutoSize = true;
            this.linux_link_z3950.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.linux_link_z3950.Location = new System.Drawing.Point(72, 160);
            this.linux_link_z3950.Name = "linux_link_z3950";
            this.linux_link_z3950.TabIndex = 4;
            this.linux_link_z3950.TabStop = true;
            this.linux_link_z3950.Text = "Z39.50/SRU Client";
            this.linux_link_z3950.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linux_link_z3950_LinkClicked);
            // 
            // linux_box_rda
            // 
            this.linux_box_rda.Cursor = System.Windows.Forms.Cursors.Hand;
            this.linux_box_rda.Location = new System.Drawing.Point(316, 144);
            this.linux_box_rda.Name = "linux_box_rda";
            this.linux_box_rda.Size = new System.Drawing.Size(48, 48);
            this.linux_box_rda.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.linux_box_rda.TabStop = false;
            this.linux_box_rda.Click += new System.EventHandler(this.linux_box_rda_Click);
            this.linux_box_rda.Image = global::MarcEdit.Properties.Resources.rda_helper_new;
            // 
            // linux_link_rda_helper
            // 
            this.linux_link_rda_helper.AutoSize = true;
            this.linux_link_rda_helper.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.linux_link_rda_helper.Location = new System.Drawing.Point(372, 160);
            this.linux_link_rda_helper.Name = "linux_link_rda_helper";
            this.linux_link_rda_helper.TabIndex = 5;
            this.linux_link_rda_helper.TabStop = true;
            this.linux_link_rda_helper.Text = "RDA Helper";
            this.linux_link_rda_helper.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linux_link_rda_helper_LinkClicked);
            // 
            // linux_box_next
            // 
            this.linux_box_next.Cursor = System.Windows.Forms.Cursors.Hand;
            this.linux_box_next.Location = new System.Drawing.Point(16, 208);
            this.linux_box_next.Name = "linux_box_next";
            this.linux_box_next.Size = new System.Drawing.Size(48, 48);
            this.linux_box_next.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.linux_box_next.TabStop = false;
            this.linux_box_next.Click += new System.EventHandler(this.linux_box_next_Click);
            this.linux_box_next.Image = global::MarcEdit.Properties.Resources.marcNext_laboratory;
            // 
            // linux_link_next
            // 
            this.linux_link_next.AutoSize = true;
            this.linux_link_next.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.linux_link_next.Location = new System.Drawing.Point(72, 224);
            this.linux_link_next.Name = "linux_link_next";
            this.linux_link_next.TabIndex = 6;
            this.linux_link_next.TabStop = true;
            this.linux_link_next.Text = "MarcNext";
            this.linux_link_next.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linux_link_next_LinkClicked);
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 461);
            this.Controls.Add(this.linux_panel);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.menuStrip2);
            this.Controls.Add(this.menuStrip1);
            this.KeyPreview = true;
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "frmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "MarcEdit {version}";
            this.Closed += new System.EventHandler(this.frmMain_Closed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMain_FormClosing);
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.Shown += new System.EventHandler(this.frmMain_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmMain_KeyDown);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.menuStrip2.ResumeLayout(false);
            this.menuStrip2.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel5.ResumeLayout(false);
            this.tableLayoutPanel8.ResumeLayout(false);
            this.tableLayoutPanel8.PerformLayout();
            this.tableLayoutPanel9.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.linux_panel.ResumeLayout(false);
            this.linux_panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictTools)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictUserDefined1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictUserDefined2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictUserDefined3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictUserDefined4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictUserDefined5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictUserDefined6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictUserDefined7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictUserDefined8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictOpenClose)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmdResearchBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmdUnicodeHelp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictUpdate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lb_icon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.linux_box_tools)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.linux_box_editor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.linux_box_translator)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.linux_box_harvester)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.linux_box_z3950)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.linux_box_rda)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.linux_box_next)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
