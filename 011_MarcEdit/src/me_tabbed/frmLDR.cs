/*
 * Dialog that sets a record's leader and fixed field from templates. Choosing a material type
 * fills the LDR and 008 boxes with that type's template, and the UNIMARC check box swaps the
 * fixed-field template and its label; the user can still edit either box. OK copies both boxes
 * into the owning frmMain, along with the UNIMARC flag if the check box was toggled; Close drops
 * everything. objParent must be set before OK, and cglobal.mglobal must be set before the form
 * loads.
 */
using System;
using System.Drawing;
using System.Drawing.Text;
using System.ComponentModel;
using System.Windows.Forms;
using me_tabbed;
using System.Collections.Generic;

namespace me_tabbed
{
	public class frmldr : System.Windows.Forms.Form
	{
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cmd_type;
        private System.Windows.Forms.Label label2;
        internal System.Windows.Forms.TextBox txt_008;
        private Button cmd_OK;
        private Button cmd_Close;
        /// <summary>
        /// Owning main form. cmd_OK_Click writes through it, so the caller assigns it before
        /// showing the dialog.
        /// </summary>
        internal frmMain objParent;
        internal TextBox txt_LDR;
        private CheckBox checkBox1;
        /// <summary>
        /// Null until the check box is toggled, so if the user never touches it, OK leaves the
        /// parent's UNIMARC flag as it was.
        /// </summary>
        private bool? b_unimarc;
        private IContainer components;

