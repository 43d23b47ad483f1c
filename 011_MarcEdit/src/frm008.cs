/*
 * Loads the fixed-length data elements of a MARC 006 or 008 field into a Windows form that has one
 * panel per material type, with link labels that open a help page for each element. The caller
 * sets gfield to "006" or "008" and then calls LoadData with the field line, an ActionItems value
 * and the leader. For ActionItems.Edit, LoadData works out the material type, copies each
 * character position into its text box and brings the matching panel to the front. Any other
 * ActionItems value only brings its panel forward. gItems keeps the panel type that was chosen.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
namespace MarcEdit
{
	public partial class frm008 : System.Windows.Forms.Form
	{
	    /// <summary>
	    /// Names the panel to show. Book through Visual each map to one panel in LoadData. Edit
	    /// asks LoadData to parse the line and choose the panel itself. None matches no case in
	    /// LoadData, so passing it changes nothing on screen.
	    /// </summary>
	    public enum ActionItems
	    {
	        None,
	        Book,
	        ER,
	        Map,
	        Mixed,
	        Score,
	        Serial,
	        Sound,
	        Visual,
	        Edit
	    }
		/// <summary>
		/// Book panel. LoadData brings it forward for material code a or t, or for
		/// ActionItems.Book.
		/// </summary>
		private System.Windows.Forms.Panel pBook;
		private System.Windows.Forms.LinkLabel lnkbType;
		private System.Windows.Forms.LinkLabel lnkbIlls;
		private System.Windows.Forms.LinkLabel lnkbAudn;
		private System.Windows.Forms.LinkLabel lnkbForm;
		private System.Windows.Forms.LinkLabel lnkbCont;
		private System.Windows.Forms.LinkLabel lnkbGPub;
		private System.Windows.Forms.LinkLabel lnkbConf;
		private System.Windows.Forms.LinkLabel lnkbFest;
		private System.Windows.Forms.LinkLabel lnkbIndx;
		private System.Windows.Forms.LinkLabel lnkbLitF;
		private System.Windows.Forms.LinkLabel lnkbBiog;
		/// <summary>
		/// LoadData never writes this box. For an 008 line it only disables it, because there the
		/// type comes from the leader. The other panels' Type boxes are handled the same way.
		/// </summary>
		private System.Windows.Forms.TextBox txtbType;
		private System.Windows.Forms.TextBox txtbIlls1;
		private System.Windows.Forms.TextBox txtbIlls2;
		private System.Windows.Forms.TextBox txtbIlls3;
		private System.Windows.Forms.TextBox txtbIlls4;
		private System.Windows.Forms.TextBox txtbAudn;
		private System.Windows.Forms.TextBox txtbForm;
		private System.Windows.Forms.TextBox txtbCont1;
		private System.Windows.Forms.TextBox txtbCont2;
		private System.Windows.Forms.TextBox txtbCont3;
		private System.Windows.Forms.TextBox txtbCont4;
		private System.Windows.Forms.TextBox txtbGPub;
		private System.Windows.Forms.TextBox txtbConf;
		private System.Windows.Forms.TextBox txtbFest;
		private System.Windows.Forms.TextBox txtbIndx;
		private System.Windows.Forms.TextBox txtbLitF;
		private System.Windows.Forms.TextBox txtbBiog;
		private System.Windows.Forms.Label lbbTitle;
		/// <summary>
		/// Panel for ActionItems.ER, chosen by material code m.
		/// </summary>
		private System.Windows.Forms.Panel pComp;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox txtcFile;
		private System.Windows.Forms.TextBox txtcGPub;
		private System.Windows.Forms.TextBox txtcAudn;
		private System.Windows.Forms.TextBox txtcType;
		private System.Windows.Forms.LinkLabel lnkcFile;
		private System.Windows.Forms.LinkLabel lnkcGPub;
		private System.Windows.Forms.LinkLabel lnkcAudn;
		private System.Windows.Forms.LinkLabel lnkcType;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.LinkLabel lnkbDates;
		private System.Windows.Forms.LinkLabel lnkbDtSt;
		private System.Windows.Forms.LinkLabel lnkbCtry;
		private System.Windows.Forms.LinkLabel lnkbLang;
		private System.Windows.Forms.LinkLabel lnkbMRec;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label label1;
		/// <summary>
		/// Panel for ActionItems.Map, chosen by material code e or f.
		/// </summary>
		private System.Windows.Forms.Panel pMap;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox txtmSpFm1;
		private System.Windows.Forms.TextBox txtmIndx;
		private System.Windows.Forms.TextBox txtmForm;
		private System.Windows.Forms.TextBox txtmGPub;
		private System.Windows.Forms.TextBox txtmCrTp;
		private System.Windows.Forms.TextBox txtmProj;
		private System.Windows.Forms.TextBox txtmRelf4;
		private System.Windows.Forms.TextBox txtmRelf3;
		private System.Windows.Forms.TextBox txtmRelf2;
		private System.Windows.Forms.TextBox txtmRelf1;
		private System.Windows.Forms.TextBox txtmType;
		private System.Windows.Forms.LinkLabel lnkmSpFm;
		private System.Windows.Forms.LinkLabel lnkmIndx;
		private System.Windows.Forms.LinkLabel lnkmForm;
		private System.Windows.Forms.LinkLabel lnkmGPub;
		private System.Windows.Forms.LinkLabel lnkmCrTp;
		private System.Windows.Forms.LinkLabel lnkmProj;
		private System.Windows.Forms.LinkLabel lnkmRelf;
		private System.Windows.Forms.LinkLabel lnkmType;
		private System.Windows.Forms.TextBox txtmSpFm2;
		/// <summary>
		/// Panel for ActionItems.Mixed, chosen by material code p. It carries only a type and a
		/// form box.
		/// </summary>
		private System.Windows.Forms.Panel pMixed;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox txtmmForm;
		private System.Windows.Forms.TextBox txtmmType;
		private System.Windows.Forms.LinkLabel lnkmmForm;
		private System.Windows.Forms.LinkLabel lnkmmType;
		/// <summary>
		/// Panel for ActionItems.Score, chosen by material code c or d. Its element layout is the
		/// same as the sound panel's.
		/// </summary>
		private System.Windows.Forms.Panel pScore;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TextBox txtscLTxt1;
		private System.Windows.Forms.TextBox txtscAccM1;
		private System.Windows.Forms.TextBox txtscForm;
		private System.Windows.Forms.TextBox txtscAudn;
		private System.Windows.Forms.TextBox txtscFMus;
		private System.Windows.Forms.TextBox txtscComp2;
		private System.Windows.Forms.TextBox txtscComp1;
		private System.Windows.Forms.TextBox txtscType;
		private System.Windows.Forms.LinkLabel lnkscLTxt;
		private System.Windows.Forms.LinkLabel lnkscAccM;
		private System.Windows.Forms.LinkLabel lnkscForm;
		private System.Windows.Forms.LinkLabel lnkscAudn;
		private System.Windows.Forms.LinkLabel lnkscFMus;
		private System.Windows.Forms.LinkLabel lnkscComp;
		private System.Windows.Forms.LinkLabel lnkscType;
		private System.Windows.Forms.TextBox txtscLTxt2;
		private System.Windows.Forms.TextBox txtscAccM2;
		private System.Windows.Forms.TextBox txtscAccM3;
		private System.Windows.Forms.TextBox txtscAccM4;
		private System.Windows.Forms.TextBox txtscAccM5;
		private System.Windows.Forms.TextBox txtscAccM6;
		/// <summary>
		/// Panel for ActionItems.Serial. It is chosen by code s, which an 008 line also gets from a
		/// leader type a with a bibliographic level of b, s or i.
		/// </summary>
		private System.Windows.Forms.Panel pSerial;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.TextBox txtslAlph;
		private System.Windows.Forms.TextBox txtslConf;
		private System.Windows.Forms.TextBox txtslGPub;
		private System.Windows.Forms.TextBox txtslCont1;
		private System.Windows.Forms.TextBox txtslForm;
		private System.Windows.Forms.TextBox txtslOrig;
		private System.Windows.Forms.TextBox txtslSrTp;
		private System.Windows.Forms.TextBox txtslISSN;
		private System.Windows.Forms.TextBox txtslRegl;
		private System.Windows.Forms.TextBox txtslFreq;
		private System.Windows.Forms.TextBox txtslType;
		private System.Windows.Forms.LinkLabel lnkslAlph;
		private System.Windows.Forms.LinkLabel lnkslConf;
		private System.Windows.Forms.LinkLabel lnkslGPub;
		private System.Windows.Forms.LinkLabel lnkslCont;
		private System.Windows.Forms.LinkLabel lnkslForm;
		private System.Windows.Forms.LinkLabel lnkslOrig;
		private System.Windows.Forms.LinkLabel lnkslSrTp;
		private System.Windows.Forms.LinkLabel lnkslISSN;
		private System.Windows.Forms.LinkLabel lnkslRegl;
		private System.Windows.Forms.LinkLabel lnkslFreq;
		private System.Windows.Forms.LinkLabel lnkslType;
		private System.Windows.Forms.TextBox txtslS_L;
		private System.Windows.Forms.LinkLabel lnkslS_L;
		private System.Windows.Forms.TextBox txtslCont2;
		private System.Windows.Forms.TextBox txtslCont3;
		/// <summary>
		/// Panel for ActionItems.Sound, chosen by material code i or j.
		/// </summary>
		private System.Windows.Forms.Panel PSoundRec;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.TextBox txtsdType;
		private System.Windows.Forms.LinkLabel lnksdLTxt;
		private System.Windows.Forms.LinkLabel lnksdAccM;
		private System.Windows.Forms.LinkLabel lnksdForm;
		private System.Windows.Forms.LinkLabel lnksdAudn;
		private System.Windows.Forms.LinkLabel lnksdFMus;
		private System.Windows.Forms.LinkLabel lnksdComp;
		private System.Windows.Forms.LinkLabel lnksdType;
		/// <summary>
		/// Panel for ActionItems.Visual, chosen by material code g, k, o or r.
		/// </summary>
		private System.Windows.Forms.Panel pVisual;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.TextBox txtvmTech;
		private System.Windows.Forms.TextBox txtvmTMat;
		private System.Windows.Forms.TextBox txtvmForm;
		private System.Windows.Forms.TextBox txtvmGPub;
		private System.Windows.Forms.TextBox txtvmAudn;
		private System.Windows.Forms.TextBox txtvmTime3;
		private System.Windows.Forms.TextBox txtvmTime2;
		private System.Windows.Forms.TextBox txtvmTime1;
		private System.Windows.Forms.TextBox txtvmType;
		private System.Windows.Forms.LinkLabel lnkvmTech;
		private System.Windows.Forms.LinkLabel lnkvmTMat;
		private System.Windows.Forms.LinkLabel lnkvmForm;
		private System.Windows.Forms.LinkLabel lnkvmGPub;
		private System.Windows.Forms.LinkLabel lnkvmAudn;
		private System.Windows.Forms.LinkLabel lnkvmTime;
		private System.Windows.Forms.LinkLabel lnkvmType;
		private System.Windows.Forms.Button cmd_Ok;
		private System.Windows.Forms.Button cmd_Close;
		private System.Windows.Forms.TextBox txtsdAccM6;
		private System.Windows.Forms.TextBox txtsdAccM5;
		private System.Windows.Forms.TextBox txtsdAccM4;
		private System.Windows.Forms.TextBox txtsdAccM3;
		private System.Windows.Forms.TextBox txtsdAccM2;
		private System.Windows.Forms.TextBox txtsdAccM1;
		private System.Windows.Forms.TextBox txtsdForm;
		private System.Windows.Forms.TextBox txtsdAudn;
		private System.Windows.Forms.TextBox txtsdFMus;
		private System.Windows.Forms.TextBox txtsdComp2;
		private System.Windows.Forms.TextBox txtsdComp1;
		private System.ComponentModel.Container components;
		private System.Windows.Forms.PictureBox pictureBox2;
		private System.Windows.Forms.TextBox txtslEntW;
		private System.Windows.Forms.LinkLabel lnkslEntW;
		private System.Windows.Forms.TextBox txtsdLTxt1;
		private System.Windows.Forms.TextBox txtsdLTxt2;
		/// <summary>
		/// The country, language, record, dates, date-type and source boxes sit outside the
		/// material panels. LoadData fills them only for an 008 line and disables them for an 006
		/// line.
		/// </summary>
		private System.Windows.Forms.TextBox txtCtry;
		private System.Windows.Forms.TextBox txtLang;
		private System.Windows.Forms.TextBox txtMRec;
		private System.Windows.Forms.TextBox txtDates2;
		private System.Windows.Forms.TextBox txtDates1;
		private System.Windows.Forms.TextBox txtDtSt;
		private System.Windows.Forms.TextBox txtSrce;
		private System.Windows.Forms.LinkLabel lnkSrce;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.TextBox txtcForm;
		private System.Windows.Forms.LinkLabel linkLabel1;
		private System.Windows.Forms.TextBox txtsdTrAr;
		private System.Windows.Forms.LinkLabel lnksdtrar;
		private System.Windows.Forms.TextBox txtsdPart;
		private System.Windows.Forms.LinkLabel lnksdPart;
		private System.Windows.Forms.TextBox txtscTrAr;
		private System.Windows.Forms.LinkLabel lnkscTrAr;
		private System.Windows.Forms.TextBox txtscPart;
		private System.Windows.Forms.LinkLabel lnkscPart;
		public meEditor objEditor;
		public bool insert_field = false;
		/// <summary>
		/// LoadData reads this to decide how to cut the line, so it must be set to "006" or "008"
		/// before the call. Any other value leaves the material code empty and the offset at 0, so
		/// an Edit call shows no panel.
		/// </summary>
		public string gfield = "";
	    /// <summary>
	    /// Starts as the ActionItems passed to LoadData. In the Edit path it is replaced by the
	    /// concrete type of the panel that was brought forward.
	    /// </summary>
	    public ActionItems gItems = ActionItems.None;
        public int gIndex = 0;
        public int gStart = 0;
		/// <summary>
		/// Class Constructor
		/// </summary>
		public frm008()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// SizeLabels is passed the whole form, whose controls exist only after
			// InitializeComponent has run. frm008_Load repeats the call when the form loads.
			cglobal.mglobal.SizeLabels(this, false);
		}

		/// <summary>
		/// LoadData() loads the fixed field data into the User Interface.  It splits
		/// the data into its elements and, based on the material type, shows the
		/// matching panel.
		/// </summary>
		/// <param name="sLine">The 006 or 008 field line</param>
		public void LoadData(string sLine, ActionItems item, string LDR)
		{
			// Running offset into the trimmed line. Each branch moves it forward by the width of
			// the element it just read, plus any positions it skips.
			int n = 0;
			// Material code that picks the branch of the Edit switch. It stays empty when the line
			// is empty, and then no Edit branch matches.
			string sType = "";

			// A new engine instance is created on each call and used only for the two conversions
			// below.
			mengine60.mengine60 mFunctions = cglobal.mglobal.CreateMARCEngine();

			// Both the line and the leader go through Replace_Diacritics with argument 1 before
			// any substring is taken. Every offset below therefore applies to the converted text.
			sLine = mFunctions.Replace_Diacritics(sLine,1);
            LDR = mFunctions.Replace_Diacritics(LDR, 1);

			// Set before parsing so that non-Edit calls keep the requested value. The Edit
			// branches overwrite it.
			gItems = item;
			

			// For an 006 line the first six characters are stripped, and the first remaining
			// character is used as the material code that picks the panel in the Edit switch
			// below. n is set to 1, so element offsets for 006 start just after that code in the
			// trimmed line.
			if(gfield == "006")
			{
				// With an empty 006 line nothing is trimmed and sType stays empty. The offset and
				// the disabled boxes below are still set.
				if(sLine.Length > 0)
				{
					//Trim the first six values from the line...
					sLine = sLine.Substring(6);
					sType = sLine.Substring(0,1);
				}
				n = 1;
				// These elements belong only to the 008 layout. For 006 they are disabled and keep
				// whatever text they already had.
				txtDtSt.Enabled = false;
				txtDates1.Enabled = false;
				txtDates2.Enabled = false;
				txtCtry.Enabled = false;
				txtLang.Enabled = false;
				txtMRec.Enabled = false;
				txtSrce.Enabled = false;
			}
			else if(gfield == "008")
			{
				// Only the line's length is checked here. The leader must still have at least
				// eight characters, or Substring throws ArgumentOutOfRangeException.
				if(sLine.Length >0)
				{
                    // For 008 the material code comes from leader position 6 rather than from the
                    // field line.
                    sType = LDR.Substring(6, 1);
                    if (sType == "a")
                    {
                        string slevel = LDR.Substring(7, 1);
                        // Example: leader positions 6–7 reading "as" give sType "s" and open the
                        // Serial panel. Reading "am" leaves "a", which opens the Book panel.
                        if (slevel == "b" || slevel == "s" || slevel == "i")
                        {
                            sType = "s";
                        }
                    }

					//Trim the first six values from the line...
					sLine = sLine.Substring(6);
					n = 6;
					// The trace reads as follows. Date type is at 6, first date at 7–10, second
					// date at 11–14 and country at 15–17 of the trimmed line. The offset then
					// jumps to 35 for language at 35–37, record modification at 38 and source at
					// 39. The trimmed line must therefore be at least 40 characters long, or
					// Substring throws. Positions 18–34 are left for the material-specific
					// elements.
					txtDtSt.Text = sLine.Substring(n, 1);n++;
					txtDates1.Text = sLine.Substring(n,4); n += 4;
					txtDates2.Text = sLine.Substring(n,4); n += 4;
					txtCtry.Text = sLine.Substring(n,3);
					n = 35;
					txtLang.Text = sLine.Substring(n, 3); n += 3;
					txtMRec.Text = sLine.Substring(n, 1); n++;
				    txtSrce.Text = sLine.Substring(n, 1); 
				    
				}
                // Set outside the length check, so the material elements of an 008 line always
                // start at 18. The 006 offsets are exactly 17 lower, for example 18 becomes 1.
                n = 18;
			}

			// Only Edit parses the line and fills the boxes. The other cases bring their panel
			// forward without loading text or disabling the Type box.
			switch (item)
			{
			    case ActionItems.Edit:
			        // A code that matches no case, including the empty one, changes no panel and
			        // leaves gItems as Edit.
			        switch (sType)
			        {
			            case "a":
			            case "t":
			                gItems = ActionItems.Book;
			                if (gfield == "008")
			                {
			                    txtbType.Enabled = false;
			                }
			                // For 008 the trace is: illustrations at 18–21, audience at 22, form
			                // at 23, contents at 24–27, government publication at 28, conference
			                // at 29, festschrift at 30 and index at 31. LitF is at 33 and
			                // biography at 34. For 006 each of these positions is 17 lower.
			                txtbIlls1.Text = sLine.Substring(n, 1); n++;
			                txtbIlls2.Text = sLine.Substring(n, 1); n++;
			                txtbIlls3.Text = sLine.Substring(n, 1); n++;
			                txtbIlls4.Text = sLine.Substring(n, 1); n++;
			                txtbAudn.Text = sLine.Substring(n, 1); n++;
			                txtbForm.Text = sLine.Substring(n, 1); n++;
			                txtbCont1.Text = sLine.Substring(n, 1); n++;
			                txtbCont2.Text = sLine.Substring(n, 1); n++;
			                txtbCont3.Text = sLine.Substring(n, 1); n++;
			                txtbCont4.Text = sLine.Substring(n, 1); n++;
			                txtbGPub.Text = sLine.Substring(n, 1); n++;
			                txtbConf.Text = sLine.Substring(n, 1); n++;
			                txtbFest.Text = sLine.Substring(n, 1); n++;
			                // The second increment skips one position, 32 for 008 or 15 for 006,
			                // which no Book box reads.
			                txtbIndx.Text = sLine.Substring(n, 1); n++; n++;
			                txtbLitF.Text = sLine.Substring(n, 1); n++;
			                txtbBiog.Text = sLine.Substring(n, 1); n++;
			                pBook.BringToFront();
			                break;
			            case "m":
			                gItems = ActionItems.ER;
			                if (gfield == "008")
			                {
			                    txtcType.Enabled = false;
			                }
			                // Offsets 18-21 are skipped, so Audn is read from 22. The steps of 4
			                // and 2 then put File at 26 and GPub at 28.
			                n += 4;
			                // For an 006 line, where the offset starts at 1, the same steps put
			                // Audn at 5, File at 9 and GPub at 11.
			                txtcAudn.Text = sLine.Substring(n, 1); n += 4;
			                txtcFile.Text = sLine.Substring(n, 1); n += 2;
			                txtcGPub.Text = sLine.Substring(n, 1);
			                pComp.BringToFront();
			                break;
			            case "e":
			            case "f":
			                gItems = ActionItems.Map;
			                if (gfield == "008")
			                {
			                    txtmType.Enabled = false;
			                }
			                // For 008 the trace is: relief at 18–21, then the two-character
			                // projection at 22–23. The step of 3 skips 24, so cartographic type is
			                // at 25. The next step of 3 skips 26–27, putting government
			                // publication at 28 and form at 29. Index is at 31 after skipping 30,
			                // and special format is at 33–34 after skipping 32.
			                txtmRelf1.Text = sLine.Substring(n, 1); n++;
			                txtmRelf2.Text = sLine.Substring(n, 1); n++;
			                txtmRelf3.Text = sLine.Substring(n, 1); n++;
			                txtmRelf4.Text = sLine.Substring(n, 1); n++;
			                txtmProj.Text = sLine.Substring(n, 2); n += 3;
			                txtmCrTp.Text = sLine.Substring(n, 1); n += 3;
			                txtmGPub.Text = sLine.Substring(n, 1); n++;
			                txtmForm.Text = sLine.Substring(n, 1); n += 2;
			                txtmIndx.Text = sLine.Substring(n, 1); n += 2;
			                txtmSpFm1.Text = sLine.Substring(n, 1); n++;
			                txtmSpFm2.Text = sLine.Substring(n, 1);
			                pMap.BringToFront();
			                break;
			            case "p":
			                gItems = ActionItems.Mixed;
			                if (gfield == "008")
			                {
			                    txtmmType.Enabled = false;
			                }
			                // The step of 5 skips 18–22, so form is read from 23 for 008 or from 6
			                // for 006. It is the only element this panel loads.
			                n += 5;
			                txtmmForm.Text = sLine.Substring(n, 1);
			                pMixed.BringToFront();
			                break;
			            case "c":
			            case "d":
			                gItems = ActionItems.Score;
			                if (gfield == "008")
			                {
			                    txtscType.Enabled = false;
			                }
			                // For 008 the trace is: composition at 18–19, format of music at 20,
			                // parts at 21, audience at 22, form at 23, accompanying matter at
			                // 24–29 and literary text at 30–31. Position 32 is skipped, and
			                // transposition/arrangement is at 33.
			                txtscComp1.Text = sLine.Substring(n, 1); n++;
			                txtscComp2.Text = sLine.Substring(n, 1); n++;
			                txtscFMus.Text = sLine.Substring(n, 1); n++;
			                txtscPart.Text = sLine.Substring(n, 1); n++;
			                txtscAudn.Text = sLine.Substring(n, 1); n++;
			                txtscForm.Text = sLine.Substring(n, 1); n++;
			                txtscAccM1.Text = sLine.Substring(n, 1); n++;
			                txtscAccM2.Text = sLine.Substring(n, 1); n++;
			                txtscAccM3.Text = sLine.Substring(n, 1); n++;
			                txtscAccM4.Text = sLine.Substring(n, 1); n++;
			                txtscAccM5.Text = sLine.Substring(n, 1); n++;
			                txtscAccM6.Text = sLine.Substring(n, 1); n++;
			                txtscLTxt1.Text = sLine.Substring(n, 1); n++;
			                txtscLTxt2.Text = sLine.Substring(n, 1); n++;  n++;
			                txtscTrAr.Text = sLine.Substring(n, 1);
			                pScore.BringToFront();
			                break;
			            // For 008 this branch also covers leader type a with level b, s or i,
			            // because the code was rewritten to "s" above.
			            case "s":
			                gItems = ActionItems.Serial;
			                if (gfield == "008")
			                {
			                    txtslType.Enabled = false;
			                }
			                // For 008 the trace is: frequency at 18, regularity at 19, then 20,
			                // 21, 22, 23 and 24 in order. Contents are at 25–27, government
			                // publication at 28 and conference at 29. The step of 4 skips 30–32,
			                // so Alph is at 33 and S_L at 34.
			                txtslFreq.Text = sLine.Substring(n, 1); n++;
			                txtslRegl.Text = sLine.Substring(n, 1); n++;
			                txtslISSN.Text = sLine.Substring(n, 1); n++;
			                txtslSrTp.Text = sLine.Substring(n, 1); n++;
			                txtslOrig.Text = sLine.Substring(n, 1); n++;
			                txtslForm.Text = sLine.Substring(n, 1); n++;
			                txtslEntW.Text = sLine.Substring(n, 1); n++;
			                txtslCont1.Text = sLine.Substring(n, 1); n++;
			                txtslCont2.Text = sLine.Substring(n, 1); n++;
			                txtslCont3.Text = sLine.Substring(n, 1); n++;
			                txtslGPub.Text = sLine.Substring(n, 1); n++;
			                txtslConf.Text = sLine.Substring(n, 1); n += 4;
			                txtslAlph.Text = sLine.Substring(n, 1); n++;
			                txtslS_L.Text = sLine.Substring(n, 1);
			                pSerial.BringToFront();
			                break;
			            case "i":
			            case "j":
			                gItems = ActionItems.Sound;
			                if (gfield == "008")
			                {
			                    txtsdType.Enabled = false;
			                }
			                // Reads the same positions as the Score branch, 18–31, then skips 32
			                // and reads transposition/arrangement at 33. The boxes are on the
			                // sound panel instead.
			                txtsdComp1.Text = sLine.Substring(n, 1); n++;
			                txtsdComp2.Text = sLine.Substring(n, 1); n++;
			                txtsdFMus.Text = sLine.Substring(n, 1); n++;
			                txtsdPart.Text = sLine.Substring(n, 1); n++;
			                txtsdAudn.Text = sLine.Substring(n, 1); n++;
			                txtsdForm.Text = sLine.Substring(n, 1); n++;
			                txtsdAccM1.Text = sLine.Substring(n, 1); n++;
			                txtsdAccM2.Text = sLine.Substring(n, 1); n++;
			                txtsdAccM3.Text = sLine.Substring(n, 1); n++;
			                txtsdAccM4.Text = sLine.Substring(n, 1); n++;
			                txtsdAccM5.Text = sLine.Substring(n, 1); n++;
			                txtsdAccM6.Text = sLine.Substring(n, 1); n++;
			                txtsdLTxt1.Text = sLine.Substring(n, 1); n++;
			                txtsdLTxt2.Text = sLine.Substring(n, 1); n++; n++;
			                txtsdTrAr.Text = sLine.Substring(n, 1); n++;
			                PSoundRec.BringToFront();
			                break;
			            case "g":
			            case "k":
			            case "o":
			            case "r":
			                gItems = ActionItems.Visual;
			                if (gfield == "008")
			                {
			                    txtvmType.Enabled = false;
			                }
			                // For 008 the trace is: running time at 18–20, then a step of 2 skips
			                // 21, so audience is at 22. The step of 6 skips 23–27, putting
			                // government publication at 28 and form at 29. The step of 4 skips
			                // 30–32, so type of material is at 33 and technique at 34.
			                txtvmTime1.Text = sLine.Substring(n, 1); n++;
			                txtvmTime2.Text = sLine.Substring(n, 1); n++;
			                txtvmTime3.Text = sLine.Substring(n, 1); n += 2;
			                txtvmAudn.Text = sLine.Substring(n, 1); n += 6;
			                txtvmGPub.Text = sLine.Substring(n, 1); n++;
			                txtvmForm.Text = sLine.Substring(n, 1); n += 4;
			                txtvmTMat.Text = sLine.Substring(n, 1); n++;
			                txtvmTech.Text = sLine.Substring(n, 1);
			                pVisual.BringToFront();
			                break;

			        }
			        break;
			    // These cases leave all boxes as they are. Data is loaded only through the Edit
			    // path.
			    case ActionItems.Book:
			        pBook.BringToFront();
			        break;
			    case ActionItems.ER:
			        pComp.BringToFront();
			        break;
			    case ActionItems.Map:
			        pMap.BringToFront();
			        break;
			    case ActionItems.Mixed:
			        pMixed.BringToFront();
			        break;
			    case ActionItems.Score:
			        pScore.BringToFront();
			        break;
			    case ActionItems.Serial:
			        pSerial.BringToFront();
			        break;
			    case ActionItems.Sound:
			        PSoundRec.BringToFront();
			        break;
			    case ActionItems.Visual:
			        pVisual.BringToFront();
			        break;
			}
		}


		/// <summary>
		/// Repeats the label sizing from the constructor when the form is shown.
		/// </summary>
		private void frm008_Load(object sender, System.EventArgs e)
		{
			cglobal.mglobal.SizeLabels(this, false);
		}
		/// <summary>
		/// Closes the form without reading back any of the edited boxes.
		/// </summary>
		private void cmd_Close_Click(object sender, System.EventArgs e)
		{
			Close();
		}
		/// <summary>
		/// Lowercases the element code and appends it, with an .shtm suffix, to a fixed help base
		/// address. The result is passed to mglobal.OpenURL. Every caller in the handlers below
		/// already passes a lowercase code.
		/// </summary>
		private void GetOCLCType(string sName)
		{
			mglobal.OpenURL("http://www.oclc.org/bibformats/en/fixedfield/" + sName.ToLower() + ".shtm");
		}

		/// <summary>
		/// Each link handler passes the code of its element. Panels share codes such as "type",
		/// "audn", "form" and "gpub", so links on different panels open the same page.
		/// </summary>
		private void lnkSrce_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			this.GetOCLCType("srce");
		}
		private void lnkbMRec_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			this.GetOCLCType("mrec");
		}
		private void lnkbLang_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			this.GetOCLCType("lang");
		}
		private void lnkbCtry_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			this.GetOCLCType("ctry");
		}
		private void lnkbDtSt_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			this.GetOCLCType("dtst");
		}
		private void lnkbDates_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			this.GetOCLCType("dates");
		}
		/// <summary>
		/// The Type link on each panel passes "type". The page opened therefore does not depend on
		/// which material panel is in front.
		/// </summary>
		private void lnksdType_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			this.GetOCLCType("type");
		}
		private void lnksdComp_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			this.GetOCLCType("comp");
		}
		private void lnksdFMus_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			this.GetOCLCType("fmus");
		}
		private void lnksdAudn_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			this.GetOCLCType("audn");
		}
		private void lnksdLTxt_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			this.GetOCLCType("ltxt");
		}
		private void lnksdAccM_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			this.GetOCLCType("accm");
		}
		private void lnksdForm_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			this.GetOCLCType("form");
		}
		private void lnkbType_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			this.GetOCLCType("type");
		}
		private void lnkbIlls_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			this.GetOCLCType("ills");
		}
		private void lnkbAudn_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			this.GetOCLCType("audn");
		}
		private void lnkbForm_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			this.GetOCLCType("form");
		}
		private void lnkbCont_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			this.GetOCLCType("cont");
		}
		private void lnkbGPub_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			this.GetOCLCType("gpub");
		}
		private void lnkbConf_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			this.GetOCLCType("conf");
		}
		private void lnkbFest_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			this.GetOCLCType("fest");
		}
		private void lnkbIndx_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			this.GetOCLCType("indx");
		}
		private void lnkbLitF_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			this.GetOCLCType("litf");
		}
		private void lnkbBiog_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			this.GetOCLCType("biog");
		}
		private void lnkcType_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			this.GetOCLCType("type");
		}
		private void lnkcAudn_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			this.GetOCLCType("audn");
		}
		private void lnkcGPub_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			this.GetOCLCType("gpub");
		}
		private void lnkcFile_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			this.GetOCLCType("file");
		}
		private void lnkmType_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			this.GetOCLCType("type");
		}
		/// <summary>
		/// A single link covers all four relief boxes, txtmRelf1 to txtmRelf4, which LoadData reads
		/// from four consecutive positions.
		/// </summary>
		private void lnkmRelf_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			this.GetOCLCType("relf");
		}
		private void lnkmProj_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			this.GetOCLCType("proj");
		}
		private void lnkmCrTp_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			this.GetOCLCType("crtp");
		}
	}
}
