/*
 * Lets the user pick an element from a preview of an XML file, then rewrites the file without that
 * element's blocks, or only those blocks whose markup contains given text. LoadXmlFile parses the
 * file into a DOM, remembers its path and fills the preview tree. The Process button reads the
 * selected tree label and the find options and passes them to DeleteXMLBlock. DeleteXMLBlock
 * streams the remembered file with an XmlReader, copies everything except the chosen blocks into a
 * new temporary file, and reports whether any block matched the text. Only then is the temp file
 * loaded into the parent editor and the dialog closed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Windows;
using System.Xml;
using System.IO;

namespace xmleditor
{
    public class frmXMLEditor_DeleteBlock : Form
    {
        /// <summary>
        /// How find text is compared with a block's outer XML: lowercased substring, exact
        /// substring, or regular expression.
        /// </summary>
        private enum MATCH_TYPE
        { 
            caseless, 
            matchcase, 
            regex
        }

        /// <summary>
        /// Owning main form. button1_Click loads the result into its editor control, so it must be
        /// set before a block is processed.
        /// </summary>
        internal frmMain gParent;
        /// <summary>
        /// Caps the preview. LoadXmlFile checks the counter after adding, so at most CONSTLIMIT + 1
        /// (6) top-level entries are shown.
        /// </summary>
        const int CONSTLIMIT = 5;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button cmdDelete;
        private System.Windows.Forms.TreeView PreviewTree;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button cmdClose;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtFind;
        private System.Windows.Forms.CheckBox ckMatchCase;
        private System.Windows.Forms.CheckBox ckRegEx;

        /// <summary>
        /// Path recorded by a successful LoadXmlFile. DeleteXMLBlock rereads this file from disk
        /// rather than using the preview DOM.
        /// </summary>
        string gsFile = "";
        string document_node_name = "";



        int pRecordLimit = CONSTLIMIT;

        public frmXMLEditor_DeleteBlock()
        {
            InitializeComponent();
        }

        private void frmXMLEditor_DeleteBlock_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// If loading fails, the exception is shown and the method returns before gsFile or the
        /// tree change, so an earlier file stays in effect. Top-level children of the root feed the
        /// tree, except empty, unnamed namespace elements. Errors after loading are only shown as a
        /// message.
        /// </summary>
        internal void LoadXmlFile(string sfilename)
        {
            XmlDocument xmlDoc = new XmlDocument();
            try
            {
                xmlDoc.Load(sfilename);
            }
            catch (Exception ex)
            {
                MessageBox.Show("XML Loading Error.\n\nFull Exception:\n" + ex.ToString());
                return;
            }

            this.gsFile = sfilename;

            try
            {
                int counter = 0;
                PreviewTree.Nodes.Clear();

                this.document_node_name = xmlDoc.DocumentElement.Name;

                foreach (XmlNode n in xmlDoc.DocumentElement.ChildNodes)
                {

                    if ((n.Name == "namespace") &&
                        (n.ChildNodes.Count == 0) &&
                        (String.IsNullOrEmpty(GetAttributeText(n, "name"))))
                    {
                        //All thats in this namespace block is a namespace.
                    }
                    else
                    {
                        AddNode(this.PreviewTree.Nodes, n);
                        // The counter is checked after AddNode. With a limit of 5, the sixth added
                        // entry finds the counter at 5 and breaks, so six entries appear.
                        if (counter >= pRecordLimit) break;
                        else counter++;
                    }
                }

            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }

        }

        /// <summary>
        /// Returns null when the node has no attribute collection (text or comment nodes) or lacks
        /// the attribute, so callers test the result with IsNullOrEmpty.
        /// </summary>
        static string GetAttributeText(XmlNode inXmlNode, string name)
        {
            XmlAttribute attribute = inXmlNode.Attributes == null ? null : inXmlNode.Attributes[name];
            return attribute == null ? null : attribute.Value;
        }

        /// <summary>
        /// Recursively mirrors an XML node into tree nodes. A node with children is labelled by its
        /// name attribute, or else its element name, and its children are added beneath it. A leaf
        /// is labelled by its name attribute or else its own trimmed markup, so a text node shows
        /// its text.
        /// </summary>
        void AddNode(TreeNodeCollection nodes, XmlNode inXmlNode)
        {
            if (inXmlNode.HasChildNodes)
            {
                string text = GetAttributeText(inXmlNode, "name");
                if (String.IsNullOrEmpty(text))
                {
                    text = inXmlNode.Name;
                }
                TreeNode tNode = nodes.Add(text);
                XmlNodeList nodeList;
                int i;
                nodeList = inXmlNode.ChildNodes;
                for (i = 0; i <= nodeList.Count - 1; i++)
                {
                    XmlNode xNode = inXmlNode.ChildNodes[i];
                    AddNode(tNode.Nodes, xNode);
                }
            }
            else
            {
                string text = GetAttributeText(inXmlNode, "name");
                if (String.IsNullOrEmpty(text))
                {
                    //attempt to make this business a bit more consumer friendly
                    text = inXmlNode.OuterXml.Trim();
                }
                nodes.Add(text);
            }
        }

        /// <summary>
        /// Runs only when a tree node is selected; its label becomes the element name to delete.
        /// Match case wins over regex if both are set. A regex is test-compiled first, so a bad
        /// pattern stops here with a message instead of throwing during the rewrite. If no block
        /// matched, nothing is loaded and the dialog stays open.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            //Process the selected file, checking for the given text as directed
            if (this.PreviewTree.SelectedNode != null)
            {
                MATCH_TYPE m_type = MATCH_TYPE.caseless;
                string node_value = this.PreviewTree.SelectedNode.Text;
                if (ckMatchCase.Checked)
                {
                    m_type = MATCH_TYPE.matchcase;
                }
                else if (ckRegEx.Checked)
                {
                    m_type = MATCH_TYPE.regex;
                    try { new System.Text.RegularExpressions.Regex(this.txtFind.Text); }
                    catch (ArgumentException ex)
                    {
                        MessageBox.Show("Invalid regular expression: " + this.txtFind.Text + "\n" + ex.Message);
                        return;
                    }
                }

                string outputFile = "";
                bool bFoundText = DeleteXMLBlock(this.gsFile, node_value, this.txtFind.Text, m_type, out outputFile);

                if (bFoundText)
                {
                    gParent.textEditorControl1.LoadFile(outputFile);
                    helpers.RaiseMessage("File has been updated");
                    this.Close();
                }
            }

        }

        /// <summary>
        /// Streams the source once, writing each node to return_file as it is read. return_file is
        /// set before any I/O, so the caller always receives the path. Returns true only if at
        /// least one block of node_name was dropped because it matched find_text.
        /// </summary>
        private bool DeleteXMLBlock(string sfilename, string node_name, string find_text, MATCH_TYPE m_type, out string return_file)
        {
            bool bFoundText = false;

            // GenerateTempFile creates an empty .tmp file. Appending '.xml' gives the path the
            // writer creates, overwriting any existing file (append false), as UTF-8 without a
            // byte-order mark.
            string fpath = helpers.GenerateTempFile("") + ".xml";
            return_file = fpath;

            StreamWriter sw_output = new StreamWriter(fpath, false, new UTF8Encoding(false));

            StreamReader sr = new StreamReader(sfilename, Encoding.UTF8, false);
            bool bEmptyElement = false;
            bool bSkipRead = false;
            using (XmlReader pt = XmlReader.Create(sr))
            {
                // The declaration is written by hand because the switch below does not copy the
                // reader's XmlDeclaration node. Comments, processing instructions and whitespace
                // nodes are not copied either.
                sw_output.WriteLine("<?xml version=\"1.0\" encoding=\"UTF-8\" ?>");
                // ReadOuterXml leaves the reader on the next node. bSkipRead makes the loop
                // process that node instead of calling Read again and passing over it.
                while (bSkipRead || pt.Read())
                {
                    bSkipRead = false;
                
                    switch (pt.NodeType)
                    {
                        case XmlNodeType.Element:
                        {

                            // The comparison uses the qualified name, so a prefixed element
                            // matches only when the tree label includes the prefix.
                            if (pt.Name == node_name)
                            {
                                //Clear this block now!
                                string resultxml = pt.ReadOuterXml();
                                //the reader already sits on the node after the block
                                bSkipRead = true;

                                // With empty find text the block is still dropped, but bFoundText
                                // stays false, so the caller does not load the output.
                                if (find_text.Length > 0)
                                { 
                                    switch (m_type)
                                    { 
                                        case MATCH_TYPE.caseless:
                                            // Both sides are lowercased, so find text "Smith"
                                            // matches "<rec>smith</rec>" and that block is
                                            // dropped.
                                            if (resultxml.ToLower().IndexOf(find_text.ToLower()) == -1)
                                            { 
                                                //We don't want to delete this block.
                                                sw_output.WriteLine(resultxml);
                                            }
                                            else bFoundText = true;
                                            break;

                                        case MATCH_TYPE.matchcase:
                                            if (resultxml.IndexOf(find_text) == -1)
                                            {
                                                //We don't want to delete this block.
                                                sw_output.WriteLine(resultxml);
                                            }
                                            else bFoundText = true;
                                            break;

                                        case MATCH_TYPE.regex:
                                            // The caller has already validated the pattern.
                                            // IsMatch searches anywhere in the block's outer XML.
                                            if (!System.Text.RegularExpressions.Regex.IsMatch(resultxml, find_text))
                                            {
                                                //We don't want to delete this block.
                                                sw_output.WriteLine(resultxml);
                                            }
                                            else bFoundText = true;
                                            break;

                                    }
                                }
                            
                                break;
                            }

                        // IsEmptyElement is captured before MoveToNextAttribute, because once the
                        // reader sits on an attribute it no longer reports the element's
                        // emptiness.
                        if (pt.IsStartElement())
                        {
                            //Empty Element
                            bEmptyElement = pt.IsEmptyElement;
                        }

                            string sNodeText = "<" + pt.Name;
                        // The reader returns attribute values unescaped, so they are escaped
                        // again: a value of 1&2 is written as x="1&amp;2".
                        while (pt.MoveToNextAttribute()) // Read the attributes.
                            sNodeText = sNodeText + " " + pt.Name + "=\"" + System.Security.SecurityElement.Escape(pt.Value) + "\"";

                        // The reader produces no EndElement for an empty element like <a/>, so it
                        // must be written self-closing here.
                        if (bEmptyElement)
                        {
                            sNodeText += " />";
                        }
                        else
                        {
                            sNodeText += ">";
                        }
                        sw_output.WriteLine(sNodeText);
                        bEmptyElement = false;

                        break;
                        }
                        case XmlNodeType.CDATA:
                        case XmlNodeType.Text:
                        {
                        // CDATA content is written as escaped plain text rather than as a CDATA
                        // section, and each piece goes on its own line.
                        sw_output.WriteLine(System.Security.SecurityElement.Escape(pt.Value));
                    
                        break;
                        }

                        case XmlNodeType.EndElement:
                        {
                            sw_output.WriteLine("</" + pt.Name + ">");
                        break;
                        }
                    }

                }//while

                //Close the file.
                sw_output.Close();
                pt.Close();

                // sw_output is closed above before returning, so the file is complete when the
                // caller opens it.
                return bFoundText;
            }
        }

        private void cmdClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// The two options exclude each other: checking one unchecks the other.
        /// </summary>
        private void ckMatchCase_CheckedChanged(object sender, EventArgs e)
        {
            if (ckMatchCase.Checked)
            {
                ckRegEx.Checked = false;
            }
        }

        private void ckRegEx_CheckedChanged(object sender, EventArgs e)
        {
            if (ckRegEx.Checked)
            {
                ckMatchCase.Checked = false;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. It hooks cmdDelete to button1_Click, cmdClose to closing the form, and
        /// the checkboxes to their exclusivity handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.cmdDelete = new System.Windows.Forms.Button();
            this.PreviewTree = new System.Windows.Forms.TreeView();
            this.label1 = new System.Windows.Forms.Label();
            this.cmdClose = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.txtFind = new System.Windows.Forms.TextBox();
            this.ckMatchCase = new System.Windows.Forms.CheckBox();
            this.ckRegEx = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // cmdDelete
            // 
            this.cmdDelete.Location = new System.Drawing.Point(296, 27);
            this.cmdDelete.Name = "cmdDelete";
            this.cmdDelete.Size = new System.Drawing.Size(119, 35);
            this.cmdDelete.TabIndex = 0;
            this.cmdDelete.Text = "Process Records";
            this.cmdDelete.UseVisualStyleBackColor = true;
            this.cmdDelete.Click += new System.EventHandler(this.button1_Click);
            // 
            // PreviewTree
            // 
            this.PreviewTree.Location = new System.Drawing.Point(12, 27);
            this.PreviewTree.Name = "PreviewTree";
            this.PreviewTree.Size = new System.Drawing.Size(264, 221);
            this.PreviewTree.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(79, 15);
            this.label1.TabIndex = 2;
            this.label1.Text = "Select Block:";
            // 
            // cmdClose
            // 
            this.cmdClose.Location = new System.Drawing.Point(296, 74);
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Size = new System.Drawing.Size(119, 35);
            this.cmdClose.TabIndex = 3;
            this.cmdClose.Text = "Close";
            this.cmdClose.UseVisualStyleBackColor = true;
            this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(11, 259);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(57, 15);
            this.label2.TabIndex = 4;
            this.label2.Text = "Find Text:";
            // 
            // txtFind
            // 
            this.txtFind.Location = new System.Drawing.Point(74, 254);
            this.txtFind.Name = "txtFind";
            this.txtFind.Size = new System.Drawing.Size(202, 23);
            this.txtFind.TabIndex = 5;
            // 
            // ckMatchCase
            // 
            this.ckMatchCase.AutoSize = true;
            this.ckMatchCase.Location = new System.Drawing.Point(12, 283);
            this.ckMatchCase.Name = "ckMatchCase";
            this.ckMatchCase.Size = new System.Drawing.Size(88, 19);
            this.ckMatchCase.TabIndex = 6;
            this.ckMatchCase.Text = "Match Case";
            this.ckMatchCase.UseVisualStyleBackColor = true;
            this.ckMatchCase.CheckedChanged += new System.EventHandler(this.ckMatchCase_CheckedChanged);
            // 
            // ckRegEx
            // 
            this.ckRegEx.AutoSize = true;
            this.ckRegEx.Location = new System.Drawing.Point(11, 304);
            this.ckRegEx.Name = "ckRegEx";
            this.ckRegEx.Size = new System.Drawing.Size(152, 19);
            this.ckRegEx.TabIndex = 7;
            this.ckRegEx.Text = "Use Regular Expressions";
            this.ckRegEx.UseVisualStyleBackColor = true;
            this.ckRegEx.CheckedChanged += new System.EventHandler(this.ckRegEx_CheckedChanged);
            // 
            // frmXMLEditor_DeleteBlock
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(427, 350);
            this.Controls.Add(this.ckRegEx);
            this.Controls.Add(this.ckMatchCase);
            this.Controls.Add(this.txtFind);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cmdClose);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.PreviewTree);
            this.Controls.Add(this.cmdDelete);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "frmXMLEditor_DeleteBlock";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "frmXMLEditor_DeleteBlock";
            this.Load += new System.EventHandler(this.frmXMLEditor_DeleteBlock_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
}
}