        public frmldr()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.cmd_type = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txt_008 = new System.Windows.Forms.TextBox();
            this.cmd_OK = new System.Windows.Forms.Button();
            this.cmd_Close = new System.Windows.Forms.Button();
            this.txt_LDR = new System.Windows.Forms.TextBox();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(16, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(43, 23);
            this.label1.TabIndex = 0;
            this.label1.Text = "LDR";
            // 
            // cmd_type
            // 
            this.cmd_type.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmd_type.Items.AddRange(new object[] {
            "Book",
            "Serial",
            "Visual Material",
            "Cartographic Resource",
            "Sound Recording",
            "Score",
            "Electronic Resource",
            "Mixed Resource",
            "Holdings",
            "Authority Record"});
            this.cmd_type.Location = new System.Drawing.Point(72, 13);
            this.cmd_type.MaxLength = 24;
            this.cmd_type.Name = "cmd_type";
            this.cmd_type.Size = new System.Drawing.Size(228, 29);
            this.cmd_type.TabIndex = 1;
            this.cmd_type.SelectedIndexChanged += new System.EventHandler(this.cmd_type_SelectedIndexChanged);
            this.cmd_type.SelectionChangeCommitted += new System.EventHandler(this.cmd_type_SelectionChangeCommitted);
            this.cmd_type.SelectedValueChanged += new System.EventHandler(this.cmd_type_SelectedValueChanged);
            this.cmd_type.TextChanged += new System.EventHandler(this.cmd_type_TextChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(16, 104);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(37, 23);
            this.label2.TabIndex = 2;
            this.label2.Text = "008";
            // 
            // txt_008
            // 
            this.txt_008.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_008.Location = new System.Drawing.Point(72, 101);
            this.txt_008.Name = "txt_008";
            this.txt_008.Size = new System.Drawing.Size(228, 29);
            this.txt_008.TabIndex = 3;
            // 
            // cmd_OK
            // 
            this.cmd_OK.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cmd_OK.Location = new System.Drawing.Point(70, 185);
            this.cmd_OK.Name = "cmd_OK";
            this.cmd_OK.Size = new System.Drawing.Size(84, 32);
            this.cmd_OK.TabIndex = 4;
            this.cmd_OK.Text = "OK";
            this.cmd_OK.Click += new System.EventHandler(this.cmd_OK_Click);
            // 
            // cmd_Close
            // 
            this.cmd_Close.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cmd_Close.Location = new System.Drawing.Point(167, 185);
            this.cmd_Close.Name = "cmd_Close";
            this.cmd_Close.Size = new System.Drawing.Size(84, 32);
            this.cmd_Close.TabIndex = 5;
            this.cmd_Close.Text = "Close";
            this.cmd_Close.Click += new System.EventHandler(this.cmd_Close_Click);
            // 
            // txt_LDR
            // 
            this.txt_LDR.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_LDR.Location = new System.Drawing.Point(72, 48);
            this.txt_LDR.Name = "txt_LDR";
            this.txt_LDR.Size = new System.Drawing.Size(228, 29);
            this.txt_LDR.TabIndex = 6;
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Location = new System.Drawing.Point(23, 143);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(109, 27);
            this.checkBox1.TabIndex = 7;
            this.checkBox1.Text = "UNIMARC";
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // frmldr
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(120F, 120F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(330, 247);
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.txt_LDR);
            this.Controls.Add(this.cmd_Close);
            this.Controls.Add(this.cmd_OK);
            this.Controls.Add(this.txt_008);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cmd_type);
            this.Controls.Add(this.label1);
            this.Font = new System.Drawing.Font("Arial Unicode MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "frmldr";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Edit LDR/008";
            this.Load += new System.EventHandler(this.frmldr_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

		}

        private void cmd_Close_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void cmd_OK_Click(object sender, EventArgs e)
        {
            objParent.con_008 = txt_008.Text;
            // The box holds only the 24-character leader, so "LDR" plus two spaces is prefixed:
            // "00000nam  2200000Ia 4500" becomes "LDR  00000nam  2200000Ia 4500".
            objParent.LDR = "LDR  " + txt_LDR.Text;
            if (b_unimarc.HasValue)
            {
                objParent.b_unimarc = b_unimarc.Value;
            }
            this.Close();
        }

        private void cmd_type_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void cmd_type_TextChanged(object sender, EventArgs e)
        {
        }

        private void cmd_type_SelectedValueChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Runs only when the user picks an item, not when code sets the selection. Items are
        /// matched by lower-cased text, so each case label must equal an item's text in lower case;
        /// the default falls back to the Book template.
        /// </summary>
        private void cmd_type_SelectionChangeCommitted(object sender, EventArgs e)
        {
            if (cmd_type.SelectedIndex > -1)
            {
                switch (cmd_type.Items[cmd_type.SelectedIndex].ToString().ToLower())
                {
                    // The templates differ by type at leader positions 6–7, such as "am" for Book
                    // and "as" for Serial. Each \\ in these literals is one backslash character in
                    // the box.
                    case "book":
                        txt_LDR.Text = "00000nam  2200000Ia 4500";
                        txt_008.Text = "s9999||||xx\\||||||||||||||\\||und||";
                        break;
                    case "serial":
                        txt_LDR.Text = "00000nas  2200000Ia 4500";
                        txt_008.Text = "c99999999xx\\||||||||||||\\\\\\||und||";
                        break;
                    case "visual material":
                        txt_LDR.Text = "00000ngm  2200000Ia 4500";
                        txt_008.Text = "s9999||||xx\\|||\\|\\\\\\\\\\||\\\\\\||und||";
                        break;
                    case "cartographic resource":
                        txt_LDR.Text = "00000nem  2200000Ia 4500";
                        txt_008.Text = "s9999||||xx\\||||||\\|\\\\||\\|\\||und||";
                        break; ;
                    case "sound recording":
                        txt_LDR.Text = "00000njm  2200000Ia 4500";
                        txt_008.Text = "s9999||||xx\\||||||||||||||\\|\\und||";
                        break;
                    case "score":
                        txt_LDR.Text = "00000ncm  2200000Ia 4500";
                        txt_008.Text = "s9999||||xx\\||||||||||||||\\|\\und||";
                        break;
                    case "electronic resource":
                        txt_LDR.Text = "00000nmm  2200000Ia 4500";
                        txt_008.Text = "s9999||||xx\\|||||||||||||||||und||";
                        break;
                    case "mixed resource":
                        txt_LDR.Text = "00000npc  2200000Ia 4500";
                        txt_008.Text = "s9999||||xx\\\\\\\\\\\\|\\\\\\\\\\\\\\\\\\\\\\und||";
                        break;
                    case "holdings":
                        txt_LDR.Text = "00000ny   22000003n 4500";
                        txt_008.Text = "5d\\\\\\\\8\\\\\\0001aaeng0999999";
                        break;
                    case "authority record":
                        txt_LDR.Text = "00000nz\\\\a22\\\\\\\\\\a\\\\4500";
                        txt_008.Text = "nneaznnnaabn\\\\\\\\\\\\\\\\\\\\??\\a?a\\\\\\\\\\d";
                        break;
                    default:
                        txt_LDR.Text = "00000nam  2200000Ia 4500";
                        txt_008.Text = "s9999||||xx\\||||||||||||||\\||und||";
                        break;
                }
            }
        }

        private void frmldr_Load(object sender, EventArgs e)
        {
            // Sizes labels through the shared mglobal, which has to be set by this point.
            cglobal.mglobal.SizeLabels(this, false);
        }

        /// <summary>
        /// Toggling the check box fills the fixed field template and notes the format flag; both
        /// go to the parent only on OK. It also swaps the label between 100 and 008.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            string s_008;
            // Either branch overwrites the 008 box, discarding typed edits or a material-type
            // template, and leaves the LDR box alone.
            if (checkBox1.Checked)
            {
                label2.Text = "100";
                s_008 = "u\\\\\\\\\\\\\\\\\\\\\\y0engy0103\\\\\\\\ba";
                b_unimarc = true;
            }
            else
            {
                label2.Text = "008";
                s_008 = "s9999\\\\\\\\xx\\\\\\\\\\\\\\\\\\\\\\\\000\\0\\und\\d";
                b_unimarc = false;
            }
            txt_008.Text = s_008;
        }


    }
}
