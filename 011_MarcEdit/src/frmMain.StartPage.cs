/*
 * Builds the main form's start page from up to eight user-chosen tool shortcuts, each a picture
 * box paired with a link label. SetStartButtons reads eight tab-separated entries from the
 * "startwindow" section of the XML settings, fills the slots in order, and tags each control with
 * its tool key. If no entry is set, or the build throws, it falls back to SetDefaultStartPage,
 * which shows four fixed tools and hides the other four slots. Clicking a link sends its Tag to
 * UserDefinedLinkLabel_LinkClicked, which maps the key to the menu handler that opens that tool.
 * The key strings in both switches must therefore stay in step.
 */
using System;
using System.Windows.Forms;


namespace MarcEdit
{
	/// <summary>
	/// Summary description for frmMain.
	/// </summary>
	public partial class frmMain : System.Windows.Forms.Form
	{
        /// <summary>
        /// Reads the saved start-page entries and applies them to the eight slots, then repaints
        /// the layout panel. The form's controls must already exist, because the slots are the
        /// designer fields pictUserDefined1..8 and lnkUserDefined1..8.
        /// </summary>
        private void SetStartButtons()
		{
			// Each of the keys UserDefined1 to UserDefined8 is read by ref into the matching
			// element; an element the call leaves unset stays null and is handled by the blank
			// test below.
			string[] names = new string[8];
			cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "startwindow", "UserDefined1", "", ref names[0]);
			cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "startwindow", "UserDefined2", "", ref names[1]);
			cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "startwindow", "UserDefined3", "", ref names[2]);
			cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "startwindow", "UserDefined4", "", ref names[3]);
			cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "startwindow", "UserDefined5", "", ref names[4]);
			cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "startwindow", "UserDefined6", "", ref names[5]);
			cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "startwindow", "UserDefined7", "", ref names[6]);
			cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "startwindow", "UserDefined8", "", ref names[7]);

			// Parallel arrays: index k pairs picture box k+1 with link label k+1, so one index
			// drives both controls of a slot.
			PictureBox[] pbox = new PictureBox[8];
			LinkLabel[] llbl = new LinkLabel[8];
			pbox[0] = pictUserDefined1;
			pbox[1] = pictUserDefined2;
			pbox[2] = pictUserDefined3;
			pbox[3] = pictUserDefined4;
			pbox[4] = pictUserDefined5;
			pbox[5] = pictUserDefined6;
			pbox[6] = pictUserDefined7;
			pbox[7] = pictUserDefined8;

			llbl[0] = lnkUserDefined1;
			llbl[1] = lnkUserDefined2;
			llbl[2] = lnkUserDefined3;
			llbl[3] = lnkUserDefined4;
			llbl[4] = lnkUserDefined5;
			llbl[5] = lnkUserDefined6;
			llbl[6] = lnkUserDefined7;
			llbl[7] = lnkUserDefined8;

			try
			{
				bool foundValue = false;
                // j is the slot being filled and is kept apart from the entry index i. It advances
                // for a blank entry or a recognised key, but not for an unknown key, so j never
                // passes i.
                int j = 0;
				for (int i = 0; i < names.Length; i++)
				{
					// A null, empty or all-whitespace entry counts as blank and goes to the else
					// branch, which hides the slot.
					if(names[i] != null && names[i].Trim().Length > 0)
					{
                        // Any non-blank entry sets this flag, even one whose key matches no case,
                        // and that alone stops the default page from being used.
                        foundValue = true;

						// Entries have the form key, tab, caption. For example, "split\tSplit
						// Records" gives cols[0] = "split" for the switch and cols[1] = "Split
						// Records" for the link text.
						string[] cols = names[i].Split("\t".ToCharArray());
						// Stores the key as written, before lowering its case, in the slot's
						// position.
						UserDefinedFunctions[j] = cols[0];

						// AutoSize lets the label grow to fit whatever caption the settings
						// supply.
						llbl[j].AutoSize = true;

						// Any existing subscription is removed before adding, so a reused control
						// keeps a single handler and one click runs the tool once.
						pbox[j].Click -= UserDefinedPictureBox_Click;
						llbl[j].LinkClicked -= UserDefinedLinkLabel_LinkClicked;
						pbox[j].Click += UserDefinedPictureBox_Click;
						llbl[j].LinkClicked += UserDefinedLinkLabel_LinkClicked;

						// Keys match case-insensitively because the key is lowered here. An
						// unknown key hits no case, so j stays put and the next entry takes the
						// same slot. For example, with an unknown entry followed by
						// "merge\tMerge", merge fills slot 1 and every later entry shifts down one
						// slot.
						switch(cols[0].ToLower())
						{
							case "hexeditor":
								// A failure to load the embedded image hides only the picture; the
								// link label is still shown below, so the slot still works from
								// its text.
								try
								{
									pbox[j].Image = MarcEdit.Properties.Resources.hex;
									pbox[j].Visible = true;
								}
								catch
								{
									pbox[j].Image = null; //failed to load image
									pbox[j].Visible = false;
								}
								// The link's Tag set below is what
								// UserDefinedLinkLabel_LinkClicked switches on, so each key
								// handled here needs a matching case there to do anything when
								// clicked.
								pbox[j].Tag = cols[0];
								// This needs a second column. An entry with no tab makes cols one
								// element long, the index throws, and the outer catch swaps in the
								// default page.
								llbl[j].Text = cols[1];
								llbl[j].Tag = cols[0];
								// The picture's accessible name copies the link caption, so a
								// screen reader announces both controls of the slot with the same
								// text.
								pbox[j].AccessibleName = llbl[j].Text;
								llbl[j].Visible = true;
								// The slot counter moves on only after a slot is fully filled.
								j = j + 1;
							break;
							case "unimarctools":
								try
								{
									pbox[j].Image = MarcEdit.Properties.Resources.unimarc;
									pbox[j].Visible = true;
								}
								catch
								{
									pbox[j].Image = null; //failed to load image
									pbox[j].Visible = false;
								}
								pbox[j].Tag = cols[0];
								llbl[j].Text = cols[1];
								llbl[j].Tag = cols[0];
								pbox[j].AccessibleName = llbl[j].Text;
								llbl[j].Visible = true;
								j = j + 1;
							break;
							case "characterconvert":
								try
								{
									pbox[j].Image = MarcEdit.Properties.Resources.character_convert;
									pbox[j].Visible = true;
								}
								catch
								{
									pbox[j].Image = null; //failed to load image
									pbox[j].Visible = false;
								}
								pbox[j].Tag = cols[0];
								llbl[j].Text = cols[1];
								llbl[j].Tag = cols[0];
								pbox[j].AccessibleName = llbl[j].Text;
								llbl[j].Visible = true;
								j = j + 1;
							break;
							case "robertcompare":
								try
								{
									pbox[j].Image = MarcEdit.Properties.Resources.marccompare;
									pbox[j].Visible = true;
								}
								catch
								{
									pbox[j].Image = null; //failed to load image
									pbox[j].Visible = false;
								}
								pbox[j].Tag = cols[0];
								llbl[j].Text = cols[1];
								llbl[j].Tag = cols[0];
								pbox[j].AccessibleName = llbl[j].Text;
								llbl[j].Visible = true;
								j = j + 1;
							break;
							case "extractselected":
								try
								{
									pbox[j].Image = MarcEdit.Properties.Resources.extract_selected;
									pbox[j].Visible = true;
								}
								catch
								{
									pbox[j].Image = null; //failed to load image
									pbox[j].Visible = false;
								}
								pbox[j].Tag = cols[0];
								llbl[j].Text = cols[1];
								llbl[j].Tag = cols[0];
								pbox[j].AccessibleName = llbl[j].Text;
								llbl[j].Visible = true;
								j = j + 1;
							break;
							case "delimiter":
								try
								{
									pbox[j].Image = MarcEdit.Properties.Resources.fw_convert2_icon;
									pbox[j].Visible = true;
								}
								catch
								{
									pbox[j].Image = null; //failed to load image
									pbox[j].Visible = false;
								}
								pbox[j].Tag = cols[0];
								llbl[j].Text = cols[1];
								llbl[j].Tag = cols[0];
								pbox[j].AccessibleName = llbl[j].Text;
								llbl[j].Visible = true;
								j = j + 1;
							break;
							case "openrefine":
								try
								{
									pbox[j].Image = MarcEdit.Properties.Resources.open_refine;
									pbox[j].Visible = true;
								}
								catch
								{
									pbox[j].Image = null; //failed to load image
									pbox[j].Visible = false;
								}
								pbox[j].Tag = cols[0];
								llbl[j].Text = cols[1];
								llbl[j].Tag = cols[0];
								pbox[j].AccessibleName = llbl[j].Text;
								llbl[j].Visible = true;
								j = j + 1;
							break;
							case "explorer":
								try
								{
									pbox[j].Image = MarcEdit.Properties.Resources.database;
									pbox[j].Visible = true;
								}
								catch
								{
									pbox[j].Image = null; //failed to load image
									pbox[j].Visible = false;
								}
								pbox[j].Tag = cols[0];
								llbl[j].Text = cols[1];
								llbl[j].Tag = cols[0];
								pbox[j].AccessibleName = llbl[j].Text;
								llbl[j].Visible = true;
								j = j + 1;
							break;
							case "harvester":
								try
								{
									pbox[j].Image = MarcEdit.Properties.Resources.oai_harvester_new;
									pbox[j].Visible = true;
								}
								catch
								{
									pbox[j].Image = null; //failed to load image
									pbox[j].Visible = false;
								}
								pbox[j].Tag = cols[0];
								llbl[j].Text = cols[1];
								llbl[j].Tag = cols[0];
								pbox[j].AccessibleName = llbl[j].Text;
								llbl[j].Visible = true;
								j = j + 1;
							break;
							case "z3950":
								try
								{
									pbox[j].Image = MarcEdit.Properties.Resources.z3950_new;
									pbox[j].Visible = true;
								}
								catch
								{
									pbox[j].Image = null; //failed to load image
									pbox[j].Visible = false;
								}
								pbox[j].Tag = cols[0];
								llbl[j].Text = cols[1];
								llbl[j].Tag = cols[0];
								pbox[j].AccessibleName = llbl[j].Text;
								llbl[j].Visible = true;
								j = j + 1;
							break;
							case "join":
								try
								{
									pbox[j].Image = MarcEdit.Properties.Resources.marcjoin;
									pbox[j].Visible = true;
								}
								catch
								{
									pbox[j].Image = null; //failed to load image
									pbox[j].Visible = false;
								}
								pbox[j].Tag = cols[0];
								llbl[j].Text = cols[1];
								llbl[j].Tag = cols[0];
								pbox[j].AccessibleName = llbl[j].Text;
								llbl[j].Visible = true;
								j = j + 1;
								break;
							case "split":
								try
								{
									pbox[j].Image = MarcEdit.Properties.Resources.marcsplit;
									pbox[j].Visible = true;
								}
								catch
								{
									pbox[j].Image = null; //failed to load image
									pbox[j].Visible = false;
								}
								pbox[j].Tag = cols[0];
								llbl[j].Text = cols[1];
								llbl[j].Tag = cols[0];
								pbox[j].AccessibleName = llbl[j].Text;
								llbl[j].Visible = true;
								j = j + 1;
								break;
							case "merge":
								try
								{
									pbox[j].Image = MarcEdit.Properties.Resources.marcmerge;
									pbox[j].Visible = true;
								}
								catch
								{
									pbox[j].Image = null; //failed to load image
									pbox[j].Visible = false;
								}
								pbox[j].Tag = cols[0];
								llbl[j].Text = cols[1];
								llbl[j].Tag = cols[0];
								pbox[j].AccessibleName = llbl[j].Text;
								llbl[j].Visible = true;
								j = j + 1;
								break;
							case "rda":
								try
								{
									pbox[j].Image = MarcEdit.Properties.Resources.rda_helper_new;
									pbox[j].Visible = true;
								}
								catch
								{
									pbox[j].Image = null; //failed to load image
									pbox[j].Visible = false;
								}
								pbox[j].Tag = cols[0];
								llbl[j].Text = cols[1];
								llbl[j].Tag = cols[0];
								pbox[j].AccessibleName = llbl[j].Text;
								llbl[j].Visible = true;
								j = j + 1;
							break;
							case "validator":
								try
								{
									pbox[j].Image = MarcEdit.Properties.Resources.validator_new;
									pbox[j].Visible = true;
								}
								catch
								{
									pbox[j].Image = null; //failed to load image
									pbox[j].Visible = false;
								}
								pbox[j].Tag = cols[0];
								llbl[j].Text = cols[1];
								llbl[j].Tag = cols[0];
								pbox[j].AccessibleName = llbl[j].Text;
								llbl[j].Visible = true;
								j = j + 1;
							break;
							case "exporttab":
								try
								{
									pbox[j].Image = MarcEdit.Properties.Resources.marcedit_tabdelimited;
									pbox[j].Visible = true;
								}
								catch
								{
									pbox[j].Image = null; //failed to load image
									pbox[j].Visible = false;
								}
								pbox[j].Tag = cols[0];
								llbl[j].Text = cols[1];
								llbl[j].Tag = cols[0];
								pbox[j].AccessibleName = llbl[j].Text;
								llbl[j].Visible = true;
								j = j + 1;
							break;
							case "callnum":
								try
								{
									pbox[j].Image = MarcEdit.Properties.Resources.callnum_new;
									pbox[j].Visible = true;
								}
								catch
								{
									pbox[j].Image = null; //failed to load image
									pbox[j].Visible = false;
								}
								pbox[j].Tag = cols[0];
								llbl[j].Text = cols[1];
								llbl[j].Tag = cols[0];
								pbox[j].AccessibleName = llbl[j].Text;
								llbl[j].Visible = true;
								j = j + 1;
							break;
							case "batchprocess":
								try
								{
									pbox[j].Image = MarcEdit.Properties.Resources.marcedit_icons_fullscreen_batchprocess_doc;
									pbox[j].Visible = true;
								}
								catch
								{
									pbox[j].Image = null; //failed to load image
									pbox[j].Visible = false;
								}
								pbox[j].Tag = cols[0];
								llbl[j].Text = cols[1];
								llbl[j].Tag = cols[0];
								pbox[j].AccessibleName = llbl[j].Text;
								llbl[j].Visible = true;
								j = j + 1;
							break;
							case "clustering":
								try
								{
									pbox[j].Image = MarcEdit.Properties.Resources.clustering;
									pbox[j].Visible = true;
								}
								catch
								{
									pbox[j].Image = null; //failed to load image
									pbox[j].Visible = false;
								}
								pbox[j].Tag = cols[0];
								llbl[j].Text = cols[1];
								llbl[j].Tag = cols[0];
								pbox[j].AccessibleName = llbl[j].Text;
								llbl[j].Visible = true;
								j = j + 1;
							break;
							case "xmleditor":
								try
								{
									pbox[j].Image = MarcEdit.Properties.Resources.xml_icon;
									pbox[j].Visible = true;
								}
								catch
								{
									pbox[j].Image = null; //failed to load image
									pbox[j].Visible = false;
								}
								pbox[j].Tag = cols[0];
								llbl[j].Text = cols[1];
								llbl[j].Tag = cols[0];
								pbox[j].AccessibleName = llbl[j].Text;
								llbl[j].Visible = true;
								j = j + 1;
							break;
						}
					}
					else
					{
						// A blank entry clears and hides slot j and still advances j, so blank
						// entries keep later entries in their saved positions. For example, with
						// "" and then "join\tJoin", slot 1 is hidden and Join appears in slot 2.
						pbox[j].Image = null;
						pbox[j].Tag = "";
						pbox[j].Visible = false;
						pbox[j].AccessibleName = "";
						llbl[j].Tag = "";
						llbl[j].Visible = false;
						j = j + 1;
					}
				}
			
				if(foundValue)
				{
					// The arrays only ever hold the controls read from these fields above, so each
					// field receives back the same control it already referenced.
					this.pictUserDefined1 = pbox[0];
					this.lnkUserDefined1 = llbl[0];
					this.pictUserDefined2 = pbox[1];
					this.lnkUserDefined2 = llbl[1];
					this.pictUserDefined3 = pbox[2];
					this.lnkUserDefined3 = llbl[2];
					this.pictUserDefined4 = pbox[3];
					this.lnkUserDefined4 = llbl[3];
					this.pictUserDefined5 = pbox[4];
					this.lnkUserDefined5 = llbl[4];
					this.pictUserDefined6 = pbox[5];
					this.lnkUserDefined6 = llbl[5];
					this.pictUserDefined7 = pbox[6];
					this.lnkUserDefined7 = llbl[6];
					this.pictUserDefined8 = pbox[7];
					this.lnkUserDefined8 = llbl[7];
				}
				else
				{
					// None of the eight entries held text, so the fixed default set is shown.
					SetDefaultStartPage();
				}
			}
			catch(Exception)
			{
				SetDefaultStartPage();
			}

			// Invalidating with true repaints the panel and all its children. DoEvents then
			// processes pending window messages so the new slots are drawn before the method
			// returns.
			tableLayoutPanel1.Invalidate(true);
			Application.DoEvents();

		}

        private void CenterLinkBox(LinkLabel linkLabel, PictureBox pictureBox)
		{

		}


		/// <summary>
		/// Fills slots 1 to 4 with fixed tools and always hides slots 5 to 8. Each slot repeats the
		/// same steps as SetStartButtons: set the image in its own try, then set the Tag and
		/// caption, then attach the click handlers.
		/// </summary>
		private void SetDefaultStartPage()
		{
			//Items - Delimiter, Explorer, Harvester, Z39.50. The remaining slots stay hidden until the user edits the startup page
			
			try
			{
				// These keys differ in case from the lowercase switch labels. The click handler
				// lowers the Tag before matching, so "Z3950" still reaches the "z3950" case.
				UserDefinedFunctions[0] = "Delimiter";
				UserDefinedFunctions[1] = "Explorer";
				UserDefinedFunctions[2] = "Harvester";
				UserDefinedFunctions[3] = "Z3950";

				// Only this slot's picture is hidden if its image fails; its link is still set and
				// shown after the catch.
				try
				{
					pictUserDefined1.Image = MarcEdit.Properties.Resources.fw_convert2_icon;
					pictUserDefined1.Visible = true;
					pictUserDefined1.Tag = UserDefinedFunctions[0];
				}
				catch
				{
					pictUserDefined1.Image = null; //failed to load image
					pictUserDefined1.Visible = false;
				}
				lnkUserDefined1.Text = "Export Tab Delimited Text";
				lnkUserDefined1.Tag = UserDefinedFunctions[0];
				lnkUserDefined1.Visible = true;
				
				// Removing before adding keeps exactly one subscription, even when this runs after
				// SetStartButtons has already wired the same controls.
				pictUserDefined1.Click -= UserDefinedPictureBox_Click;
				lnkUserDefined1.LinkClicked -= UserDefinedLinkLabel_LinkClicked;
				pictUserDefined1.Click += UserDefinedPictureBox_Click;
				lnkUserDefined1.LinkClicked += UserDefinedLinkLabel_LinkClicked;

				try
				{
					pictUserDefined2.Image = MarcEdit.Properties.Resources.database;
					pictUserDefined2.Visible = true;
					pictUserDefined2.Tag = UserDefinedFunctions[1];
				}
				catch
				{
					pictUserDefined2.Image = null;
					pictUserDefined2.Visible = false;
				}
				lnkUserDefined2.Text = "MARC SQL Explorer";
				lnkUserDefined2.Tag = UserDefinedFunctions[1];
				lnkUserDefined2.Visible = true;
				
				pictUserDefined2.Click -= UserDefinedPictureBox_Click;
				lnkUserDefined2.LinkClicked -= UserDefinedLinkLabel_LinkClicked;
				pictUserDefined2.Click += UserDefinedPictureBox_Click;
				lnkUserDefined2.LinkClicked += UserDefinedLinkLabel_LinkClicked;

				try
				{
					pictUserDefined3.Image = MarcEdit.Properties.Resources.oai_harvester_new;
					pictUserDefined3.Tag = UserDefinedFunctions[2];
					pictUserDefined3.Visible = true;
				}
				catch
				{
					pictUserDefined3.Image = null;
					pictUserDefined3.Visible = false;
				}
				lnkUserDefined3.Text = "Harvest OAI Records";
				lnkUserDefined3.Tag = UserDefinedFunctions[2];
				lnkUserDefined3.Visible = true;
				
				pictUserDefined3.Click -= UserDefinedPictureBox_Click;
				lnkUserDefined3.LinkClicked -= UserDefinedLinkLabel_LinkClicked;
				pictUserDefined3.Click += UserDefinedPictureBox_Click;
				lnkUserDefined3.LinkClicked += UserDefinedLinkLabel_LinkClicked;
				
				try
				{
					pictUserDefined4.Image = MarcEdit.Properties.Resources.z3950_new;
					pictUserDefined4.Tag = UserDefinedFunctions[3];
					pictUserDefined4.Visible = true;
				}
				catch
				{
					pictUserDefined4.Image = null;
					pictUserDefined4.Visible = false;	
				}
				lnkUserDefined4.Text = "Z39.50/SRU Client";
				lnkUserDefined4.Tag = UserDefinedFunctions[3];
				lnkUserDefined4.Visible = true;
				
				pictUserDefined4.Click -= UserDefinedPictureBox_Click;
				lnkUserDefined4.LinkClicked -= UserDefinedLinkLabel_LinkClicked;
				pictUserDefined4.Click += UserDefinedPictureBox_Click;
				lnkUserDefined4.LinkClicked += UserDefinedLinkLabel_LinkClicked;
			}
			catch
			{
				pictUserDefined1.Visible = false;
				lnkUserDefined1.Visible = false;
				pictUserDefined2.Visible = false;
				lnkUserDefined2.Visible = false;
				pictUserDefined3.Visible = false;
				lnkUserDefined3.Visible = false;
				pictUserDefined4.Visible = false;
				lnkUserDefined4.Visible = false;
			}

			// Reached on both paths, so slots 5 to 8 are hidden even when the four defaults fail.
			pictUserDefined5.Visible = false;
			lnkUserDefined5.Visible = false;
			pictUserDefined6.Visible = false;
			lnkUserDefined6.Visible = false;
			pictUserDefined7.Visible = false;
			lnkUserDefined7.Visible = false;
			pictUserDefined8.Visible = false;
			lnkUserDefined8.Visible = false;
		}

		/// <summary>
		/// Opens the tool whose key is stored in the clicked link's Tag by calling the matching
		/// menu handler with the link as sender and fresh event args. A key with no case does
		/// nothing, and a hidden slot's Tag of "" matches no case.
		/// </summary>
		private void UserDefinedLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			switch(((LinkLabel)sender).Tag.ToString().ToLower())
			{
				case "hexeditor":
					mnuFileMARCSpy_Click(sender, new System.EventArgs());
				break;
				case "unimarctools":
					mnuToolsUnimarcTools_Click(sender, new System.EventArgs());
				break;
				case "characterconvert":
					convertToolStripMenuItem_Click(sender, new System.EventArgs());
				break;
				case "robertcompare":
					muntoolsMarcCompare_Click(sender, new System.EventArgs());
				break;
				case "delimiter":
					mnuAddinTranslator_Click(sender, new System.EventArgs());
				break;
				case "openrefine":
					mnuToolOpenRefineExport_Click(sender, new System.EventArgs());
				break;
				case "explorer":
					toolStripMenuItem3_Click(sender, new System.EventArgs());
				break;
				case "harvester":
					// The OAI harvester is reached through a new meEditor window: it is created
					// with a null argument and shown first, then its harvester menu handler is
					// invoked on it.
					var m = new meEditor(null);
					m.Show();
					m.mnuToolsOAI_Click(sender, new System.EventArgs());
				break;
				case "z3950":
					mnuAddinZ39_50_Click(sender, new System.EventArgs());
				break;
				case "join":
					mnuToolsJoin_Click(sender, new System.EventArgs());
				break;
				case "split":
					mnuToolsSplit_Click(sender, new System.EventArgs());
				break;
				case "merge":
					mnutoolsmerge_Click(sender, new System.EventArgs());
				break;
				case "rda":
					toolStripMenuItem5_Click(sender, new System.EventArgs());
				break;
				case "validator":
					mnuAddinValidator_Click(sender, new System.EventArgs());
				break;
				case "exporttab":
					mnuToolsTabbed_Click(sender, new System.EventArgs());
				break;
				case "callnum":
					mnuGenerateCallnumber_Click(sender, new System.EventArgs());
				break;
				case "batchprocess":
					mnuFileToolsBatch_Click(sender, new System.EventArgs());
				break;
				case "clustering":
					toolClusterData_Click(sender, new System.EventArgs());
				break;
				case "extractselected":
					mnuToolsExtract_Click(sender, new System.EventArgs());
				break;
				// The XML editor is a plug-in: it starts as its Plug-ins menu entry does.
				case "xmleditor":
					item_Click(new ToolStripMenuItem { Tag = "xmleditor" }, e);
				break;

			}
		}
		

		

	}
}
