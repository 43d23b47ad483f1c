/*
 * A Windows Forms dialog that sends a SPARQL query to an endpoint and shows the returned text in
 * the results box. The endpoint is either a URL or, with the local-file box checked, an existing
 * file path. The Query button validates the inputs and maps the output choice to a result format.
 * It then passes both to a shared melinked_data.sparql object, and the tuple that object returns
 * decides what is displayed. The open icon loads a chosen file into that same object and puts the
 * file's path in the endpoint box. Example links fill in an endpoint and query, reference links
 * open pages, and the save icon writes the results box to a UTF-8 file.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

namespace MarcEdit
{
	/// <summary>
	/// Summary description for frmSPARQL_Browser.
	/// </summary>
	public class frmSPARQL_Browser : Form
	{
		/// <summary>
		/// Created on first use by either the Query handler or the open-file handler, then kept for
		/// the form's lifetime, so a file loaded through the open icon sits in the same instance
		/// that later queries go to.
		/// </summary>
		melinked_data.sparql objS;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private Label lbsparql;
		private TextBox txturl;
		private Button cmdQuery;
		private Button cmdClose;
		private Label lbQuery;
		private TextBox txtQuery;
		private Label lbresults;
		private TextBox txtResults;
		private CheckBox cklocal;
		private PictureBox cmdOpen;
		private Label lbOutput;
		private ComboBox cmbOutput;
		private PictureBox pictSave;
		private PictureBox pictureBox1;
		private GroupBox groupBox1;
		private Label label1;
		private LinkLabel lnkExample1;
		private Label lbExample3;
		private LinkLabel lnkExample3;
		private Label lbexample2;
		private LinkLabel lnkExample2;
		private LinkLabel lnkTutorials;
		private LinkLabel lnkwikipediaSparql;
		private LinkLabel lnkEndpoints;
		private LinkLabel lnkW3C;
		private Label label2;
		private Label lbTripleCount;

		public frmSPARQL_Browser()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		private void cmdClose_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		private void cmdQuery_Click(object sender, EventArgs e)
		{
			// Cleared before validation, so any failed check below leaves the results box empty.
			this.txtResults.Text = "";

			if (this.txturl.Text.Trim().Length == 0)
			{
				cglobal.mglobal.RaiseMessage("You must define a valid SPARQL Endpoint.  Quitting.");
				return;
			}

			if (this.txtQuery.Text.Trim().Length == 0)
			{
				cglobal.mglobal.RaiseMessage("You must define a valid SPARQL Query. Quitting.");
				return;
			}

			if (cklocal.Checked == true && System.IO.File.Exists(txturl.Text) == false)
			{
				cglobal.mglobal.RaiseMessage("The Local file doesn't appear to exist.  If a local file is specified, the file must exist.  Quitting.");
				return;
			}

			melinked_data.sparql.RESULT_FORMATS outputType = melinked_data.sparql.RESULT_FORMATS.Undefined;
			// Matches the combo text case-insensitively: "Rdf" gives Structured_RDFXML, while
			// "JSON" and any typed text not in the list both give Undefined.
			switch (this.cmbOutput.Text.ToLower())
			{
				case "csv":
					outputType = melinked_data.sparql.RESULT_FORMATS.Csv;
					break;
				case "xml":
					outputType = melinked_data.sparql.RESULT_FORMATS.Xml;
					break;
				case "json":
					outputType = melinked_data.sparql.RESULT_FORMATS.Undefined;
					break;
				case "rdf":
					outputType = melinked_data.sparql.RESULT_FORMATS.Structured_RDFXML;
					break;
				default:
					outputType = melinked_data.sparql.RESULT_FORMATS.Undefined;
					break;
			}

			if (this.objS == null)
			{
				this.objS = new melinked_data.sparql();
			}

			// The endpoint text must parse as an absolute URI or a local path; otherwise the user
			// is told and the query is not run.
			Uri endpointUri;
			// A local path is first made absolute against the current directory, so "data.rdf" run
			// from C:\work becomes C:\work\data.rdf, which TryCreate accepts as a file URI; remote
			// text must already be an absolute URI.
			if (!Uri.TryCreate(cklocal.Checked ? System.IO.Path.GetFullPath(txturl.Text) : txturl.Text, UriKind.Absolute, out endpointUri))
			{
				cglobal.mglobal.RaiseMessage("You must define a valid SPARQL Endpoint.  Quitting.");
				return;
			}
			var RT = this.objS.SqarqlRequest(endpointUri, txtQuery.Text, outputType);

			// A non-empty Item1 takes precedence and is shown as-is; otherwise Item2 chooses
			// between showing Item3 and showing the object's LastError.
			if (!String.IsNullOrEmpty(RT.Item1))
			{
				this.txtResults.Text = RT.Item1;
				return;
			}

			if (RT.Item2 == true)
			{
				this.txtResults.Text = RT.Item3;
				return;
			}
			else
			{
				this.txtResults.Text = this.objS.LastError;
			}

		}

		/// <summary>
		/// Fetches over HTTP directly through ReadUri instead of the sparql object, and only the
		/// XML output choice gets its response into the results box.
		/// </summary>
		private void cmdQueryEx_Click(object sender, EventArgs e)
		{
			if (this.txturl.Text.Trim().Length == 0)
			{
				cglobal.mglobal.RaiseMessage("You must define a valid SPARQL Endpoint.  Quitting.");
				return;
			}

			if (this.txtQuery.Text.Trim().Length == 0)
			{
				cglobal.mglobal.RaiseMessage("You must define a valid SPARQL Query. Quitting.");
				return;
			}

			if (cklocal.Checked == true && System.IO.File.Exists(txturl.Text) == false)
			{
				cglobal.mglobal.RaiseMessage("The Local file doesn't appear to exist.  If a local file is specified, the file must exist.  Quitting.");
				return;
			}
			// Unlike TryCreate in cmdQuery_Click, this constructor throws for text that is not an
			// absolute URI, and nothing here catches it.
			Uri baseUri = new Uri(txturl.Text);
			string query = Uri.EscapeDataString(this.txtQuery.Text);
			this.txtResults.Clear();

			// The escaped query is concatenated straight onto the endpoint text with no separator
			// or parameter name added. ReadUri returns an empty string on any exception, so
			// network failures also end at the "No results returned." message.
			string data = this.ReadUri(txturl.Text + query);
			if (data.Trim().Length == 0)
			{
				cglobal.mglobal.RaiseMessage("No results returned.");
				return;
			}
			string fileName = cglobal.mglobal.GenerateTempFile("");
			// Only the XML choice writes the response to the temp file; the read below happens
			// only if that file exists, and the deletion after it ignores failures.
			if (this.cmbOutput.Text.ToLower() == "xml")
			{
				System.IO.StreamWriter objWriter = new System.IO.StreamWriter(fileName, false, new System.Text.UTF8Encoding(false));
				objWriter.Write(data);
				objWriter.Close();
			}

			if (System.IO.File.Exists(fileName))
			{
				System.IO.StreamReader objReader = new System.IO.StreamReader(fileName);
				this.txtResults.AppendText(objReader.ReadToEnd());
				objReader.Close();
			}

			try
			{
				System.IO.File.Delete(fileName);
			}
			catch { }

			//Flip the default picture
			if (this.txtResults.Text.Length > 0)
			{
				// The save icon is offered only when there is text to save.
				this.pictSave.Visible = true;
			}
			else
			{
				this.pictSave.Visible = false;
			}
		}

		private void cklocal_CheckedChanged(object sender, EventArgs e)
		{
			// The open icon is visible only while the local-file box is checked.
			if (cklocal.Checked == true)
			{
				this.cmdOpen.Visible = true;
			}
			else
			{
				this.cmdOpen.Visible = false;
			}
		}

		private void pictSave_Click(object sender, EventArgs e)
		{
			string fileName = "";
			string sLastPath = "";
			// The last save folder stored in the settings file is the dialog's starting location;
			// an empty filename, as from a cancelled dialog, skips writing.
			cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "save", "", ref sLastPath);
			fileName = cglobal.mglobal.SaveFile(sLastPath, "XML File (*.xml)|*.xml|All Files (*.*)|*.*", "*.xml*", "Save Results");
			if (fileName.Trim().Length > 0)
			{
				try
				{
					// Write failures are swallowed, so the user gets no message if the save fails.
					System.IO.StreamWriter objWriter = new System.IO.StreamWriter(fileName, false, new System.Text.UTF8Encoding(false));
					objWriter.Write(this.txtResults.Text);
					objWriter.Close();
				}
				catch { }
			}
		}

		/// <summary>
		/// Changes the shared http and https UriParser instances through reflection on non-public
		/// members, so the change affects later Uri parsing of those schemes in the whole process.
		/// Each member lookup that returns null makes the method skip that part or return, so on
		/// runtimes lacking these members it changes nothing.
		/// </summary>
		private void LeaveDotsAndSlashesEscaped()
		{
			MethodInfo getSyntaxMethod =
									  typeof(UriParser).GetMethod("GetSyntax", BindingFlags.Static | BindingFlags.NonPublic);
			if (getSyntaxMethod == null)
			{
				return;
			}

			// .net 4.5
			var getSyntaxMethodTemp =
				typeof(UriParser).GetMethod("GetSyntax", BindingFlags.Static | BindingFlags.NonPublic);
			var uriParserFlagsField
				= typeof(UriParser).GetField("m_Flags", BindingFlags.Instance | BindingFlags.NonPublic);
			if (getSyntaxMethodTemp != null && uriParserFlagsField != null)
			{

				string[] keys = {
								 "http",
								 "https",
							 };

				foreach (string key in keys)
				{
					UriParser parser = (UriParser)getSyntaxMethodTemp.Invoke(null, new object[] { key });
					if (parser != null)
					{
						int uriParserFlags = (int)uriParserFlagsField.GetValue(parser);
						// Clears only that single bit and leaves every other flag bit as it was; a
						// parser that lacks the bit is not written to.
						if ((uriParserFlags & 0x1000000) != 0)
							uriParserFlagsField.SetValue(parser, uriParserFlags & ~0x1000000);
					}
				}
			}

			// Any exception from here on propagates to ReadUri, whose catch turns it into an empty
			// result.
			object uriParser = getSyntaxMethod.Invoke(null, new object[] { "http" });

			MethodInfo setUpdatableFlagsMethod =
				uriParser.GetType().GetMethod("SetUpdatableFlags", BindingFlags.Instance | BindingFlags.NonPublic);
			if (setUpdatableFlagsMethod == null)
			{
				return;
			}

			setUpdatableFlagsMethod.Invoke(uriParser, new object[] { 0 });
		}

		/// <summary>
		/// Runs the parser adjustment before each request, then blocks the UI thread on .Result
		/// until the download finishes. Any exception, from either step, yields an empty string
		/// rather than an error.
		/// </summary>
		private string ReadUri(string uri)
		{
			try
			{
				LeaveDotsAndSlashesEscaped();
				clsHttpConnect objConnect = new clsHttpConnect();
				return objConnect.GetUrlString(uri, "MarcEdit 7.7", null).Result;
			}
			catch
			{
				return "";
			}
		}

		private void frmSPARQL_Browser_Load(object sender, EventArgs e)
		{
			// Records this form in the recent-programs list and resizes its labels when the form
			// first opens.
			cglobal.mglobal.SaveRecentPrograms(new string[] { this.Name, this.Text });
			cglobal.mglobal.SizeLabels(this, false);
		}

		private void lnkExample1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			this.txturl.Text = "http://id.nlm.nih.gov/mesh/sparql?inference=true";
			// The query is stored percent-encoded. The "+" to space replacement runs on the
			// literal before unescaping, because UnescapeDataString leaves plus signs as they are.
			// Index 0 selects "JSON", the first item in the output list.
			this.txtQuery.Text = Uri.UnescapeDataString(@"PREFIX+rdf%3A+%3Chttp%3A%2F%2Fwww.w3.org%2F1999%2F02%2F22-rdf-syntax-ns%23%3E%0D%0APREFIX+rdfs%3A+%3Chttp%3A%2F%2Fwww.w3.org%2F2000%2F01%2Frdf-schema%23%3E%0D%0APREFIX+meshv%3A+%3Chttp%3A%2F%2Fid.nlm.nih.gov%2Fmesh%2Fvocab%23%3E%0D%0APREFIX+mesh%3A+%3Chttp%3A%2F%2Fid.nlm.nih.gov%2Fmesh%2F%3E%0D%0A%0D%0ASELECT+*%0D%0AFROM+%3Chttp%3A%2F%2Fid.nlm.nih.gov%2Fmesh%3E%0D%0AWHERE+%7B%0D%0A++%3Fd+a+meshv%3ADescriptor+.%0D%0A++%3Fd+rdfs%3Alabel+%22Influenza,+Human%22%40en%0D%0A+++++%0D%0A%7D+%0D%0A".Replace("+"," "));
			this.cmbOutput.SelectedIndex = 0;
		}

		private void lnkExample2_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			this.txturl.Text = "http://vocab.getty.edu/sparql";
			this.txtQuery.Text = Uri.UnescapeDataString(@"select%20%3FSubject%20%3FTerm%20%3FParents%20%3FScopeNote%20%7B%0A%20%20%3FSubject%20a%20skos%3AConcept%3B%20luc%3Aterm%20%27%20%22copper%20sulfate%22%20%27%3B%0A%20%20%20%20%20gvp%3AprefLabelGVP%20%5Bxl%3AliteralForm%20%3FTerm%5D.%0A%20%20optional%20%7B%3FSubject%20gvp%3AparentStringAbbrev%20%3FParents%7D%0A%20%20optional%20%7B%3FSubject%20skos%3AscopeNote%20%5Bdct%3Alanguage%20gvp_lang%3Aen%3B%20rdf%3Avalue%20%3FScopeNote%5D%7D%7D".Replace("+", " "));
			this.cmbOutput.SelectedIndex = 0;
		}

		private void lnkExample3_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			this.txturl.Text = "http://id.ndl.go.jp/auth/ndla";
			this.txtQuery.Text = Uri.UnescapeDataString(@"PREFIX%20rdfs%3A%20%3Chttp%3A%2F%2Fwww.w3.org%2F2000%2F01%2Frdf-schema%23%3E%20%0APREFIX%20xl%3A%20%3Chttp%3A%2F%2Fwww.w3.org%2F2008%2F05%2Fskos-xl%23%3E%0ASELECT%20%3Fsubj%20WHERE%20%7B%20%0A%20%7B%3Fsubj%20rdfs%3Alabel%20%3Fheading%7D%20UNION%0A%20%7B%3Fsubj%20xl%3AaltLabel%20%5B%20xl%3AliteralForm%20%3Fheading%5D%7D%0A%20filter%20(%3Fheading%20%3D%20%22%E8%BB%8D%E4%BA%8B%E5%9F%BA%E5%9C%B0%22)%0A%20%7D".Replace("+", " "));
			this.cmbOutput.SelectedIndex = 0;
		}

		private void lnkTutorials_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// Each reference link hands a fixed page address to mglobal.OpenURL.
			mglobal.OpenURL("https://www.cambridgesemantics.com/blog/semantic-university/");
		}

		private void lnkwikipediaSparql_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			mglobal.OpenURL("https://en.wikipedia.org/wiki/SPARQL");
		}

		private void lnkEndpoints_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			mglobal.OpenURL("https://www.w3.org/wiki/SparqlEndpoints");
		}

		private void lnkW3C_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			mglobal.OpenURL("https://www.w3.org/TR/rdf-sparql-query/");
		}

		private void cmdOpen_Click(object sender, EventArgs e)
		{
			string fileName = "";
			// An empty filename from a cancelled dialog skips the load entirely.
			fileName = cglobal.mglobal.OpenFile(Environment.SpecialFolder.Desktop.ToString(), "RDF XML (*.rdf)|*.rdf|N-Triple (*.nt)|*.nt|Turtle (*.ttl)|*.ttl|All Files (*.*)|*.*", ".rdf", "Select File");
			if (fileName.Length > 0)
			{
				if (this.objS == null) { this.objS = new melinked_data.sparql(); }

				// This local objS is a status window that hides the field; every this.objS below
				// still refers to the shared sparql object.
				frmStatus objS = new frmStatus();
				objS.lbCaption.Text = "Loading Local File....Please Wait.";
				objS.Show();
				this.txturl.Text = "Loading Local File....Please Wait.";
				// Lets the status window and the placeholder text repaint before the blocking load
				// starts.
				Application.DoEvents();

				if (!this.objS.LoadLocalTripleStore(fileName))
				{
					this.txtResults.Text = this.objS.LastError;
				}
				else
				{
					this.lbTripleCount.Text = this.objS.TripleCount(fileName).ToString() + " Triples loaded.";
					Application.DoEvents();
				}
				objS.Close();
				// Set after either outcome, replacing the placeholder, so the endpoint box holds
				// the chosen file path ready for a local query.
				this.txturl.Text = fileName;
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSPARQL_Browser));
			this.lbsparql = new System.Windows.Forms.Label();
			this.txturl = new System.Windows.Forms.TextBox();
			this.cmdQuery = new System.Windows.Forms.Button();
			this.cmdClose = new System.Windows.Forms.Button();
			this.lbQuery = new System.Windows.Forms.Label();
			this.txtQuery = new System.Windows.Forms.TextBox();
			this.lbresults = new System.Windows.Forms.Label();
			this.txtResults = new System.Windows.Forms.TextBox();
			this.cklocal = new System.Windows.Forms.CheckBox();
			this.cmdOpen = new System.Windows.Forms.PictureBox();
			this.lbOutput = new System.Windows.Forms.Label();
			this.cmbOutput = new System.Windows.Forms.ComboBox();
			this.pictSave = new System.Windows.Forms.PictureBox();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.lnkTutorials = new System.Windows.Forms.LinkLabel();
			this.lnkwikipediaSparql = new System.Windows.Forms.LinkLabel();
			this.lnkEndpoints = new System.Windows.Forms.LinkLabel();
			this.lnkW3C = new System.Windows.Forms.LinkLabel();
			this.label2 = new System.Windows.Forms.Label();
			this.lbExample3 = new System.Windows.Forms.Label();
			this.lnkExample3 = new System.Windows.Forms.LinkLabel();
			this.lbexample2 = new System.Windows.Forms.Label();
			this.lnkExample2 = new System.Windows.Forms.LinkLabel();
			this.label1 = new System.Windows.Forms.Label();
			this.lnkExample1 = new System.Windows.Forms.LinkLabel();
			this.lbTripleCount = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.cmdOpen)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictSave)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// lbsparql
			// 
			this.lbsparql.AutoSize = true;
			this.lbsparql.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
			this.lbsparql.Location = new System.Drawing.Point(10, 7);
			this.lbsparql.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.lbsparql.Name = "lbsparql";
			this.lbsparql.Size = new System.Drawing.Size(144, 17);
			this.lbsparql.TabIndex = 0;
			this.lbsparql.Text = "SPARQL Endpoint:";
			// 
			// txturl
			// 
			this.txturl.Location = new System.Drawing.Point(13, 26);
			this.txturl.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
			this.txturl.Name = "txturl";
			this.txturl.Size = new System.Drawing.Size(323, 23);
			this.txturl.TabIndex = 1;
			// 
			// cmdQuery
			// 
			this.cmdQuery.Location = new System.Drawing.Point(15, 370);
			this.cmdQuery.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
			this.cmdQuery.Name = "cmdQuery";
			this.cmdQuery.Size = new System.Drawing.Size(114, 28);
			this.cmdQuery.TabIndex = 2;
			this.cmdQuery.Text = "Query";
			this.cmdQuery.UseVisualStyleBackColor = true;
			this.cmdQuery.Click += new System.EventHandler(this.cmdQuery_Click);
			// 
			// cmdClose
			// 
			this.cmdClose.Location = new System.Drawing.Point(146, 370);
			this.cmdClose.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
			this.cmdClose.Name = "cmdClose";
			this.cmdClose.Size = new System.Drawing.Size(114, 28);
			this.cmdClose.TabIndex = 3;
			this.cmdClose.Text = "Close";
			this.cmdClose.UseVisualStyleBackColor = true;
			this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
			// 
			// lbQuery
			// 
			this.lbQuery.AutoSize = true;
			this.lbQuery.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
			this.lbQuery.Location = new System.Drawing.Point(10, 86);
			this.lbQuery.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.lbQuery.Name = "lbQuery";
			this.lbQuery.Size = new System.Drawing.Size(124, 17);
			this.lbQuery.TabIndex = 4;
			this.lbQuery.Text = "SPARQL Query:";
			// 
			// txtQuery
			// 
			this.txtQuery.Location = new System.Drawing.Point(13, 107);
			this.txtQuery.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
			this.txtQuery.Multiline = true;
			this.txtQuery.Name = "txtQuery";
			this.txtQuery.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.txtQuery.Size = new System.Drawing.Size(387, 86);
			this.txtQuery.TabIndex = 5;
			// 
			// lbresults
			// 
			this.lbresults.AutoSize = true;
			this.lbresults.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
			this.lbresults.Location = new System.Drawing.Point(10, 235);
			this.lbresults.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.lbresults.Name = "lbresults";
			this.lbresults.Size = new System.Drawing.Size(67, 17);
			this.lbresults.TabIndex = 6;
			this.lbresults.Text = "Results:";
			// 
			// txtResults
			// 
			this.txtResults.Location = new System.Drawing.Point(15, 256);
			this.txtResults.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
			this.txtResults.Multiline = true;
			this.txtResults.Name = "txtResults";
			this.txtResults.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.txtResults.Size = new System.Drawing.Size(384, 103);
			this.txtResults.TabIndex = 7;
			// 
			// cklocal
			// 
			this.cklocal.AutoSize = true;
			this.cklocal.Location = new System.Drawing.Point(14, 54);
			this.cklocal.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
			this.cklocal.Name = "cklocal";
			this.cklocal.Size = new System.Drawing.Size(123, 21);
			this.cklocal.TabIndex = 8;
			this.cklocal.Text = "Load Local File";
			this.cklocal.UseVisualStyleBackColor = true;
			this.cklocal.CheckedChanged += new System.EventHandler(this.cklocal_CheckedChanged);
			// 
			// cmdOpen
			// 
			this.cmdOpen.Location = new System.Drawing.Point(343, 27);
			this.cmdOpen.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
			this.cmdOpen.Name = "cmdOpen";
			this.cmdOpen.Size = new System.Drawing.Size(21, 21);
			this.cmdOpen.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.cmdOpen.TabIndex = 9;
			this.cmdOpen.TabStop = false;
			this.cmdOpen.Visible = false;
			this.cmdOpen.Click += new System.EventHandler(this.cmdOpen_Click);
			// 
			// lbOutput
			// 
			this.lbOutput.AutoSize = true;
			this.lbOutput.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
			this.lbOutput.Location = new System.Drawing.Point(10, 208);
			this.lbOutput.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.lbOutput.Name = "lbOutput";
			this.lbOutput.Size = new System.Drawing.Size(62, 17);
			this.lbOutput.TabIndex = 10;
			this.lbOutput.Text = "Output:";
			// 
			// cmbOutput
			// 
			this.cmbOutput.FormattingEnabled = true;
			this.cmbOutput.Items.AddRange(new object[] {
            "JSON",
            "XML",
            "CSV",
            "RDF"});
			this.cmbOutput.Location = new System.Drawing.Point(78, 205);
			this.cmbOutput.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
			this.cmbOutput.Name = "cmbOutput";
			this.cmbOutput.Size = new System.Drawing.Size(98, 25);
			this.cmbOutput.TabIndex = 11;
			this.cmbOutput.Text = "XML";
			// 
			// pictSave
			// 
			this.pictSave.Cursor = Cursors.Hand;
			this.pictSave.Image = ((System.Drawing.Image)(resources.GetObject("pictSave.Image")));
			this.pictSave.Location = new System.Drawing.Point(82, 233);
			this.pictSave.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
			this.pictSave.Name = "pictSave";
			this.pictSave.Size = new System.Drawing.Size(21, 21);
			this.pictSave.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pictSave.TabIndex = 12;
			this.pictSave.TabStop = false;
			this.pictSave.Click += new System.EventHandler(this.pictSave_Click);
			// 
			// pictureBox1
			// 
			this.pictureBox1.Location = new System.Drawing.Point(454, 27);
			this.pictureBox1.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(2, 320);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBox1.TabIndex = 13;
			this.pictureBox1.TabStop = false;
			// 
			// groupBox1
			// 
			this.groupBox1.BackColor = System.Drawing.Color.Ivory;
			this.groupBox1.Controls.Add(this.lnkTutorials);
			this.groupBox1.Controls.Add(this.lnkwikipediaSparql);
			this.groupBox1.Controls.Add(this.lnkEndpoints);
			this.groupBox1.Controls.Add(this.lnkW3C);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.lbExample3);
			this.groupBox1.Controls.Add(this.lnkExample3);
			this.groupBox1.Controls.Add(this.lbexample2);
			this.groupBox1.Controls.Add(this.lnkExample2);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.lnkExample1);
			this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
			this.groupBox1.Location = new System.Drawing.Point(474, 27);
			this.groupBox1.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Padding = new System.Windows.Forms.Padding(2, 2, 2, 2);
			this.groupBox1.Size = new System.Drawing.Size(276, 331);
			this.groupBox1.TabIndex = 14;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Sample Queries:";
			// 
			// lnkTutorials
			// 
			this.lnkTutorials.AutoSize = true;
			this.lnkTutorials.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			this.lnkTutorials.Location = new System.Drawing.Point(34, 296);
			this.lnkTutorials.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.lnkTutorials.Name = "lnkTutorials";
			this.lnkTutorials.Size = new System.Drawing.Size(123, 17);
			this.lnkTutorials.TabIndex = 10;
			this.lnkTutorials.TabStop = true;
			this.lnkTutorials.Text = "SPARQL Tutorials";
			this.lnkTutorials.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkTutorials_LinkClicked);
			// 
			// lnkwikipediaSparql
			// 
			this.lnkwikipediaSparql.AutoSize = true;
			this.lnkwikipediaSparql.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			this.lnkwikipediaSparql.Location = new System.Drawing.Point(34, 274);
			this.lnkwikipediaSparql.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.lnkwikipediaSparql.Name = "lnkwikipediaSparql";
			this.lnkwikipediaSparql.Size = new System.Drawing.Size(139, 17);
			this.lnkwikipediaSparql.TabIndex = 9;
			this.lnkwikipediaSparql.TabStop = true;
			this.lnkwikipediaSparql.Text = "SPARQL (Wikipedia)";
			this.lnkwikipediaSparql.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkwikipediaSparql_LinkClicked);
			// 
			// lnkEndpoints
			// 
			this.lnkEndpoints.AutoSize = true;
			this.lnkEndpoints.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			this.lnkEndpoints.Location = new System.Drawing.Point(34, 251);
			this.lnkEndpoints.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.lnkEndpoints.Name = "lnkEndpoints";
			this.lnkEndpoints.Size = new System.Drawing.Size(175, 17);
			this.lnkEndpoints.TabIndex = 8;
			this.lnkEndpoints.TabStop = true;
			this.lnkEndpoints.Text = "SPARQL Endpoints (W3C)";
			this.lnkEndpoints.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkEndpoints_LinkClicked);
			// 
			// lnkW3C
			// 
			this.lnkW3C.AutoSize = true;
			this.lnkW3C.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			this.lnkW3C.Location = new System.Drawing.Point(34, 229);
			this.lnkW3C.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.lnkW3C.Name = "lnkW3C";
			this.lnkW3C.Size = new System.Drawing.Size(108, 17);
			this.lnkW3C.TabIndex = 7;
			this.lnkW3C.TabStop = true;
			this.lnkW3C.Text = "SPARQL (W3C)";
			this.lnkW3C.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkW3C_LinkClicked);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(14, 208);
			this.label2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(148, 17);
			this.label2.TabIndex = 6;
			this.label2.Text = "Sparql References:";
			// 
			// lbExample3
			// 
			this.lbExample3.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			this.lbExample3.Location = new System.Drawing.Point(14, 166);
			this.lbExample3.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.lbExample3.Name = "lbExample3";
			this.lbExample3.Size = new System.Drawing.Size(246, 35);
			this.lbExample3.TabIndex = 5;
			this.lbExample3.Text = "Query for: 軍事基地";
			// 
			// lnkExample3
			// 
			this.lnkExample3.AutoSize = true;
			this.lnkExample3.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			this.lnkExample3.Location = new System.Drawing.Point(14, 146);
			this.lnkExample3.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.lnkExample3.Name = "lnkExample3";
			this.lnkExample3.Size = new System.Drawing.Size(153, 17);
			this.lnkExample3.TabIndex = 4;
			this.lnkExample3.TabStop = true;
			this.lnkExample3.Text = "Japanese DIET Library";
			this.lnkExample3.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkExample3_LinkClicked);
			// 
			// lbexample2
			// 
			this.lbexample2.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			this.lbexample2.Location = new System.Drawing.Point(14, 104);
			this.lbexample2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.lbexample2.Name = "lbexample2";
			this.lbexample2.Size = new System.Drawing.Size(246, 35);
			this.lbexample2.TabIndex = 3;
			this.lbexample2.Text = "Getty query for copper sulfate";
			// 
			// lnkExample2
			// 
			this.lnkExample2.AutoSize = true;
			this.lnkExample2.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			this.lnkExample2.Location = new System.Drawing.Point(14, 84);
			this.lnkExample2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.lnkExample2.Name = "lnkExample2";
			this.lnkExample2.Size = new System.Drawing.Size(99, 17);
			this.lnkExample2.TabIndex = 2;
			this.lnkExample2.TabStop = true;
			this.lnkExample2.Text = "Getty Example";
			this.lnkExample2.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkExample2_LinkClicked);
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			this.label1.Location = new System.Drawing.Point(14, 46);
			this.label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(246, 35);
			this.label1.TabIndex = 1;
			this.label1.Text = "MESH query for Influenza, Human ";
			// 
			// lnkExample1
			// 
			this.lnkExample1.AutoSize = true;
			this.lnkExample1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			this.lnkExample1.Location = new System.Drawing.Point(14, 26);
			this.lnkExample1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.lnkExample1.Name = "lnkExample1";
			this.lnkExample1.Size = new System.Drawing.Size(104, 17);
			this.lnkExample1.TabIndex = 0;
			this.lnkExample1.TabStop = true;
			this.lnkExample1.Text = "MESH Example";
			this.lnkExample1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkExample1_LinkClicked);
			// 
			// lbTripleCount
			// 
			this.lbTripleCount.AutoSize = true;
			this.lbTripleCount.Location = new System.Drawing.Point(12, 74);
			this.lbTripleCount.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.lbTripleCount.Name = "lbTripleCount";
			this.lbTripleCount.Size = new System.Drawing.Size(0, 17);
			this.lbTripleCount.TabIndex = 15;
			// 
			// frmSPARQL_Browser
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(771, 407);
			this.Controls.Add(this.lbTripleCount);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.pictSave);
			this.Controls.Add(this.cmbOutput);
			this.Controls.Add(this.lbOutput);
			this.Controls.Add(this.cmdOpen);
			this.Controls.Add(this.cklocal);
			this.Controls.Add(this.txtResults);
			this.Controls.Add(this.lbresults);
			this.Controls.Add(this.txtQuery);
			this.Controls.Add(this.lbQuery);
			this.Controls.Add(this.cmdClose);
			this.Controls.Add(this.cmdQuery);
			this.Controls.Add(this.txturl);
			this.Controls.Add(this.lbsparql);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.Name = "frmSPARQL_Browser";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "SPARQL Browser";
			this.Load += new System.EventHandler(this.frmSPARQL_Browser_Load);
			((System.ComponentModel.ISupportInitialize)(this.cmdOpen)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictSave)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
        #endregion
    }
}
