/*
 * Shows OAI server entries read from harvester.txt in the config data path as a multi-select list,
 * and writes the chosen entries plus optional flag lines to a user-chosen .oai file. The form's
 * Load event fills lst_collections and oailist in step, so a list index also indexes the raw line
 * in oailist. Saving reads the selected indices back through oailist, so the two must stay
 * parallel. The form closes after the save button is handled, whether or not a file was written.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;
using System.Text;
using System.IO;



namespace MarcEdit
{
    public class frmHarvestBatch : Form
    {
        
        System.ComponentModel.IContainer components;
        Label label1;
        ListBox lst_collections;
        Label label2;
        CheckBox ck_date;
        Button cmdCreate;
        Button button1;
        CheckBox ckHarvestFolder;
        /// <summary>
        /// Holds each accepted line unchanged, in the same order as the lst_collections items.
        /// </summary>
        public ArrayList oailist = new ArrayList();

        public frmHarvestBatch()
        {
            
            InitializeComponent();
        }
        
        void frmHarvestBatch_Load(object sender, EventArgs e)
        {
            LoadSearches(cglobal.mglobal.ConfigDataPath() + "harvester.txt");
        }
        
        void LoadSearches(string path)
        {
            string strValue = "";
            
            StreamReader sr = new StreamReader(path, System.Text.Encoding.UTF8);
            while (sr.Peek() > -1)
            {
                strValue = sr.ReadLine();
                // A line with no tab yields one element, so item[1] throws and the empty catch
                // skips the line; because the oailist Add comes after, neither list gets that
                // line. Example: "A\tB" shows as "A | B".
                string[] item = strValue.Split("\t".ToCharArray());
                
                try
                {
                    lst_collections.Items.Add(item[0] + " | " + item[1]);
                    oailist.Add(strValue);
                }
                catch { }

            }
            sr.Close();

        }
        
        void button1_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        
        void cmdCreate_Click(object sender, EventArgs e)
        {

            string filepath = "";
            string strSpot = "";
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "open", cglobal.mglobal.UserDataPath(), ref strSpot);
            filepath = cglobal.mglobal.SaveFile(cglobal.mglobal.UserDataPath(), "MarcEdit OAI Batch Jobs (*.oai)|*.oai", ".oai", "Save Harvest Job");
            
                // An empty path writes nothing, but the form still closes below.
                if (filepath.Length != 0)
                {
                    UTF8Encoding utfnb = new UTF8Encoding(false);
                    StreamWriter sw = new StreamWriter(filepath, false, utfnb);
                    
                        // Flag lines go before the entries, with #setdata first when both boxes
                        // are checked.
                        if (ck_date.Checked)
                        {
                            sw.WriteLine("#setdata");
                        }
                        if (ckHarvestFolder.Checked)
                        {
                            sw.WriteLine("#rawdata");
                        }
                        for (int i = 0; i < lst_collections.SelectedIndices.Count; i++)
                        {
                            // Selected indices map straight into oailist because both were filled
                            // in the same order.
                            sw.WriteLine((string)oailist[Convert.ToInt32(lst_collections.SelectedIndices[i].ToString())]);
                        }
                        sw.Close();
                        cglobal.mglobal.RaiseMessage("Item has been saved.");
                    
                }
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
            
        }
        
        void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmHarvestBatch));
            this.label1 = new System.Windows.Forms.Label();
            this.lst_collections = new System.Windows.Forms.ListBox();
            this.label2 = new System.Windows.Forms.Label();
            this.ck_date = new System.Windows.Forms.CheckBox();
            this.cmdCreate = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.ckHarvestFolder = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(14, 26);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(168, 20);
            this.label1.TabIndex = 0;
            this.label1.Text = "Defined OAI Servers:";
            this.lst_collections.FormattingEnabled = true;
            this.lst_collections.ItemHeight = 20;
            this.lst_collections.Location = new System.Drawing.Point(17, 47);
            this.lst_collections.Name = "lst_collections";
            this.lst_collections.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lst_collections.Size = new System.Drawing.Size(479, 84);
            this.lst_collections.TabIndex = 1;
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(17, 143);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(300, 17);
            this.label2.TabIndex = 2;
            this.label2.Text = "(Use shift/shift+control to select multiple items)";
            this.ck_date.AutoSize = true;
            this.ck_date.Location = new System.Drawing.Point(21, 167);
            this.ck_date.Name = "ck_date";
            this.ck_date.Size = new System.Drawing.Size(236, 24);
            this.ck_date.TabIndex = 3;
            this.ck_date.Text = "Harvest from last download";
            this.ck_date.UseVisualStyleBackColor = true;
            this.cmdCreate.Location = new System.Drawing.Point(145, 260);
            this.cmdCreate.Name = "cmdCreate";
            this.cmdCreate.Size = new System.Drawing.Size(86, 38);
            this.cmdCreate.TabIndex = 4;
            this.cmdCreate.Text = "&Save";
            this.cmdCreate.UseVisualStyleBackColor = true;
            this.cmdCreate.Click += new System.EventHandler(this.cmdCreate_Click);
            this.button1.Location = new System.Drawing.Point(260, 260);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(86, 38);
            this.button1.TabIndex = 5;
            this.button1.Text = "&Close";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            this.ckHarvestFolder.AutoSize = true;
            this.ckHarvestFolder.Location = new System.Drawing.Point(21, 194);
            this.ckHarvestFolder.Name = "ckHarvestFolder";
            this.ckHarvestFolder.Size = new System.Drawing.Size(209, 24);
            this.ckHarvestFolder.TabIndex = 6;
            this.ckHarvestFolder.Text = "Harvest Raw XML Data";
            this.ckHarvestFolder.UseVisualStyleBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(516, 310);
            this.Controls.Add(this.ckHarvestFolder);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.cmdCreate);
            this.Controls.Add(this.ck_date);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lst_collections);
            this.Controls.Add(this.label1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.Name = "frmHarvestBatch";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Create Batch Harvest Job";
            this.Load += new System.EventHandler(this.frmHarvestBatch_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
