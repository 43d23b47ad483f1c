/*
 * Dialog that either stamps control numbers into every record of an editor's file or pastes a
 * single number at the caret. The prefix, start digit, digit length and auto-insert flag are read
 * from the XML settings file on load, and OK writes them back in file mode. In file mode the
 * editor's text is saved to a temp file and rewritten line by line, one record at a time, into a
 * second temp file that UpdateEditor hands back to the editor. Records are separated by blank
 * lines and start at an =LDR line. The caller must set b_inline, and pCaller or objEdit, before
 * the form loads.
 */
using System;
using System.Windows.Forms;

namespace MarcEdit
{
	/// <remarks>
	/// Summary description for frmControlNumb.
	/// </remarks>
	public class frmControlNumb : Form
	{
		/// <summary>
		/// Editor whose contents are saved, rewritten and reloaded in file mode; inline mode does
		/// not use it.
		/// </summary>
		public meEditor pCaller;
		/// <summary>
		/// Chooses the mode: true pastes one number into objEdit, false works on pCaller's whole
		/// file. Load reads it, so it must be set before the form is shown.
		/// </summary>
		public bool b_inline;
		/// <summary>
		/// Editor that receives the pasted number in inline mode.
		/// </summary>
		public meEditor objEdit = null;
		private Label lb_length;
		private TextBox txt_length;
		private CheckBox ckgenerate;
		private CheckBox ck_label;
		private TextBox txt_field_subfield;
		private Label label1;
		private CheckBox ck_repeat;
		private GroupBox groupBox1;
		private Label lb_prefix;
		private TextBox txt_prefix;
		private TextBox txt_digit;
		private Label lb_digit;
		private CheckBox ck_autogenerate;
		private Button button1;
		private Button button2;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public frmControlNumb()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			cglobal.mglobal.SizeLabels(this);
		}

		/// <summary>
		/// Inline mode hides the auto-insert option because that mode never saves settings. Each
		/// GetSettings call overwrites l_sResult with the stored value or the given default.
		/// </summary>
		private void frmControlNumb_Load(object sender, System.EventArgs e)
		{
			// Resize/Reposition labels for localization...
			cglobal.mglobal.SizeLabels(this);

			string l_sResult = "";

			if (!this.b_inline)
			{
				cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "autogenerate", "no", ref l_sResult);
				if (l_sResult.ToLower()=="yes")
				{
					this.ck_autogenerate.Checked = true;
				}
			}
			else
			{
				ck_autogenerate.Visible = false;
			}

			cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "prefix", "", ref l_sResult);
			this.txt_prefix.Text = l_sResult;

			cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "digit", "0", ref l_sResult);
			this.txt_digit.Text = l_sResult;

			cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "digit_length", "", ref l_sResult);
			this.txt_length.Text = l_sResult;
		}

		internal void LoadForm()
		{
		}

		private void button2_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void frmControlNumb_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Fires whichever control has focus because KeyPreview is set on the form.
			if (e.KeyCode==System.Windows.Forms.Keys.Escape)
			{
				this.Close();
			}		
		}

		/// <summary>
		/// OK has three paths: mark record numbers, save settings and optionally number the file,
		/// or in inline mode paste one number. The form closes afterwards in every case.
		/// </summary>
		private void button1_Click(object sender, System.EventArgs e)
		{
			if (this.b_inline==false)
			{
				if (this.ck_label.Checked)
				{
					//Get the number of records..
					string tempfile = cglobal.mglobal.GenerateTempFile();
					string templabelfile = cglobal.mglobal.GenerateTempFile();
					pCaller.SaveFile(tempfile, false, false, false, false );

					System.IO.StreamReader f = new System.IO.StreamReader(tempfile, this.pCaller.pEncoding, false);
					System.IO.StreamWriter f2 = new System.IO.StreamWriter(templabelfile, false, this.pCaller.pEncoding);

					int recnumb = 0;
					string buffer = "";
					string tempblock = "";
					bool b_record = false;

					// Lines are collected per record in buffer, which is flushed at a blank line
					// or at the end of the file. WriteLine after the buffer's own trailing newline
					// leaves one blank line between records.
					while(f.Peek() > -1)
					{
						tempblock = f.ReadLine();
						if (tempblock.Trim().Length > 0)
						{
							// Example: the third =LDR line becomes "# Record Number: 3", a blank
							// line, then the leader.
							if (tempblock.StartsWith("=LDR"))
							{
								recnumb++;
								tempblock = "# Record Number: " + recnumb.ToString() + 
								System.Environment.NewLine + System.Environment.NewLine +
								tempblock;
								b_record = true;
							}
							buffer += tempblock + System.Environment.NewLine;
						}
						if (tempblock.Trim().Length==0 || f.Peek() == -1)
						{
							f2.WriteLine(buffer);
							buffer = "";
						}
					}
					f.Close();
					f2.Close();

					// The editor is reloaded only when at least one leader was found.
					if (b_record)
						cglobal.mglobal.UpdateEditor(this.pCaller, tempfile, templabelfile, 1, true, false);
				}
				else
				{
					//ok, update the settings xml....
					if (this.ck_autogenerate.Checked)
					{
						// Both branches save the prefix, start digit and length and differ only in
						// the autogenerate flag. Generation below reads these values back from the
						// settings, so they must be saved first. A non-numeric length is stored as
						// 0.
						cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(),"settings", "autogenerate", "yes");
						cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(),"settings", "prefix", this.txt_prefix.Text);
						cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(),"settings", "digit", this.txt_digit.Text);
						if (cglobal.mglobal.IsNumeric(this.txt_length.Text, ""))
						{
							cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(),"settings", "digit_length", this.txt_length.Text);
						}
						else
						{
							cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(),"settings", "digit_length", "0");
						}
					}
					else
					{
						cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(),"settings", "autogenerate", "no");
						cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(),"settings", "prefix", this.txt_prefix.Text);
						cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(),"settings", "digit", this.txt_digit.Text);
						if (cglobal.mglobal.IsNumeric(this.txt_length.Text, ""))
						{
							cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(),"settings", "digit_length", this.txt_length.Text);
						}
						else
						{
							cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(),"settings", "digit_length", "0");
						}
					}
					if (this.ckgenerate.Checked)
					{
						// An empty entry defaults to 001. Only a five-character entry such as
						// 949$b is split, giving currField 949 and currSubfield b. Any other entry
						// is used whole as the tag.
						string currField = this.txt_field_subfield.Text;
						if (currField == "")
							currField = "001";
						string currSubfield = "";
						if (currField.Length == 5)
						{
							currSubfield = currField.Substring(4,1);
							currField = currField.Substring(0,3);
						}

						string tempfile = cglobal.mglobal.GenerateTempFile();
						string templabelfile = cglobal.mglobal.GenerateTempFile();
						pCaller.SaveFile(tempfile, false, false );

						System.IO.StreamReader f = new System.IO.StreamReader(tempfile, this.pCaller.pEncoding, false);
						System.IO.StreamWriter f2 = new System.IO.StreamWriter(templabelfile, false, this.pCaller.pEncoding);

						string buffer = "";
						string tempblock = "";
						string controlnumb = "";
						bool b_modifyrecord = false;
						bool b_containsfield = false;

						while(f.Peek() > -1)
						{
							tempblock = f.ReadLine();
							if (tempblock.Trim().Length > 0)
							{
								if (tempblock.StartsWith("=LDR"))
								{
									// Each leader starts a new record and arms the placeholder.
									// Clearing it later means this record gets no number.
									controlnumb = "{me_controlnum}";
								}
								if (tempblock.StartsWith("=" + currField))
								{
									// Without Always insert, a record that already has the tag
									// gets no number. With it, the placeholder goes on its own
									// line after that field.
									if (currSubfield == "")
									{
										if (ck_repeat.Checked==false)
											controlnumb = "";
										else
										{
											tempblock = tempblock + System.Environment.NewLine + controlnumb;
											b_containsfield = true;
										}
									}
									else
									{
										// When a subfield is given, the placeholder plus
										// {me_subfield} is appended to the field line. A line
										// lacking the subfield always gets it, and one that has it
										// gets it only with Always insert.
										if (tempblock.IndexOf("$" + currSubfield) > -1)
										{
											//ok, there's the subfield... is it already occupied?
											if (ck_repeat.Checked==false)
												controlnumb = "";
											else
											{
												tempblock = tempblock + controlnumb + "{me_subfield}";
												b_containsfield = true;
											}
										}
										else
										{
											//New subfield...
											tempblock = tempblock + controlnumb + "{me_subfield}";
											b_containsfield = true;
										}
									}
								}

                                try
                                {
                                    // The first line whose numeric tag is above the target, such
                                    // as 035 when the target is 001, gets the placeholder on a
                                    // line before it, which keeps tag order. Lines too short for
                                    // Substring or with non-numeric tags throw, and the empty
                                    // catch skips them.
                                    if (cglobal.mglobal.IsNumeric(tempblock.Substring(1, 3), "") && Convert.ToInt32(tempblock.Substring(1, 3)) > Convert.ToInt32(currField) && !b_containsfield && controlnumb.Length > 0)
                                    {
                                        tempblock = controlnumb + System.Environment.NewLine + tempblock;
                                        b_containsfield = true;
                                    }
                                } catch {}

								buffer += tempblock + System.Environment.NewLine;
							}

								// A blank line, or the last line of the file, flushes the buffered
								// record, so a last record with no trailing blank line is written
								// too.
								if (tempblock.Trim().Length==0 || f.Peek() == -1)
								{
									if (buffer.Length > 0)
									{
										// A record with no matching field and no higher tag gets
										// the placeholder at its end.
										if (b_containsfield == false)
											buffer += controlnumb + System.Environment.NewLine;

										if (controlnumb.Length > 0)
										{
											string prefix = "";
											string postfix = "";
											string l_length = "";

											cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(),"settings", "prefix", "", ref prefix);
											cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(),"settings", "digit", "0",ref postfix);
											cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(),"settings", "digit_length", "0", ref l_length);

											// The stored digit is incremented and saved once per
											// numbered record, but this record uses the value read
											// before the increment.
											if (cglobal.mglobal.IsNumeric(postfix, ""))
											{
												int curr_postfix = Convert.ToInt32(postfix);
												curr_postfix++;
												cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(),"settings", "digit", curr_postfix.ToString());
											}

											if (cglobal.mglobal.IsNumeric(l_length, ""))
											{
												// Example: prefix oc, digit 7 and length 5 give
												// oc00007, and 8 is stored for the next record.
												postfix = postfix.PadLeft(Convert.ToInt32(l_length), '0');
											}

											if (controlnumb != "")
											{
												if (currSubfield.Length > 0)
												{
													// A placeholder appended to an existing line becomes
													// $ plus the subfield code and the number. A
													// standalone placeholder line becomes a new field
													// whose two indicators are backslashes, e.g. =949
													// \\$boc00007.
													if (buffer.IndexOf(controlnumb + "{me_subfield}") > -1)
														buffer = buffer.Replace(controlnumb + "{me_subfield}", "$" + currSubfield + prefix + postfix);
													else
														buffer = buffer.Replace(controlnumb, "=" + currField + "  \\\\$" + currSubfield + prefix + postfix);
												}
												else
												{
													// Replace rewrites every placeholder in the buffer.
													buffer = buffer.Replace(controlnumb, "=" + currField + "  " + prefix + postfix);
												}
												b_modifyrecord = true;
											}
										}
									}

									f2.WriteLine(buffer);
									buffer = "";
									// Only the field flag is reset here; controlnumb keeps its
									// value until the next leader.
									b_containsfield = false;
								}
						}
						f.Close();
						f2.Close();

						// The editor is reloaded only if at least one record received a number.
						if (b_modifyrecord)
							cglobal.mglobal.UpdateEditor(this.pCaller, tempfile, templabelfile, 1, true, false);
					}
				}
			}
			else
			{
				//Don't save the settings, jut paste the value;
				IDataObject iData = Clipboard.GetDataObject();
				string currNum = "";
				int num;
				// When both boxes are numeric, the digit is formatted with a mask of zeros, so
				// digit 42 and length 5 give the prefix plus 00042. Otherwise the texts are joined
				// as typed. Settings and the stored digit stay unchanged in this mode.
				if (cglobal.mglobal.IsNumeric(this.txt_digit.Text, "") && cglobal.mglobal.IsNumeric(this.txt_length.Text, ""))
				{
					num = Convert.ToInt32(this.txt_digit.Text);
					currNum = this.txt_prefix.Text + num.ToString("".PadLeft(Convert.ToInt32(this.txt_length.Text),'0'));
				}
				else
				{
					currNum = this.txt_prefix.Text + this.txt_digit.Text;
				}

				// The clipboard is used to paste into the editor. The data object captured before
				// the paste is put back afterwards if there was one.
				Clipboard.SetDataObject(currNum);
				objEdit.rtxt_Edit.Paste();
				if (iData != null)
				{
					Clipboard.SetDataObject(iData);					
				}
			}
			this.Close();
			
		}

		private void txt_digit_TextChanged(object sender, System.EventArgs e)
		{
		
		}

		private void txt_digit_KeyDown(object sender, KeyEventArgs e)
		{
		
		}

		private void ck_autogenerate_CheckedChanged(object sender, System.EventArgs e)
		{
		
		}

		private void checkBox1_CheckedChanged(object sender, System.EventArgs e)
		{
		
		}

		/// <summary>
		/// Marking record numbers ignores the numbering options, so their inputs are disabled while
		/// it is checked. This handler is wired to Click, not CheckedChanged.
		/// </summary>
		private void checkBox1_Click(object sender, System.EventArgs e)
		{
			if (this.ck_label.Checked)
			{
				this.txt_digit.Enabled = false;
				this.txt_prefix.Enabled = false;
				this.txt_length.Enabled = false;
				this.ck_autogenerate.Enabled = false;
				this.ckgenerate.Enabled = false;
			}
			else
			{
				this.txt_digit.Enabled = true;
				this.txt_prefix.Enabled = true;
				this.txt_length.Enabled = true;
				this.ck_autogenerate.Enabled = true;
				this.ckgenerate.Enabled = true;
			}
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Designer components are released only on explicit disposal, not during finalization.
			if (disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.lb_prefix = new System.Windows.Forms.Label();
            this.txt_prefix = new System.Windows.Forms.TextBox();
            this.txt_digit = new System.Windows.Forms.TextBox();
            this.lb_digit = new System.Windows.Forms.Label();
            this.ck_autogenerate = new System.Windows.Forms.CheckBox();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.txt_length = new System.Windows.Forms.TextBox();
            this.lb_length = new System.Windows.Forms.Label();
            this.ckgenerate = new System.Windows.Forms.CheckBox();
            this.ck_label = new System.Windows.Forms.CheckBox();
            this.txt_field_subfield = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.ck_repeat = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lb_prefix
            // 
            this.lb_prefix.AutoSize = true;
            this.lb_prefix.Location = new System.Drawing.Point(15, 79);
            this.lb_prefix.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lb_prefix.Name = "lb_prefix";
            this.lb_prefix.Size = new System.Drawing.Size(121, 20);
            this.lb_prefix.TabIndex = 0;
            this.lb_prefix.Text = "Number Prefix:";
            // 
            // txt_prefix
            // 
            this.txt_prefix.Location = new System.Drawing.Point(15, 109);
            this.txt_prefix.Margin = new System.Windows.Forms.Padding(4);
            this.txt_prefix.Name = "txt_prefix";
            this.txt_prefix.Size = new System.Drawing.Size(210, 26);
            this.txt_prefix.TabIndex = 1;
            // 
            // txt_digit
            // 
            this.txt_digit.Location = new System.Drawing.Point(15, 178);
            this.txt_digit.Margin = new System.Windows.Forms.Padding(4);
            this.txt_digit.Name = "txt_digit";
            this.txt_digit.Size = new System.Drawing.Size(210, 26);
            this.txt_digit.TabIndex = 3;
            this.txt_digit.TextChanged += new System.EventHandler(this.txt_digit_TextChanged);
            this.txt_digit.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_digit_KeyDown);
            // 
            // lb_digit
            // 
            this.lb_digit.AutoSize = true;
            this.lb_digit.Location = new System.Drawing.Point(15, 148);
            this.lb_digit.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lb_digit.Name = "lb_digit";
            this.lb_digit.Size = new System.Drawing.Size(90, 20);
            this.lb_digit.TabIndex = 2;
            this.lb_digit.Text = "Start Digit:";
            // 
            // ck_autogenerate
            // 
            this.ck_autogenerate.Location = new System.Drawing.Point(14, 58);
            this.ck_autogenerate.Margin = new System.Windows.Forms.Padding(4);
            this.ck_autogenerate.Name = "ck_autogenerate";
            this.ck_autogenerate.Size = new System.Drawing.Size(390, 30);
            this.ck_autogenerate.TabIndex = 4;
            this.ck_autogenerate.Text = "Insert in new records";
            this.ck_autogenerate.CheckedChanged += new System.EventHandler(this.ck_autogenerate_CheckedChanged);
            // 
            // button1
            // 
            this.button1.BackColor = System.Drawing.SystemColors.Control;
            this.button1.Location = new System.Drawing.Point(300, 40);
            this.button1.Margin = new System.Windows.Forms.Padding(4);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(120, 40);
            this.button1.TabIndex = 5;
            this.button1.Text = "OK";
            this.button1.UseVisualStyleBackColor = false;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.BackColor = System.Drawing.SystemColors.Control;
            this.button2.Location = new System.Drawing.Point(300, 100);
            this.button2.Margin = new System.Windows.Forms.Padding(4);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(120, 40);
            this.button2.TabIndex = 6;
            this.button2.Text = "Close";
            this.button2.UseVisualStyleBackColor = false;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // txt_length
            // 
            this.txt_length.Location = new System.Drawing.Point(15, 244);
            this.txt_length.Margin = new System.Windows.Forms.Padding(4);
            this.txt_length.Name = "txt_length";
            this.txt_length.Size = new System.Drawing.Size(210, 26);
            this.txt_length.TabIndex = 8;
            // 
            // lb_length
            // 
            this.lb_length.AutoSize = true;
            this.lb_length.Location = new System.Drawing.Point(15, 214);
            this.lb_length.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lb_length.Name = "lb_length";
            this.lb_length.Size = new System.Drawing.Size(208, 20);
            this.lb_length.TabIndex = 7;
            this.lb_length.Text = "Digit Length (minus prefix)";
            // 
            // ckgenerate
            // 
            this.ckgenerate.Location = new System.Drawing.Point(14, 93);
            this.ckgenerate.Margin = new System.Windows.Forms.Padding(4);
            this.ckgenerate.Name = "ckgenerate";
            this.ckgenerate.Size = new System.Drawing.Size(390, 30);
            this.ckgenerate.TabIndex = 9;
            this.ckgenerate.Text = "Generate in current file";
            // 
            // ck_label
            // 
            this.ck_label.Location = new System.Drawing.Point(14, 130);
            this.ck_label.Margin = new System.Windows.Forms.Padding(4);
            this.ck_label.Name = "ck_label";
            this.ck_label.Size = new System.Drawing.Size(390, 30);
            this.ck_label.TabIndex = 10;
            this.ck_label.Text = "Mark Record Numbers";
            this.ck_label.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            this.ck_label.Click += new System.EventHandler(this.checkBox1_Click);
            // 
            // txt_field_subfield
            // 
            this.txt_field_subfield.Location = new System.Drawing.Point(15, 41);
            this.txt_field_subfield.Margin = new System.Windows.Forms.Padding(4);
            this.txt_field_subfield.Name = "txt_field_subfield";
            this.txt_field_subfield.Size = new System.Drawing.Size(210, 26);
            this.txt_field_subfield.TabIndex = 12;
            this.txt_field_subfield.Text = "001";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(15, 11);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(280, 20);
            this.label1.TabIndex = 11;
            this.label1.Text = "Field/Subfield (example: 001, 949$b)";
            // 
            // ck_repeat
            // 
            this.ck_repeat.Location = new System.Drawing.Point(14, 26);
            this.ck_repeat.Margin = new System.Windows.Forms.Padding(4);
            this.ck_repeat.Name = "ck_repeat";
            this.ck_repeat.Size = new System.Drawing.Size(390, 30);
            this.ck_repeat.TabIndex = 13;
            this.ck_repeat.Text = "Always insert";
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.Ivory;
            this.groupBox1.Controls.Add(this.ck_repeat);
            this.groupBox1.Controls.Add(this.ck_autogenerate);
            this.groupBox1.Controls.Add(this.ckgenerate);
            this.groupBox1.Controls.Add(this.ck_label);
            this.groupBox1.Location = new System.Drawing.Point(16, 278);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(433, 170);
            this.groupBox1.TabIndex = 14;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Options";
            // 
            // frmControlNumb
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(120F, 120F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(462, 460);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.txt_field_subfield);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txt_length);
            this.Controls.Add(this.lb_length);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.txt_digit);
            this.Controls.Add(this.lb_digit);
            this.Controls.Add(this.txt_prefix);
            this.Controls.Add(this.lb_prefix);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "frmControlNumb";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Generate Control Numbers";
            this.Load += new System.EventHandler(this.frmControlNumb_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmControlNumb_KeyDown);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}

}
