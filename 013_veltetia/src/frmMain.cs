using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace veltetia
{
    /// <summary>
    /// Describes each PDF or image of a file or folder through the chosen AI service and writes the
    /// descriptions as one tab-delimited file or one MARCXML collection.
    /// </summary>
    public class frmMain : Form
    {
        private TextBox txtSource;
        private Button cmdSource;
        private ComboBox cboService;
        private ComboBox cboModel;
        private ComboBox cboOutput;
        private TextBox txtContext;
        private TextBox txtSave;
        private Button cmdSave;
        private Button cmdProcess;
        private Label lblStatus;

        public frmMain()
        {
            InitializeComponent();
            cboService.SelectedIndex = 0;
            cboOutput.SelectedIndex = 0;
        }

        internal static string DefaultModel(string service)
        {
            switch (service)
            {
                case "OpenAI": return "gpt-4.1";
                case "Gemini": return "gemini-1.5-flash-001";
                case "AWS Bedrock": return "amazon.nova-pro-v1:0";
                default: return "gemma3:1b";
            }
        }

        private async void cboService_SelectedIndexChanged(object sender, EventArgs e)
        {
            cboModel.Items.Clear();
            cboModel.Text = DefaultModel(cboService.Text);
            if (cboService.Text != "Ollama") return;
            try
            {
                foreach (string m in await clsAI.OllamaModels()) cboModel.Items.Add(m);
            }
            catch
            {
                lblStatus.Text = "Ollama is not running on this machine.";
            }
        }

        private void cmdSource_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "PDF and Image Files|*.pdf;*.png;*.jpg;*.jpeg;*.tif;*.tiff;*.gif;*.bmp|All Files (*.*)|*.*";
            if (dlg.ShowDialog() == DialogResult.OK) txtSource.Text = dlg.FileName;
        }

        private void cmdSave_Click(object sender, EventArgs e)
        {
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.Filter = "Tab-delimited (*.txt)|*.txt|MARCXML (*.xml)|*.xml|All Files (*.*)|*.*";
            if (dlg.ShowDialog() == DialogResult.OK) txtSave.Text = dlg.FileName;
        }

        private async void cmdProcess_Click(object sender, EventArgs e)
        {
            if ((!File.Exists(txtSource.Text) && !Directory.Exists(txtSource.Text)) || txtSave.Text.Trim().Length == 0)
            {
                lblStatus.Text = "Select a file or folder and a save file.";
                return;
            }
            cmdProcess.Enabled = false;
            clsAI.ADDED_CONTEXT = txtContext.Text;
            try
            {
                clsAI.FILE_OUTPUT ftype = cboOutput.SelectedIndex == 1 ? clsAI.FILE_OUTPUT.marcxml : clsAI.FILE_OUTPUT.tabbed;
                int count = await ProcessFiles(txtSource.Text, cboService.Text, cboModel.Text, ftype, txtSave.Text);
                lblStatus.Text = count + " files described.";
            }
            catch (Exception ex)
            {
                lblStatus.Text = "Error: " + ex.Message;
            }
            cmdProcess.Enabled = true;
        }

        public static async Task<int> ProcessFiles(string source, string service, string model, clsAI.FILE_OUTPUT ftype, string dest)
        {
            string[] files = Directory.Exists(source) ? Directory.GetFiles(source) : new[] { source };
            Array.Sort(files, StringComparer.Ordinal);
            List<string> results = new List<string>();
            foreach (string f in files)
            {
                bool pdf = f.ToLower().EndsWith(".pdf");
                if (!pdf && !clsAI.FileIsImage(f)) continue;
                string text = pdf ? clsAI.ExtractPDFText(f) : null;
                string reply;
                switch (service)
                {
                    case "OpenAI":
                        reply = pdf ? await clsAI.TalkToChatGPT(text, variables.openai_key, model) : await clsAI.TalkToOpenAIImage(f, variables.openai_key, model);
                        break;
                    case "Gemini":
                        reply = pdf ? await clsAI.TalkToGemini(text, variables.gemini_key, model) : await clsAI.TalkToGeminiImage(f, variables.gemini_key, model);
                        break;
                    case "AWS Bedrock":
                        reply = pdf ? await clsAI.TalktoAWS(text, variables.aws_key, variables.aws_secret, variables.aws_region, model)
                                    : await clsAI.TalktoAWSImage(f, variables.aws_key, variables.aws_secret, variables.aws_region, model);
                        break;
                    default:
                        reply = pdf ? await clsAI.TalkToOllama(text, model) : await clsAI.TalkToOllamaImage(f, model);
                        break;
                }
                results.Add(clsAI.GenerateOutput(reply, ftype, f));
            }

            StringBuilder sb = new StringBuilder();
            if (ftype == clsAI.FILE_OUTPUT.marcxml)
            {
                // Each description is its own collection: the records are gathered under the first one's header.
                string header = null;
                foreach (string r in results)
                {
                    int start = r.IndexOf("<record>"), end = r.LastIndexOf("</record>");
                    if (start < 0 || end < 0) continue;
                    if (header == null) { header = r.Substring(0, start); sb.Append(header); }
                    sb.Append(r.Substring(start, end + "</record>".Length - start));
                }
                if (header != null) sb.Append("</collection>");
            }
            else
            {
                sb.AppendLine("title\tauthor\tabstract\tkeywords\tpublisher\tdate");
                foreach (string r in results) sb.AppendLine(r);
            }
            File.WriteAllText(dest, sb.ToString(), new UTF8Encoding(false));
            return results.Count;
        }

        private void InitializeComponent()
        {
            this.txtSource = new TextBox();
            this.cmdSource = new Button();
            this.cboService = new ComboBox();
            this.cboModel = new ComboBox();
            this.cboOutput = new ComboBox();
            this.txtContext = new TextBox();
            this.txtSave = new TextBox();
            this.cmdSave = new Button();
            this.cmdProcess = new Button();
            this.lblStatus = new Label();
            this.SuspendLayout();
            this.txtSource.Location = new System.Drawing.Point(12, 12);
            this.txtSource.Size = new System.Drawing.Size(360, 23);
            this.cmdSource.Location = new System.Drawing.Point(380, 11);
            this.cmdSource.Size = new System.Drawing.Size(90, 25);
            this.cmdSource.Text = "Source...";
            this.cmdSource.Click += new EventHandler(this.cmdSource_Click);
            this.cboService.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboService.Items.AddRange(new object[] { "Ollama", "OpenAI", "Gemini", "AWS Bedrock" });
            this.cboService.Location = new System.Drawing.Point(12, 44);
            this.cboService.Size = new System.Drawing.Size(148, 23);
            this.cboService.SelectedIndexChanged += new EventHandler(this.cboService_SelectedIndexChanged);
            this.cboModel.Location = new System.Drawing.Point(168, 44);
            this.cboModel.Size = new System.Drawing.Size(148, 23);
            this.cboOutput.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboOutput.Items.AddRange(new object[] { "Tab-delimited", "MARCXML" });
            this.cboOutput.Location = new System.Drawing.Point(324, 44);
            this.cboOutput.Size = new System.Drawing.Size(146, 23);
            this.txtContext.Location = new System.Drawing.Point(12, 76);
            this.txtContext.Multiline = true;
            this.txtContext.Size = new System.Drawing.Size(458, 60);
            this.txtSave.Location = new System.Drawing.Point(12, 146);
            this.txtSave.Size = new System.Drawing.Size(360, 23);
            this.cmdSave.Location = new System.Drawing.Point(380, 145);
            this.cmdSave.Size = new System.Drawing.Size(90, 25);
            this.cmdSave.Text = "Save As...";
            this.cmdSave.Click += new EventHandler(this.cmdSave_Click);
            this.cmdProcess.Location = new System.Drawing.Point(380, 180);
            this.cmdProcess.Size = new System.Drawing.Size(90, 28);
            this.cmdProcess.Text = "Process";
            this.cmdProcess.Click += new EventHandler(this.cmdProcess_Click);
            this.lblStatus.Location = new System.Drawing.Point(12, 186);
            this.lblStatus.Size = new System.Drawing.Size(360, 20);
            this.ClientSize = new System.Drawing.Size(484, 220);
            this.Controls.AddRange(new Control[] { this.txtSource, this.cmdSource, this.cboService, this.cboModel, this.cboOutput, this.txtContext, this.txtSave, this.cmdSave, this.cmdProcess, this.lblStatus });
            this.Text = "AI Metadata Generator";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
