using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml;

namespace MarcEdit
{
    /// <summary>
    /// Searches WorldCat (Search API, key of the current OCLC profile) by title and/or LC class
    /// number and puts the chosen records at the end of the calling editor (FrmG).
    /// </summary>
    public class frmOCLCSearchWorldCat : Form
    {
        internal meEditor FrmG = null;
        private TextBox txtTitle, txtClass;
        private ListView lstResults;
        private Button cmdSearch, cmdAdd, cmdClose;
        /// <summary>
        /// Holds the OuterXml of each result at the same index as its row in lstResults. Both are
        /// cleared and filled together, and cmdAdd_Click reads found[i] for selected row i.
        /// </summary>
        private readonly List<string> found = new List<string>();

        public frmOCLCSearchWorldCat()
        {
            InitializeComponent();
        }

        private void cmdSearch_Click(object sender, EventArgs e)
        {
            // terms and types are parallel lists: the query type at index i applies to the term at
            // index i, so they are always added in pairs.
            var terms = new List<string>();
            var types = new List<oclc_api.oclc_api_search.Query_Type>();
            if (txtTitle.Text.Trim().Length > 0)
            {
                terms.Add(txtTitle.Text.Trim());
                types.Add(oclc_api.oclc_api_search.Query_Type.gr_srw_lcs_title_first_http___www_loc_gov_zing_srw_indexes_title_);
            }
            if (txtClass.Text.Trim().Length > 0)
            {
                terms.Add(txtClass.Text.Trim());
                types.Add(oclc_api.oclc_api_search.Query_Type.gr_srw_lcs_any_creator);
            }
            // With both boxes blank nothing is searched, and the earlier results stay listed.
            if (terms.Count == 0) return;

            var search = new oclc_api.oclc_api_search(cglobal.mglobal.LoadOCLCCurrentProfile("").search_key);
            string answer = search.SearchWorldCatMulti(terms.ToArray(), types.ToArray(), "and", "&maximumRecords=50");
            // The old results are cleared before the empty-answer check, so a failed request also
            // leaves the list empty.
            lstResults.Items.Clear();
            found.Clear();
            if (answer.Trim().Length == 0)
            {
                cglobal.mglobal.RaiseError("WorldCat could not be reached.");
                return;
            }
            // With no resolver, DTDs and external entities named in the response are not fetched.
            var doc = new XmlDocument { XmlResolver = null };
            doc.LoadXml(answer);
            // Only elements named record in the MARC21 slim namespace are taken, at any depth and
            // in document order.
            foreach (XmlElement rec in doc.GetElementsByTagName("record", "http://www.loc.gov/MARC21/slim"))
            {
                found.Add(rec.OuterXml);
                var item = new ListViewItem(Field(rec, "001", null));
                item.SubItems.Add(Field(rec, "245", "a"));
                lstResults.Items.Add(item);
            }
            if (found.Count == 0) cglobal.mglobal.RaiseMessage("No records were found.");
        }

        /// <summary>
        /// Takes the first child field whose tag matches. A null code returns the whole field's
        /// text; otherwise it returns the first subfield with that code, or goes on to the next
        /// field with that tag. Returns "" when nothing matches.
        /// </summary>
        private static string Field(XmlElement rec, string tag, string code)
        {
            foreach (XmlElement f in rec.ChildNodes.OfType<XmlElement>())
            {
                if (f.GetAttribute("tag") != tag) continue;
                if (code == null) return f.InnerText;
                foreach (XmlElement s in f.ChildNodes.OfType<XmlElement>())
                    if (s.GetAttribute("code") == code) return s.InnerText;
            }
            return "";
        }

        private void cmdAdd_Click(object sender, EventArgs e)
        {
            var engine = cglobal.mglobal.CreateMARCEngine();
            foreach (int i in lstResults.SelectedIndices)
            {
                int status = 0;
                // Each stored record is wrapped in a MARC21 slim collection, so the engine gets a
                // whole MARCXML document holding one record.
                string xml = "<collection xmlns=\"http://www.loc.gov/MARC21/slim\">" + found[i] + "</collection>";
                string text = engine.ReadMARCXMLStreamtoMnemonic(xml, "", false, ref status, 1);
                if (text.Trim().Length == 0) continue;
                RichEdit80 edit = FrmG.rtxt_Edit;
                // Text ending in a single "\n" gets one more, other text gets two, and an empty
                // editor gets none, so a blank line always comes before the record.
                if (edit.TextLength > 0 && !edit.Text.EndsWith("\n\n")) edit.AppendText(edit.Text.EndsWith("\n") ? "\n" : "\n\n");
                edit.AppendText(text.TrimEnd() + "\n\n");
            }
        }

        private void InitializeComponent()
        {
            this.txtTitle = new TextBox();
            this.txtClass = new TextBox();
            this.lstResults = new ListView();
            this.cmdSearch = new Button();
            this.cmdAdd = new Button();
            this.cmdClose = new Button();
            this.SuspendLayout();
            this.Controls.Add(new Label { Text = "Title:", Location = new Point(12, 15), Size = new Size(80, 20) });
            this.txtTitle.Location = new Point(95, 12);
            this.txtTitle.Size = new Size(300, 20);
            this.Controls.Add(new Label { Text = "LC class:", Location = new Point(12, 43), Size = new Size(80, 20) });
            this.txtClass.Location = new Point(95, 40);
            this.txtClass.Size = new Size(300, 20);
            this.cmdSearch.Location = new Point(405, 38);
            this.cmdSearch.Size = new Size(75, 23);
            this.cmdSearch.Text = "Search";
            this.cmdSearch.Click += new EventHandler(this.cmdSearch_Click);
            this.lstResults.Columns.Add("OCLC number", 110);
            this.lstResults.Columns.Add("Title", 340);
            this.lstResults.View = View.Details;
            this.lstResults.FullRowSelect = true;
            this.lstResults.HideSelection = false;
            this.lstResults.Location = new Point(12, 70);
            this.lstResults.Size = new Size(468, 250);
            this.cmdAdd.Location = new Point(324, 328);
            this.cmdAdd.Size = new Size(75, 23);
            this.cmdAdd.Text = "Add";
            this.cmdAdd.Click += new EventHandler(this.cmdAdd_Click);
            this.cmdClose.Location = new Point(405, 328);
            this.cmdClose.Size = new Size(75, 23);
            this.cmdClose.Text = "Close";
            this.cmdClose.Click += (s, e) => this.Close();
            this.AcceptButton = this.cmdSearch;
            this.ClientSize = new Size(492, 362);
            this.Controls.AddRange(new Control[] { this.txtTitle, this.txtClass, this.cmdSearch, this.lstResults, this.cmdAdd, this.cmdClose });
            this.Name = "frmOCLCSearchWorldCat";
            this.Text = "Search WorldCat";
            this.ResumeLayout(false);
        }
    }
}
