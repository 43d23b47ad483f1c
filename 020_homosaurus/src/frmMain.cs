using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;

namespace homosaurus
{
    /// <summary>
    /// Turns the Homosaurus vocabulary (its SKOS JSON-LD file, downloaded from the vocabulary's site or
    /// read from a local copy) into MARC authority records in mnemonic form: 150 preferred term,
    /// 450 alternate terms, 550 $wg broader terms, 024 the concept's URI.
    /// </summary>
    public class frmMain : Form
    {
        private TextBox txtSource;
        private TextBox txtSave;
        private Button cmdSave;
        private Button cmdProcess;
        private Button cmdClose;
        private Label lblStatus;

        public frmMain()
        {
            InitializeComponent();
        }

        private void cmdSave_Click(object sender, EventArgs e)
        {
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.Filter = "MARC Mnemonic Files (*.mrk)|*.mrk|All Files (*.*)|*.*";
            if (dlg.ShowDialog() == DialogResult.OK) txtSave.Text = dlg.FileName;
        }

        private async void cmdProcess_Click(object sender, EventArgs e)
        {
            if (txtSave.Text.Trim().Length == 0)
            {
                lblStatus.Text = "Select a save file.";
                return;
            }
            cmdProcess.Enabled = false;
            try
            {
                int count = await ConvertVocabulary(txtSource.Text.Trim(), txtSave.Text);
                lblStatus.Text = count + " authority records written.";
            }
            catch (Exception ex)
            {
                lblStatus.Text = "Error: " + ex.Message;
            }
            cmdProcess.Enabled = true;
        }

        private void cmdClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        public static async Task<int> ConvertVocabulary(string source, string dest)
        {
            string file = source;
            if (source.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || source.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
            {
                file = Path.Combine(Path.GetTempPath(), "homosaurus.jsonld");
                using (HttpClient client = new HttpClient())
                {
                    await client.DownloadFileTaskAsync(new Uri(source), file);
                }
            }

            JToken root = JToken.Parse(File.ReadAllText(file, Encoding.UTF8));
            JArray graph = root is JArray ? (JArray)root : (JArray)root["@graph"];

            Dictionary<string, string> labels = new Dictionary<string, string>();
            List<JObject> concepts = new List<JObject>();
            foreach (JToken t in graph)
            {
                JObject c = t as JObject;
                string label = c == null ? "" : Label(Prop(c, "prefLabel"));
                if (label.Length == 0) continue;
                concepts.Add(c);
                labels[(string)c["@id"] ?? ""] = label;
            }

            using (StreamWriter sw = new StreamWriter(dest, false, new UTF8Encoding(false)))
            {
                foreach (JObject c in concepts)
                {
                    sw.Write(BuildRecord(c, labels));
                    sw.WriteLine();
                }
            }
            return concepts.Count;
        }

        // JSON-LD keys may come with or without the skos:/dc: prefix.
        private static JToken Prop(JObject c, string name)
        {
            return c["skos:" + name] ?? c["dc:" + name] ?? c["dcterms:" + name] ?? c[name];
        }

        private static IEnumerable<JToken> Items(JToken t)
        {
            if (t == null) yield break;
            if (t is JArray) { foreach (JToken i in t) yield return i; }
            else yield return t;
        }

        // A label is a plain string or {"@value", "@language"}; the English one is preferred.
        private static string Label(JToken t)
        {
            string first = "";
            foreach (JToken i in Items(t))
            {
                string v = i.Type == JTokenType.Object ? (string)i["@value"] : (string)i;
                string lang = i.Type == JTokenType.Object ? (string)i["@language"] : null;
                if (string.IsNullOrEmpty(v)) continue;
                if (lang == null || lang.StartsWith("en")) return v;
                if (first.Length == 0) first = v;
            }
            return first;
        }

        private static string Esc(string s)
        {
            return s.Replace("$", "{dollar}");
        }

        internal static string BuildRecord(JObject c, Dictionary<string, string> labels)
        {
            StringBuilder sb = new StringBuilder();
            string uri = (string)c["@id"] ?? "";
            string id = Label(Prop(c, "identifier"));
            if (id.Length == 0) id = uri.Substring(uri.LastIndexOf('/') + 1);

            sb.AppendLine("=LDR  00000nz  a2200000n  4500");
            sb.AppendLine("=001  " + id);
            sb.AppendLine("=008  " + (DateTime.Now.ToString("yyMMdd") + "n\\acannaabn" + new string('\\', 15) + "a\\ana").PadRight(39, '\\') + "d");
            if (uri.Length > 0) sb.AppendLine("=024  7\\$a" + Esc(uri) + "$2uri");
            sb.AppendLine("=040  \\\\$bEng$fhomoit");
            sb.AppendLine("=150  \\\\$a" + Esc(Label(Prop(c, "prefLabel"))));
            foreach (JToken alt in Items(Prop(c, "altLabel")))
            {
                string a = Label(alt);
                if (a.Length > 0) sb.AppendLine("=450  \\\\$a" + Esc(a));
            }
            foreach (JToken b in Items(Prop(c, "broader")))
            {
                string bid = b.Type == JTokenType.Object ? (string)b["@id"] : (string)b;
                if (bid != null && labels.TryGetValue(bid, out string bl))
                    sb.AppendLine("=550  \\\\$wg$a" + Esc(bl) + "$0" + Esc(bid));
            }
            return sb.ToString();
        }

        private void InitializeComponent()
        {
            this.txtSource = new TextBox();
            this.txtSave = new TextBox();
            this.cmdSave = new Button();
            this.cmdProcess = new Button();
            this.cmdClose = new Button();
            this.lblStatus = new Label();
            this.SuspendLayout();
            this.txtSource.Location = new System.Drawing.Point(12, 12);
            this.txtSource.Size = new System.Drawing.Size(458, 23);
            this.txtSource.Text = "https://homosaurus.org/v3.jsonld";
            this.txtSave.Location = new System.Drawing.Point(12, 44);
            this.txtSave.Size = new System.Drawing.Size(360, 23);
            this.cmdSave.Location = new System.Drawing.Point(380, 43);
            this.cmdSave.Size = new System.Drawing.Size(90, 25);
            this.cmdSave.Text = "Save As...";
            this.cmdSave.Click += new EventHandler(this.cmdSave_Click);
            this.cmdProcess.Location = new System.Drawing.Point(284, 80);
            this.cmdProcess.Size = new System.Drawing.Size(90, 28);
            this.cmdProcess.Text = "Process";
            this.cmdProcess.Click += new EventHandler(this.cmdProcess_Click);
            this.cmdClose.Location = new System.Drawing.Point(380, 80);
            this.cmdClose.Size = new System.Drawing.Size(90, 28);
            this.cmdClose.Text = "Close";
            this.cmdClose.Click += new EventHandler(this.cmdClose_Click);
            this.lblStatus.Location = new System.Drawing.Point(12, 86);
            this.lblStatus.Size = new System.Drawing.Size(260, 20);
            this.ClientSize = new System.Drawing.Size(484, 120);
            this.Controls.AddRange(new Control[] { this.txtSource, this.txtSave, this.cmdSave, this.cmdProcess, this.cmdClose, this.lblStatus });
            this.Text = "Homosaurus Vocabulary to MARC";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
