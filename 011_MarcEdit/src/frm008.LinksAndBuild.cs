/*
 * Link handlers on this form pass short lowercase codes to GetOCLCType, and the OK handler turns
 * the form's text boxes into a fixed-field string that it writes into the editor's rich text box.
 * Build006 and Build008 first pad short text boxes with backslashes up to their MaxLength, then
 * join the boxes chosen by gItems in a fixed order, with literal backslashes at positions that
 * have no box. cmd_Ok_Click picks the builder from gfield and then replaces line gIndex or inserts
 * at the caret, depending on insert_field. These fields and objEditor must be set before OK is
 * clicked.
 */
using System;
using System.Windows.Forms;
namespace MarcEdit
{
	public partial class frm008 : System.Windows.Forms.Form
	{
		/// <summary>
		/// Links map to codes, not one code per link: gpub is sent by lnkmGPub, lnkslGPub and
		/// lnkvmGPub, and type and form are each sent by several links, so GetOCLCType only sees
		/// the code.
		/// </summary>
		private void lnkmGPub_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			GetOCLCType("gpub");
		}

		private void lnkmForm_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			GetOCLCType("form");
		}

		private void lnkmIndx_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			GetOCLCType("indx");
		}

		private void lnkmSpFm_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			GetOCLCType("spfm");
		}

		private void lnkmmType_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			GetOCLCType("type");
		}

		private void lnkmmForm_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			GetOCLCType("form");
		}

		private void lnkscType_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			GetOCLCType("type");
		}

		private void lnkscComp_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			GetOCLCType("comp");
		}

		private void lnkscFMus_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			GetOCLCType("fmus");
		}

		private void lnkscAudn_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			GetOCLCType("audn");
		}

		private void lnkscForm_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			GetOCLCType("form");
		}

		private void lnkscAccM_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			GetOCLCType("accm");
		}

		private void lnkscLTxt_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			GetOCLCType("ltxt");
		}

		private void lnkslType_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			GetOCLCType("type");
		}

		private void lnkslFreq_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			GetOCLCType("freq");
		}

		private void lnkslRegl_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			GetOCLCType("regl");
		}

		private void lnkslISSN_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			GetOCLCType("issn");
		}

		private void lnkslSrTp_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			GetOCLCType("srtp");
		}

		private void lnkslOrig_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			GetOCLCType("orig");
		}

		private void lnkslForm_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			GetOCLCType("form");
		}

		private void lnkslEntW_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			GetOCLCType("entw");
		}

		private void lnkslCont_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			GetOCLCType("cont");
		}

		private void lnkslGPub_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			GetOCLCType("gpub");
		}

		private void lnkslConf_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			GetOCLCType("conf");
		}

		private void lnkslAlph_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			GetOCLCType("alph");
		}

		/// <summary>
		/// This link sends succ, a code that does not match the S_L in its name.
		/// </summary>
		private void lnkslS_L_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			GetOCLCType("succ");
		}

		private void lnkvmType_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			GetOCLCType("type");
		}

		private void lnkvmTime_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			GetOCLCType("time");
		}

		private void lnkvmAudn_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			GetOCLCType("audn");
		}

		private void lnkvmGPub_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			GetOCLCType("gpub");
		}

		private void lnkvmForm_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			GetOCLCType("form");
		}

		private void lnkvmTMat_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			GetOCLCType("tmat");
		}

		private void lnkvmTech_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			GetOCLCType("tech");
		}

		/// <summary>
		/// A gfield of 006 selects Build006, and any other value, 008 included, selects Build008.
		/// </summary>
		private void cmd_Ok_Click(object sender, System.EventArgs e)
		{
			string text = "";
			if (gfield == "006") {
				text = Build006();
			} else {
				text = Build008();
			}
			// On replace, only a gfield of 008 keeps the old line's prefix; any other gfield
			// rewrites the whole line with an =006 tag.
			if (!insert_field) {
				if (gfield == "008") {
					// The first 12 characters of the existing line are kept, and Substring throws
					// ArgumentOutOfRangeException if that line is shorter than 12 characters.
					string[] arrTxt = objEditor.rtxt_Edit.Lines;
					changeLine(objEditor.rtxt_Edit, gIndex, arrTxt[gIndex].Substring(0, 12) + text);
				} else {
					changeLine(objEditor.rtxt_Edit, gIndex, "=006  " + text);
				}

			} else {
				if (gfield == "008") {
					// The two-digit year plus the two-digit month and day from ToString("00") give
					// six digits, so a month of 3 becomes 03. With the six-character tag, that
					// makes the same 12-character prefix the replace branch keeps.
					text = "=008  " + DateTime.Now.Year.ToString().Substring(2) + DateTime.Now.Month.ToString("00") + DateTime.Now.Day.ToString("00") + text;
				} else {
					text = "=006  " + text;
				}
				// Setting SelectedText replaces the current selection, or inserts at the caret
				// when nothing is selected. The caret is then moved back to gStart.
				objEditor.rtxt_Edit.SelectedText = text + Environment.NewLine;
				objEditor.rtxt_Edit.SelectionStart = gStart;
			}
			// The form closes right after the editor text is written, so the padded boxes are not
			// shown again.
			this.Close();
		}

		private void changeLine(RichTextBox RTB, int line, string text)
		{
			int s1 = RTB.GetFirstCharIndexFromLine(line);
			int s2 = line < RTB.Lines.Length - 1 ? RTB.GetFirstCharIndexFromLine(line + 1) - 1 : RTB.Text.Length;
			RTB.Select(s1, s2 - s1);
			RTB.SelectedText = text;
		}

		/// <summary>
		/// Only text boxes inside panels are padded here. The padding writes back into the boxes,
		/// so the visible text changes too.
		/// </summary>
		private string Build006()
		{
			int i = 0;
			int n = 0;

            for (i = 0; i < this.Controls.Count; i++) {
				if (this.Controls[i] is Panel) {
					Panel o = (Panel)this.Controls[i];
					for (n = 0; n < o.Controls.Count; n++) {
						if (o.Controls[n] is TextBox) {
							TextBox txt = (TextBox)o.Controls[n];
							if (txt.Text.Length < txt.MaxLength) {
								// Padding makes each box add exactly MaxLength characters, so
								// later boxes keep fixed positions in the joined string. A box
								// left empty with MaxLength 1 adds a single backslash.
								txt.Text = txt.Text.PadRight(txt.MaxLength, '\\');
							}
						}
					}
				}

            }

			string value = "";

			// If gItems matches no case, value stays empty and the empty string is written after
			// the tag.
			switch (gItems) {
				case ActionItems.Book:
					value = txtbType.Text + txtbIlls1.Text + txtbIlls2.Text + txtbIlls3.Text + txtbIlls4.Text + txtbAudn.Text + txtbForm.Text + txtbCont1.Text + txtbCont2.Text + txtbCont3.Text + txtbCont4.Text + txtbGPub.Text + txtbConf.Text + txtbFest.Text + txtbIndx.Text + @"\" + txtbLitF.Text + txtbBiog.Text;
					break;
				case ActionItems.ER:
					// The backslash runs fill positions that have no input box. Here there are
					// four after the type, two after the form, one after the file and six after
					// gpub.
					value = txtcType.Text + @"\\\\" + txtcAudn.Text + txtcForm.Text + @"\\" + txtcFile.Text + @"\" + txtcGPub.Text + @"\\\\\\";
					break;
				case ActionItems.Map:
					value = txtmType.Text + txtmRelf1.Text + txtmRelf2.Text + txtmRelf3.Text + txtmRelf4.Text + txtmProj.Text + @"\" + txtmCrTp.Text + @"\\" + txtmGPub.Text + txtmForm.Text + @"\" + txtmIndx.Text + @"\" + txtmSpFm1.Text + txtmSpFm2.Text;
					break;
				case ActionItems.Mixed:
					// Verbatim strings keep every backslash, so this adds five backslashes before
					// the form box and eleven after it.
					value = txtmmType.Text + @"\\\\\" + txtmmForm.Text + @"\\\\\\\\\\\";
					break;
				case ActionItems.Score:
					value = txtscType.Text + txtscComp1.Text + txtscComp2.Text + txtscFMus.Text + txtscPart.Text + txtscAudn.Text + txtscForm.Text + txtscAccM1.Text + txtscAccM2.Text + txtscAccM3.Text + txtscAccM4.Text + txtscAccM5.Text + txtscAccM6.Text + txtscLTxt1.Text + txtscLTxt2.Text + @"\" + txtscTrAr.Text + @"\";
					break;
				case ActionItems.Serial:
					value = txtslType.Text + txtslFreq.Text + txtslRegl.Text + txtslISSN.Text + txtslSrTp.Text + txtslOrig.Text + txtslForm.Text + txtslEntW.Text + txtslCont1.Text + txtslCont2.Text + txtslCont3.Text + txtslGPub.Text + txtslConf.Text + @"\\\" + txtslAlph.Text + txtslS_L.Text;
					break;
				case ActionItems.Sound:
					value = txtsdType.Text + txtsdComp1.Text + txtsdComp2.Text + txtsdFMus.Text + txtsdPart.Text + txtsdAudn.Text + txtsdForm.Text + txtsdAccM1.Text + txtsdAccM2.Text + txtsdAccM3.Text + txtsdAccM4.Text + txtsdAccM5.Text + txtsdAccM6.Text + txtsdLTxt1.Text + txtsdLTxt2.Text + @"\" + txtsdTrAr.Text + @"\";
					break;
				case ActionItems.Visual:
					// Every case starts with that category's Type box, which Build008 leaves out.
					value = txtvmType.Text + txtvmTime1.Text + txtvmTime2.Text + txtvmTime3.Text + @"\" + txtvmAudn.Text + @"\\\\\" + txtvmGPub.Text + txtvmForm.Text + @"\\\" + txtvmTMat.Text + txtvmTech.Text;
					break;
			}
			return value;
		}

		/// <summary>
		/// Unlike Build006, this also pads text boxes placed directly on the form, not only those
		/// inside panels.
		/// </summary>
		private string Build008()
		{
			int i = 0;
			int n = 0;

			for (i = 0; i < this.Controls.Count; i++) {
                if (this.Controls[i] is TextBox) {
					TextBox txt = (TextBox)this.Controls[i];
					if (txt.Text.Length < txt.MaxLength) {
						txt.Text = txt.Text.PadRight(txt.MaxLength, '\\');
					}
                } else if (this.Controls[i] is Panel) {
					Panel o = (Panel)this.Controls[i];
					for (n = 0; n < o.Controls.Count; n++) {
						if (o.Controls[n] is TextBox) {
							TextBox txt = (TextBox)o.Controls[n];
							if (txt.Text.Length < txt.MaxLength) {
								txt.Text = txt.Text.PadRight(txt.MaxLength, '\\');
							}
						}
					}
				}
            }


			// Build006 has no such shared leading boxes. The type-specific section follows these
			// four.
			string value = this.txtDtSt.Text + this.txtDates1.Text + this.txtDates2.Text + this.txtCtry.Text;

			switch (gItems) {
				case ActionItems.Book:
					// The Book, Map, Score, Sound and Visual sections match their Build006
					// counterparts with the Type box removed.
					value = value + this.txtbIlls1.Text + this.txtbIlls2.Text + this.txtbIlls3.Text + this.txtbIlls4.Text + this.txtbAudn.Text + this.txtbForm.Text + this.txtbCont1.Text + this.txtbCont2.Text + this.txtbCont3.Text + this.txtbCont4.Text + this.txtbGPub.Text + this.txtbConf.Text + this.txtbFest.Text + this.txtbIndx.Text + @"\" + this.txtbLitF.Text + this.txtbBiog.Text;
					break;
				case ActionItems.ER:
					value = value + @"\\\\" + this.txtcAudn.Text + this.txtcForm.Text + @"\\" + this.txtcFile.Text + @"\" + this.txtcGPub.Text + @"\\\\\\";
					break;
				case ActionItems.Map:
					value = value + this.txtmRelf1.Text + this.txtmRelf2.Text + this.txtmRelf3.Text + this.txtmRelf4.Text + this.txtmProj.Text + @"\" + this.txtmCrTp.Text + @"\\" + this.txtmGPub.Text + this.txtmForm.Text + @"\" + this.txtmIndx.Text + @"\" + this.txtmSpFm1.Text + this.txtmSpFm2.Text;
					break;
				case ActionItems.Mixed:
					// The Mixed section keeps only the form box, framed by five and eleven
					// backslashes.
					value = value + @"\\\\\" + this.txtmmForm.Text + @"\\\\\\\\\\\";
					break;
				case ActionItems.Score:
					value = value + this.txtscComp1.Text + this.txtscComp2.Text + this.txtscFMus.Text + this.txtscPart.Text + this.txtscAudn.Text + this.txtscForm.Text + this.txtscAccM1.Text + this.txtscAccM2.Text + this.txtscAccM3.Text + this.txtscAccM4.Text + this.txtscAccM5.Text + this.txtscAccM6.Text + this.txtscLTxt1.Text + this.txtscLTxt2.Text + @"\" + this.txtscTrAr.Text + @"\";
					break;
				case ActionItems.Serial:
					// The Serial section also drops txtslType and fills three positions with
					// backslashes between conf and alph.
					value = value + this.txtslFreq.Text + this.txtslRegl.Text + this.txtslISSN.Text + this.txtslSrTp.Text + this.txtslOrig.Text + this.txtslForm.Text + this.txtslEntW.Text + this.txtslCont1.Text + this.txtslCont2.Text + this.txtslCont3.Text + this.txtslGPub.Text + this.txtslConf.Text + @"\\\" + this.txtslAlph.Text + this.txtslS_L.Text;
					break;
				case ActionItems.Sound:
					value = value + this.txtsdComp1.Text + this.txtsdComp2.Text + this.txtsdFMus.Text + this.txtsdPart.Text + this.txtsdAudn.Text + this.txtsdForm.Text + this.txtsdAccM1.Text + this.txtsdAccM2.Text + this.txtsdAccM3.Text + this.txtsdAccM4.Text + this.txtsdAccM5.Text + this.txtsdAccM6.Text + this.txtsdLTxt1.Text + this.txtsdLTxt2.Text + @"\" + this.txtsdTrAr.Text + @"\";
					break;
				case ActionItems.Visual:
					value = value + this.txtvmTime1.Text + this.txtvmTime2.Text + this.txtvmTime3.Text + @"\" + this.txtvmAudn.Text + @"\\\\\" + this.txtvmGPub.Text + this.txtvmForm.Text + @"\\\" + this.txtvmTMat.Text + this.txtvmTech.Text;
					break;
			}
			// These three boxes always close the string. When gItems matches no case, the result
			// is just the leading four boxes followed by these three.
			value = value + this.txtLang.Text + this.txtMRec.Text + this.txtSrce.Text;
			return value;
		}

		private void linkLabel1_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			GetOCLCType("form");
		}

		private void lnksdPart_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			GetOCLCType("part");
		}

		private void lnksdtrar_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			GetOCLCType("trar");
		}
		/// <summary>
		/// Components are released only when disposing is true, and base.Dispose runs in both
		/// cases.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if ((components != null))
					components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
