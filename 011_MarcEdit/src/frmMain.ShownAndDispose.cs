/*
 * Handles main-form events: when the form is first shown it builds the taskbar jump list, two
 * handlers open non-modal helper forms, and Dispose releases designer components before the base
 * form.
 */
using System;


using System.Security.Cryptography;
using System.Windows.Forms;

using ICSharpCode.SharpZipLib.Zip;
using FormatHandler;
using alma_api;
using oclc_api;
using marcvalidator;
namespace MarcEdit
{
	public partial class frmMain : Form
	{

        private void lnkMarcToolsStart_ChangeUICues(object sender, UICuesEventArgs e)
		{

		}

        private void frmMain_Shown(object sender, System.EventArgs e)
        {

            try
            {
                SetJumpList();
            }
            catch
            {
                cglobal.mglobal.LogError("Error creating jump list -- this is not a fatal error...Jumplist option disabled");
                // Saving "0" for enable_taskbar_jumplist turns the jump list option off after any
                // failure, and the error is only logged.
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "enable_taskbar_jumplist", "0");

            }

        }



        private void lnkAskMabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            frm_askmabel frm = new frm_askmabel();
            frm.Show();
            // The page path is the config data path with ask_mabel.html appended and no separator
            // added.
            frm.NavigateToPage(cglobal.mglobal.ConfigDataPath() + "ask_mabel.html");
        }

        private void mnuToolsUtilitiesCompareRecords_Click(object sender, EventArgs e)
        {
            frmExtractDifferences frm = new frmExtractDifferences();
            frm.Show();
        }

        protected override void Dispose(bool disposing)
        {
            // The components field can be null, so the check avoids a null dereference.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
