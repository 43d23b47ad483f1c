using System;
using System.Drawing;
using System.Windows.Forms;

namespace MarcEdit
{
    /// <summary>MarcNext: the research toolbox, one button for each experimental tool.</summary>
    public class frmMarcNext : Form
    {
        private Button cmdBibframe, cmdSPARQL, cmdBuildLinks, cmdOpenRefine, cmdSQL, cmdClose;

        public frmMarcNext()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Each tool opens as its own modeless window, so several can be open at once while this
        /// toolbox stays usable.
        /// </summary>
        private void cmdBibframe_Click(object sender, EventArgs e)
        {
            new frmBibframe().Show();
        }

        private void cmdSPARQL_Click(object sender, EventArgs e)
        {
            new frmSPARQL_Browser().Show();
        }

        private void cmdBuildLinks_Click(object sender, EventArgs e)
        {
            new frmBuildLinks().Show();
        }

        private void cmdOpenRefine_Click(object sender, EventArgs e)
        {
            new frmOpenRefine().Show();
        }

        private void cmdSQL_Click(object sender, EventArgs e)
        {
            // The SQL explorer runs only on Windows; on other systems the button reports an error
            // and opens nothing.
            if (cglobal.IsWindows)
                new marc_sql_explorer.submain().Main();
            else
                cglobal.mglobal.RaiseError("This program isn't available on linux");
        }

        private void cmdClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void InitializeComponent()
        {
            this.cmdBibframe = new Button(); this.cmdSPARQL = new Button(); this.cmdBuildLinks = new Button();
            this.cmdOpenRefine = new Button(); this.cmdSQL = new Button(); this.cmdClose = new Button();
            this.SuspendLayout();
            this.cmdBibframe.Location = new Point(12, 12); this.cmdBibframe.Size = new Size(260, 30); this.cmdBibframe.Text = "BIBFRAME Testbed";
            this.cmdBibframe.Click += new EventHandler(this.cmdBibframe_Click);
            this.cmdSPARQL.Location = new Point(12, 48); this.cmdSPARQL.Size = new Size(260, 30); this.cmdSPARQL.Text = "SPARQL Browser";
            this.cmdSPARQL.Click += new EventHandler(this.cmdSPARQL_Click);
            this.cmdBuildLinks.Location = new Point(12, 84); this.cmdBuildLinks.Size = new Size(260, 30); this.cmdBuildLinks.Text = "Build Links (Linked Data)";
            this.cmdBuildLinks.Click += new EventHandler(this.cmdBuildLinks_Click);
            this.cmdOpenRefine.Location = new Point(12, 120); this.cmdOpenRefine.Size = new Size(260, 30); this.cmdOpenRefine.Text = "OpenRefine Data Transfer";
            this.cmdOpenRefine.Click += new EventHandler(this.cmdOpenRefine_Click);
            this.cmdSQL.Location = new Point(12, 156); this.cmdSQL.Size = new Size(260, 30); this.cmdSQL.Text = "MARC SQL Explorer";
            this.cmdSQL.Click += new EventHandler(this.cmdSQL_Click);
            this.cmdClose.Location = new Point(197, 198); this.cmdClose.Size = new Size(75, 25); this.cmdClose.Text = "Close";
            this.cmdClose.Click += new EventHandler(this.cmdClose_Click);
            this.ClientSize = new Size(284, 235);
            this.Controls.AddRange(new Control[] { this.cmdBibframe, this.cmdSPARQL, this.cmdBuildLinks, this.cmdOpenRefine, this.cmdSQL, this.cmdClose });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "frmMarcNext";
            this.Text = "MarcNext: Research Toolkit";
            this.ResumeLayout(false);
        }
    }
}
