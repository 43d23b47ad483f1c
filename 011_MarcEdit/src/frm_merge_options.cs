/*
 * Lets the user pick which MARC leader positions, 008 positions and fields to compare when merging
 * records, and hands the choice back to the utilities form. InitializeComponent lays out the check
 * boxes inside a scrolling panel through SetupCheckBox and SetupHeading. Every box starts checked
 * except 035$z. Save copies each checked box into a new Merge_Options and stores it on objUtil
 * before closing. Close shuts the dialog without touching objUtil, so the caller keeps whatever
 * options it already held.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MarcEdit
{
public class frm_merge_options : Form
{
    private System.ComponentModel.IContainer components;
    private Button cmd_save;
    private Button cmd_close;
    private CheckBox ck_776w;
    private CheckBox ck_300a;
    private CheckBox ck_260b;
    private CheckBox ck_250a;
    private CheckBox ck_1xxa;
    private CheckBox ck_245p;
    private CheckBox ck_245n;
    private CheckBox ck_245c;
    private CheckBox ck_245b;
    private CheckBox ck_245a;
    private CheckBox ck_lang;
    private CheckBox ck_dates;
    private CheckBox ck_p7;
    private CheckBox ck_p6;
    private Panel panel1;
    private Label label5;
    private Label label4;
    private Label label3;
    private Label label2;
    private Label label1;
    private CheckBox ck_245_h;
    private CheckBox ck_856u;
    private CheckBox ck_086a;
    private CheckBox ck_035a;
    private CheckBox ck_022a;
    private CheckBox ck_020a;
    private CheckBox ck_010a;
    private CheckBox ck_001;
    private Label label6;
    private CheckBox ck_form;
    private CheckBox ck_035z;

    public frm_merge_options()
    {
        InitializeComponent();
        cglobal.mglobal.SizeLabels(this, false);
    }

    internal frmUtilities objUtil;

    /// <summary>
    /// Stores the utilities form so that Save has somewhere to put the options; objUtil is set only
    /// by this constructor.
    /// </summary>
    public frm_merge_options(frmUtilities f)
    {
        objUtil = f;
        InitializeComponent();
        cglobal.mglobal.SizeLabels(this, false);
    }

    private void P1_Paint(object sender, PaintEventArgs e)
    {
    }

    private void cmd_close_Click(object sender, EventArgs e)
    {
        this.Close();
    }

    private void cmd_save_Click(object sender, EventArgs e)
    {
        // Each box can only switch its flag to true, so an unchecked box leaves that flag at the
        // value Merge_Options starts with. For example, if only the 245$a box is checked, f245_a
        // is the only flag this method sets.
        meedit60.meedit60.Merge_Options a = new meedit60.meedit60.Merge_Options();
        if (ck_1xxa.Checked)
            a.f1xx = true;
        if (ck_245a.Checked)
            a.f245_a = true;
        if (ck_245b.Checked)
            a.f245_b = true;
        if (ck_245c.Checked)
            a.f245_c = true;
        if (ck_245_h.Checked)
            a.f245_h = true;
        if (ck_245n.Checked)
            a.f245_n = true;
        if (ck_245p.Checked)
            a.f245_p = true;
        if (ck_250a.Checked)
            a.f250_a = true;
        if (ck_260b.Checked)
            a.f260_b = true;
        if (ck_300a.Checked)
            a.f300_a = true;
        if (ck_dates.Checked)
            a.f008_dates = true;
        if (ck_lang.Checked)
            a.f008_lang = true;
        if (ck_form.Checked)
            a.f008_form = true;
        if (ck_p6.Checked)
            a.b_ldr6 = true;
        if (ck_p7.Checked)
            a.b_ldr7 = true;
        if (ck_776w.Checked)
            a.f776_w = true;
        if (ck_001.Checked)
            a.f001 = true;
        if (ck_010a.Checked)
            a.f010_a = true;
        if (ck_020a.Checked)
            a.f020_a = true;
        if (ck_022a.Checked)
            a.f022_a = true;
        if (ck_035a.Checked)
            a.f035_a = true;
        if (ck_035z.Checked)
            a.f035_z = true;
        if (ck_086a.Checked)
            a.f086_a = true;
        if (ck_856u.Checked)
            a.f856_u = true;

        // The options are replaced as a whole object, so no flag from an earlier save carries
        // over.
        objUtil.private_merge_options = a;
        this.Close();
    }

    private void frm_merge_options_Load(object sender, EventArgs e)
    {
        cglobal.mglobal.SizeLabels(this, false);
    }

    private void label3_Click(object sender, EventArgs e)
    {
    }

    private void ck_1xxa_CheckedChanged(object sender, EventArgs e)
    {
    }

    private void label4_Click(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Fires for every check box because SetupCheckBox wires it to each one. Any key that raises
    /// KeyPress flips the box's state; the space bar is left to the box, which flips itself.
    /// </summary>
    private void CheckBox_KeyPress(object sender, KeyPressEventArgs e)
    {
        // Handling space here as well would flip the box twice and leave it unchanged.
        if (e.KeyChar == ' ')
            return;
        bool pack = ((CheckBox)sender).Checked;
        ((CheckBox)sender).Checked = !pack;
    }

    protected override void Dispose(bool disposing)
    {
        // InitializeComponent never assigns components, so this branch is skipped unless something
        // else creates it.
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// With AutoSize on, the box sizes itself to its text, so the width given here may not be the
    /// final width. Each call adds another KeyPress handler, so setting up the same box twice would
    /// flip it twice per key press.
    /// </summary>
    private void SetupCheckBox(CheckBox box, bool isChecked, int x, int y, int width, int tabIndex, string name, string text)
    {
        box.AutoSize = true;
        if (isChecked)
        {
            box.Checked = true;
            box.CheckState = CheckState.Checked;
        }
        box.Location = new Point(x, y);
        box.Name = name;
        box.Size = new Size(width, 20);
        box.TabIndex = tabIndex;
        box.Text = text;
        box.UseVisualStyleBackColor = true;
        box.KeyPress += new KeyPressEventHandler(CheckBox_KeyPress);
    }

    private void SetupHeading(Label label, int y, int width, int tabIndex, string name, string text)
    {
        label.AutoSize = true;
        // Headings use the same face and size as the form's font, but in bold.
        label.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Bold, GraphicsUnit.Point);
        label.Location = new Point(5, y);
        label.Name = name;
        label.Size = new Size(width, 16);
        label.TabIndex = tabIndex;
        label.Text = text;
    }

    /// <summary>
    /// Boxes are placed at y values up to 683 inside a panel only 264 high, so the panel's
    /// AutoScroll supplies the scroll bar that reaches the lower sections. Tab indexes restart
    /// within each container, so the panel's children are ordered among themselves while the two
    /// buttons follow the panel on the form.
    /// </summary>
    private void InitializeComponent()
    {
        this.cmd_save = new Button();
        this.cmd_close = new Button();
        this.ck_776w = new CheckBox();
        this.ck_300a = new CheckBox();
        this.ck_260b = new CheckBox();
        this.ck_250a = new CheckBox();
        this.ck_1xxa = new CheckBox();
        this.ck_245p = new CheckBox();
        this.ck_245n = new CheckBox();
        this.ck_245c = new CheckBox();
        this.ck_245b = new CheckBox();
        this.ck_245a = new CheckBox();
        this.ck_lang = new CheckBox();
        this.ck_dates = new CheckBox();
        this.ck_p7 = new CheckBox();
        this.ck_p6 = new CheckBox();
        this.panel1 = new Panel();
        this.ck_035z = new CheckBox();
        this.ck_856u = new CheckBox();
        this.ck_086a = new CheckBox();
        this.ck_035a = new CheckBox();
        this.ck_022a = new CheckBox();
        this.ck_020a = new CheckBox();
        this.ck_010a = new CheckBox();
        this.ck_001 = new CheckBox();
        this.label6 = new Label();
        this.ck_form = new CheckBox();
        this.ck_245_h = new CheckBox();
        this.label5 = new Label();
        this.label4 = new Label();
        this.label3 = new Label();
        this.label2 = new Label();
        this.label1 = new Label();
        this.panel1.SuspendLayout();
        this.SuspendLayout();
        // 
        // cmd_save
        // 
        this.cmd_save.Location = new Point(280, 16);
        this.cmd_save.Name = "cmd_save";
        this.cmd_save.Size = new Size(94, 27);
        this.cmd_save.TabIndex = 25;
        this.cmd_save.Text = "Save";
        this.cmd_save.UseVisualStyleBackColor = true;
        this.cmd_save.Click += new EventHandler(this.cmd_save_Click);
        // 
        // cmd_close
        // 
        this.cmd_close.Location = new Point(280, 49);
        this.cmd_close.Name = "cmd_close";
        this.cmd_close.Size = new Size(94, 27);
        this.cmd_close.TabIndex = 26;
        this.cmd_close.Text = "Close";
        this.cmd_close.UseVisualStyleBackColor = true;
        this.cmd_close.Click += new EventHandler(this.cmd_close_Click);
        // 
        // check boxes
        // 
        SetupCheckBox(this.ck_776w, true, 23, 662, 63, 23, "ck_776w", "776$w");
        SetupCheckBox(this.ck_300a, true, 23, 638, 62, 22, "ck_300a", "300$a");
        SetupCheckBox(this.ck_260b, true, 23, 615, 62, 21, "ck_260b", "260$b");
        SetupCheckBox(this.ck_250a, true, 24, 592, 62, 20, "ck_250a", "250$a");
        SetupCheckBox(this.ck_1xxa, true, 24, 355, 109, 13, "ck_1xxa", "$a: Main Entry");
        this.ck_1xxa.CheckedChanged += new EventHandler(this.ck_1xxa_CheckedChanged);
        SetupCheckBox(this.ck_245p, true, 24, 535, 186, 19, "ck_245p", "$p: Name of pt/sec. of work");
        SetupCheckBox(this.ck_245n, true, 24, 510, 196, 18, "ck_245n", "$n: Number of pt/sec. of work");
        SetupCheckBox(this.ck_245c, true, 24, 456, 205, 16, "ck_245c", "$c: Statement of Responsiblity");
        SetupCheckBox(this.ck_245b, true, 24, 430, 157, 15, "ck_245b", "$b: Remainder of Title");
        SetupCheckBox(this.ck_245a, true, 24, 405, 73, 14, "ck_245a", "$a: Title");
        SetupCheckBox(this.ck_lang, true, 24, 136, 193, 5, "ck_lang", "Language (positions:  35-37)");
        SetupCheckBox(this.ck_dates, true, 24, 97, 161, 3, "ck_dates", "Dates (positions:  7-14)");
        SetupCheckBox(this.ck_p7, true, 24, 53, 120, 2, "ck_p7", "BLvl (position 7)");
        SetupCheckBox(this.ck_p6, true, 24, 33, 126, 1, "ck_p6", "Type (position 6)");
        // 
        // panel1
        // 
        this.panel1.AutoScroll = true;
        this.panel1.BackColor = Color.Ivory;
        this.panel1.BorderStyle = BorderStyle.FixedSingle;
        this.panel1.Controls.Add(this.ck_035z);
        this.panel1.Controls.Add(this.ck_856u);
        this.panel1.Controls.Add(this.ck_086a);
        this.panel1.Controls.Add(this.ck_035a);
        this.panel1.Controls.Add(this.ck_022a);
        this.panel1.Controls.Add(this.ck_020a);
        this.panel1.Controls.Add(this.ck_010a);
        this.panel1.Controls.Add(this.ck_001);
        this.panel1.Controls.Add(this.label6);
        this.panel1.Controls.Add(this.ck_form);
        this.panel1.Controls.Add(this.ck_245_h);
        this.panel1.Controls.Add(this.label5);
        this.panel1.Controls.Add(this.ck_776w);
        this.panel1.Controls.Add(this.label4);
        this.panel1.Controls.Add(this.ck_300a);
        this.panel1.Controls.Add(this.ck_245p);
        this.panel1.Controls.Add(this.ck_260b);
        this.panel1.Controls.Add(this.label3);
        this.panel1.Controls.Add(this.ck_250a);
        this.panel1.Controls.Add(this.ck_245n);
        this.panel1.Controls.Add(this.ck_1xxa);
        this.panel1.Controls.Add(this.ck_245c);
        this.panel1.Controls.Add(this.label2);
        this.panel1.Controls.Add(this.ck_245b);
        this.panel1.Controls.Add(this.ck_lang);
        this.panel1.Controls.Add(this.ck_245a);
        this.panel1.Controls.Add(this.label1);
        this.panel1.Controls.Add(this.ck_dates);
        this.panel1.Controls.Add(this.ck_p7);
        this.panel1.Controls.Add(this.ck_p6);
        this.panel1.Location = new Point(6, 12);
        this.panel1.Name = "panel1";
        this.panel1.Size = new Size(265, 264);
        this.panel1.TabIndex = 10;
        // 
        // more check boxes
        // 
        SetupCheckBox(this.ck_035z, false, 24, 285, 60, 11, "ck_035z", "035$z");
        SetupCheckBox(this.ck_856u, true, 23, 683, 61, 24, "ck_856u", "856$u");
        SetupCheckBox(this.ck_086a, true, 24, 306, 62, 12, "ck_086a", "086$a");
        SetupCheckBox(this.ck_035a, true, 24, 265, 62, 10, "ck_035a", "035$a");
        SetupCheckBox(this.ck_022a, true, 24, 245, 62, 9, "ck_022a", "022$a");
        SetupCheckBox(this.ck_020a, true, 24, 224, 62, 8, "ck_020a", "020$a");
        SetupCheckBox(this.ck_010a, true, 24, 203, 62, 7, "ck_010a", "010$a");
        SetupCheckBox(this.ck_001, true, 24, 182, 72, 6, "ck_001", "001/019");
        SetupHeading(this.label6, 161, 122, 9, "label6", "Control Numbers");
        SetupCheckBox(this.ck_form, true, 24, 116, 145, 4, "ck_form", "Form (positions:  23)");
        SetupCheckBox(this.ck_245_h, true, 23, 485, 220, 17, "ck_245_h", "$h: General Material Designation");
        // 
        // headings
        // 
        SetupHeading(this.label5, 571, 94, 6, "label5", "Misc. Fields:");
        SetupHeading(this.label4, 383, 74, 5, "label4", "Field 245:");
        this.label4.Click += new EventHandler(this.label4_Click);
        SetupHeading(this.label3, 334, 126, 4, "label3", "Author (1xx) Field");
        this.label3.Click += new EventHandler(this.label3_Click);
        SetupHeading(this.label2, 76, 99, 3, "label2", "008 Positions");
        SetupHeading(this.label1, 12, 97, 0, "label1", "LDR Position");
        // 
        // frm_merge_options
        // 
        this.AutoScaleDimensions = new SizeF(96f, 96f);
        this.AutoScaleMode = AutoScaleMode.Dpi;
        this.BackColor = Color.White;
        this.ClientSize = new Size(379, 277);
        this.Controls.Add(this.panel1);
        this.Controls.Add(this.cmd_close);
        this.Controls.Add(this.cmd_save);
        this.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Regular, GraphicsUnit.Point);
        this.FormBorderStyle = FormBorderStyle.FixedDialog;
        this.Margin = new Padding(4);
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "frm_merge_options";
        this.StartPosition = FormStartPosition.CenterScreen;
        this.Text = "Merge Options";
        this.Load += new EventHandler(this.frm_merge_options_Load);
        this.panel1.ResumeLayout(false);
        this.panel1.PerformLayout();
        this.ResumeLayout(false);
    }
}
}
