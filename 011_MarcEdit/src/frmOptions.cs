/*
 * Defines the options dialog as a Windows Forms form whose fields hold the controls for each
 * settings page, along with a few state flags and profile names. Construction runs
 * InitializeComponent and then FormLoad, in that order. The BibFrame settings move between four
 * text boxes and a settings store through cglobal.cxmlini. LoadBibFrameValues reads each key, with
 * a fallback default, into its box, and SaveBibFileValues writes the same four keys back from the
 * boxes. Both methods call cglobal.mglobal.XMLPath() on every access, so they read and write the
 * same store only while that call keeps returning the same path.
 */
using System.Collections;
using System.Windows.Forms;
using System.Runtime.Versioning;
using MarcEdit;

namespace MarcEdit
{
	/// <summary>
	/// Summary description for frmOptions.
	/// </summary>
	public partial class frmOptions : System.Windows.Forms.Form
	{
		/// <summary>
		/// Plain auto-properties with no validation or change handling. Being reference-typed
		/// strings, they hold null until a caller assigns them, so any reader must allow for null.
		/// </summary>
		public string Watchfile {get;set;}
		public string WatchName {get;set;}
		
		/// <summary>
		/// Each control field below is null until InitializeComponent runs in the constructor. Code
		/// that touches a control before that point would throw a NullReferenceException.
		/// </summary>
		private System.Windows.Forms.CheckBox ck_engine_diacritics;
		/// <summary>
		/// A bool field with no initializer, so it starts false when the form is created.
		/// </summary>
		private bool b_assoc_changed;
		/// <summary>
		/// Unlike theme_collection at the end of the field list, this Hashtable has no initializer
		/// and stays null until something assigns it. A lookup on it before then throws rather than
		/// returning nothing.
		/// </summary>
		private System.Collections.Hashtable lang_hash_table;
		/// <summary>
		/// Starts false by default, since the declaration sets no value.
		/// </summary>
		private bool pDidChange;
		private System.Windows.Forms.ImageList ilist;
		private System.Windows.Forms.CheckBox ck_engine_mnemonics;
		/// <summary>
		/// Starts as an empty string rather than null, so a reader that casts or calls ToString()
		/// on it gets "" until another value is stored. Internal access lets other types in the
		/// same assembly read and replace it. Because its type is object, a reader must check the
		/// runtime type before casting.
		/// </summary>
		internal object cross_form_data = "";
		private System.Windows.Forms.Button cmd_options_ok;
		private System.Windows.Forms.Button cmd_options_cancel;
		private System.Windows.Forms.Button cmd_options_apply;
		private System.Windows.Forms.Label lb_Engine_Diacritics;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.LinkLabel lnkMainWindow;
		private System.Windows.Forms.LinkLabel lnkMarcEditor;
		private System.Windows.Forms.LinkLabel lnkLanguage;
		private System.Windows.Forms.LinkLabel lnkEaseOfUse;
		private System.Windows.Forms.LinkLabel lnkMarcEngine;
		private System.Windows.Forms.LinkLabel lnkUpdates;
		private System.Windows.Forms.LinkLabel lnkFileAssociations;
		private System.Windows.Forms.LinkLabel lnkOther;
		/// <summary>
		/// The page panels from here on are internal rather than private, so other types in the
		/// same assembly can reach them directly. Changing their access level would break that
		/// access.
		/// </summary>
		internal System.Windows.Forms.Panel PMainWindow;
		internal System.Windows.Forms.Panel PMarcEditor;
		internal System.Windows.Forms.Panel PLanguage;
		internal System.Windows.Forms.Panel PExport;
		internal System.Windows.Forms.Panel PMARCEngine;
		internal System.Windows.Forms.Panel PUpdates;
		internal System.Windows.Forms.Panel PFileAssociations;
		internal System.Windows.Forms.Panel PILSInt;
		internal System.Windows.Forms.Panel POCLCAPI;
		/// <summary>
		/// Starts with the literal profile name "default", so a profile name is in place before any
		/// profile is chosen.
		/// </summary>
		private string current_ils_profile = "default";
		/// <summary>
		/// Mirrors current_ils_profile: also starts as "default" and is held separately, so the two
		/// profile selections do not affect each other.
		/// </summary>
		private string current_oclc_profile = "default";
		private System.Windows.Forms.LinkLabel lnkILSIntegration;
		private System.Windows.Forms.LinkLabel lnkOCLCAPI;
		internal System.Windows.Forms.Panel PLocations;
		private System.Windows.Forms.LinkLabel lnkFilePaths;
		internal System.Windows.Forms.Panel POther;
		private System.Windows.Forms.Panel PEaseOfUse;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.LinkLabel lnkSearch4Themes;
		private System.Windows.Forms.LinkLabel lnkNewTheme;
		private System.Windows.Forms.CheckBox ckstart_BatchProcess;
		private System.Windows.Forms.Label txtstart_BatchProcess;
		private System.Windows.Forms.PictureBox pictstart_BatchProcess;
		private System.Windows.Forms.CheckBox ckstart_CallNum;
		private System.Windows.Forms.Label txtstart_CallNum;
		private System.Windows.Forms.PictureBox pictstart_CallNum;
		private System.Windows.Forms.CheckBox ckstart_ExportTab;
		private System.Windows.Forms.Label txtstart_ExportTab;
		private System.Windows.Forms.PictureBox pictstart_ExportTab;
		private System.Windows.Forms.CheckBox ckstart_Validator;
		private System.Windows.Forms.Label txtstart_Validator;
		private System.Windows.Forms.PictureBox pictstart_Validator;
		private System.Windows.Forms.CheckBox ckstart_RDA;
		private System.Windows.Forms.Label txtstart_RDA;
		private System.Windows.Forms.PictureBox pictstart_RDA;
		private System.Windows.Forms.CheckBox ckstart_Merge;
		private System.Windows.Forms.Label txtstart_Merge;
		private System.Windows.Forms.PictureBox pictstart_Merge;
		private System.Windows.Forms.CheckBox ckstart_Split;
		private System.Windows.Forms.Label txtstart_Split;
		private System.Windows.Forms.PictureBox pictstart_Split;
		private System.Windows.Forms.CheckBox ckstart_Join;
		private System.Windows.Forms.Label txtstart_Join;
		private System.Windows.Forms.PictureBox pictstart_Join;
		private System.Windows.Forms.CheckBox ckstart_Z3950;
		private System.Windows.Forms.Label txtstart_Z3950;
		private System.Windows.Forms.PictureBox pictstart_Z3950;
		private System.Windows.Forms.CheckBox ckstart_Harvester;
		private System.Windows.Forms.Label txtstart_Harvester;
		private System.Windows.Forms.PictureBox pictstart_Harvester;
		private System.Windows.Forms.CheckBox ckstart_Explorer;
		private System.Windows.Forms.Label txtstart_Explorer;
		private System.Windows.Forms.PictureBox pictstart_Explorer;
		private System.Windows.Forms.CheckBox ckstart_delimited;
		private System.Windows.Forms.Label txtstart_Delimiter;
		private System.Windows.Forms.PictureBox pictstart_Delimiter;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.CheckBox ckRDATemplates;
		private System.Windows.Forms.CheckBox ckCompileMarc8;
		private System.Windows.Forms.CheckBox cksaveutf8;
		private System.Windows.Forms.CheckBox ck_intellisense;
		private System.Windows.Forms.TextBox txt_pages;
		private System.Windows.Forms.Label label2;
		/// <summary>
		/// Not to be confused with cmd_encoding further down. The two combo boxes have
		/// near-identical names but are separate controls, and only cmd_encoding is visible outside
		/// the class.
		/// </summary>
		private System.Windows.Forms.ComboBox cmb_encoding;
		private System.Windows.Forms.Label lb_Encoding;
		private System.Windows.Forms.CheckBox ck_nwindow;
		private System.Windows.Forms.CheckBox ck_append;
		private System.Windows.Forms.TextBox txtPSize;
		private System.Windows.Forms.Label lb_psize;
		private System.Windows.Forms.CheckBox ckUsePreview;
		private System.Windows.Forms.ListBox lst_font_props;
		private System.Windows.Forms.Button cmd_editor_font_default;
		private System.Windows.Forms.Button cmd_editor_set_font;
		private System.Windows.Forms.Label lb_Editor_Font_Props;
		private System.Windows.Forms.Button cmd_editor_template_default;
		private System.Windows.Forms.Button cmd_editor_modify;
		private System.Windows.Forms.TextBox txt_editor_template;
		private System.Windows.Forms.Label lb_Current_Template;
		private System.Windows.Forms.Label lb_Editor_Template;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.ComboBox cmb_global_font_size;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label lb_Example;
		private System.Windows.Forms.Label lb_lang_font;
		private System.Windows.Forms.ListBox lst_language;
		private System.Windows.Forms.Label lb_Set_Lang;
		private System.Windows.Forms.CheckBox ck_export_output;
		private System.Windows.Forms.TextBox txt_export_timeout;
		private System.Windows.Forms.TextBox txt_export_port;
		private System.Windows.Forms.TextBox txt_export_host;
		private System.Windows.Forms.Label lb_TCP_Timeout;
		private System.Windows.Forms.Label lb_TCP_Port;
		private System.Windows.Forms.Label lb_TCP_Host;
		private System.Windows.Forms.Label lb_TCPIP_Props;
		private System.Windows.Forms.CheckBox ck_marc21;
		private System.Windows.Forms.CheckBox ck_marcxml_sax;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.RadioButton rd_Saxon;
		private System.Windows.Forms.RadioButton rd_MSXML;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.RadioButton ckC;
		private System.Windows.Forms.RadioButton ckKD;
		private System.Windows.Forms.CheckBox ck_Diacritics;
		private System.Windows.Forms.Label lb_Diacritics;
		private System.Windows.Forms.Label lb_Engine_XML_Options;
		private System.Windows.Forms.CheckBox ck_engine_namespace;
		private System.Windows.Forms.PictureBox pictureBox2;
		private System.Windows.Forms.TextBox txt_engine_xslt;
		private System.Windows.Forms.Label lb_Global_XSLT_Path;
		private System.Windows.Forms.CheckBox ckDetectProxy;
		private System.Windows.Forms.CheckBox ck_Update_Validator;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.TextBox txt_install_domain;
		private System.Windows.Forms.Label lb_domain;
		private System.Windows.Forms.TextBox txt_password_install;
		private System.Windows.Forms.TextBox txt_install_username;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.CheckBox ckUpdates;
		private System.Windows.Forms.GroupBox groupBox5;
		private System.Windows.Forms.Button cmd_file_assoc_view;
		private System.Windows.Forms.Button cmd_file_assoc_delete;
		private System.Windows.Forms.Button cmd_file_assoc_save;
		private System.Windows.Forms.RadioButton rd_file_assoc_editor;
		private System.Windows.Forms.RadioButton rd_file_assoc_maker;
		private System.Windows.Forms.RadioButton rd_file_assoc_breaker;
		private System.Windows.Forms.TextBox txt_file_assoc;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.GroupBox groupBox6;
		private System.Windows.Forms.CheckBox ck_mrk8_editor;
		private System.Windows.Forms.CheckBox ck_mrk_editor;
		private System.Windows.Forms.CheckBox ck_mrc;
		private System.Windows.Forms.CheckBox ck_ils_enable;
		private System.Windows.Forms.LinkLabel lnkGetCodes;
		/// <summary>
		/// Despite the txt_ prefix that the text boxes use, this field is a ComboBox. Code that
		/// treats it as a TextBox will not compile.
		/// </summary>
		private System.Windows.Forms.ComboBox txt_HoldingCode;
		private System.Windows.Forms.Label label24;
		private System.Windows.Forms.ComboBox cmb_schema;
		private System.Windows.Forms.Label label22;
		private System.Windows.Forms.TextBox txt_InstCode;
		private System.Windows.Forms.Label label23;
		private System.Windows.Forms.CheckBox ckshow;
		private System.Windows.Forms.Button cmdValidateKeys;
		private System.Windows.Forms.LinkLabel linkLabel1;
		private System.Windows.Forms.Label label21;
		private System.Windows.Forms.TextBox txtOCLCSecretKey;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.TextBox txtOCLCMetadataKey;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.CheckBox ck_enhanced_editor_loading;
		private System.Windows.Forms.Label labelAutoUpdateDisabled;
		private System.Windows.Forms.Label label27;
		private System.Windows.Forms.PictureBox btn_reset_network_path;
		private System.Windows.Forms.PictureBox pictureBox4;
		private System.Windows.Forms.PictureBox btn_task_network;
		private System.Windows.Forms.TextBox txt_network_file_path;
		private System.Windows.Forms.Label label26;
		private System.Windows.Forms.Label label25;
		private System.Windows.Forms.TextBox txt_mono;
		private System.Windows.Forms.Label lb_mono;
		private System.Windows.Forms.PictureBox cmdTmpPath;
		private System.Windows.Forms.TextBox txt_Temp;
		private System.Windows.Forms.Label lb_temp;
		private System.Windows.Forms.CheckBox ck_rss;
		private System.Windows.Forms.Label lb_title;
		private System.Windows.Forms.TextBox txt_title;
		private System.Windows.Forms.Label lb_Author;
		private System.Windows.Forms.TextBox txt_Author;
		private System.Windows.Forms.Label lbCall;
		private System.Windows.Forms.TextBox txt_Call;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txt_ControlNumber;
		private System.Windows.Forms.CheckBox ck_allow_z3950;
		private System.Windows.Forms.Label label28;
		private System.Windows.Forms.CheckBox ckSort880;
		private System.Windows.Forms.CheckBox ck880Infile;
		private System.Windows.Forms.Label label29;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.PictureBox cmdMARCToolsDrive;
		private System.Windows.Forms.TextBox txtMARCToolsDrive;
		private System.Windows.Forms.Label label30;
		private System.Windows.Forms.CheckBox ckstart_OpenRefine;
		private System.Windows.Forms.Label txtstart_OpenRefine;
		private System.Windows.Forms.PictureBox picstart_OpenRefine;
		private System.Windows.Forms.TextBox txt_field_isbn;
		private System.Windows.Forms.Label label34;
		private System.Windows.Forms.Label label35;
		/// <summary>
		/// Internal, unlike most controls here, so other types in the assembly can read or set its
		/// selection directly. Its name differs by one letter from the private cmb_encoding.
		/// </summary>
		internal System.Windows.Forms.ComboBox cmd_encoding;
		private System.Windows.Forms.CheckBox ck64_bit;
		private System.Windows.Forms.CheckBox ck_32bit;
		private System.Windows.Forms.PictureBox pictureBox3;
		private System.Windows.Forms.Label label36;
		private System.Windows.Forms.PictureBox pictureBox5;
		private System.Windows.Forms.CheckBox ckAutosave;
		private System.Windows.Forms.LinkLabel lnkCopyLocalFiles;
		private System.Windows.Forms.CheckBox ckLogging;
		private System.Windows.Forms.PictureBox cmdLogging;
		private System.Windows.Forms.TextBox txt_logging;
		private System.Windows.Forms.Label label37;
		private System.Windows.Forms.TextBox txtNetworkTimeout;
		private System.Windows.Forms.Label label38;
		private System.Windows.Forms.CheckBox ck_touch_friendly;
		private System.Windows.Forms.PictureBox pictureBox6;
		private System.Windows.Forms.RadioButton rd_theme_dark;
		private System.Windows.Forms.RadioButton rd_theme_normal;
		private System.Windows.Forms.Label label39;
		private System.Windows.Forms.ComboBox cmb_theme_picker;
		private System.Windows.Forms.PictureBox pictureBox7;
		private System.Windows.Forms.PictureBox pictureBox8;
		private System.Windows.Forms.PictureBox pictureBox9;
		private System.Windows.Forms.CheckBox ckShowDescriptionInScreenTips;
		private System.Windows.Forms.CheckBox ckScreenTipShortcuts;
		private System.Windows.Forms.Label label42;
		private System.Windows.Forms.CheckBox ckProvideSoundAccess;
		private System.Windows.Forms.Label label41;
		private System.Windows.Forms.Label label40;
		private System.Windows.Forms.PictureBox pictureBox10;
		private System.Windows.Forms.CheckBox ckstart_clustering;
		private System.Windows.Forms.Label txtstart_Clustering;
		private System.Windows.Forms.PictureBox pictstart_clustering;
		private System.Windows.Forms.Label label43;
		private System.Windows.Forms.CheckBox cktransparency;
		private System.Windows.Forms.LinkLabel lnkOCLCDeleteProfile;
		private System.Windows.Forms.LinkLabel lnkOCLCAddProfile;
		private System.Windows.Forms.ListBox lstOCLCProfileBox;
		private System.Windows.Forms.Label label44;
		private System.Windows.Forms.TextBox txtOCLCAffiliate;
		private System.Windows.Forms.Label lbAffiliate;
		private System.Windows.Forms.CheckBox ck_oclc_enable_affiliate;
		private System.Windows.Forms.CheckBox ckEvaluate4Preview;
		private System.Windows.Forms.CheckBox ckEnforceNormalization;
		private System.Windows.Forms.LinkLabel lnkMarcEditorFont;
		private System.Windows.Forms.CheckBox ckAtomPub;
		private System.Windows.Forms.CheckBox ck_use_office_legacy;
		private System.Windows.Forms.Label label46;
		private System.Windows.Forms.TextBox txt_highlight_color;
		private System.Windows.Forms.Label label45;
		private System.Windows.Forms.CheckBox ckEnableHighlighting;
		private System.Windows.Forms.PictureBox cmd_global_font;
		private System.Windows.Forms.ColorDialog cd;
		private System.Windows.Forms.CheckBox ckFixBadMnemonics;
		private System.Windows.Forms.CheckBox ckEngineReplaceSmartCharacters;
		private System.Windows.Forms.Button cmdResetAssociations;
		private System.Windows.Forms.PictureBox pictureBox11;
		private System.Windows.Forms.PictureBox pictureBox12;
		/// <summary>
		/// A panel declared private, unlike most of the page panels above, so only this class can
		/// reach it directly.
		/// </summary>
		private System.Windows.Forms.Panel PWatcherSettings;
		private System.Windows.Forms.LinkLabel lnkDeleteWatcher;
		private System.Windows.Forms.LinkLabel lnkEditWatcher;
		private System.Windows.Forms.LinkLabel lnkAddWatcher;
		private System.Windows.Forms.Label label49;
		private System.Windows.Forms.ListBox lstWatcherProfile;
		private System.Windows.Forms.Label label48;
		private System.Windows.Forms.Label label47;
		private System.Windows.Forms.LinkLabel lnkWatcher;
		private System.Windows.Forms.CheckBox ckEnableWatcher;
		private System.Windows.Forms.Label label50;
		private System.Windows.Forms.RadioButton rdScheduleMonitor;
		private System.Windows.Forms.RadioButton rdContinuousMonitor;
		/// <summary>
		/// A DateTimePicker, whose Value is a full DateTime. Code that reads it has to pick out the
		/// parts it needs.
		/// </summary>
		private System.Windows.Forms.DateTimePicker timepicker;
		private System.Windows.Forms.CheckBox ckLegacyPaging;
		private System.Windows.Forms.ComboBox cmbNotifications;
		private System.Windows.Forms.Label label52;
		private System.Windows.Forms.Label label51;
		private System.Windows.Forms.Label lbbackdate;
		private System.Windows.Forms.Label label54;
		private System.Windows.Forms.CheckBox ckAutoBackupSettings;
		private System.Windows.Forms.PictureBox pictureBox13;
		private System.Windows.Forms.Label label53;
		private System.Windows.Forms.Label label55;
		private System.Windows.Forms.CheckBox ckSetEnvironmentVariable;
		private System.Windows.Forms.LinkLabel linkLabel2;
		private System.Windows.Forms.LinkLabel lnkApplicationFont;
		private System.Windows.Forms.Label label56;
		private System.Windows.Forms.CheckBox ck880Special;
		private System.Windows.Forms.CheckBox ckRemoveFontStyles;
		private System.Windows.Forms.TextBox txt_Ignore_4Insert;
		private System.Windows.Forms.Label label58;
		private System.Windows.Forms.Label label57;
		private System.Windows.Forms.PictureBox pictureBox14;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.ComboBox lst_lang_font;
		private System.Windows.Forms.CheckBox ckForSettingsUpdatesOnline;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.ListBox lstILSProfiles;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private System.Windows.Forms.LinkLabel lnkAddProfile;
		private System.Windows.Forms.PictureBox pictureBox17;
		private System.Windows.Forms.PictureBox pictureBox15;
		private System.Windows.Forms.PictureBox pictureBox16;
		private System.Windows.Forms.LinkLabel lnkProfileEdit;
		private System.Windows.Forms.LinkLabel lnkProfileDelete;
		private System.Windows.Forms.LinkLabel lnkSelectProfile;
		private System.Windows.Forms.Label lb_selected_profile;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.CheckBox ckstart_xmleditor;
		private System.Windows.Forms.Label txtstart_xmleditor;
		private System.Windows.Forms.PictureBox picstart_xmleditor;
		private System.Windows.Forms.TextBox txtTransLitExcludeSubsByTag;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.TextBox txtTransLitExcludeSubs;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.TextBox txtTransLitFInclude;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.PictureBox pictureBox18;
		private System.Windows.Forms.CheckBox ck_ExtractSelected;
		private System.Windows.Forms.Label txt_start_extractselected;
		private System.Windows.Forms.PictureBox pic_ExtractSelected;
		private System.Windows.Forms.CheckBox ck_start_marccompare;
		private System.Windows.Forms.Label txt_start_marccompare;
		private System.Windows.Forms.PictureBox pict_start_marccompare;
		private System.Windows.Forms.CheckBox ck_start_characterconversion;
		private System.Windows.Forms.Label txt_start_characterconvert;
		private System.Windows.Forms.PictureBox start_pict_characterconversion;
		private System.Windows.Forms.CheckBox ck_start_unimarc;
		private System.Windows.Forms.Label txt_start_unimarc;
		private System.Windows.Forms.PictureBox start_pic_unimarc;
		private System.Windows.Forms.CheckBox ck_start_hexeditor;
		private System.Windows.Forms.Label txt_start_hexeditor;
		private System.Windows.Forms.PictureBox pict_start_hexeditor;
		private System.Windows.Forms.PictureBox pict_start_;
		private System.Windows.Forms.PictureBox pict_start_hexedit;
		private System.Windows.Forms.Button cmdUserFolderPath;
		private System.Windows.Forms.Label label33;
		private System.Windows.Forms.TextBox txtPreviewPercentage;
		private System.Windows.Forms.Label label32;
		private System.Windows.Forms.CheckBox ckPreviewProcessAll;
		private System.Windows.Forms.Label label31;
		private System.Windows.Forms.LinkLabel lnkBibFrame;
		/// <summary>
		/// The BibFrame page panel, private like PWatcherSettings. Its four text boxes
		/// (txtBibframe_XSLT, txtBibframe_baseuri, txtBibFrame_id, txtBibframemarc2bib) are the
		/// only controls that the two BibFrame methods at the end read or fill.
		/// </summary>
		private System.Windows.Forms.Panel PBibFrame;
		private System.Windows.Forms.TextBox txtBibframe_baseuri;
		private System.Windows.Forms.Label label63;
		private System.Windows.Forms.Label label61;
		private System.Windows.Forms.Label label60;
		private System.Windows.Forms.Label label59;
		private System.Windows.Forms.PictureBox pictureBox19;
		private System.Windows.Forms.TextBox txtBibframe_XSLT;
		private System.Windows.Forms.TextBox txtBibFrame_id;
		private System.Windows.Forms.PictureBox pictureBox20;
		private System.Windows.Forms.TextBox txtBibframemarc2bib;
		private System.Windows.Forms.Label label62;
		private System.Windows.Forms.CheckBox ck_use_new_oclc_hub;
		private System.Windows.Forms.Label label64;
		private System.Windows.Forms.PictureBox pictureBox21;
		private System.Windows.Forms.Label label65;
		private System.Windows.Forms.CheckBox ck_taskbar_enhancements;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.PictureBox cmdDelimitedTextPath;
		private System.Windows.Forms.TextBox txt_delimited_text_path;
		private System.Windows.Forms.Label label66;
		private System.Windows.Forms.PictureBox pictureBox22;
		private System.Windows.Forms.CheckBox ckRestorePosition;
		/// <summary>
		/// Created with the object, so this table is never null after construction, unlike
		/// lang_hash_table, which has no initializer.
		/// </summary>
		private System.Collections.Hashtable theme_collection = new System.Collections.Hashtable();

