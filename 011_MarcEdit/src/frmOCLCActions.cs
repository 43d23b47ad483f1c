using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;

namespace MarcEdit
{
    /// <summary>
    /// WorldCat Metadata API actions of the current OCLC profile. Tab 0 downloads the records of
    /// the OCLC numbers given to a MARC file. Tab 1 adds or replaces the records of a file (or of
    /// the calling editor, "[MarcEditor]") in WorldCat, or as local bibliographic data
    /// (ckLocalBibData_Bib), where they can also be deleted. Tab 2 sets or unsets the institution's
    /// holdings on the OCLC numbers (001) of a file's or the editor's records. The editor's records
    /// are taken when the form opens.
    /// </summary>
    public class frmOCLCActions : Form
    {
        internal meEditor frmG = null;
        internal TabControl tabControl1;
        internal TextBox txt_Records_Bib;
        internal TextBox txt_Records_Holdings;
        internal CheckBox ckLocalBibData_Bib;
        private TextBox txt_Numbers, txt_SaveFile;
        private Button cmdBrowseBib, cmdUpload, cmdDelete, cmdClose, cmdBrowseSave, cmdDownload, cmdBrowseHoldings, cmdSetHoldings, cmdUnsetHoldings;
        private string editorRecords = "";

        public frmOCLCActions()
        {
            InitializeComponent();
            // The editor's records are compiled once, when the form loads, so later edits in the
            // editor are not sent. Without a calling editor, editorRecords stays empty.
            this.Load += (s, e) => { if (frmG != null) editorRecords = PrepareMARCFile(frmG, "[MarcEditor]"); };
        }

        /// <summary>
        /// The records to send as a binary MARC file: the editor's records ("[MarcEditor]") or a
        /// MARC text file are compiled to a temp file; a MARC file is used as it is.
        /// </summary>
        internal static string PrepareMARCFile(meEditor editor, string source)
        {
            // The editor is first saved to a temp file in mnemonic form. This way mnemonic names a
            // text file in both the editor and .mrk cases, and both go through ReadMnemonic.
            string mnemonic = source;
            if (source == "[MarcEditor]")
            {
                mnemonic = cglobal.mglobal.GenerateTempFile("");
                editor.SaveFile(mnemonic, false, false);
            }
            else if (!source.ToLower().EndsWith(".mrk"))
                return source;
            string marc = cglobal.mglobal.GenerateTempFile("");
            int status = 0;
            cglobal.mglobal.CreateMARCEngine().ReadMnemonic(ref mnemonic, ref marc, ref status);
            return marc;
        }

        internal static oclc_api.oclc_api_metadata CreateMetadataClient(out mglobal.oclc_profile profile)
        {
            profile = cglobal.mglobal.LoadOCLCCurrentProfile("");
            return new oclc_api.oclc_api_metadata(profile.metadata_key, profile.secret_key, profile.principalID, profile.principalDNS);
        }

        private void RunBib(bool delete)
        {
            string source = txt_Records_Bib.Text;
            if (source != "[MarcEditor]" && !File.Exists(source))
            {
                cglobal.mglobal.RaiseMessage("Please select the records to process.");
                return;
            }
            mglobal.oclc_profile profile;
            oclc_api.oclc_api_metadata objM = CreateMetadataClient(out profile);
            // The editor's records come from the copy made at load; a file is prepared afresh on
            // every click.
            string marc = source == "[MarcEditor]" ? editorRecords : PrepareMARCFile(frmG, source);
            var status = new frmStatus();
            status.lbCaption.Text = "Processing records...";
            status.Show();
            string response;
            // Delete is only reachable when local bibliographic data is checked, because that
            // checkbox enables the Delete button.
            if (delete)
                cglobal.mglobal.BatchDeleteLocalOCLCRecords(marc, objM, profile.inst_code, profile.schema, profile.holdings_code, status, out response);
            else if (ckLocalBibData_Bib.Checked)
                cglobal.mglobal.BatchUploadLocalOCLCRecords(marc, objM, profile.inst_code, profile.schema, profile.holdings_code, status, out response);
            else
                cglobal.mglobal.BatchUploadOCLCRecords(marc, objM, profile.inst_code, profile.schema, profile.holdings_code, status, out response);
            status.Close();
            var results = new frmResults();
            results.LoadString(response);
            results.Show();
        }

