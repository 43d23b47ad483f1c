/*
 * Loads a list of XML functions from a tab-separated file named in the XML settings and offers
 * their names in a combo box. BuildLists runs on form load and fills two collections in step:
 * cmb_xml gets each name, and xmllist gets the full parsed record.
 */
using System;
using System.IO;
using System.Collections;
using System.Windows.Forms;


namespace MarcEdit
{
	public class frmjoin_xml_func : System.Windows.Forms.Form
	{

		#region Variable and Enum declaration
		private System.ComponentModel.IContainer components;
		internal System.Windows.Forms.TextBox txt_Alias;
		private System.Windows.Forms.Label lb_Alias;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox cmb_xml;
		private System.Windows.Forms.Button cmd_ok;
		private System.Windows.Forms.Button cmd_close;

		/// <summary>
		/// Parsed xml_funct records, in the same order as cmb_xml items, so a combo index also
		/// indexes this list.
		/// </summary>
		System.Collections.ArrayList xmllist  = new System.Collections.ArrayList();
		#endregion

		#region Construction and Destruction
		public frmjoin_xml_func()
		{
			//  Required for Windows Form Designer support
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion

		#region Events
		private void frmjoin_xml_func_Load(System.Object sender, System.EventArgs e)
		{
            BuildLists();
        }
		#endregion

		#region Methods

		private void BuildLists()
		{
            // One slot per column. The array is reused for every line, so a line with fewer
            // columns keeps the previous line's values in its trailing slots, and a line with more
            // than seven columns makes CopyTo throw.
            string[] sarray = new string[7];
			string temppath = "";
			string str = "";
			MarcEdit.mglobal.xml_funct xfunc = default(MarcEdit.mglobal.xml_funct);
			
			xmllist.Clear();
			
            // The setting holds only a file name, with an empty default.
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(),"configs","xml_function_list","", ref temppath);
			// The file name is taken as relative to the config data folder.
			temppath = cglobal.mglobal.ConfigDataPath() + temppath;

			if (File.Exists(temppath))
			{
				FileStream writestream = new FileStream(temppath, System.IO.FileMode.Open, System.IO.FileAccess.Read);
				StreamReader readstream = new StreamReader(writestream, System.Text.Encoding.GetEncoding(1252));

                cmb_xml.Items.Clear();

                while ((readstream.Peek() > -1))
				{
					str = readstream.ReadLine();
					if (str.Trim().Length > 0) 
					{
						// Columns are name, path, start type, end type, then three optional
						// columns.
						str.Split('\t').CopyTo(sarray, 0);
                        xfunc.sname = sarray[0];
                        xfunc.spath = sarray[1];
						xfunc.start = (MarcEdit.mglobal.xml_type) System.Convert.ToInt32(sarray[2]);
						xfunc.end = (MarcEdit.mglobal.xml_type) System.Convert.ToInt32(sarray[3]);

                        // These defaults matter only while slots are still null, which is on the
                        // first parsed line. "0" keeps Convert.ToInt32 numeric.
                        if (sarray[4] == null)
                        {
                            sarray[4] = "";
                        }

                        if (sarray[5] == null)
                        {
                            sarray[5] = "";
                        }

                        if (sarray[6] == null)
                        {
                            sarray[6] = "0";
                        }


						xfunc.toMarc8 = sarray[4];
						xfunc.getRemote = sarray[5];
						xfunc.lEngine = System.Convert.ToInt32(sarray[6]);
                        // Adding to the combo box here and to xmllist below keeps the two indexes
                        // aligned.
                        cmb_xml.Items.Add(xfunc.sname);
						
						xmllist.Add(xfunc);
					}
				}
               
				readstream.Close();
                writestream.Close();
			}
		}

        #endregion


        #region Other Events


        private void cmd_close_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void cmd_ok_Click(object sender, System.EventArgs e)
		{

		}

		private void InitializeComponent()
		{
            this.txt_Alias = new System.Windows.Forms.TextBox();
            this.lb_Alias = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.cmb_xml = new System.Windows.Forms.ComboBox();
            this.cmd_ok = new System.Windows.Forms.Button();
            this.cmd_close = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // txt_Alias
            // 
            this.txt_Alias.Location = new System.Drawing.Point(225, 9);
            this.txt_Alias.Margin = new System.Windows.Forms.Padding(4);
            this.txt_Alias.Name = "txt_Alias";
            this.txt_Alias.Size = new System.Drawing.Size(285, 28);
            this.txt_Alias.TabIndex = 5;
            // 
            // lb_Alias
            // 
            this.lb_Alias.AutoSize = true;
            this.lb_Alias.Location = new System.Drawing.Point(15, 11);
            this.lb_Alias.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lb_Alias.Name = "lb_Alias";
            this.lb_Alias.Size = new System.Drawing.Size(159, 20);
            this.lb_Alias.TabIndex = 4;
            this.lb_Alias.Text = "Function Name (Alias):";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(15, 52);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(73, 20);
            this.label1.TabIndex = 6;
            this.label1.Text = "Join With:";
            // 
            // cmb_xml
            // 
            this.cmb_xml.FormattingEnabled = true;
            this.cmb_xml.Location = new System.Drawing.Point(225, 51);
            this.cmb_xml.Margin = new System.Windows.Forms.Padding(4);
            this.cmb_xml.Name = "cmb_xml";
            this.cmb_xml.Size = new System.Drawing.Size(285, 28);
            this.cmb_xml.TabIndex = 7;
            // 
            // cmd_ok
            // 
            this.cmd_ok.Location = new System.Drawing.Point(158, 116);
            this.cmd_ok.Margin = new System.Windows.Forms.Padding(4);
            this.cmd_ok.Name = "cmd_ok";
            this.cmd_ok.Size = new System.Drawing.Size(112, 32);
            this.cmd_ok.TabIndex = 8;
            this.cmd_ok.Text = "&Save";
            this.cmd_ok.UseVisualStyleBackColor = true;
            this.cmd_ok.Click += new System.EventHandler(this.cmd_ok_Click);
            // 
            // cmd_close
            // 
            this.cmd_close.Location = new System.Drawing.Point(301, 116);
            this.cmd_close.Margin = new System.Windows.Forms.Padding(4);
            this.cmd_close.Name = "cmd_close";
            this.cmd_close.Size = new System.Drawing.Size(112, 32);
            this.cmd_close.TabIndex = 9;
            this.cmd_close.Text = "&Close";
            this.cmd_close.UseVisualStyleBackColor = true;
            this.cmd_close.Click += new System.EventHandler(this.cmd_close_Click);
            // 
            // frmjoin_xml_func
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(120F, 120F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(549, 159);
            this.Controls.Add(this.cmd_close);
            this.Controls.Add(this.cmd_ok);
            this.Controls.Add(this.cmb_xml);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txt_Alias);
            this.Controls.Add(this.lb_Alias);
            this.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Margin = new System.Windows.Forms.Padding(5);
            this.MaximizeBox = false;
            this.Name = "frmjoin_xml_func";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Join XML Functions";
            this.Load += new System.EventHandler(this.frmjoin_xml_func_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

		}

        #endregion
    }
}
