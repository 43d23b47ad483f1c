using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Text.Json;


namespace MarcEdit
{
  public partial class frmvalidator : System.Windows.Forms.Form
  {

        #region "Windows Form Designer generated code "

        //Form overrides dispose to clean up the component list.
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        //Required by the Windows Form Designer
        private System.ComponentModel.Container components = null;
        internal Label lb_Source;
        internal Label lb_Rules;
        internal TextBox txt_Source;
        internal PictureBox cmd_Open;
        internal PictureBox cmd_Rules;
        internal Button cmd_Ok;
        internal GroupBox groupBox1;
        internal Button cmd_close;
        internal RadioButton opt_validate;
        internal RadioButton opt_remove;
        internal RadioButton optIdentify;
        internal RadioButton rdHex;
        internal CheckBox ckgroupbyerror;
        internal ComboBox txt_Rules;
    internal LinkLabel lnkEditRules;
    //NOTE: The following procedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer.  
        //Do not modify it using the code editor.
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmvalidator));
            this.lb_Source = new System.Windows.Forms.Label();
            this.lb_Rules = new System.Windows.Forms.Label();
            this.txt_Source = new System.Windows.Forms.TextBox();
            this.cmd_Open = new System.Windows.Forms.PictureBox();
            this.cmd_Rules = new System.Windows.Forms.PictureBox();
            this.cmd_Ok = new System.Windows.Forms.Button();
            this.cmd_close = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.ckgroupbyerror = new System.Windows.Forms.CheckBox();
            this.rdHex = new System.Windows.Forms.RadioButton();
            this.optIdentify = new System.Windows.Forms.RadioButton();
            this.opt_remove = new System.Windows.Forms.RadioButton();
            this.opt_validate = new System.Windows.Forms.RadioButton();
            this.lbstatus = new System.Windows.Forms.Label();
            this.txt_Rules = new System.Windows.Forms.ComboBox();
            this.lnkEditRules = new System.Windows.Forms.LinkLabel();
            ((System.ComponentModel.ISupportInitialize)(this.cmd_Open)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmd_Rules)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lb_Source
            // 
            this.lb_Source.AutoSize = true;
            this.lb_Source.Location = new System.Drawing.Point(10, 6);
            this.lb_Source.Name = "lb_Source";
            this.lb_Source.Size = new System.Drawing.Size(78, 16);
            this.lb_Source.TabIndex = 1;
            this.lb_Source.Text = "Source File:";
            // 
            // lb_Rules
            // 
            this.lb_Rules.AutoSize = true;
            this.lb_Rules.Location = new System.Drawing.Point(10, 54);
            this.lb_Rules.Name = "lb_Rules";
            this.lb_Rules.Size = new System.Drawing.Size(70, 16);
            this.lb_Rules.TabIndex = 2;
            this.lb_Rules.Text = "Rules File:";
            // 
            // txt_Source
            // 
            this.txt_Source.AllowDrop = true;
            this.txt_Source.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_Source.Location = new System.Drawing.Point(10, 26);
            this.txt_Source.Name = "txt_Source";
            this.txt_Source.Size = new System.Drawing.Size(340, 22);
            this.txt_Source.TabIndex = 3;
            this.txt_Source.DragDrop += new System.Windows.Forms.DragEventHandler(this.txt_Source_DragDrop);
            this.txt_Source.DragEnter += new System.Windows.Forms.DragEventHandler(this.txt_Source_DragEnter);
            // 
            // cmd_Open
            // 
            this.cmd_Open.Image = ((System.Drawing.Image)(resources.GetObject("cmd_Open.Image")));
            this.cmd_Open.Location = new System.Drawing.Point(365, 28);
            this.cmd_Open.Name = "cmd_Open";
            this.cmd_Open.Size = new System.Drawing.Size(21, 21);
            this.cmd_Open.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.cmd_Open.TabIndex = 5;
            this.cmd_Open.TabStop = false;
            this.cmd_Open.Click += new System.EventHandler(this.cmd_Open_Click);
            // 
            // cmd_Rules
            // 
            this.cmd_Rules.Image = ((System.Drawing.Image)(resources.GetObject("cmd_Rules.Image")));
            this.cmd_Rules.Location = new System.Drawing.Point(366, 75);
            this.cmd_Rules.Name = "cmd_Rules";
            this.cmd_Rules.Size = new System.Drawing.Size(21, 21);
            this.cmd_Rules.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.cmd_Rules.TabIndex = 6;
            this.cmd_Rules.TabStop = false;
            this.cmd_Rules.Click += new System.EventHandler(this.cmd_Rules_Click);
            // 
            // cmd_Ok
            // 
            this.cmd_Ok.BackColor = System.Drawing.SystemColors.Control;
            this.cmd_Ok.Location = new System.Drawing.Point(413, 26);
            this.cmd_Ok.Name = "cmd_Ok";
            this.cmd_Ok.Size = new System.Drawing.Size(80, 31);
            this.cmd_Ok.TabIndex = 1;
            this.cmd_Ok.Text = "&OK";
            this.cmd_Ok.UseVisualStyleBackColor = false;
            this.cmd_Ok.Click += new System.EventHandler(this.cmd_Ok_Click);
            // 
            // cmd_close
            // 
            this.cmd_close.BackColor = System.Drawing.SystemColors.Control;
            this.cmd_close.Location = new System.Drawing.Point(413, 70);
            this.cmd_close.Name = "cmd_close";
            this.cmd_close.Size = new System.Drawing.Size(80, 31);
            this.cmd_close.TabIndex = 8;
            this.cmd_close.Text = "&Close";
            this.cmd_close.UseVisualStyleBackColor = false;
            this.cmd_close.Click += new System.EventHandler(this.cmd_close_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.Ivory;
            this.groupBox1.Controls.Add(this.ckgroupbyerror);
            this.groupBox1.Controls.Add(this.rdHex);
            this.groupBox1.Controls.Add(this.optIdentify);
            this.groupBox1.Controls.Add(this.opt_remove);
            this.groupBox1.Controls.Add(this.opt_validate);
            this.groupBox1.Location = new System.Drawing.Point(10, 168);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(494, 126);
            this.groupBox1.TabIndex = 9;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Options";
            // 
            // ckgroupbyerror
            // 
            this.ckgroupbyerror.AutoSize = true;
            this.ckgroupbyerror.Enabled = false;
            this.ckgroupbyerror.Location = new System.Drawing.Point(29, 42);
            this.ckgroupbyerror.Margin = new System.Windows.Forms.Padding(2);
            this.ckgroupbyerror.Name = "ckgroupbyerror";
            this.ckgroupbyerror.Size = new System.Drawing.Size(154, 20);
            this.ckgroupbyerror.TabIndex = 4;
            this.ckgroupbyerror.Text = "Group results by error";
            this.ckgroupbyerror.UseVisualStyleBackColor = true;
            // 
            // rdHex
            // 
            this.rdHex.Location = new System.Drawing.Point(12, 100);
            this.rdHex.Name = "rdHex";
            this.rdHex.Size = new System.Drawing.Size(344, 20);
            this.rdHex.TabIndex = 3;
            this.rdHex.Text = "View in a HexEditor";
            // 
            // optIdentify
            // 
            this.optIdentify.Location = new System.Drawing.Point(12, 62);
            this.optIdentify.Name = "optIdentify";
            this.optIdentify.Size = new System.Drawing.Size(344, 18);
            this.optIdentify.TabIndex = 2;
            this.optIdentify.Text = "Validate Record Structure";
            // 
            // opt_remove
            // 
            this.opt_remove.Location = new System.Drawing.Point(12, 80);
            this.opt_remove.Name = "opt_remove";
            this.opt_remove.Size = new System.Drawing.Size(344, 20);
            this.opt_remove.TabIndex = 1;
            this.opt_remove.Text = "Remove invalid records";
            // 
            // opt_validate
            // 
            this.opt_validate.Checked = true;
            this.opt_validate.Location = new System.Drawing.Point(12, 22);
            this.opt_validate.Name = "opt_validate";
            this.opt_validate.Size = new System.Drawing.Size(454, 21);
            this.opt_validate.TabIndex = 0;
            this.opt_validate.TabStop = true;
            this.opt_validate.Text = "Check MARC Using Rules File";
            this.opt_validate.CheckedChanged += new System.EventHandler(this.opt_validate_CheckedChanged);
            // 
            // lbstatus
            // 
            this.lbstatus.AutoSize = true;
            this.lbstatus.Location = new System.Drawing.Point(10, 141);
            this.lbstatus.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbstatus.Name = "lbstatus";
            this.lbstatus.Size = new System.Drawing.Size(0, 16);
            this.lbstatus.TabIndex = 10;
            // 
            // txt_Rules
            // 
            this.txt_Rules.FormattingEnabled = true;
            this.txt_Rules.Items.AddRange(new object[] {
            "Default MARC21",
            "Default UNIMARC"});
            this.txt_Rules.Location = new System.Drawing.Point(10, 73);
            this.txt_Rules.Margin = new System.Windows.Forms.Padding(2);
            this.txt_Rules.Name = "txt_Rules";
            this.txt_Rules.Size = new System.Drawing.Size(341, 24);
            this.txt_Rules.TabIndex = 11;
            this.txt_Rules.SelectedIndexChanged += new System.EventHandler(this.txt_Rules_SelectedIndexChanged);
            // 
            // lnkEditRules
            // 
            this.lnkEditRules.AutoSize = true;
            this.lnkEditRules.Location = new System.Drawing.Point(10, 105);
            this.lnkEditRules.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lnkEditRules.Name = "lnkEditRules";
            this.lnkEditRules.Size = new System.Drawing.Size(114, 16);
            this.lnkEditRules.TabIndex = 12;
            this.lnkEditRules.TabStop = true;
            this.lnkEditRules.Text = "Edit the Rules File";
            this.lnkEditRules.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkEditRules_LinkClicked);
            // 
            // frmvalidator
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F,96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(515, 302);
            this.Controls.Add(this.lnkEditRules);
            this.Controls.Add(this.txt_Rules);
            this.Controls.Add(this.lbstatus);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.cmd_close);
            this.Controls.Add(this.cmd_Ok);
            this.Controls.Add(this.cmd_Rules);
            this.Controls.Add(this.cmd_Open);
            this.Controls.Add(this.txt_Source);
            this.Controls.Add(this.lb_Rules);
            this.Controls.Add(this.lb_Source);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "frmvalidator";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "MARCValidator";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmvalidator_FormClosed);
            this.Load += new System.EventHandler(this.frmvalidator_Load);
            ((System.ComponentModel.ISupportInitialize)(this.cmd_Open)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmd_Rules)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