        private void RunDownload()
        {
            // Blank lines and surrounding spaces are dropped; a duplicate number is requested
            // again.
            var numbers = txt_Numbers.Lines.Select(n => n.Trim()).Where(n => n.Length > 0).ToList();
            if (numbers.Count == 0 || txt_SaveFile.Text.Trim().Length == 0)
            {
                cglobal.mglobal.RaiseMessage("Please enter the OCLC numbers and the file to save the records to.");
                return;
            }
            mglobal.oclc_profile profile;
            oclc_api.oclc_api_metadata objM = CreateMetadataClient(out profile);
            XNamespace marcNs = "http://www.loc.gov/MARC21/slim";
            var collection = new XElement(marcNs + "collection");
            string response = "OCLC Number\tResponse Message\n";
            foreach (string number in numbers)
            {
                // On success LastResponseCode holds the record's MARCXML, which is parsed into the
                // collection. On failure it holds the message reported for that number.
                if (objM.WorldCatGetRecord(number, profile.inst_code))
                {
                    collection.Add(XElement.Parse(objM.LastResponseCode));
                    response += number + "\tdownloaded\n";
                }
                else
                    response += number + "\t" + objM.LastResponseCode + "\n";
            }
            string xml = cglobal.mglobal.GenerateTempFile("");
            collection.Save(xml);
            string dest = txt_SaveFile.Text.Trim();
            int status = 0;
            // The downloaded records form one MARCXML collection, converted to binary MARC at the
            // save path in a single pass.
            cglobal.mglobal.CreateMARCEngine().ReadMARCXMLtoMARC(ref xml, ref dest, ref status);
            var results = new frmResults();
            // The count covers records actually added, which can be fewer than the numbers
            // requested.
            results.LoadString(response + collection.Elements().Count() + " records saved to " + dest + "\n");
            results.Show();
        }

        private void RunHoldings(bool set)
        {
            string source = txt_Records_Holdings.Text;
            if (source != "[MarcEditor]" && !File.Exists(source))
            {
                cglobal.mglobal.RaiseMessage("Please select the records to process.");
                return;
            }
            mglobal.oclc_profile profile;
            oclc_api.oclc_api_metadata objM = CreateMetadataClient(out profile);
            string marc = source == "[MarcEditor]" ? editorRecords : PrepareMARCFile(frmG, source);
            string xml = cglobal.mglobal.GenerateTempFile("");
            int status = 0;
            cglobal.mglobal.CreateMARCEngine().ReadMARCXML(ref marc, ref xml, true, ref status);
            XNamespace marcNs = "http://www.loc.gov/MARC21/slim";
            string response = "Record Number\tOCLC Number\tResponse Message\n";
            int i = 0;
            foreach (var record in XElement.Load(xml).Elements(marcNs + "record"))
            {
                // i counts every record from 1, skipped ones included, so each row matches the
                // record's position in the file.
                i++;
                var field = record.Elements(marcNs + "controlfield").FirstOrDefault(f => (string)f.Attribute("tag") == "001");
                // Only digits are kept, so a 001 of "ocm12345" becomes 12345. A record with no
                // 001, or none of its digits, is reported and skipped.
                string number = field == null ? "" : new string(field.Value.Where(char.IsDigit).ToArray());
                if (number.Length == 0)
                    response += i + "\t\tThe record has no OCLC number\n";
                else if (set ? objM.WorldCatSetHoldings(number, profile.inst_code, profile.schema, profile.holdings_code)
                             : objM.WorldCatUnsetHoldings(number, profile.inst_code, profile.schema, profile.holdings_code))
                    response += i + "\t" + number + "\t" + (set ? "Holdings set" : "Holdings removed") + "\n";
                else
                    response += i + "\t" + number + "\t" + objM.LastResponseCode + "\n";
            }
            var results = new frmResults();
            results.LoadString(response);
            results.Show();
        }

