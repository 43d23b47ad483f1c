namespace MarcEdit
{
    partial class frmtransferfields
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBox2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txt_transfer_001;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txt_transfer_fields;
        private System.Windows.Forms.Button cmd_Process;
        private System.Windows.Forms.Button cmd_close;
        public System.Windows.Forms.TextBox txt_record;
        public System.Windows.Forms.TextBox txt_001;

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
            this.txt_record = new System.Windows.Forms.TextBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txt_001 = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txt_transfer_001 = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txt_transfer_fields = new System.Windows.Forms.TextBox();
            this.cmd_Process = new System.Windows.Forms.Button();
            this.cmd_close = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(21, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(86, 15);
            this.label1.TabIndex = 0;
            this.label1.Text = "Source Record:";
            // 
            // txt_record
            // 
            this.txt_record.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_record.Location = new System.Drawing.Point(21, 27);
            this.txt_record.Multiline = true;
            this.txt_record.Name = "txt_record";
            this.txt_record.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txt_record.Size = new System.Drawing.Size(393, 287);
            this.txt_record.TabIndex = 1;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = Properties.Resources.lines;
            this.pictureBox1.Location = new System.Drawing.Point(439, 27);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(3, 352);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 2;
            this.pictureBox1.TabStop = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(21, 334);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(97, 15);
            this.label2.TabIndex = 3;
            this.label2.Text = "Control Number:";
            // 
            // txt_001
            // 
            this.txt_001.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_001.Location = new System.Drawing.Point(21, 353);
            this.txt_001.Name = "txt_001";
            this.txt_001.Size = new System.Drawing.Size(393, 23);
            this.txt_001.TabIndex = 4;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(464, 9);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(68, 15);
            this.label3.TabIndex = 5;
            this.label3.Text = "Transfer To:";
            // 
            // txt_transfer_001
            // 
            this.txt_transfer_001.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_transfer_001.Location = new System.Drawing.Point(464, 27);
            this.txt_transfer_001.Name = "txt_transfer_001";
            this.txt_transfer_001.Size = new System.Drawing.Size(331, 23);
            this.txt_transfer_001.TabIndex = 6;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(464, 67);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(331, 72);
            this.label4.TabIndex = 7;
            this.label4.Text = "Transfer Fields:\r\nEnter Field numbers to transfer.  Example:\r\n=650\r\n=651";
            // 
            // txt_transfer_fields
            // 
            this.txt_transfer_fields.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_transfer_fields.Location = new System.Drawing.Point(464, 142);
            this.txt_transfer_fields.Multiline = true;
            this.txt_transfer_fields.Name = "txt_transfer_fields";
            this.txt_transfer_fields.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txt_transfer_fields.Size = new System.Drawing.Size(331, 185);
            this.txt_transfer_fields.TabIndex = 8;
            // 
            // cmd_Process
            // 
            this.cmd_Process.AccessibleDescription = "Process";
            this.cmd_Process.AccessibleName = "Process";
            this.cmd_Process.Location = new System.Drawing.Point(567, 396);
            this.cmd_Process.Name = "cmd_Process";
            this.cmd_Process.Size = new System.Drawing.Size(107, 36);
            this.cmd_Process.TabIndex = 9;
            this.cmd_Process.Text = "Process";
            this.cmd_Process.UseVisualStyleBackColor = true;
            this.cmd_Process.Click += new System.EventHandler(this.button1_Click);
            // 
            // cmd_close
            // 
            this.cmd_close.AccessibleDescription = "Close";
            this.cmd_close.AccessibleName = "Close";
            this.cmd_close.Location = new System.Drawing.Point(688, 396);
            this.cmd_close.Name = "cmd_close";
            this.cmd_close.Size = new System.Drawing.Size(107, 36);
            this.cmd_close.TabIndex = 10;
            this.cmd_close.Text = "Close";
            this.cmd_close.UseVisualStyleBackColor = true;
            this.cmd_close.Click += new System.EventHandler(this.button2_Click);
            // 
            // frmtransferfields
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(817, 438);
            this.Controls.Add(this.cmd_close);
            this.Controls.Add(this.cmd_Process);
            this.Controls.Add(this.txt_transfer_fields);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txt_transfer_001);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txt_001);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.txt_record);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "frmtransferfields";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Transfer Fields";
            this.Load += new System.EventHandler(this.frmtransferfields_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
