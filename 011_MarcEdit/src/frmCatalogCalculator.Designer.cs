using System;

namespace MarcEdit
{
    partial class frmCatalogCalculator
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        private System.Windows.Forms.TextBox txt_Find;
        private System.Windows.Forms.LinkLabel lnkFind;
        private System.Windows.Forms.Label lbResults;
        private System.Windows.Forms.TextBox txt_Results;
        private System.Windows.Forms.LinkLabel lnkCatalog;
        private System.Windows.Forms.Button cmdClose;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox1;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.txt_Find = new System.Windows.Forms.TextBox();
            this.lnkFind = new System.Windows.Forms.LinkLabel();
            this.lbResults = new System.Windows.Forms.Label();
            this.txt_Results = new System.Windows.Forms.TextBox();
            this.lnkCatalog = new System.Windows.Forms.LinkLabel();
            this.cmdClose = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // txt_Find
            // 
            this.txt_Find.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_Find.Location = new System.Drawing.Point(8, 29);
            this.txt_Find.Margin = new System.Windows.Forms.Padding(4);
            this.txt_Find.Name = "txt_Find";
            this.txt_Find.Size = new System.Drawing.Size(140, 22);
            this.txt_Find.TabIndex = 0;
            this.txt_Find.TextChanged += new System.EventHandler(this.txt_Find_TextChanged);
            this.txt_Find.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_Find_KeyDown);
            // 
            // lnkFind
            // 
            this.lnkFind.AutoSize = true;
            this.lnkFind.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.lnkFind.LinkColor = System.Drawing.Color.Navy;
            this.lnkFind.Location = new System.Drawing.Point(156, 29);
            this.lnkFind.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lnkFind.Name = "lnkFind";
            this.lnkFind.Size = new System.Drawing.Size(33, 16);
            this.lnkFind.TabIndex = 1;
            this.lnkFind.TabStop = true;
            this.lnkFind.Text = "Find";
            this.lnkFind.VisitedLinkColor = System.Drawing.Color.Navy;
            this.lnkFind.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkFind_LinkClicked);
            // 
            // lbResults
            // 
            this.lbResults.AutoSize = true;
            this.lbResults.Location = new System.Drawing.Point(8, 55);
            this.lbResults.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbResults.Name = "lbResults";
            this.lbResults.Size = new System.Drawing.Size(55, 16);
            this.lbResults.TabIndex = 2;
            this.lbResults.Text = "Results:";
            // 
            // txt_Results
            // 
            this.txt_Results.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_Results.Location = new System.Drawing.Point(8, 75);
            this.txt_Results.Margin = new System.Windows.Forms.Padding(4);
            this.txt_Results.Name = "txt_Results";
            this.txt_Results.Size = new System.Drawing.Size(200, 22);
            this.txt_Results.TabIndex = 3;
            // 
            // lnkCatalog
            // 
            this.lnkCatalog.AutoSize = true;
            this.lnkCatalog.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.lnkCatalog.LinkColor = System.Drawing.Color.Navy;
            this.lnkCatalog.Location = new System.Drawing.Point(7, 27);
            this.lnkCatalog.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lnkCatalog.Name = "lnkCatalog";
            this.lnkCatalog.Size = new System.Drawing.Size(214, 16);
            this.lnkCatalog.TabIndex = 4;
            this.lnkCatalog.TabStop = true;
            this.lnkCatalog.Text = "Alex Sample\'s Catalog Calculator";
            this.lnkCatalog.VisitedLinkColor = System.Drawing.Color.Navy;
            this.lnkCatalog.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkCatalog_LinkClicked);
            // 
            // cmdClose
            // 
            this.cmdClose.BackColor = System.Drawing.SystemColors.Control;
            this.cmdClose.Location = new System.Drawing.Point(347, 9);
            this.cmdClose.Margin = new System.Windows.Forms.Padding(4);
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Size = new System.Drawing.Size(110, 30);
            this.cmdClose.TabIndex = 5;
            this.cmdClose.Text = "&Close";
            this.cmdClose.UseVisualStyleBackColor = false;
            this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 9);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(67, 16);
            this.label1.TabIndex = 6;
            this.label1.Text = "LC Cutters";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lnkCatalog);
            this.groupBox1.Location = new System.Drawing.Point(8, 113);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(332, 65);
            this.groupBox1.TabIndex = 7;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Other Tools";
            // 
            // frmCatalogCalculator
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(470, 187);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cmdClose);
            this.Controls.Add(this.txt_Results);
            this.Controls.Add(this.lbResults);
            this.Controls.Add(this.lnkFind);
            this.Controls.Add(this.txt_Find);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmCatalogCalculator";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Cataloging Calculator";
            this.Load += new System.EventHandler(this.frmCatalogCalculator_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmCatalogCalculator_KeyDown);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