        private void cmdBrowseBib_Click(object sender, EventArgs e)
        {
            string file = cglobal.mglobal.OpenFile(cglobal.mglobal.UserDataPath(), "MARC Files (*.mrc)|*.mrc|MARC Text Files (*.mrk)|*.mrk|All Files (*.*)|*.*", ".mrc", "Records to send");
            if (file != "") txt_Records_Bib.Text = file;
        }

        private void InitializeComponent()
        {
            this.tabControl1 = new TabControl();
            var tabDownload = new TabPage("Download Records");
            var tabBib = new TabPage("Bibliographic Records");
            var tabHoldings = new TabPage("Holdings");
            this.txt_Numbers = new TextBox();
            this.txt_SaveFile = new TextBox();
            this.cmdBrowseSave = new Button();
            this.cmdDownload = new Button();
            this.cmdBrowseHoldings = new Button();
            this.cmdSetHoldings = new Button();
            this.cmdUnsetHoldings = new Button();
            this.txt_Records_Bib = new TextBox();
            this.txt_Records_Holdings = new TextBox();
            this.ckLocalBibData_Bib = new CheckBox();
            this.cmdBrowseBib = new Button();
            this.cmdUpload = new Button();
            this.cmdDelete = new Button();
            this.cmdClose = new Button();
            this.SuspendLayout();
            // Download tab
            tabDownload.Controls.Add(new Label { Text = "OCLC numbers (one a line):", Location = new Point(8, 8), Size = new Size(480, 18) });
            this.txt_Numbers.Multiline = true;
            this.txt_Numbers.ScrollBars = ScrollBars.Vertical;
            this.txt_Numbers.Location = new Point(8, 28);
            this.txt_Numbers.Size = new Size(480, 70);
            this.txt_Numbers.Name = "txt_Numbers";
            tabDownload.Controls.Add(new Label { Text = "Save to:", Location = new Point(8, 109), Size = new Size(70, 20) });
            this.txt_SaveFile.Location = new Point(80, 106);
            this.txt_SaveFile.Size = new Size(370, 20);
            this.txt_SaveFile.Name = "txt_SaveFile";
            this.cmdBrowseSave.Location = new Point(455, 104);
            this.cmdBrowseSave.Size = new Size(33, 23);
            this.cmdBrowseSave.Text = "...";
            this.cmdBrowseSave.Click += (s, e) =>
            {
                string file = cglobal.mglobal.SaveFile(cglobal.mglobal.UserDataPath(), "MARC Files (*.mrc)|*.mrc|All Files (*.*)|*.*", ".mrc", "Save the records to");
                if (file != "") txt_SaveFile.Text = file;
            };
            this.cmdDownload.Location = new Point(413, 135);
            this.cmdDownload.Size = new Size(75, 23);
            this.cmdDownload.Text = "Download";
            this.cmdDownload.Click += (s, e) => RunDownload();
            tabDownload.Controls.AddRange(new Control[] { this.txt_Numbers, this.txt_SaveFile, this.cmdBrowseSave, this.cmdDownload });
            // Bibliographic tab
            tabBib.Controls.Add(new Label { Text = "Records:", Location = new Point(8, 13), Size = new Size(70, 20) });
            this.txt_Records_Bib.Location = new Point(80, 10);
            this.txt_Records_Bib.Size = new Size(370, 20);
            this.txt_Records_Bib.Name = "txt_Records_Bib";
            this.cmdBrowseBib.Location = new Point(455, 8);
            this.cmdBrowseBib.Size = new Size(33, 23);
            this.cmdBrowseBib.Text = "...";
            this.cmdBrowseBib.Click += new EventHandler(this.cmdBrowseBib_Click);
            this.ckLocalBibData_Bib.Text = "Local bibliographic data";
            this.ckLocalBibData_Bib.Location = new Point(80, 40);
            this.ckLocalBibData_Bib.Size = new Size(250, 20);
            this.ckLocalBibData_Bib.Name = "ckLocalBibData_Bib";
            this.ckLocalBibData_Bib.CheckedChanged += (s, e) => this.cmdDelete.Enabled = this.ckLocalBibData_Bib.Checked;
            this.cmdUpload.Location = new Point(332, 135);
            this.cmdUpload.Size = new Size(75, 23);
            this.cmdUpload.Text = "Send";
            this.cmdUpload.Click += (s, e) => RunBib(false);
            this.cmdDelete.Location = new Point(413, 135);
            this.cmdDelete.Size = new Size(75, 23);
            this.cmdDelete.Text = "Delete";
            this.cmdDelete.Enabled = false;
            this.cmdDelete.Click += (s, e) => RunBib(true);
            tabBib.Controls.AddRange(new Control[] { this.txt_Records_Bib, this.cmdBrowseBib, this.ckLocalBibData_Bib, this.cmdUpload, this.cmdDelete });
            // Holdings tab
            tabHoldings.Controls.Add(new Label { Text = "Records:", Location = new Point(8, 13), Size = new Size(70, 20) });
            this.txt_Records_Holdings.Location = new Point(80, 10);
            this.txt_Records_Holdings.Size = new Size(370, 20);
            this.txt_Records_Holdings.Name = "txt_Records_Holdings";
            this.cmdBrowseHoldings.Location = new Point(455, 8);
            this.cmdBrowseHoldings.Size = new Size(33, 23);
            this.cmdBrowseHoldings.Text = "...";
            this.cmdBrowseHoldings.Click += (s, e) =>
            {
                string file = cglobal.mglobal.OpenFile(cglobal.mglobal.UserDataPath(), "MARC Files (*.mrc)|*.mrc|MARC Text Files (*.mrk)|*.mrk|All Files (*.*)|*.*", ".mrc", "Records to process");
                if (file != "") txt_Records_Holdings.Text = file;
            };
            this.cmdSetHoldings.Location = new Point(268, 135);
            this.cmdSetHoldings.Size = new Size(107, 23);
            this.cmdSetHoldings.Text = "Set Holdings";
            this.cmdSetHoldings.Click += (s, e) => RunHoldings(true);
            this.cmdUnsetHoldings.Location = new Point(381, 135);
            this.cmdUnsetHoldings.Size = new Size(107, 23);
            this.cmdUnsetHoldings.Text = "Delete Holdings";
            this.cmdUnsetHoldings.Click += (s, e) => RunHoldings(false);
            tabHoldings.Controls.AddRange(new Control[] { this.txt_Records_Holdings, this.cmdBrowseHoldings, this.cmdSetHoldings, this.cmdUnsetHoldings });
            this.tabControl1.TabPages.AddRange(new[] { tabDownload, tabBib, tabHoldings });
            this.tabControl1.Location = new Point(12, 12);
            this.tabControl1.Size = new Size(504, 195);
            this.tabControl1.Name = "tabControl1";
            this.cmdClose.Location = new Point(441, 215);
            this.cmdClose.Size = new Size(75, 23);
            this.cmdClose.Text = "Close";
            this.cmdClose.Click += (s, e) => this.Close();
            this.ClientSize = new Size(528, 250);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.cmdClose);
            this.Name = "frmOCLCActions";
            this.Text = "OCLC WorldCat Actions";
            this.ResumeLayout(false);
        }
    }
}
