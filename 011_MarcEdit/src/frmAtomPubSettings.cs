/*
 * Shows and stores the AtomPub connection settings kept in the program's XML settings file. On
 * load, five keys under "settings" are read into the dialog's controls: endpoint, username,
 * password, control field and the wrap flag. Save checks that the endpoint and control field are
 * filled, writes the same five keys back and closes. Load and Save each spell out the key names
 * separately, so a renamed key must be changed in both handlers.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MarcEdit;

public class frmAtomPubSettings : Form
{
  private System.ComponentModel.IContainer components;
  private Label label1;
  private Label label2;
  private TextBox txtEndPoint;
  private Label label3;
  private Label label4;
  private TextBox txtUsername;
  private TextBox txtPassword;
  private TextBox txtControl;
  private Label label5;
  private CheckBox ckWrap;
  private Button cmdSave;
  private Button cmdClose;
  private GroupBox groupBox1;

  public frmAtomPubSettings() : base() 
  {
    InitializeComponent();
  }
  
  private void frmAtomPubSettings_Load(Object? sender, EventArgs e)
  {
    string strEndPoint = "";
    string strUsername = "";
    string strPassword = "";
    string strControlField = "";
    // Seeded with "false" so the box stays unchecked when no wrap setting is stored.
    string strWrap = "false";
    
    cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "atompub_endpoint", "", ref strEndPoint);
    cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "atompub_username", "", ref strUsername);
    cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "atompub_password", "", ref strPassword);
    cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "atompub_controlfield", "", ref strControlField);
    cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "atompub_wrap", "false", ref strWrap);
    txtEndPoint.Text = strEndPoint;
    txtUsername.Text = strUsername;
    // An empty stored password leaves the box with the text it already has, which the designer
    // leaves empty.
    if (strPassword.Length > 0)
    {
      txtPassword.Text = strPassword;
    }
    // Assigned unconditionally, so the designer's "001" is replaced by whatever the lookup
    // returns, even an empty string.
    txtControl.Text = strControlField;
    // Save writes bool.ToString(), which gives "True" or "False". Lowering the case lets a stored
    // "True" match here.
    if (strWrap.ToLower() == "true")
    {
      ckWrap.Checked = true;
    }
    cglobal.mglobal.SizeLabels(this, false);
  }
  
  private void cmdClose_Click(Object sender, System.EventArgs e)
  {
    base.Close();
  }
  
  private void cmdSave_Click(Object sender, System.EventArgs e)
  {
    string strEndPoint = txtEndPoint.Text;
    string strUsername = txtUsername.Text;
    string strPassword = txtPassword.Text;
    string strControlField = txtControl.Text;
    bool boolWrap = ckWrap.Checked;

    //Check to make sure some values are set
    if (String.IsNullOrEmpty(strEndPoint))
    {
      // Each failed check shows a message and returns before any setting is written, so the dialog
      // stays open with the entered values.
      cglobal.mglobal.RaiseMessage("Endpoint cannot be left blank.");
      return;
    }

    if (String.IsNullOrEmpty(strControlField))
    {
      cglobal.mglobal.RaiseMessage("Control field must be defined.");
      return;
    }

    cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "atompub_endpoint", strEndPoint);
    cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "atompub_username", strUsername);
    cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "atompub_password", strPassword);
    cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "atompub_controlfield", strControlField);
    cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "atompub_wrap", boolWrap.ToString());
    base.Close();
  }
  
  /// <summary>
  /// Any key pressed while the box has focus flips its checked state; the space bar is left to
  /// the box, which flips itself.
  /// </summary>
  private void CheckBox_KeyPress(Object sender, KeyPressEventArgs e)
  {
    if (e.KeyChar == ' ')
      return;
    bool boolChecked = ((CheckBox)sender).Checked;
    ((CheckBox)sender).Checked = !boolChecked;
  }

  protected override void Dispose(bool disposing)
  {
    if (disposing && components != null)
    {
      components.Dispose();
    }
    base.Dispose(disposing);
  }

  /// <summary>
  /// Wires the Load, Save, Close and check-box KeyPress handlers here, and sets txtPassword to mask
  /// its input with '*'.
  /// </summary>
  private void InitializeComponent()
  {
    System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAtomPubSettings));
    this.label1 = new Label();
    this.label2 = new Label();
    this.txtEndPoint = new TextBox();
    this.label3 = new Label();
    this.label4 = new Label();
    this.txtUsername = new TextBox();
    this.txtPassword = new TextBox();
    this.txtControl = new TextBox();
    this.label5 = new Label();
    this.ckWrap = new CheckBox();
    this.cmdSave = new Button();
    this.cmdClose = new Button();
    this.groupBox1 = new GroupBox();
    this.groupBox1.SuspendLayout();
    this.SuspendLayout();
    // 
    // label1
    // 
    this.label1.Location = new Point(8, 10);
    this.label1.Margin = new Padding(2, 0, 2, 0);
    this.label1.Name = "label1";
    this.label1.Size = new Size(420, 92);
    this.label1.TabIndex = 0;
    this.label1.Text = resources.GetString("label1.Text");
    // 
    // label2
    // 
    this.label2.AutoSize = true;
    this.label2.Location = new Point(15, 15);
    this.label2.Margin = new Padding(2, 0, 2, 0);
    this.label2.Name = "label2";
    this.label2.Size = new Size(93, 17);
    this.label2.TabIndex = 1;
    this.label2.Text = "API Endpoint:";
    // 
    // txtEndPoint
    // 
    this.txtEndPoint.Location = new Point(18, 34);
    this.txtEndPoint.Margin = new Padding(2, 2, 2, 2);
    this.txtEndPoint.Name = "txtEndPoint";
    this.txtEndPoint.Size = new Size(379, 23);
    this.txtEndPoint.TabIndex = 1;
    // 
    // label3
    // 
    this.label3.AutoSize = true;
    this.label3.Location = new Point(15, 62);
    this.label3.Margin = new Padding(2, 0, 2, 0);
    this.label3.Name = "label3";
    this.label3.Size = new Size(77, 17);
    this.label3.TabIndex = 3;
    this.label3.Text = "Username:";
    // 
    // label4
    // 
    this.label4.AutoSize = true;
    this.label4.Location = new Point(15, 107);
    this.label4.Margin = new Padding(2, 0, 2, 0);
    this.label4.Name = "label4";
    this.label4.Size = new Size(73, 17);
    this.label4.TabIndex = 4;
    this.label4.Text = "Password:";
    // 
    // txtUsername
    // 
    this.txtUsername.Location = new Point(18, 79);
    this.txtUsername.Margin = new Padding(2, 2, 2, 2);
    this.txtUsername.Name = "txtUsername";
    this.txtUsername.Size = new Size(379, 23);
    this.txtUsername.TabIndex = 2;
    // 
    // txtPassword
    // 
    this.txtPassword.Location = new Point(18, 126);
    this.txtPassword.Margin = new Padding(2, 2, 2, 2);
    this.txtPassword.Name = "txtPassword";
    this.txtPassword.PasswordChar = '*';
    this.txtPassword.Size = new Size(379, 23);
    this.txtPassword.TabIndex = 3;
    // 
    // txtControl
    // 
    this.txtControl.Location = new Point(18, 174);
    this.txtControl.Margin = new Padding(2, 2, 2, 2);
    this.txtControl.Name = "txtControl";
    this.txtControl.Size = new Size(178, 23);
    this.txtControl.TabIndex = 4;
    this.txtControl.Text = "001";
    // 
    // label5
    // 
    this.label5.AutoSize = true;
    this.label5.Location = new Point(15, 156);
    this.label5.Margin = new Padding(2, 0, 2, 0);
    this.label5.Name = "label5";
    this.label5.Size = new Size(189, 17);
    this.label5.TabIndex = 7;
    this.label5.Text = "Control Field (example: 001):";
    // 
    // ckWrap
    // 
    this.ckWrap.AutoSize = true;
    this.ckWrap.Location = new Point(18, 201);
    this.ckWrap.Margin = new Padding(2, 2, 2, 2);
    this.ckWrap.Name = "ckWrap";
    this.ckWrap.Size = new Size(139, 21);
    this.ckWrap.TabIndex = 5;
    this.ckWrap.Text = "Wrap in Enty tags";
    this.ckWrap.UseVisualStyleBackColor = true;
    this.ckWrap.KeyPress += new KeyPressEventHandler(this.CheckBox_KeyPress);
    // 
    // cmdSave
    // 
    this.cmdSave.Location = new Point(104, 354);
    this.cmdSave.Margin = new Padding(2, 2, 2, 2);
    this.cmdSave.Name = "cmdSave";
    this.cmdSave.Size = new Size(88, 32);
    this.cmdSave.TabIndex = 6;
    this.cmdSave.Text = "Save";
    this.cmdSave.UseVisualStyleBackColor = true;
    this.cmdSave.Click += new EventHandler(this.cmdSave_Click);
    // 
    // cmdClose
    // 
    this.cmdClose.Location = new Point(222, 354);
    this.cmdClose.Margin = new Padding(2, 2, 2, 2);
    this.cmdClose.Name = "cmdClose";
    this.cmdClose.Size = new Size(88, 32);
    this.cmdClose.TabIndex = 7;
    this.cmdClose.Text = "Close";
    this.cmdClose.UseVisualStyleBackColor = true;
    this.cmdClose.Click += new EventHandler(this.cmdClose_Click);
    // 
    // groupBox1
    // 
    this.groupBox1.BackColor = Color.Ivory;
    this.groupBox1.Controls.Add(this.label2);
    this.groupBox1.Controls.Add(this.txtEndPoint);
    this.groupBox1.Controls.Add(this.label3);
    this.groupBox1.Controls.Add(this.ckWrap);
    this.groupBox1.Controls.Add(this.label4);
    this.groupBox1.Controls.Add(this.txtControl);
    this.groupBox1.Controls.Add(this.txtUsername);
    this.groupBox1.Controls.Add(this.label5);
    this.groupBox1.Controls.Add(this.txtPassword);
    this.groupBox1.Location = new Point(11, 100);
    this.groupBox1.Margin = new Padding(2, 2, 2, 2);
    this.groupBox1.Name = "groupBox1";
    this.groupBox1.Padding = new Padding(2, 2, 2, 2);
    this.groupBox1.Size = new Size(417, 237);
    this.groupBox1.TabIndex = 12;
    this.groupBox1.TabStop = false;
    // 
    // frmAtomPubSettings
    // 
    this.AutoScaleDimensions = new SizeF(96F, 96F);
    this.AutoScaleMode = AutoScaleMode.Dpi;
    this.BackColor = Color.White;
    this.ClientSize = new Size(458, 403);
    this.Controls.Add(this.groupBox1);
    this.Controls.Add(this.cmdClose);
    this.Controls.Add(this.cmdSave);
    this.Controls.Add(this.label1);
    this.Font = new Font("Microsoft Sans Serif", 10.2F, FontStyle.Regular, GraphicsUnit.Point);
    this.FormBorderStyle = FormBorderStyle.FixedDialog;
    this.Name = "frmAtomPubSettings";
    this.StartPosition = FormStartPosition.CenterScreen;
    this.Text = "Atom Publishing Protocol Settings";
    this.Load += new EventHandler(this.frmAtomPubSettings_Load);
    this.groupBox1.ResumeLayout(false);
    this.groupBox1.PerformLayout();
    this.ResumeLayout(false);
  }
}