		/// <summary>
		/// Binds to the Windows shell function SHChangeNotify in Shell32.dll, which tells the shell
		/// that an event has happened. The nint parameters are pointer-sized integers, so they
		/// match the native pointer width in both 32-bit and 64-bit processes. The call loads only
		/// on Windows, where Shell32.dll exists; elsewhere it throws DllNotFoundException.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("Shell32.dll", EntryPoint = "SHChangeNotify")]
		private static extern int SHChangeNotify(int eventId, int flags, nint item1, nint item2);

		#region Constructor
		/// <summary> 
		/// constructor
		/// </summary>
		public frmOptions()
		{
			// InitializeComponent must come first. It creates the control fields, and FormLoad or
			// any later code touching a control would otherwise hit null fields.
			InitializeComponent();
			// FormLoad has an empty body, so constructing the form sets up nothing beyond what
			// InitializeComponent does.
			this.FormLoad();
		}
		#endregion
		#region Variables & Properties

		#endregion

		/// <summary>
		/// Internal and with no body, so calling it from the constructor or from elsewhere in the
		/// assembly has no effect on the form's state.
		/// </summary>
		internal void FormLoad()
		{
		}

		/// <summary>
		/// Writes the four BibFrame text boxes to the "settings" section exactly as typed, with no
		/// trimming or validation, so an empty box is stored as an empty value. The keys must match
		/// those in LoadBibFrameValues one for one; renaming a key on only one side breaks the
		/// round trip, and the load then falls back to its default.
		/// </summary>
		private void SaveBibFileValues()
		{
			// Each SaveSettings call is independent and repeats the XMLPath() lookup, so
			// reordering these four lines changes nothing. A failure partway, however, leaves the
			// earlier keys written and the later ones unchanged.
			MarcEdit.cglobal.cxmlini.SaveSettings(MarcEdit.cglobal.mglobal.XMLPath(), "settings", "bibframe_xslt", this.txtBibframe_XSLT.Text);
			MarcEdit.cglobal.cxmlini.SaveSettings(MarcEdit.cglobal.mglobal.XMLPath(), "settings", "bibframe_baseuri", this.txtBibframe_baseuri.Text);
			MarcEdit.cglobal.cxmlini.SaveSettings(MarcEdit.cglobal.mglobal.XMLPath(), "settings", "bibframe_idfield", this.txtBibFrame_id.Text);
			// The key here is "bibframe_marc2xslt", while the text box is txtBibframemarc2bib. The
			// key string, not the control name, is what LoadBibFrameValues must match.
			MarcEdit.cglobal.cxmlini.SaveSettings(MarcEdit.cglobal.mglobal.XMLPath(), "settings", "bibframe_marc2xslt", this.txtBibframemarc2bib.Text);
		}
		/// <summary>
		/// Fills the four BibFrame text boxes from the "settings" section. Each GetSettings call
		/// takes a default value and returns its result through the ref argument, so a key missing
		/// from the store still yields a usable value.
		/// </summary>
		private void LoadBibFrameValues()
		{
			// A single buffer is reused for all four reads. Each text box is assigned right after
			// its own GetSettings call, because the next call overwrites strValue. Moving an
			// assignment below a later read would copy the wrong key's value into that box.
			string strValue = "";
			// The default path is built by plain string concatenation: XSLTPath() + "bibframe2" +
			// separator + "marc2bibframe2.xsl". No separator is added between XSLTPath() and
			// "bibframe2", so the result is a valid path only if XSLTPath() already ends with one.
			// For example, if XSLTPath() returned "/opt/xslt/" on Linux, the default would be
			// "/opt/xslt/bibframe2/marc2bibframe2.xsl".
			MarcEdit.cglobal.cxmlini.GetSettings(MarcEdit.cglobal.mglobal.XMLPath(), "settings", "bibframe_xslt", MarcEdit.cglobal.mglobal.XSLTPath() + "bibframe2" + System.IO.Path.DirectorySeparatorChar + "marc2bibframe2.xsl", ref strValue);
			this.txtBibframe_XSLT.Text = strValue;

			// If the store has no bibframe_baseuri key, the box shows the placeholder URI given
			// here. That placeholder is also what SaveBibFileValues writes back if the user leaves
			// the box unchanged.
			MarcEdit.cglobal.cxmlini.GetSettings(MarcEdit.cglobal.mglobal.XMLPath(), "settings", "bibframe_baseuri", "http://www.example.com/", ref strValue);
			this.txtBibframe_baseuri.Text = strValue;
			
			// The default is the three-character string "001", kept as text so its leading zeros
			// survive. The box is a TextBox, so any string the user types is saved back as is.
			MarcEdit.cglobal.cxmlini.GetSettings(MarcEdit.cglobal.mglobal.XMLPath(), "settings", "bibframe_idfield", "001", ref strValue);
			this.txtBibFrame_id.Text = strValue;

			// This default sits directly under XSLTPath(), not in the "bibframe2" subfolder used
			// for bibframe_xslt. With the same example, it would be "/opt/xslt/bibframe2marc.xsl".
			// The same rule applies: XSLTPath() must end with a separator for the joined path to
			// be valid.
			MarcEdit.cglobal.cxmlini.GetSettings(MarcEdit.cglobal.mglobal.XMLPath(), "settings", "bibframe_marc2xslt", MarcEdit.cglobal.mglobal.XSLTPath() + "bibframe2marc.xsl", ref strValue);
			// Last of the four assignments, completing the load. Nothing here marks the form as
			// changed, so loading these values leaves pDidChange untouched.
			this.txtBibframemarc2bib.Text = strValue;
		}
	}

}
