using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace MarcEdit;

	public class frm_batch_advanced_options : Form
  {

    internal frmBatchEdit frmOwner;  

    private IContainer components;

    private Label label1;

    private TextBox textBox1;

    private Button button1;

    private Button button2;

    internal string User_Settings = "";

    public frm_batch_advanced_options()
		{
			InitializeComponent();
		}

    private void frm_batch_advanced_options_Load(object sender, EventArgs e)
    {
      this.textBox1.Text = this.User_Settings;
      cglobal.mglobal.SizeLabels(this, false);
    }

    private void button2_Click(object sender, EventArgs e)
		{
      this.Close();
		}

    private void button1_Click(object sender, EventArgs e)
    {
      this.User_Settings = this.textBox1.Text;
      this.frmOwner.str_Advanced_User_Settings = this.User_Settings;
      this.Close();
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.label1 = new Label();
      this.textBox1 = new TextBox();
      this.button1 = new Button();
      this.button2 = new Button();
      this.SuspendLayout();
      // 
      // label1
      // 
      this.label1.AutoSize = true;
      this.label1.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point);
      this.label1.Location = new Point(15, 12);
      this.label1.Name = "label1";
      this.label1.Size = new Size(114, 15);
      this.label1.TabIndex = 0;
      this.label1.Text = "Advanced Settings:";
      // 
      // textBox1
      // 
      this.textBox1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      this.textBox1.Location = new Point(10, 41);
      this.textBox1.Multiline = true;
      this.textBox1.Name = "textBox1";
      this.textBox1.Size = new Size(379, 254);
      this.textBox1.TabIndex = 1;
      // 
      // button1
      // 
      this.button1.Location = new Point(89, 310);
      this.button1.Name = "button1";
      this.button1.Size = new Size(91, 34);
      this.button1.TabIndex = 2;
      this.button1.Text = "Save";
      this.button1.UseVisualStyleBackColor = true;
      this.button1.Click += new EventHandler(this.button1_Click);
      // 
      // button2
      // 
      this.button2.Location = new Point(221, 310);
      this.button2.Name = "button2";
      this.button2.Size = new Size(91, 34);
      this.button2.TabIndex = 3;
      this.button2.Text = "Close";
      this.button2.UseVisualStyleBackColor = true;
      this.button2.Click += new EventHandler(this.button2_Click);
      // 
      // frm_batch_advanced_options
      // 
      this.AutoScaleDimensions = new SizeF(7F, 15F);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.ClientSize = new Size(400, 356);
      this.Controls.Add(this.button2);
      this.Controls.Add(this.button1);
      this.Controls.Add(this.textBox1);
      this.Controls.Add(this.label1);
      this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
      this.MaximizeBox = false;
      this.Name = "frm_batch_advanced_options";
      this.SizeGripStyle = SizeGripStyle.Show;
      this.StartPosition = FormStartPosition.CenterScreen;
      this.Text = "frm_batch_advanced_options";
      this.Load += new EventHandler(this.frm_batch_advanced_options_Load);
      this.ResumeLayout(false);
      this.PerformLayout();
    }
  }
