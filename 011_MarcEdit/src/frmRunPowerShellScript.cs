using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace MarcEdit
{
    /// <summary>
    /// Runs a PowerShell script over the records in the editor: the records are saved to a temp
    /// file, the script gets that file's path as its argument and may change it, and the editor
    /// then reloads the file. The script's output is shown in the window.
    /// </summary>
    public class frmRunPowerShellScript : Form
    {
        internal meEditor pCaller;

        private Label label1;
        private TextBox txtScript;
        private Button cmdBrowse, cmdRun, cmdClose;
        private TextBox txtOutput;

        public frmRunPowerShellScript()
        {
            InitializeComponent();
        }

        private void cmdBrowse_Click(object sender, EventArgs e)
        {
            string s = cglobal.mglobal.OpenFile("", "PowerShell Scripts (*.ps1)|*.ps1|All Files (*.*)|*.*", ".ps1", "Select Script");
            if (!string.IsNullOrEmpty(s)) txtScript.Text = s;
        }

        private void cmdRun_Click(object sender, EventArgs e)
        {
            if (!File.Exists(txtScript.Text))
            {
                cglobal.mglobal.RaiseMessage("Please select a script to run.");
                return;
            }

            string temp = cglobal.mglobal.GenerateTempFile("");
            // The script gets this path as its only argument and must change the file in place for
            // edits to come back.
            pCaller.SaveFile(temp);

            ProcessStartInfo psi = new ProcessStartInfo();
            // powershell.exe on Windows, pwsh on other systems.
            psi.FileName = cglobal.IsWindows ? "powershell.exe" : "pwsh";
            psi.Arguments = "-NoProfile -ExecutionPolicy Bypass -File \"" + txtScript.Text + "\" \"" + temp + "\"";
            psi.UseShellExecute = false;
            psi.CreateNoWindow = true;
            psi.RedirectStandardOutput = true;
            psi.RedirectStandardError = true;

            this.Cursor = Cursors.WaitCursor;
            try
            {
                using (Process p = Process.Start(psi))
                {
                    string output = p.StandardOutput.ReadToEnd();
                    string errors = p.StandardError.ReadToEnd();
                    p.WaitForExit();
                    txtOutput.Text = output + errors;
                    // Only exit code 0 reloads the editor. On any other code the editor keeps its
                    // text and the output box shows what the script wrote.
                    if (p.ExitCode == 0)
                        pCaller.LoadFile(temp, false, false);
                }
            }
            catch (Exception ex)
            {
                // This also covers a PowerShell executable that cannot be started.
                cglobal.mglobal.RaiseError(ex.Message);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        private void cmdClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.txtScript = new TextBox();
            this.cmdBrowse = new Button();
            this.cmdRun = new Button();
            this.cmdClose = new Button();
            this.txtOutput = new TextBox();
            this.SuspendLayout();
            this.label1.Location = new Point(12, 15); this.label1.Size = new Size(60, 20); this.label1.Text = "Script:";
            this.txtScript.Location = new Point(75, 12); this.txtScript.Size = new Size(380, 22); this.txtScript.Name = "txtScript";
            this.cmdBrowse.Location = new Point(460, 11); this.cmdBrowse.Size = new Size(30, 24); this.cmdBrowse.Text = "...";
            this.cmdBrowse.Click += new EventHandler(this.cmdBrowse_Click);
            this.txtOutput.Location = new Point(12, 42); this.txtOutput.Size = new Size(478, 200); this.txtOutput.Name = "txtOutput";
            this.txtOutput.Multiline = true; this.txtOutput.ReadOnly = true; this.txtOutput.ScrollBars = ScrollBars.Both;
            this.cmdRun.Location = new Point(334, 250); this.cmdRun.Size = new Size(75, 25); this.cmdRun.Text = "Run";
            this.cmdRun.Click += new EventHandler(this.cmdRun_Click);
            this.cmdClose.Location = new Point(415, 250); this.cmdClose.Size = new Size(75, 25); this.cmdClose.Text = "Close";
            this.cmdClose.Click += new EventHandler(this.cmdClose_Click);
            this.ClientSize = new Size(502, 287);
            this.Controls.AddRange(new Control[] { this.label1, this.txtScript, this.cmdBrowse, this.txtOutput, this.cmdRun, this.cmdClose });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "frmRunPowerShellScript";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Run PowerShell Script";
            this.ResumeLayout(false);
        }
    }
}
