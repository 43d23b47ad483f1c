/*
 * A dialog that lists services from the XML file at cglobal.mglobal.MEBatchPath() and hands the
 * chosen service's id to whichever of objOptions or objWiz is set. ReadDBList fills lst_ils and
 * array_indexes in step, so a list position maps straight to an id. The Create New link pops up a
 * menu with two kinds of new server. Each one ensures the XML file exists, reserves the next
 * number from the file's config id counter, opens frm_z3950_preferences with that number on the
 * matching panel, and then reloads the list.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace MarcEdit
{
    public class frmSelectILS : Form
    {
        internal frmOptions objOptions;
        internal frmILSProfileWizard objWiz;
        private System.ComponentModel.IContainer components;
        private ListBox lst_ils;
        private Button cmdSelect;
        private LinkLabel lnkCreateNew;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem newSRUServerToolStripMenuItem;
        private ToolStripMenuItem newZ3950ServerToolStripMenuItem;
        /// <summary>
        /// Holds the id strings at the same positions as the names in lst_ils, so the same index
        /// works for both.
        /// </summary>
        System.Collections.ArrayList array_indexes = new System.Collections.ArrayList();
        public frmSelectILS()
        {
            InitializeComponent();
        }

        private void frmSelectILS_Load(object sender, EventArgs e)
        {
            ReadDBList();
        }

        private void ReadDBList()
        {
            string strPath = cglobal.mglobal.MEBatchPath();
            lst_ils.Items.Clear();
            array_indexes.Clear();
            if (!System.IO.File.Exists(strPath))
            {
                return;
            }
            System.Xml.XmlDocument test = new System.Xml.XmlDocument();
            test.Load(strPath);
            if (test.SelectNodes("mebatch_db/service") != null)
            {
                int i = 0;
                foreach (System.Xml.XmlNode s in test.SelectNodes("mebatch_db/service"))
                {
                    
                    try
                    {
                        
                        // Services with id "-99" are never listed.
                        if (s.SelectSingleNode("@id").InnerText != "-99")
                        {
                            lst_ils.Items.Add(s.SelectSingleNode("name").InnerText);
                            array_indexes.Add(s.SelectSingleNode("@id").InnerText);
                            i += 1;
                        }
                    }
                    catch
                    {
                    }
                }
            }
        }

        private void cmdSelect_Click(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when nothing is chosen, so only a real selection reaches the
            // indexing below.
            if (lst_ils.SelectedIndex > -1)
            {
                if (objOptions != null)
                {
                    objOptions.cross_form_data = array_indexes[lst_ils.SelectedIndex];
                }
                if (objWiz != null)
                {
                    objWiz.cross_form_data = array_indexes[lst_ils.SelectedIndex];

                }
                this.Close();
            }
            else
            {
                cglobal.mglobal.RaiseError("Must select an item from the list.");
            }
        }

        private void lnkCreateNew_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {

        }

        private void newSRUServerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // If the file is missing, a template of the same file name is copied from
            // ShadowConfigsDataPath(). Any copy failure is ignored, and the id read below then
            // falls back to its default.
            if (!System.IO.File.Exists(cglobal.mglobal.MEBatchPath()))
            {
                try
                {
                    System.IO.File.Copy(cglobal.mglobal.ShadowConfigsDataPath() + System.IO.Path.GetFileName(cglobal.mglobal.MEBatchPath()), cglobal.mglobal.MEBatchPath(), true);
                }
                catch
                {
                }
            }
            string id = "";
            // The default "-100" is negative, so a file without config/id stops here. For example,
            // if the stored id is "5", the counter is saved as "6" and the dialog gets "5".
            // Convert.ToInt32 throws on a non-numeric value.
            cglobal.cxmlini.BatchGetSettings(cglobal.mglobal.MEBatchPath(), "config", "id", "-100", ref id);
            if (Convert.ToInt32(id) < 0)
            {
                MessageBox.Show("Unable to create new databases.");
                return;
            }
            else
            {
                cglobal.cxmlini.BatchSaveSettings(cglobal.mglobal.MEBatchPath(), "config", "id", (Convert.ToInt32(id) + 1).ToString());
            }

            // The list is reloaded after the modal dialog returns, so changes it made to the file
            // appear.
            frm_z3950_preferences k = new frm_z3950_preferences() { _id = id };
            k.PSRU.BringToFront();
            k.ShowDialog(); 
            ReadDBList();
        }

        /// <summary>
        /// Follows the same steps as the SRU handler, but brings the pZ3950 panel to the front.
        /// </summary>
        private void newZ3950ServerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string id = "";
            if (!System.IO.File.Exists(cglobal.mglobal.MEBatchPath()))
            {
                try
                {
                    System.IO.File.Copy(cglobal.mglobal.ShadowConfigsDataPath() + System.IO.Path.GetFileName(cglobal.mglobal.MEBatchPath()), cglobal.mglobal.MEBatchPath(), true);
                }
                catch
                {
                }
            }
            cglobal.cxmlini.BatchGetSettings(cglobal.mglobal.MEBatchPath(), "config", "id", "-100", ref id);
            if (Convert.ToInt32(id) < 0)
            {
                MessageBox.Show("Unable to create new databases.");
                return;
            }
            else
            {
                cglobal.cxmlini.BatchSaveSettings(cglobal.mglobal.MEBatchPath(), "config", "id", (Convert.ToInt32(id) + 1).ToString());
            }

            frm_z3950_preferences k = new frm_z3950_preferences() { _id = id };
            k.pZ3950.BringToFront();
            k.ShowDialog();
            ReadDBList();
        }

        private void lnkCreateNew_LinkClicked_1(object sender, LinkLabelLinkClickedEventArgs e)
        {
            var linkLabel = (LinkLabel)sender;
            // Opens the menu just below the link's bottom-left corner, converted to screen
            // coordinates.
            Point p = new Point(0, linkLabel.Height);
            p = linkLabel.PointToScreen(p);
            contextMenuStrip1.Show(p);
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
        /// The link's LinkClicked event is wired to lnkCreateNew_LinkClicked_1.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lst_ils = new System.Windows.Forms.ListBox();
            this.cmdSelect = new System.Windows.Forms.Button();
            this.lnkCreateNew = new System.Windows.Forms.LinkLabel();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.newSRUServerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newZ3950ServerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lst_ils
            // 
            this.lst_ils.FormattingEnabled = true;
            this.lst_ils.ItemHeight = 16;
            this.lst_ils.Location = new System.Drawing.Point(3, 8);
            this.lst_ils.Margin = new System.Windows.Forms.Padding(4);
            this.lst_ils.Name = "lst_ils";
            this.lst_ils.Size = new System.Drawing.Size(367, 276);
            this.lst_ils.TabIndex = 0;
            // 
            // cmdSelect
            // 
            this.cmdSelect.Location = new System.Drawing.Point(130, 321);
            this.cmdSelect.Margin = new System.Windows.Forms.Padding(4);
            this.cmdSelect.Name = "cmdSelect";
            this.cmdSelect.Size = new System.Drawing.Size(100, 32);
            this.cmdSelect.TabIndex = 1;
            this.cmdSelect.Text = "Select";
            this.cmdSelect.UseVisualStyleBackColor = true;
            this.cmdSelect.Click += new System.EventHandler(this.cmdSelect_Click);
            // 
            // lnkCreateNew
            // 
            this.lnkCreateNew.AutoSize = true;
            this.lnkCreateNew.ContextMenuStrip = this.contextMenuStrip1;
            this.lnkCreateNew.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lnkCreateNew.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.lnkCreateNew.Location = new System.Drawing.Point(8, 296);
            this.lnkCreateNew.Name = "lnkCreateNew";
            this.lnkCreateNew.Size = new System.Drawing.Size(77, 16);
            this.lnkCreateNew.TabIndex = 2;
            this.lnkCreateNew.TabStop = true;
            this.lnkCreateNew.Text = "Create New";
            this.lnkCreateNew.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkCreateNew_LinkClicked_1);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newSRUServerToolStripMenuItem,
            this.newZ3950ServerToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(171, 48);
            // 
            // newSRUServerToolStripMenuItem
            // 
            this.newSRUServerToolStripMenuItem.Name = "newSRUServerToolStripMenuItem";
            this.newSRUServerToolStripMenuItem.Size = new System.Drawing.Size(170, 22);
            this.newSRUServerToolStripMenuItem.Text = "New SRU Server";
            this.newSRUServerToolStripMenuItem.Click += new System.EventHandler(this.newSRUServerToolStripMenuItem_Click);
            // 
            // newZ3950ServerToolStripMenuItem
            // 
            this.newZ3950ServerToolStripMenuItem.Name = "newZ3950ServerToolStripMenuItem";
            this.newZ3950ServerToolStripMenuItem.Size = new System.Drawing.Size(170, 22);
            this.newZ3950ServerToolStripMenuItem.Text = "New Z39.50 Server";
            this.newZ3950ServerToolStripMenuItem.Click += new System.EventHandler(this.newZ3950ServerToolStripMenuItem_Click);
            // 
            // frmSelectILS
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(379, 366);
            this.Controls.Add(this.lnkCreateNew);
            this.Controls.Add(this.cmdSelect);
            this.Controls.Add(this.lst_ils);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.Name = "frmSelectILS";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Select ILS";
            this.Load += new System.EventHandler(this.frmSelectILS_Load);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
