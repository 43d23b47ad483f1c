/*
 * Shows a help window where choices typed or picked in a menu-strip combo box either load a help
 * page into an embedded WebView2 browser or open other MarcEdit tool windows. On load it makes
 * sure a local ask_mabel.html exists and hands the menu strip and two lookup collections to shared
 * help-search routines, which later drive the combo box's key and text events. Each page
 * navigation first creates a WebView2 environment rooted at WebView_UserPath(), and closing the
 * form deletes that folder.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Microsoft.Web.WebView2.WinForms;
using Microsoft.Web.WebView2.Core;


namespace MarcEdit;

	public class frm_askmabel :Form
	{
		/// <summary>
		/// Passed by reference, with tmp_strip, into Help_KeyDownEvent on each key press in the
		/// combo box.
		/// </summary>
		private ToolStripMenuItem private_place_holder;

		private ContextMenuStrip tmp_strip;

		private IContainer components;

		private PictureBox pictureBox1;

		private LinkLabel lnkNewWindow;

	
		private Label lbdescription;
    private WebView2 webBrowser1;
    private MenuStrip menuStrip1;
    private ToolStripComboBox toolStripComboBox1;
    /// <summary>
    /// Filled by Help_Initialize_Search on load and then read by the combo box's text-changed
    /// handler.
    /// </summary>
    private List<string> pContextHelp_Collection = new List<string>();
    private Hashtable pContext_Hash = new Hashtable();

		public frm_askmabel()
		{
			this.InitializeComponent();
		}

		private async void InitializeWebView()
		{
			
		}

    private void frm_askmabel_Load(object sender, EventArgs e)
    {
      // The copy runs only when the file is missing, with overwrite enabled; any copy failure is
      // swallowed so the form still opens.
      if (!File.Exists(cglobal.mglobal.ConfigDataPath() + @"ask_mabel.html")) {
        try {
          File.Copy(cglobal.mglobal.ShadowConfigsDataPath() + @"ask_mabel.html", cglobal.mglobal.ConfigDataPath() + @"ask_mabel.html", true);
        }
        catch {
          
        }
      }

      // Must run before the user types, because the key-down and text-changed handlers read the
      // collections filled here.
      cglobal.mglobal.Help_Initialize_Search(ref this.menuStrip1, ref this.pContext_Hash, ref this.pContextHelp_Collection);
      clsFormExtension.ReallyCenterToScreen(this);
    }

    private void cmbQuickHelp_SelectedIndexChanged(object sender, EventArgs e)
    {
      // Index -1 (nothing selected) and 0 do nothing. Most other indexes navigate the browser, but
      // 6, 8 and 9 open separate windows instead.
      switch (toolStripComboBox1.SelectedIndex)
      {
        case -1:
        case 0:
          {
            return;
          }

        case 1:
          {
						NavigateToPage("https://marcedit.example/howto-editing-your-first-recordset");
            break;
          }

        case 2:
          {    
						NavigateToPage("https://marcedit.example/harvest-oai-data-in-marcedit");
            break;
          }

        case 3:
          {
						NavigateToPage("https://marcedit.example/learning_marcedit/9-2/chapter-4-merging-marc-data-sets/");
            break;
          }

        case 4:
          {
						NavigateToPage("https://marcedit.example/translating-excel-data-to-marc");
            break;
          }

				case 5:
          {
						NavigateToPage("https://marcedit.example/working-with-linked-data-in-marcedit");
            break;
          }

        case 6:
          {
						this.OpenTabbedDelimited();
            break;
          }

        case 7:
          {
						NavigateToPage("https://marcedit.example/learning_marcedit/book-iii-the-marceditor/chapter-2-regular-expressions-01/");
            break;
          }

        case 8:
          {
						// Opened modeless, so this form stays usable, unlike case 9, which is
						// modal and owned by this form.
						frmvalidator frm_2 = new frmvalidator(false);
            frm_2.Show();
            break;
          }

        case 9:
          {
						frm_xmlfunctions frm_xmlfunctions = new frm_xmlfunctions();
            frm_xmlfunctions.ShowDialog(this);
            break;
          }

				case 10:
          {
						NavigateToPage("https://marcedit.example/learning_marcedit/9-2/chapter-5-batch-processing-records-02/");
            break;
          }

				case 11:
				{
					NavigateToPage("https://blog.example/archives/2726");
					break;
				}
      }
    }

	
		private void OpenTabbedDelimited()
		{
      // The office version setting doesn't specify 32-bit or 64-bit -- so we ignore it.  But
      // legacy Excel mode is tested for and raises a warning in a 64-bit process.
      string officeVerion = "";
      string legacyExcel = "0";
      // Defaults are "32" and "0", so a missing legacy_excel setting never triggers the warning
      // below.
      cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "office_version", "32", ref officeVerion);
      cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "legacy_excel", "0", ref legacyExcel);
      // The tool is blocked only when all three hold. For example, office_version "32",
      // legacy_excel "1" and a 64-bit process raise the error and return without opening the
      // window.
      if (officeVerion == "32" && legacyExcel == "1" && Environment.Is64BitProcess) {
        cglobal.mglobal.RaiseError("To utilize the 32 bit version in legacy mode -- Please restart MarcEdit in 32-bit mode.");
        return;
      }

      me_tabbed.frmMain frmmain_ = new me_tabbed.frmMain(false);
        frmmain_.Show();
		}

		private void lnkNewWindow_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// Source stays null until the first navigation, so the link does nothing before a page
			// has loaded.
			if (webBrowser1.Source != null) {
				mglobal.OpenURL(webBrowser1.Source.OriginalString);
			}
		}


		private void label1_Click(object sender, EventArgs e)
		{
			
		}


		private void lbdescription_Click(object sender, EventArgs e)
		{
			
		}

    private void toolStripComboBox1_KeyDown(object sender, KeyEventArgs e) {
      cglobal.mglobal.Help_KeyDownEvent(ref toolStripComboBox1, ref pContext_Hash, ref tmp_strip, ref private_place_holder, e);
    }

    private void toolStripComboBox1_TextChanged(object sender, EventArgs e) {
      cglobal.mglobal.Help_TextChanged(ref toolStripComboBox1, ref pContextHelp_Collection);
    }

    private void webBrowser1_NavigationCompleted(object sender, CoreWebView2NavigationCompletedEventArgs e)
    {
      
    }

    private void webBrowser1_NavigationStarting(object sender, CoreWebView2NavigationStartingEventArgs e)
    {
     
    }

		/// <summary>
		/// Because the method is async void, callers continue immediately and the navigation
		/// happens after the awaits finish.
		/// </summary>
		internal async void NavigateToPage(string page)
		{
      // Ensure that WebView2 is properly initialized
			try {
				// A new environment is created on every call. If creation fails, the error is
				// logged and control falls through to the check below, which then logs a second
				// message instead of navigating.
				var env = await CoreWebView2Environment.CreateAsync(userDataFolder: cglobal.mglobal.WebView_UserPath());
				await webBrowser1.EnsureCoreWebView2Async(env);
			}
			catch (Exception er) {
				cglobal.mglobal.LogError("error activating webview\n" + er.Message);
			}

      if (webBrowser1 != null && webBrowser1.CoreWebView2 != null) {
        // Navigate to the specific URL
        webBrowser1.CoreWebView2.Navigate(page);
      }
      else {
				cglobal.mglobal.LogError("Webview control not activated.");
      }
			
    }

    private void frm_askmabel_FormClosed(object sender, FormClosedEventArgs e) {
      try {
        // Deletes the WebView2 user data folder recursively. Any error while deleting is
        // swallowed, so closing never fails because of it.
        Directory.Delete(cglobal.mglobal.WebView_UserPath(), true);
      }
      catch { }
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      ComponentResourceManager resources = new ComponentResourceManager(typeof(frm_askmabel));
      this.pictureBox1 = new PictureBox();
      this.lnkNewWindow = new LinkLabel();
      this.lbdescription = new Label();
      this.webBrowser1 = new WebView2();
      this.menuStrip1 = new MenuStrip();
      this.toolStripComboBox1 = new ToolStripComboBox();
      ((ISupportInitialize)this.pictureBox1).BeginInit();
      ((ISupportInitialize)this.webBrowser1).BeginInit();
      this.menuStrip1.SuspendLayout();
      this.SuspendLayout();
      // 
      // pictureBox1
      // 
      this.pictureBox1.Image = (Image)resources.GetObject("pictureBox1.Image");
      this.pictureBox1.Location = new Point(14, 33);
      this.pictureBox1.Name = "pictureBox1";
      this.pictureBox1.Size = new Size(205, 179);
      this.pictureBox1.SizeMode = PictureBoxSizeMode.Zoom;
      this.pictureBox1.TabIndex = 0;
      this.pictureBox1.TabStop = false;
      // 
      // lnkNewWindow
      // 
      this.lnkNewWindow.AutoSize = true;
      this.lnkNewWindow.Location = new Point(261, 321);
      this.lnkNewWindow.Name = "lnkNewWindow";
      this.lnkNewWindow.Size = new Size(128, 15);
      this.lnkNewWindow.TabIndex = 7;
      this.lnkNewWindow.TabStop = true;
      this.lnkNewWindow.Text = "Open in a new window";
      this.lnkNewWindow.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lnkNewWindow_LinkClicked);
      // 
      // lbdescription
      // 
      this.lbdescription.Location = new Point(14, 215);
      this.lbdescription.Name = "lbdescription";
      this.lbdescription.Size = new Size(205, 115);
      this.lbdescription.TabIndex = 8;
      this.lbdescription.Text = "Bark!  My name is Mabel and I like to help.\r\n\r\nWhether you are new to MarcEdit -- SQUIRREL -- or just looking for a little help finding your way around, I'm here to lend a paw.";
      this.lbdescription.Click += new EventHandler(this.lbdescription_Click);
      // 
      // webBrowser1
      // 
      this.webBrowser1.AllowExternalDrop = true;
      this.webBrowser1.CreationProperties = null;
      this.webBrowser1.DefaultBackgroundColor = Color.White;
      this.webBrowser1.Location = new Point(261, 39);
      this.webBrowser1.Name = "webBrowser1";
      this.webBrowser1.Size = new Size(535, 279);
      this.webBrowser1.TabIndex = 12;
      this.webBrowser1.ZoomFactor = 1D;
      // 
      // menuStrip1
      // 
      this.menuStrip1.Items.AddRange(new ToolStripItem[] {
        this.toolStripComboBox1});
      this.menuStrip1.Location = new Point(0, 0);
      this.menuStrip1.Name = "menuStrip1";
      this.menuStrip1.Size = new Size(818, 27);
      this.menuStrip1.TabIndex = 13;
      this.menuStrip1.Text = "menuStrip1";
      // 
      // toolStripComboBox1
      // 
      this.toolStripComboBox1.Alignment = ToolStripItemAlignment.Right;
      this.toolStripComboBox1.AutoSize = false;
      this.toolStripComboBox1.DropDownWidth = 500;
      this.toolStripComboBox1.Name = "toolStripComboBox1";
      this.toolStripComboBox1.Size = new Size(500, 23);
      this.toolStripComboBox1.Text = "What would you like to do?";
      this.toolStripComboBox1.KeyDown += new KeyEventHandler(this.toolStripComboBox1_KeyDown);
      this.toolStripComboBox1.TextChanged += new EventHandler(this.toolStripComboBox1_TextChanged);
      // 
      // frm_askmabel
      // 
      this.AutoScaleDimensions = new SizeF(96F, 96F);
      this.AutoScaleMode = AutoScaleMode.Dpi;
      this.BackColor = Color.White;
      this.ClientSize = new Size(818, 346);
      this.Controls.Add(this.webBrowser1);
      this.Controls.Add(this.lbdescription);
      this.Controls.Add(this.lnkNewWindow);
      this.Controls.Add(this.pictureBox1);
      this.Controls.Add(this.menuStrip1);
      this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
      this.MainMenuStrip = this.menuStrip1;
      this.Name = "frm_askmabel";
      this.StartPosition = FormStartPosition.CenterScreen;
      this.Text = "Ask Mabel";
      this.FormClosed += new FormClosedEventHandler(this.frm_askmabel_FormClosed);
      this.Load += new EventHandler(this.frm_askmabel_Load);
      ((ISupportInitialize)this.pictureBox1).EndInit();
      ((ISupportInitialize)this.webBrowser1).EndInit();
      this.menuStrip1.ResumeLayout(false);
      this.menuStrip1.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();
    }
  }
