using System;
using System.Drawing;
using System.Windows.Forms;

namespace MarcEdit
{
    /// <summary>
    /// A plain web browser window. The menu (hidden unless the caller shows it) copies the text
    /// selected on the page, e.g. a Z39.50/SRU server's connection data.
    /// </summary>
    public class frmBrowser : Form
    {
        /// <summary>
        /// The menu strip and its item are internal so the caller can make them visible; both start
        /// hidden.
        /// </summary>
        internal MenuStrip menuStrip1;
        internal ToolStripMenuItem copyZ3950SRUDataToolStripMenuItem;
        private WebBrowser webBrowser1;

        public frmBrowser()
        {
            InitializeComponent();
        }

        public void NavigateToPage(string url)
        {
            webBrowser1.Navigate(url);
        }

        private void copyZ3950SRUDataToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Document is null before any page has loaded, so the copy is skipped then.
            if (webBrowser1.Document != null)
                webBrowser1.Document.ExecCommand("Copy", false, null);
        }

        private void InitializeComponent()
        {
            this.menuStrip1 = new MenuStrip();
            this.copyZ3950SRUDataToolStripMenuItem = new ToolStripMenuItem();
            this.webBrowser1 = new WebBrowser();
            this.SuspendLayout();
            this.copyZ3950SRUDataToolStripMenuItem.Name = "copyZ3950SRUDataToolStripMenuItem";
            this.copyZ3950SRUDataToolStripMenuItem.Text = "Copy Z39.50/SRU Data";
            this.copyZ3950SRUDataToolStripMenuItem.Visible = false;
            this.copyZ3950SRUDataToolStripMenuItem.Click += new EventHandler(this.copyZ3950SRUDataToolStripMenuItem_Click);
            this.menuStrip1.Items.Add(this.copyZ3950SRUDataToolStripMenuItem);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Visible = false;
            this.webBrowser1.Dock = DockStyle.Fill;
            this.webBrowser1.Name = "webBrowser1";
            this.ClientSize = new Size(900, 650);
            this.Controls.Add(this.webBrowser1);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "frmBrowser";
            this.Text = "Browser";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
