/*
 * Font picker dialog that returns a family name and size. On load it fills the font list with the
 * bundled families in cglobal.pfc and then the installed ones, and preselects from myFont if set,
 * else from FontName and FontSize. The size box, Enter keys and list selection redraw lb_Example
 * in the chosen font. OK builds the font, tries cglobal.mglobal.IsLocalInstalledFont if that
 * fails, and only on success writes myFont, FontName and FontSize and sets DialogResult to OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using System.Windows.Forms;
using MarcEdit.Properties;

namespace MarcEdit.Window_Components;

public class frmFontDialog : Form
{
	/// <summary>
	/// Read on load and written on OK; when it is set, it wins over FontName and FontSize.
	/// </summary>
	internal Font myFont;

	internal string FontName = "";

	internal string FontSize = "";

	private IContainer components;

	private ComboBox cmb_global_font_size;

	private Label label4;

	private Label lb_Example;

	private Label lb_lang_font;

	private PictureBox pictureBox1;

	private PictureBox pictureBox2;

	private Button cmdOK;

	private Button cmdClose;

	private ComboBox lst_lang_font;

	public frmFontDialog()
	{
		InitializeComponent();
	}

	private void frmFontDialog_Load(object sender, EventArgs e)
	{
		InstalledFontCollection installedFontCollection = new InstalledFontCollection();
		// The list is Sorted, so bundled and installed names end up mixed alphabetically, and a
		// name in both sets is listed twice.
		if (cglobal.pfc.Families.Length != 0)
		{
			foreach (FontFamily o in cglobal.pfc.Families)
			{
				lst_lang_font.Items.Add(o.Name);
			}
		}
		FontFamily[] families = installedFontCollection.Families;
		for (int i = 0; i < families.Length; i++)
		{
			lst_lang_font.Items.Add(families[i].Name);
		}
		if (myFont != null)
		{
			lst_lang_font.Text = myFont.FontFamily.Name;
			// Convert.ToInt32 rounds a float half to even, so 10.5 shows as "10" and 11.5 as "12".
			cmb_global_font_size.Text = Convert.ToInt32(myFont.Size).ToString();
		}
		else
		{
			if (!string.IsNullOrEmpty(FontName))
			{
				lst_lang_font.Text = FontName;
			}
			if (!string.IsNullOrEmpty(FontSize))
			{
				cmb_global_font_size.Text = FontSize;
			}
		}
		cglobal.mglobal.SizeLabels(this, false);
	}

	private void cmdClose_Click(object sender, EventArgs e)
	{
		base.DialogResult = DialogResult.Cancel;
		Close();
	}

	private void cmdOK_Click(object sender, EventArgs e)
	{
		bool flag = false;
		try
		{
			// A bad size (not a number, or zero or less) throws here, and so does an unknown name.
			// If the bundled-font retry also fails, myFont keeps its earlier value and the dialog
			// stays open.
			Font font = new Font(lst_lang_font.Text, (float)Convert.ToDouble(cmb_global_font_size.Text));
			// GDI+ substitutes a default family for an unknown name instead of throwing, so a name
			// mismatch is treated as failure and rethrown into the bundled-font fallback.
			if (!string.Equals(font.Name, lst_lang_font.Text, StringComparison.OrdinalIgnoreCase))
			{
				font.Dispose();
				throw new ArgumentException(lst_lang_font.Text);
			}
			myFont = font;
			flag = true;
		}
		catch
		{
			Tuple<bool, FontFamily> tuple = cglobal.mglobal.IsLocalInstalledFont(lst_lang_font.Text);
			if (tuple.Item1)
			{
				try
				{
					myFont = new Font(tuple.Item2, (float)Convert.ToDouble(cmb_global_font_size.Text));
					flag = true;
				}
				catch
				{
				}
			}
		}
		if (!flag)
		{
			return;
		}
		// These keep the raw text as typed, and setting DialogResult to OK closes a modal dialog.
		FontName = lst_lang_font.Text;
		FontSize = cmb_global_font_size.Text;
		base.DialogResult = DialogResult.OK;
	}

	private void lst_lang_font_SelectedIndexChanged(object sender, EventArgs e)
	{
		try
		{
			Font font = new Font(lst_lang_font.Text, (float)Convert.ToDouble(cmb_global_font_size.Text));
			lb_Example.Font = font;
			Application.DoEvents();
		}
		catch
		{
		}
	}

	private void cmb_global_font_size_SelectedIndexChanged(object sender, EventArgs e)
	{
		Font font = new Font(lst_lang_font.Text, (float)Convert.ToDouble(cmb_global_font_size.Text));
		lb_Example.Font = font;
		Application.DoEvents();
	}

	private void txtSearch_TextChanged(object sender, EventArgs e)
	{
	}

	private void lst_lang_font_KeyPress(object sender, KeyPressEventArgs e)
	{
	}

	private void lst_lang_font_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
	{
		try
		{
			if (e.KeyCode == Keys.Return)
			{
				// FindString is a case-insensitive prefix match, so Enter snaps typed text to the
				// first matching font, and the selection change refreshes the preview.
				lst_lang_font.SelectedIndex = lst_lang_font.FindString(lst_lang_font.Text);
			}
		}
		catch
		{
		}
	}

	private void cmb_global_font_size_TextChanged(object sender, EventArgs e)
	{
	}

	private void cmb_global_font_size_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
	{
		if (e.KeyCode == Keys.Return)
		{
			try
			{
				// Typing a size does not raise SelectedIndexChanged, so Enter is what applies it
				// to the preview.
				Font font = new Font(lst_lang_font.Text, (float)Convert.ToDouble(cmb_global_font_size.Text));
				lb_Example.Font = font;
				Application.DoEvents();
			}
			catch
			{
			}
		}
		else
		{
			char.IsNumber((char)e.KeyValue);
		}
	}

	private void cmb_global_font_size_Leave(object sender, EventArgs e)
	{
		// A typed size snaps to the first entry starting with it: "1" becomes "10" (the list holds
		// "9" first), while "15" matches nothing and stays as typed.
		int num = cmb_global_font_size.FindString(cmb_global_font_size.Text);
		if (num > -1)
		{
			cmb_global_font_size.SelectedIndex = num;
		}
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		cmb_global_font_size = new System.Windows.Forms.ComboBox();
		label4 = new System.Windows.Forms.Label();
		lb_Example = new System.Windows.Forms.Label();
		lb_lang_font = new System.Windows.Forms.Label();
		pictureBox1 = new System.Windows.Forms.PictureBox();
		pictureBox2 = new System.Windows.Forms.PictureBox();
		cmdOK = new System.Windows.Forms.Button();
		cmdClose = new System.Windows.Forms.Button();
		lst_lang_font = new System.Windows.Forms.ComboBox();
		((System.ComponentModel.ISupportInitialize)pictureBox1).BeginInit();
		((System.ComponentModel.ISupportInitialize)pictureBox2).BeginInit();
		SuspendLayout();
		cmb_global_font_size.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
		cmb_global_font_size.FormattingEnabled = true;
		cmb_global_font_size.Items.AddRange(new object[10] { "9", "10", "11", "12", "13", "14", "16", "18", "20", "24" });
		cmb_global_font_size.Location = new System.Drawing.Point(350, 63);
		cmb_global_font_size.Margin = new System.Windows.Forms.Padding(4);
		cmb_global_font_size.Name = "cmb_global_font_size";
		cmb_global_font_size.Size = new System.Drawing.Size(75, 186);
		cmb_global_font_size.TabIndex = 21;
		cmb_global_font_size.Text = "10";
		cmb_global_font_size.SelectedIndexChanged += new System.EventHandler(cmb_global_font_size_SelectedIndexChanged);
		cmb_global_font_size.TextChanged += new System.EventHandler(cmb_global_font_size_TextChanged);
		cmb_global_font_size.Leave += new System.EventHandler(cmb_global_font_size_Leave);
		cmb_global_font_size.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(cmb_global_font_size_PreviewKeyDown);
		label4.AutoSize = true;
		label4.Location = new System.Drawing.Point(346, 26);
		label4.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
		label4.Name = "label4";
		label4.Size = new System.Drawing.Size(47, 20);
		label4.TabIndex = 20;
		label4.Text = "Size:";
		lb_Example.AutoEllipsis = true;
		lb_Example.Location = new System.Drawing.Point(14, 246);
		lb_Example.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
		lb_Example.Name = "lb_Example";
		lb_Example.Size = new System.Drawing.Size(269, 92);
		lb_Example.TabIndex = 19;
		lb_Example.Text = "Example Text";
		lb_lang_font.AutoSize = true;
		lb_lang_font.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
		lb_lang_font.Location = new System.Drawing.Point(13, 26);
		lb_lang_font.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
		lb_lang_font.Name = "lb_lang_font";
		lb_lang_font.Size = new System.Drawing.Size(99, 20);
		lb_lang_font.TabIndex = 17;
		lb_lang_font.Text = "Select Font:";
		pictureBox1.Image = MarcEdit.Properties.Resources.lines;
		pictureBox1.Location = new System.Drawing.Point(308, 29);
		pictureBox1.Name = "pictureBox1";
		pictureBox1.Size = new System.Drawing.Size(10, 247);
		pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
		pictureBox1.TabIndex = 24;
		pictureBox1.TabStop = false;
		pictureBox2.Image = MarcEdit.Properties.Resources.lines;
		pictureBox2.Location = new System.Drawing.Point(463, 32);
		pictureBox2.Name = "pictureBox2";
		pictureBox2.Size = new System.Drawing.Size(10, 244);
		pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
		pictureBox2.TabIndex = 25;
		pictureBox2.TabStop = false;
		cmdOK.Location = new System.Drawing.Point(518, 64);
		cmdOK.Name = "cmdOK";
		cmdOK.Size = new System.Drawing.Size(100, 33);
		cmdOK.TabIndex = 26;
		cmdOK.Text = "&OK";
		cmdOK.UseVisualStyleBackColor = true;
		cmdOK.Click += new System.EventHandler(cmdOK_Click);
		cmdClose.Location = new System.Drawing.Point(518, 107);
		cmdClose.Name = "cmdClose";
		cmdClose.Size = new System.Drawing.Size(100, 33);
		cmdClose.TabIndex = 27;
		cmdClose.Text = "&Close";
		cmdClose.UseVisualStyleBackColor = true;
		cmdClose.Click += new System.EventHandler(cmdClose_Click);
		lst_lang_font.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
		lst_lang_font.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
		lst_lang_font.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
		lst_lang_font.FormattingEnabled = true;
		lst_lang_font.IntegralHeight = false;
		lst_lang_font.Location = new System.Drawing.Point(17, 69);
		lst_lang_font.Name = "lst_lang_font";
		lst_lang_font.Size = new System.Drawing.Size(266, 165);
		lst_lang_font.Sorted = true;
		lst_lang_font.TabIndex = 28;
		lst_lang_font.SelectedIndexChanged += new System.EventHandler(lst_lang_font_SelectedIndexChanged);
		lst_lang_font.KeyPress += new System.Windows.Forms.KeyPressEventHandler(lst_lang_font_KeyPress);
		lst_lang_font.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(lst_lang_font_PreviewKeyDown);
		base.AutoScaleDimensions = new System.Drawing.SizeF(120f, 120f);
		base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
		BackColor = System.Drawing.Color.White;
		base.ClientSize = new System.Drawing.Size(637, 347);
		base.Controls.Add(lst_lang_font);
		base.Controls.Add(cmdClose);
		base.Controls.Add(cmdOK);
		base.Controls.Add(pictureBox2);
		base.Controls.Add(pictureBox1);
		base.Controls.Add(cmb_global_font_size);
		base.Controls.Add(label4);
		base.Controls.Add(lb_Example);
		base.Controls.Add(lb_lang_font);
		Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
		FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
		MaximizeBox = false;
		MinimizeBox = false;
		base.Name = "frmFontDialog";
		base.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
		Text = "Select Font";
		base.Load += new System.EventHandler(frmFontDialog_Load);
		((System.ComponentModel.ISupportInitialize)pictureBox1).EndInit();
		((System.ComponentModel.ISupportInitialize)pictureBox2).EndInit();
		ResumeLayout(false);
		PerformLayout();
	}
}
