using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace MarcEdit
{
    public partial class frmOptions : Form
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmOptions));
            this.ilist = new System.Windows.Forms.ImageList(this.components);
            this.cmd_options_ok = new System.Windows.Forms.Button();
            this.cmd_options_cancel = new System.Windows.Forms.Button();
            this.cmd_options_apply = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.txt_install_domain = new System.Windows.Forms.TextBox();
            this.txt_install_username = new System.Windows.Forms.TextBox();
            this.btn_reset_network_path = new System.Windows.Forms.PictureBox();
            this.pictureBox5 = new System.Windows.Forms.PictureBox();
            this.pictureBox11 = new System.Windows.Forms.PictureBox();
            this.pictureBox12 = new System.Windows.Forms.PictureBox();
            this.lnkMainWindow = new System.Windows.Forms.LinkLabel();
            this.lnkMarcEditor = new System.Windows.Forms.LinkLabel();
            this.lnkLanguage = new System.Windows.Forms.LinkLabel();
            this.lnkEaseOfUse = new System.Windows.Forms.LinkLabel();
            this.lnkMarcEngine = new System.Windows.Forms.LinkLabel();
            this.lnkUpdates = new System.Windows.Forms.LinkLabel();
            this.lnkFileAssociations = new System.Windows.Forms.LinkLabel();
            this.lnkOther = new System.Windows.Forms.LinkLabel();
            this.lnkILSIntegration = new System.Windows.Forms.LinkLabel();
            this.lnkOCLCAPI = new System.Windows.Forms.LinkLabel();
            this.PMainWindow = new System.Windows.Forms.Panel();
            this.ck_start_hexeditor = new System.Windows.Forms.CheckBox();
            this.txt_start_hexeditor = new System.Windows.Forms.Label();
            this.pict_start_hexeditor = new System.Windows.Forms.PictureBox();
            this.ck_start_unimarc = new System.Windows.Forms.CheckBox();
            this.txt_start_unimarc = new System.Windows.Forms.Label();
            this.start_pic_unimarc = new System.Windows.Forms.PictureBox();
            this.ck_start_characterconversion = new System.Windows.Forms.CheckBox();
            this.txt_start_characterconvert = new System.Windows.Forms.Label();
            this.start_pict_characterconversion = new System.Windows.Forms.PictureBox();
            this.ck_start_marccompare = new System.Windows.Forms.CheckBox();
            this.txt_start_marccompare = new System.Windows.Forms.Label();
            this.pict_start_marccompare = new System.Windows.Forms.PictureBox();
            this.ck_ExtractSelected = new System.Windows.Forms.CheckBox();
            this.txt_start_extractselected = new System.Windows.Forms.Label();
            this.pic_ExtractSelected = new System.Windows.Forms.PictureBox();
            this.ckstart_xmleditor = new System.Windows.Forms.CheckBox();
            this.ckstart_clustering = new System.Windows.Forms.CheckBox();
            this.ckstart_OpenRefine = new System.Windows.Forms.CheckBox();
            this.txtstart_xmleditor = new System.Windows.Forms.Label();
            this.ckstart_BatchProcess = new System.Windows.Forms.CheckBox();
            this.txtstart_Clustering = new System.Windows.Forms.Label();
            this.picstart_xmleditor = new System.Windows.Forms.PictureBox();
            this.pictstart_clustering = new System.Windows.Forms.PictureBox();
            this.txtstart_BatchProcess = new System.Windows.Forms.Label();
            this.txtstart_OpenRefine = new System.Windows.Forms.Label();
            this.pictstart_BatchProcess = new System.Windows.Forms.PictureBox();
            this.ckstart_CallNum = new System.Windows.Forms.CheckBox();
            this.picstart_OpenRefine = new System.Windows.Forms.PictureBox();
            this.txtstart_CallNum = new System.Windows.Forms.Label();
            this.pictstart_CallNum = new System.Windows.Forms.PictureBox();
            this.ckstart_ExportTab = new System.Windows.Forms.CheckBox();
            this.txtstart_ExportTab = new System.Windows.Forms.Label();
            this.pictstart_ExportTab = new System.Windows.Forms.PictureBox();
            this.ckstart_Validator = new System.Windows.Forms.CheckBox();
            this.txtstart_Validator = new System.Windows.Forms.Label();
            this.pictstart_Validator = new System.Windows.Forms.PictureBox();
            this.ckstart_RDA = new System.Windows.Forms.CheckBox();
            this.txtstart_RDA = new System.Windows.Forms.Label();
            this.pictstart_RDA = new System.Windows.Forms.PictureBox();
            this.ckstart_Merge = new System.Windows.Forms.CheckBox();
            this.txtstart_Merge = new System.Windows.Forms.Label();
            this.pictstart_Merge = new System.Windows.Forms.PictureBox();
            this.ckstart_Split = new System.Windows.Forms.CheckBox();
            this.txtstart_Split = new System.Windows.Forms.Label();
            this.pictstart_Split = new System.Windows.Forms.PictureBox();
            this.ckstart_Join = new System.Windows.Forms.CheckBox();
            this.txtstart_Join = new System.Windows.Forms.Label();
            this.pictstart_Join = new System.Windows.Forms.PictureBox();
            this.ckstart_Z3950 = new System.Windows.Forms.CheckBox();
            this.txtstart_Z3950 = new System.Windows.Forms.Label();
            this.pictstart_Z3950 = new System.Windows.Forms.PictureBox();
            this.ckstart_Harvester = new System.Windows.Forms.CheckBox();
            this.txtstart_Harvester = new System.Windows.Forms.Label();
            this.pictstart_Harvester = new System.Windows.Forms.PictureBox();
            this.ckstart_Explorer = new System.Windows.Forms.CheckBox();
            this.txtstart_Explorer = new System.Windows.Forms.Label();
            this.pictstart_Explorer = new System.Windows.Forms.PictureBox();
            this.ckstart_delimited = new System.Windows.Forms.CheckBox();
            this.txtstart_Delimiter = new System.Windows.Forms.Label();
            this.pictstart_Delimiter = new System.Windows.Forms.PictureBox();
            this.label15 = new System.Windows.Forms.Label();
            this.PMarcEditor = new System.Windows.Forms.Panel();
            this.pictureBox22 = new System.Windows.Forms.PictureBox();
            this.ckRestorePosition = new System.Windows.Forms.CheckBox();
            this.label33 = new System.Windows.Forms.Label();
            this.txtPreviewPercentage = new System.Windows.Forms.TextBox();
            this.label32 = new System.Windows.Forms.Label();
            this.ckPreviewProcessAll = new System.Windows.Forms.CheckBox();
            this.label31 = new System.Windows.Forms.Label();
            this.ckLegacyPaging = new System.Windows.Forms.CheckBox();
            this.cmd_global_font = new System.Windows.Forms.PictureBox();
            this.label46 = new System.Windows.Forms.Label();
            this.txt_highlight_color = new System.Windows.Forms.TextBox();
            this.label45 = new System.Windows.Forms.Label();
            this.ckEnableHighlighting = new System.Windows.Forms.CheckBox();
            this.ckAtomPub = new System.Windows.Forms.CheckBox();
            this.ckEvaluate4Preview = new System.Windows.Forms.CheckBox();
            this.ckLogging = new System.Windows.Forms.CheckBox();
            this.cmdLogging = new System.Windows.Forms.PictureBox();
            this.ckAutosave = new System.Windows.Forms.CheckBox();
            this.ck_enhanced_editor_loading = new System.Windows.Forms.CheckBox();
            this.txt_logging = new System.Windows.Forms.TextBox();
            this.ckRDATemplates = new System.Windows.Forms.CheckBox();
            this.ckCompileMarc8 = new System.Windows.Forms.CheckBox();
            this.label37 = new System.Windows.Forms.Label();
            this.cksaveutf8 = new System.Windows.Forms.CheckBox();
            this.ck_intellisense = new System.Windows.Forms.CheckBox();
            this.txt_pages = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cmb_encoding = new System.Windows.Forms.ComboBox();
            this.lb_Encoding = new System.Windows.Forms.Label();
            this.ck_nwindow = new System.Windows.Forms.CheckBox();
            this.ck_append = new System.Windows.Forms.CheckBox();
            this.txtPSize = new System.Windows.Forms.TextBox();
            this.lb_psize = new System.Windows.Forms.Label();
            this.ckUsePreview = new System.Windows.Forms.CheckBox();
            this.lst_font_props = new System.Windows.Forms.ListBox();
            this.cmd_editor_font_default = new System.Windows.Forms.Button();
            this.cmd_editor_set_font = new System.Windows.Forms.Button();
            this.lb_Editor_Font_Props = new System.Windows.Forms.Label();
            this.cmd_editor_template_default = new System.Windows.Forms.Button();
            this.cmd_editor_modify = new System.Windows.Forms.Button();
            this.txt_editor_template = new System.Windows.Forms.TextBox();
            this.lb_Current_Template = new System.Windows.Forms.Label();
            this.lb_Editor_Template = new System.Windows.Forms.Label();
            this.PLanguage = new System.Windows.Forms.Panel();
            this.lst_lang_font = new System.Windows.Forms.ComboBox();
            this.lnkMarcEditorFont = new System.Windows.Forms.LinkLabel();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.cmb_global_font_size = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.lb_Example = new System.Windows.Forms.Label();
            this.lb_lang_font = new System.Windows.Forms.Label();
            this.lst_language = new System.Windows.Forms.ListBox();
            this.lb_Set_Lang = new System.Windows.Forms.Label();
            this.cmb_theme_picker = new System.Windows.Forms.ComboBox();
            this.rd_theme_dark = new System.Windows.Forms.RadioButton();
            this.rd_theme_normal = new System.Windows.Forms.RadioButton();
            this.label39 = new System.Windows.Forms.Label();
            this.PExport = new System.Windows.Forms.Panel();
            this.ck_export_output = new System.Windows.Forms.CheckBox();
            this.txt_export_timeout = new System.Windows.Forms.TextBox();
            this.txt_export_port = new System.Windows.Forms.TextBox();
            this.txt_export_host = new System.Windows.Forms.TextBox();
            this.lb_TCP_Timeout = new System.Windows.Forms.Label();
            this.lb_TCP_Port = new System.Windows.Forms.Label();
            this.lb_TCP_Host = new System.Windows.Forms.Label();
            this.lb_TCPIP_Props = new System.Windows.Forms.Label();
            this.PMARCEngine = new System.Windows.Forms.Panel();
            this.ckFixBadMnemonics = new System.Windows.Forms.CheckBox();
            this.ckEngineReplaceSmartCharacters = new System.Windows.Forms.CheckBox();
            this.ck_marc21 = new System.Windows.Forms.CheckBox();
            this.ck_marcxml_sax = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.rd_Saxon = new System.Windows.Forms.RadioButton();
            this.rd_MSXML = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.ck880Special = new System.Windows.Forms.CheckBox();
            this.ckEnforceNormalization = new System.Windows.Forms.CheckBox();
            this.cmd_encoding = new System.Windows.Forms.ComboBox();
            this.label35 = new System.Windows.Forms.Label();
            this.ckC = new System.Windows.Forms.RadioButton();
            this.ckKD = new System.Windows.Forms.RadioButton();
            this.ck_Diacritics = new System.Windows.Forms.CheckBox();
            this.lb_Diacritics = new System.Windows.Forms.Label();
            this.lb_Engine_XML_Options = new System.Windows.Forms.Label();
            this.ck_engine_namespace = new System.Windows.Forms.CheckBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.txt_engine_xslt = new System.Windows.Forms.TextBox();
            this.lb_Global_XSLT_Path = new System.Windows.Forms.Label();
            this.PUpdates = new System.Windows.Forms.Panel();
            this.ckForSettingsUpdatesOnline = new System.Windows.Forms.CheckBox();
            this.label19 = new System.Windows.Forms.Label();
            this.cmbNotifications = new System.Windows.Forms.ComboBox();
            this.label52 = new System.Windows.Forms.Label();
            this.label51 = new System.Windows.Forms.Label();
            this.labelAutoUpdateDisabled = new System.Windows.Forms.Label();
            this.ckDetectProxy = new System.Windows.Forms.CheckBox();
            this.ck_Update_Validator = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.lb_domain = new System.Windows.Forms.Label();
            this.txt_password_install = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.ckUpdates = new System.Windows.Forms.CheckBox();
            this.PFileAssociations = new System.Windows.Forms.Panel();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.cmdResetAssociations = new System.Windows.Forms.Button();
            this.cmd_file_assoc_view = new System.Windows.Forms.Button();
            this.cmd_file_assoc_delete = new System.Windows.Forms.Button();
            this.cmd_file_assoc_save = new System.Windows.Forms.Button();
            this.rd_file_assoc_editor = new System.Windows.Forms.RadioButton();
            this.rd_file_assoc_maker = new System.Windows.Forms.RadioButton();
            this.rd_file_assoc_breaker = new System.Windows.Forms.RadioButton();
            this.txt_file_assoc = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.ck_mrk8_editor = new System.Windows.Forms.CheckBox();
            this.ck_mrk_editor = new System.Windows.Forms.CheckBox();
            this.ck_mrc = new System.Windows.Forms.CheckBox();
            this.PILSInt = new System.Windows.Forms.Panel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.lnkAddProfile = new System.Windows.Forms.LinkLabel();
            this.pictureBox17 = new System.Windows.Forms.PictureBox();
            this.pictureBox15 = new System.Windows.Forms.PictureBox();
            this.pictureBox16 = new System.Windows.Forms.PictureBox();
            this.lnkProfileEdit = new System.Windows.Forms.LinkLabel();
            this.lnkProfileDelete = new System.Windows.Forms.LinkLabel();
            this.lnkSelectProfile = new System.Windows.Forms.LinkLabel();
            this.lb_selected_profile = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.lstILSProfiles = new System.Windows.Forms.ListBox();
            this.label10 = new System.Windows.Forms.Label();
            this.ck_ils_enable = new System.Windows.Forms.CheckBox();
            this.POCLCAPI = new System.Windows.Forms.Panel();
            this.label16 = new System.Windows.Forms.Label();
            this.ck_oclc_enable_affiliate = new System.Windows.Forms.CheckBox();
            this.txtOCLCAffiliate = new System.Windows.Forms.TextBox();
            this.lbAffiliate = new System.Windows.Forms.Label();
            this.lnkOCLCDeleteProfile = new System.Windows.Forms.LinkLabel();
            this.lnkOCLCAddProfile = new System.Windows.Forms.LinkLabel();
            this.lstOCLCProfileBox = new System.Windows.Forms.ListBox();
            this.label44 = new System.Windows.Forms.Label();
            this.lnkGetCodes = new System.Windows.Forms.LinkLabel();
            this.txt_HoldingCode = new System.Windows.Forms.ComboBox();
            this.label24 = new System.Windows.Forms.Label();
            this.cmb_schema = new System.Windows.Forms.ComboBox();
            this.label22 = new System.Windows.Forms.Label();
            this.txt_InstCode = new System.Windows.Forms.TextBox();
            this.label23 = new System.Windows.Forms.Label();
            this.ckshow = new System.Windows.Forms.CheckBox();
            this.cmdValidateKeys = new System.Windows.Forms.Button();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.label21 = new System.Windows.Forms.Label();
            this.txtOCLCSecretKey = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.txtOCLCMetadataKey = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.lnkFilePaths = new System.Windows.Forms.LinkLabel();
            this.PLocations = new System.Windows.Forms.Panel();
            this.cmdDelimitedTextPath = new System.Windows.Forms.PictureBox();
            this.txt_delimited_text_path = new System.Windows.Forms.TextBox();
            this.label66 = new System.Windows.Forms.Label();
            this.cmdUserFolderPath = new System.Windows.Forms.Button();
            this.txtNetworkTimeout = new System.Windows.Forms.TextBox();
            this.label38 = new System.Windows.Forms.Label();
            this.lnkCopyLocalFiles = new System.Windows.Forms.LinkLabel();
            this.cmdMARCToolsDrive = new System.Windows.Forms.PictureBox();
            this.txtMARCToolsDrive = new System.Windows.Forms.TextBox();
            this.label30 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.btn_task_network = new System.Windows.Forms.PictureBox();
            this.txt_network_file_path = new System.Windows.Forms.TextBox();
            this.label26 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.txt_mono = new System.Windows.Forms.TextBox();
            this.lb_mono = new System.Windows.Forms.Label();
            this.cmdTmpPath = new System.Windows.Forms.PictureBox();
            this.txt_Temp = new System.Windows.Forms.TextBox();
            this.lb_temp = new System.Windows.Forms.Label();
            this.ck_rss = new System.Windows.Forms.CheckBox();
            this.lb_title = new System.Windows.Forms.Label();
            this.txt_title = new System.Windows.Forms.TextBox();
            this.lb_Author = new System.Windows.Forms.Label();
            this.txt_Author = new System.Windows.Forms.TextBox();
            this.lbCall = new System.Windows.Forms.Label();
            this.txt_Call = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txt_ControlNumber = new System.Windows.Forms.TextBox();
            this.ck_allow_z3950 = new System.Windows.Forms.CheckBox();
            this.label28 = new System.Windows.Forms.Label();
            this.POther = new System.Windows.Forms.Panel();
            this.ck_use_new_oclc_hub = new System.Windows.Forms.CheckBox();
            this.label64 = new System.Windows.Forms.Label();
            this.pictureBox21 = new System.Windows.Forms.PictureBox();
            this.txtTransLitExcludeSubsByTag = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.txtTransLitExcludeSubs = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.txtTransLitFInclude = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.pictureBox18 = new System.Windows.Forms.PictureBox();
            this.txt_Ignore_4Insert = new System.Windows.Forms.TextBox();
            this.label58 = new System.Windows.Forms.Label();
            this.label57 = new System.Windows.Forms.Label();
            this.pictureBox14 = new System.Windows.Forms.PictureBox();
            this.label55 = new System.Windows.Forms.Label();
            this.ckSetEnvironmentVariable = new System.Windows.Forms.CheckBox();
            this.lbbackdate = new System.Windows.Forms.Label();
            this.label54 = new System.Windows.Forms.Label();
            this.ckAutoBackupSettings = new System.Windows.Forms.CheckBox();
            this.pictureBox13 = new System.Windows.Forms.PictureBox();
            this.label53 = new System.Windows.Forms.Label();
            this.ck_use_office_legacy = new System.Windows.Forms.CheckBox();
            this.ck_touch_friendly = new System.Windows.Forms.CheckBox();
            this.pictureBox6 = new System.Windows.Forms.PictureBox();
            this.ck64_bit = new System.Windows.Forms.CheckBox();
            this.ck_32bit = new System.Windows.Forms.CheckBox();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.label36 = new System.Windows.Forms.Label();
            this.txt_field_isbn = new System.Windows.Forms.TextBox();
            this.label34 = new System.Windows.Forms.Label();
            this.ckSort880 = new System.Windows.Forms.CheckBox();
            this.ck880Infile = new System.Windows.Forms.CheckBox();
            this.label29 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pictureBox7 = new System.Windows.Forms.PictureBox();
            this.pictureBox8 = new System.Windows.Forms.PictureBox();
            this.pictureBox9 = new System.Windows.Forms.PictureBox();
            this.PEaseOfUse = new System.Windows.Forms.Panel();
            this.label65 = new System.Windows.Forms.Label();
            this.ck_taskbar_enhancements = new System.Windows.Forms.CheckBox();
            this.ckRemoveFontStyles = new System.Windows.Forms.CheckBox();
            this.linkLabel2 = new System.Windows.Forms.LinkLabel();
            this.lnkApplicationFont = new System.Windows.Forms.LinkLabel();
            this.label56 = new System.Windows.Forms.Label();
            this.label43 = new System.Windows.Forms.Label();
            this.cktransparency = new System.Windows.Forms.CheckBox();
            this.pictureBox10 = new System.Windows.Forms.PictureBox();
            this.ckShowDescriptionInScreenTips = new System.Windows.Forms.CheckBox();
            this.ckScreenTipShortcuts = new System.Windows.Forms.CheckBox();
            this.label42 = new System.Windows.Forms.Label();
            this.ckProvideSoundAccess = new System.Windows.Forms.CheckBox();
            this.label41 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.lnkSearch4Themes = new System.Windows.Forms.LinkLabel();
            this.lnkNewTheme = new System.Windows.Forms.LinkLabel();
            this.label40 = new System.Windows.Forms.Label();
            this.cd = new System.Windows.Forms.ColorDialog();
            this.PWatcherSettings = new System.Windows.Forms.Panel();
            this.timepicker = new System.Windows.Forms.DateTimePicker();
            this.label50 = new System.Windows.Forms.Label();
            this.rdScheduleMonitor = new System.Windows.Forms.RadioButton();
            this.rdContinuousMonitor = new System.Windows.Forms.RadioButton();
            this.ckEnableWatcher = new System.Windows.Forms.CheckBox();
            this.lnkDeleteWatcher = new System.Windows.Forms.LinkLabel();
            this.lnkEditWatcher = new System.Windows.Forms.LinkLabel();
            this.lnkAddWatcher = new System.Windows.Forms.LinkLabel();
            this.label49 = new System.Windows.Forms.Label();
            this.lstWatcherProfile = new System.Windows.Forms.ListBox();
            this.label48 = new System.Windows.Forms.Label();
            this.label47 = new System.Windows.Forms.Label();
            this.lnkWatcher = new System.Windows.Forms.LinkLabel();
            this.lnkBibFrame = new System.Windows.Forms.LinkLabel();
            this.PBibFrame = new System.Windows.Forms.Panel();
            this.pictureBox20 = new System.Windows.Forms.PictureBox();
            this.txtBibframemarc2bib = new System.Windows.Forms.TextBox();
            this.label62 = new System.Windows.Forms.Label();
            this.pictureBox19 = new System.Windows.Forms.PictureBox();
            this.txtBibframe_XSLT = new System.Windows.Forms.TextBox();
            this.txtBibFrame_id = new System.Windows.Forms.TextBox();
            this.txtBibframe_baseuri = new System.Windows.Forms.TextBox();
            this.label63 = new System.Windows.Forms.Label();
            this.label61 = new System.Windows.Forms.Label();
            this.label60 = new System.Windows.Forms.Label();
            this.label59 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.btn_reset_network_path)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox12)).BeginInit();
            this.PMainWindow.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pict_start_hexeditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.start_pic_unimarc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.start_pict_characterconversion)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pict_start_marccompare)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_ExtractSelected)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picstart_xmleditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictstart_clustering)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictstart_BatchProcess)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picstart_OpenRefine)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictstart_CallNum)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictstart_ExportTab)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictstart_Validator)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictstart_RDA)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictstart_Merge)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictstart_Split)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictstart_Join)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictstart_Z3950)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictstart_Harvester)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictstart_Explorer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictstart_Delimiter)).BeginInit();
            this.PMarcEditor.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox22)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmd_global_font)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmdLogging)).BeginInit();
            this.PLanguage.SuspendLayout();
            this.PExport.SuspendLayout();
            this.PMARCEngine.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.PUpdates.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.PFileAssociations.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.PILSInt.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox17)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox16)).BeginInit();
            this.POCLCAPI.SuspendLayout();
            this.PLocations.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmdDelimitedTextPath)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmdMARCToolsDrive)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn_task_network)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmdTmpPath)).BeginInit();
            this.POther.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox21)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox18)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox9)).BeginInit();
            this.PEaseOfUse.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox10)).BeginInit();
            this.groupBox3.SuspendLayout();
            this.PWatcherSettings.SuspendLayout();
            this.PBibFrame.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox20)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox19)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ilist
            // 
            this.ilist.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.ilist.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilist.ImageStream")));
            this.ilist.TransparentColor = System.Drawing.Color.Transparent;
            this.ilist.Images.SetKeyName(0, "");
            // 
            // cmd_options_ok
            // 
            this.cmd_options_ok.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmd_options_ok.Location = new System.Drawing.Point(496, 424);
            this.cmd_options_ok.Name = "cmd_options_ok";
            this.cmd_options_ok.Size = new System.Drawing.Size(80, 26);
            this.cmd_options_ok.TabIndex = 14;
            this.cmd_options_ok.Text = "&OK";
            this.cmd_options_ok.Click += new System.EventHandler(this.cmd_options_ok_Click);
            // 
            // cmd_options_cancel
            // 
            this.cmd_options_cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmd_options_cancel.Location = new System.Drawing.Point(582, 424);
            this.cmd_options_cancel.Name = "cmd_options_cancel";
            this.cmd_options_cancel.Size = new System.Drawing.Size(80, 26);
            this.cmd_options_cancel.TabIndex = 15;
            this.cmd_options_cancel.Text = "&Close";
            this.cmd_options_cancel.Click += new System.EventHandler(this.cmd_options_cancel_Click);
            // 
            // cmd_options_apply
            // 
            this.cmd_options_apply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmd_options_apply.Location = new System.Drawing.Point(167, 423);
            this.cmd_options_apply.Name = "cmd_options_apply";
            this.cmd_options_apply.Size = new System.Drawing.Size(80, 26);
            this.cmd_options_apply.TabIndex = 16;
            this.cmd_options_apply.Text = "&Apply";
            this.cmd_options_apply.Visible = false;
            this.cmd_options_apply.Click += new System.EventHandler(this.cmd_options_apply_Click);
            // 
            // txt_install_domain
            // 
            this.txt_install_domain.Location = new System.Drawing.Point(91, 19);
            this.txt_install_domain.Name = "txt_install_domain";
            this.txt_install_domain.Size = new System.Drawing.Size(218, 21);
            this.txt_install_domain.TabIndex = 40;
            this.toolTip1.SetToolTip(this.txt_install_domain, "User account with permission to install software.  Include the domain if necessary" +
                    ":\r\nexample: my_computer\\jsmith");
            // 
            // txt_install_username
            // 
            this.txt_install_username.Location = new System.Drawing.Point(91, 55);
            this.txt_install_username.Name = "txt_install_username";
            this.txt_install_username.Size = new System.Drawing.Size(218, 21);
            this.txt_install_username.TabIndex = 42;
            this.toolTip1.SetToolTip(this.txt_install_username, "User account with permission to install software.  Include the domain if necessary" +
                    ":\r\nexample: my_computer\\jsmith");
            // 
            // btn_reset_network_path
            // 
            this.btn_reset_network_path.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_reset_network_path.Image = ((System.Drawing.Image)(resources.GetObject("btn_reset_network_path.Image")));
            this.btn_reset_network_path.Location = new System.Drawing.Point(266, 48);
            this.btn_reset_network_path.Name = "btn_reset_network_path";
            this.btn_reset_network_path.Size = new System.Drawing.Size(21, 21);
            this.btn_reset_network_path.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.btn_reset_network_path.TabIndex = 57;
            this.btn_reset_network_path.TabStop = false;
            this.toolTip1.SetToolTip(this.btn_reset_network_path, "Reset Default");
            this.btn_reset_network_path.Click += new System.EventHandler(this.pictureBox3_Click_1);
            // 
            // pictureBox5
            // 
            this.pictureBox5.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox5.Image = global::MarcEdit.Properties.Resources.info;
            this.pictureBox5.Location = new System.Drawing.Point(28, 28);
            this.pictureBox5.Margin = new System.Windows.Forms.Padding(2);
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.Size = new System.Drawing.Size(22, 22);
            this.pictureBox5.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox5.TabIndex = 18;
            this.pictureBox5.TabStop = false;
            this.toolTip1.SetToolTip(this.pictureBox5, "Font Recommendations");
            this.pictureBox5.Click += new System.EventHandler(this.pictureBox5_Click);
            // 
            // pictureBox11
            // 
            this.pictureBox11.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox11.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox11.Image")));
            this.pictureBox11.Location = new System.Drawing.Point(386, 14);
            this.pictureBox11.Margin = new System.Windows.Forms.Padding(2);
            this.pictureBox11.Name = "pictureBox11";
            this.pictureBox11.Size = new System.Drawing.Size(59, 31);
            this.pictureBox11.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox11.TabIndex = 22;
            this.pictureBox11.TabStop = false;
            this.toolTip1.SetToolTip(this.pictureBox11, "Run As Administrator");
            this.pictureBox11.Visible = false;
            this.pictureBox11.Click += new System.EventHandler(this.pictureBox11_Click);
            // 
            // pictureBox12
            // 
            this.pictureBox12.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox12.Image = global::MarcEdit.Properties.Resources.info;
            this.pictureBox12.Location = new System.Drawing.Point(17, 28);
            this.pictureBox12.Margin = new System.Windows.Forms.Padding(2);
            this.pictureBox12.Name = "pictureBox12";
            this.pictureBox12.Size = new System.Drawing.Size(22, 22);
            this.pictureBox12.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox12.TabIndex = 55;
            this.pictureBox12.TabStop = false;
            this.toolTip1.SetToolTip(this.pictureBox12, "What do I need to ask for?");
            this.pictureBox12.Click += new System.EventHandler(this.pictureBox12_Click);
            // 
            // lnkMainWindow
            // 
            this.lnkMainWindow.AutoEllipsis = true;
            this.lnkMainWindow.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.lnkMainWindow.Location = new System.Drawing.Point(3, 5);
            this.lnkMainWindow.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lnkMainWindow.Name = "lnkMainWindow";
            this.lnkMainWindow.Size = new System.Drawing.Size(139, 15);
            this.lnkMainWindow.TabIndex = 1;
            this.lnkMainWindow.TabStop = true;
            this.lnkMainWindow.Text = "Main Window";
            this.lnkMainWindow.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lnkMainWindow.VisitedLinkColor = System.Drawing.Color.Blue;
            this.lnkMainWindow.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkMainWindow_LinkClicked);
            this.lnkMainWindow.Click += new System.EventHandler(this.lnkMainWindow_Click);
            // 
            // lnkMarcEditor
            // 
            this.lnkMarcEditor.AutoEllipsis = true;
            this.lnkMarcEditor.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.lnkMarcEditor.Location = new System.Drawing.Point(3, 53);
            this.lnkMarcEditor.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lnkMarcEditor.Name = "lnkMarcEditor";
            this.lnkMarcEditor.Size = new System.Drawing.Size(139, 15);
            this.lnkMarcEditor.TabIndex = 3;
            this.lnkMarcEditor.TabStop = true;
            this.lnkMarcEditor.Text = "MarcEditor";
            this.lnkMarcEditor.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lnkMarcEditor.VisitedLinkColor = System.Drawing.Color.Blue;
            this.lnkMarcEditor.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkMarcEditor_LinkClicked);
            this.lnkMarcEditor.Click += new System.EventHandler(this.lnkMarcEditor_Click);
            // 
            // lnkLanguage
            // 
            this.lnkLanguage.AutoEllipsis = true;
            this.lnkLanguage.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.lnkLanguage.Location = new System.Drawing.Point(3, 160);
            this.lnkLanguage.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lnkLanguage.Name = "lnkLanguage";
            this.lnkLanguage.Size = new System.Drawing.Size(139, 15);
            this.lnkLanguage.TabIndex = 7;
            this.lnkLanguage.TabStop = true;
            this.lnkLanguage.Text = "Language";
            this.lnkLanguage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lnkLanguage.VisitedLinkColor = System.Drawing.Color.Blue;
            this.lnkLanguage.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkLanguage_LinkClicked);
            this.lnkLanguage.Click += new System.EventHandler(this.lnkLanguage_Click);
            // 
            // lnkEaseOfUse
            // 
            this.lnkEaseOfUse.AutoEllipsis = true;
            this.lnkEaseOfUse.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.lnkEaseOfUse.Location = new System.Drawing.Point(3, 114);
            this.lnkEaseOfUse.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lnkEaseOfUse.Name = "lnkEaseOfUse";
            this.lnkEaseOfUse.Size = new System.Drawing.Size(139, 15);
            this.lnkEaseOfUse.TabIndex = 5;
            this.lnkEaseOfUse.TabStop = true;
            this.lnkEaseOfUse.Text = "Ease of Use";
            this.lnkEaseOfUse.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lnkEaseOfUse.VisitedLinkColor = System.Drawing.Color.Blue;
            this.lnkEaseOfUse.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkExport_LinkClicked);
            this.lnkEaseOfUse.Click += new System.EventHandler(this.lnkEaseOfUse_Click);
            // 
            // lnkMarcEngine
            // 
            this.lnkMarcEngine.AutoEllipsis = true;
            this.lnkMarcEngine.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.lnkMarcEngine.Location = new System.Drawing.Point(3, 77);
            this.lnkMarcEngine.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lnkMarcEngine.Name = "lnkMarcEngine";
            this.lnkMarcEngine.Size = new System.Drawing.Size(139, 15);
            this.lnkMarcEngine.TabIndex = 4;
            this.lnkMarcEngine.TabStop = true;
            this.lnkMarcEngine.Text = "MARCEngine";
            this.lnkMarcEngine.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lnkMarcEngine.VisitedLinkColor = System.Drawing.Color.Blue;
            this.lnkMarcEngine.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkMarcEngine_LinkClicked);
            this.lnkMarcEngine.Click += new System.EventHandler(this.lnkMarcEngine_Click);
            // 
            // lnkUpdates
            // 
            this.lnkUpdates.AutoEllipsis = true;
            this.lnkUpdates.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.lnkUpdates.Location = new System.Drawing.Point(3, 251);
            this.lnkUpdates.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lnkUpdates.Name = "lnkUpdates";
            this.lnkUpdates.Size = new System.Drawing.Size(139, 15);
            this.lnkUpdates.TabIndex = 10;
            this.lnkUpdates.TabStop = true;
            this.lnkUpdates.Text = "Updates";
            this.lnkUpdates.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lnkUpdates.VisitedLinkColor = System.Drawing.Color.Blue;
            this.lnkUpdates.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkUpdates_LinkClicked);
            this.lnkUpdates.Click += new System.EventHandler(this.lnkUpdates_Click);
            // 
            // lnkFileAssociations
            // 
            this.lnkFileAssociations.AutoEllipsis = true;
            this.lnkFileAssociations.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.lnkFileAssociations.Location = new System.Drawing.Point(3, 137);
            this.lnkFileAssociations.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lnkFileAssociations.Name = "lnkFileAssociations";
            this.lnkFileAssociations.Size = new System.Drawing.Size(139, 15);
            this.lnkFileAssociations.TabIndex = 6;
            this.lnkFileAssociations.TabStop = true;
            this.lnkFileAssociations.Text = "File Associations";
            this.lnkFileAssociations.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lnkFileAssociations.VisitedLinkColor = System.Drawing.Color.Blue;
            this.lnkFileAssociations.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkFileAssociations_LinkClicked);
            this.lnkFileAssociations.Click += new System.EventHandler(this.lnkFileAssociations_Click);
            // 
            // lnkOther
            // 
            this.lnkOther.AutoEllipsis = true;
            this.lnkOther.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.lnkOther.Location = new System.Drawing.Point(3, 228);
            this.lnkOther.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lnkOther.Name = "lnkOther";
            this.lnkOther.Size = new System.Drawing.Size(139, 15);
            this.lnkOther.TabIndex = 9;
            this.lnkOther.TabStop = true;
            this.lnkOther.Text = "Other";
            this.lnkOther.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lnkOther.VisitedLinkColor = System.Drawing.Color.Blue;
            this.lnkOther.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkOther_LinkClicked);
            this.lnkOther.Click += new System.EventHandler(this.lnkOther_Click);
            // 
            // lnkILSIntegration
            // 
            this.lnkILSIntegration.AutoEllipsis = true;
            this.lnkILSIntegration.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.lnkILSIntegration.Location = new System.Drawing.Point(3, 317);
            this.lnkILSIntegration.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lnkILSIntegration.Name = "lnkILSIntegration";
            this.lnkILSIntegration.Size = new System.Drawing.Size(139, 15);
            this.lnkILSIntegration.TabIndex = 12;
            this.lnkILSIntegration.TabStop = true;
            this.lnkILSIntegration.Text = "ILS Integration";
            this.lnkILSIntegration.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lnkILSIntegration.VisitedLinkColor = System.Drawing.Color.Blue;
            this.lnkILSIntegration.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkILSIntegration_LinkClicked);
            this.lnkILSIntegration.Click += new System.EventHandler(this.lnkILSIntegration_Click);
            // 
            // lnkOCLCAPI
            // 
            this.lnkOCLCAPI.AutoEllipsis = true;
            this.lnkOCLCAPI.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.lnkOCLCAPI.Location = new System.Drawing.Point(3, 340);
            this.lnkOCLCAPI.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lnkOCLCAPI.Name = "lnkOCLCAPI";
            this.lnkOCLCAPI.Size = new System.Drawing.Size(139, 15);
            this.lnkOCLCAPI.TabIndex = 13;
            this.lnkOCLCAPI.TabStop = true;
            this.lnkOCLCAPI.Text = "OCLC API Integration";
            this.lnkOCLCAPI.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lnkOCLCAPI.VisitedLinkColor = System.Drawing.Color.Blue;
            this.lnkOCLCAPI.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkOCLCAPI_LinkClicked);
            this.lnkOCLCAPI.Click += new System.EventHandler(this.lnkOCLCAPI_Click);
            // 
            // PMainWindow
            // 
            this.PMainWindow.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.PMainWindow.AutoScroll = true;
            this.PMainWindow.BackColor = System.Drawing.Color.White;
            this.PMainWindow.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.PMainWindow.Controls.Add(this.ck_start_hexeditor);
            this.PMainWindow.Controls.Add(this.txt_start_hexeditor);
            this.PMainWindow.Controls.Add(this.pict_start_hexeditor);
            this.PMainWindow.Controls.Add(this.ck_start_unimarc);
            this.PMainWindow.Controls.Add(this.txt_start_unimarc);
            this.PMainWindow.Controls.Add(this.start_pic_unimarc);
            this.PMainWindow.Controls.Add(this.ck_start_characterconversion);
            this.PMainWindow.Controls.Add(this.txt_start_characterconvert);
            this.PMainWindow.Controls.Add(this.start_pict_characterconversion);
            this.PMainWindow.Controls.Add(this.ck_start_marccompare);
            this.PMainWindow.Controls.Add(this.txt_start_marccompare);
            this.PMainWindow.Controls.Add(this.pict_start_marccompare);
            this.PMainWindow.Controls.Add(this.ck_ExtractSelected);
            this.PMainWindow.Controls.Add(this.txt_start_extractselected);
            this.PMainWindow.Controls.Add(this.pic_ExtractSelected);
            this.PMainWindow.Controls.Add(this.ckstart_xmleditor);
            this.PMainWindow.Controls.Add(this.ckstart_clustering);
            this.PMainWindow.Controls.Add(this.ckstart_OpenRefine);
            this.PMainWindow.Controls.Add(this.txtstart_xmleditor);
            this.PMainWindow.Controls.Add(this.ckstart_BatchProcess);
            this.PMainWindow.Controls.Add(this.txtstart_Clustering);
            this.PMainWindow.Controls.Add(this.picstart_xmleditor);
            this.PMainWindow.Controls.Add(this.pictstart_clustering);
            this.PMainWindow.Controls.Add(this.txtstart_BatchProcess);
            this.PMainWindow.Controls.Add(this.txtstart_OpenRefine);
            this.PMainWindow.Controls.Add(this.pictstart_BatchProcess);
            this.PMainWindow.Controls.Add(this.ckstart_CallNum);
            this.PMainWindow.Controls.Add(this.picstart_OpenRefine);
            this.PMainWindow.Controls.Add(this.txtstart_CallNum);
            this.PMainWindow.Controls.Add(this.pictstart_CallNum);
            this.PMainWindow.Controls.Add(this.ckstart_ExportTab);
            this.PMainWindow.Controls.Add(this.txtstart_ExportTab);
            this.PMainWindow.Controls.Add(this.pictstart_ExportTab);
            this.PMainWindow.Controls.Add(this.ckstart_Validator);
            this.PMainWindow.Controls.Add(this.txtstart_Validator);
            this.PMainWindow.Controls.Add(this.pictstart_Validator);
            this.PMainWindow.Controls.Add(this.ckstart_RDA);
            this.PMainWindow.Controls.Add(this.txtstart_RDA);
            this.PMainWindow.Controls.Add(this.pictstart_RDA);
            this.PMainWindow.Controls.Add(this.ckstart_Merge);
            this.PMainWindow.Controls.Add(this.txtstart_Merge);
            this.PMainWindow.Controls.Add(this.pictstart_Merge);
            this.PMainWindow.Controls.Add(this.ckstart_Split);
            this.PMainWindow.Controls.Add(this.txtstart_Split);
            this.PMainWindow.Controls.Add(this.pictstart_Split);
            this.PMainWindow.Controls.Add(this.ckstart_Join);
            this.PMainWindow.Controls.Add(this.txtstart_Join);
            this.PMainWindow.Controls.Add(this.pictstart_Join);
            this.PMainWindow.Controls.Add(this.ckstart_Z3950);
            this.PMainWindow.Controls.Add(this.txtstart_Z3950);
            this.PMainWindow.Controls.Add(this.pictstart_Z3950);
            this.PMainWindow.Controls.Add(this.ckstart_Harvester);
            this.PMainWindow.Controls.Add(this.txtstart_Harvester);
            this.PMainWindow.Controls.Add(this.pictstart_Harvester);
            this.PMainWindow.Controls.Add(this.ckstart_Explorer);
            this.PMainWindow.Controls.Add(this.txtstart_Explorer);
            this.PMainWindow.Controls.Add(this.pictstart_Explorer);
            this.PMainWindow.Controls.Add(this.ckstart_delimited);
            this.PMainWindow.Controls.Add(this.txtstart_Delimiter);
            this.PMainWindow.Controls.Add(this.pictstart_Delimiter);
            this.PMainWindow.Controls.Add(this.label15);
            this.PMainWindow.Location = new System.Drawing.Point(162, 15);
            this.PMainWindow.Margin = new System.Windows.Forms.Padding(2);
            this.PMainWindow.Name = "PMainWindow";
            this.PMainWindow.Size = new System.Drawing.Size(496, 399);
            this.PMainWindow.TabIndex = 14;
            this.PMainWindow.Tag = "Main Window Settings";
            this.PMainWindow.Scroll += new System.Windows.Forms.ScrollEventHandler(this.PMainWindow_Scroll);
            this.PMainWindow.Paint += new System.Windows.Forms.PaintEventHandler(this.PMainWindow_Paint);

            // =====================================================================
            // HexEditor
            // =====================================================================
            this.ck_start_hexeditor.AutoSize = true;
            this.ck_start_hexeditor.Location = new System.Drawing.Point(24, 725);
            this.ck_start_hexeditor.Margin = new System.Windows.Forms.Padding(2);
            this.ck_start_hexeditor.Name = "ck_start_hexeditor";
            this.ck_start_hexeditor.Size = new System.Drawing.Size(15, 14);
            this.ck_start_hexeditor.TabIndex = 97;
            this.ck_start_hexeditor.UseVisualStyleBackColor = true;
            this.ck_start_hexeditor.CheckStateChanged += new System.EventHandler(this.ck_start_hexeditor_CheckStateChanged);
            this.ck_start_hexeditor.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.CheckBox_KeyPress);

            this.txt_start_hexeditor.AutoSize = true;
            this.txt_start_hexeditor.Cursor = System.Windows.Forms.Cursors.Hand;
            this.txt_start_hexeditor.Location = new System.Drawing.Point(82, 725);
            this.txt_start_hexeditor.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.txt_start_hexeditor.Name = "txt_start_hexeditor";
            this.txt_start_hexeditor.Size = new System.Drawing.Size(61, 15);
            this.txt_start_hexeditor.TabIndex = 96;
            this.txt_start_hexeditor.Text = "HexEditor";

            this.pict_start_hexeditor.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pict_start_hexeditor.Image = ((System.Drawing.Image)(resources.GetObject("pict_start_hexeditor.Image")));
            this.pict_start_hexeditor.Location = new System.Drawing.Point(50, 718);
            this.pict_start_hexeditor.Margin = new System.Windows.Forms.Padding(2);
            this.pict_start_hexeditor.Name = "pict_start_hexeditor";
            this.pict_start_hexeditor.Size = new System.Drawing.Size(28, 28);
            this.pict_start_hexeditor.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pict_start_hexeditor.TabIndex = 95;
            this.pict_start_hexeditor.TabStop = false;
            this.pict_start_hexeditor.Click += new System.EventHandler(this.pict_start_hexeditor_Click);

            // =====================================================================
            // UNIMARC
            // =====================================================================
            this.ck_start_unimarc.AutoSize = true;
            this.ck_start_unimarc.Location = new System.Drawing.Point(24, 688);
            this.ck_start_unimarc.Margin = new System.Windows.Forms.Padding(2);
            this.ck_start_unimarc.Name = "ck_start_unimarc";
            this.ck_start_unimarc.Size = new System.Drawing.Size(15, 14);
            this.ck_start_unimarc.TabIndex = 94;
            this.ck_start_unimarc.UseVisualStyleBackColor = true;
            this.ck_start_unimarc.CheckStateChanged += new System.EventHandler(this.ck_start_unimarc_CheckStateChanged);
            this.ck_start_unimarc.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.CheckBox_KeyPress);

            this.txt_start_unimarc.AutoSize = true;
            this.txt_start_unimarc.Cursor = System.Windows.Forms.Cursors.Hand;
            this.txt_start_unimarc.Location = new System.Drawing.Point(82, 688);
            this.txt_start_unimarc.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.txt_start_unimarc.Name = "txt_start_unimarc";
            this.txt_start_unimarc.Size = new System.Drawing.Size(96, 15);
            this.txt_start_unimarc.TabIndex = 93;
            this.txt_start_unimarc.Text = "UNIMARC Tools";

            this.start_pic_unimarc.Cursor = System.Windows.Forms.Cursors.Hand;
            this.start_pic_unimarc.Image = ((System.Drawing.Image)(resources.GetObject("start_pic_unimarc.Image")));
            this.start_pic_unimarc.Location = new System.Drawing.Point(50, 681);
            this.start_pic_unimarc.Margin = new System.Windows.Forms.Padding(2);
            this.start_pic_unimarc.Name = "start_pic_unimarc";
            this.start_pic_unimarc.Size = new System.Drawing.Size(28, 28);
            this.start_pic_unimarc.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.start_pic_unimarc.TabIndex = 92;
            this.start_pic_unimarc.TabStop = false;
            this.start_pic_unimarc.Click += new System.EventHandler(this.start_pic_unimarc_Click);

            // =====================================================================
            // Character Conversion
            // =====================================================================
            this.ck_start_characterconversion.AutoSize = true;
            this.ck_start_characterconversion.Location = new System.Drawing.Point(24, 652);
            this.ck_start_characterconversion.Margin = new System.Windows.Forms.Padding(2);
            this.ck_start_characterconversion.Name = "ck_start_characterconversion";
            InitializeComponentPart2();
            InitializeComponentPart3();
            InitializeComponentPart4();
            InitializeComponentPart5();
            InitializeComponentPart6();
        }
    }
}
