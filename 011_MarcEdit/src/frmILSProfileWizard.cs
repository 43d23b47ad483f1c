/*
 * Provides a dialog that edits one ILS integration profile, kept as keys in the "integrations"
 * section of the integration config file. LoadProfile reads keys built as "ils_" + profile + field
 * into the controls, and cmdSave_Click strips the name down to letters, writes the fields through
 * SaveILSProfile and adds the name to the semicolon-separated "ils_profiles" list. Choosing a type
 * runs ResetControls and then enables or relabels controls for that type. The search server id
 * reaches the form through cross_form_data after the server selection dialog closes.
 * GetServiceName turns that id into a display name from the batch XML file.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.IO;

namespace MarcEdit
{
    public class frmILSProfileWizard : Form
    {
        private System.ComponentModel.IContainer components = null;
        #region Private variables
        private Label label1;
        private Label label2;
        private ComboBox cmb_type;
        private Label label3;
        private TextBox txt_profilename;
        private PictureBox pictureBox1;
        private GroupBox gp_connection;
        private CheckBox ck_Show;
        private CheckBox ck_ignore_cert;
        private CheckBox ckProxy;
        private TextBox txt_password;
        private Label label5;
        private TextBox txt_username;
        private Label label4;
        private PictureBox cmdOpen;
        private Label lb_host;
        private GroupBox gp_search;
        private CheckBox ck_usez3950;
        private LinkLabel lnk_select_server;
        private Label lb_ils_service;
        private PictureBox pictureBox2;
        private Button cmdSave;
        private Button cmdClose;
        private ComboBox txt_host;
        private CheckBox ck_Oauth;
        private LinkLabel lnk_test_authentication;
        #endregion
        /// <summary>
        /// Holds the selected search server id; "" means none chosen. It is internal so the
        /// selection dialog, which gets this form through objWiz, can reach it. Both the link
        /// handler and SaveILSProfile compare its ToString() with "" before using it.
        /// </summary>
        internal object cross_form_data = "";

        public frmILSProfileWizard()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Labels are sized before the form is placed in the middle of its screen.
        /// </summary>
        private void frmILSProfileWizard_Load(object sender, EventArgs e)
        {
            cglobal.mglobal.SizeLabels(this, false);
            ReallyCenterToScreen();
        }

        /// <summary>
        /// Centres the form in the working area of the screen that holds it, not the whole screen,
        /// so the taskbar is left out.
        /// </summary>
        protected void ReallyCenterToScreen()
        {
            var screen = System.Windows.Forms.Screen.FromControl(this).WorkingArea;

            // Math.Max keeps the top-left corner inside the working area when the form is bigger
            // than it: with a 800-wide area at X 0 and a 1000-wide form, (800 - 1000) / 2 = -100
            // becomes 0.
            Location = new System.Drawing.Point()
            {
                X = Math.Max(screen.X, screen.X + (screen.Width - this.Width) / 2),
                Y = Math.Max(screen.Y, screen.Y + (screen.Height - this.Height) / 2)
            };
        }

        #region Methods
        /// <summary>
        /// Fills the controls from stored keys. Nothing beyond the name box is loaded unless
        /// "ils_enabled" is "1". The type is selected first, because that raises
        /// cmb_type_SelectedIndexChanged, which resets the checkboxes; the saved values are applied
        /// after it so the reset cannot overwrite them.
        /// </summary>
        internal void LoadProfile(string profile)
        {
            string sVal = "";
            string orgProfile = profile;
            // An empty name and "default" (any case) both map to an empty profile part, so keys
            // read as "ils_hostname" and so on, the same keys the default branch of SaveILSProfile
            // writes. A profile "main" reads "ils_mainhostname".
            if (profile == "" || profile.ToLower() == "default")
            {
                profile = "";
                this.txt_profilename.Text = "default";
            }
            else
            {
                this.txt_profilename.Text = orgProfile;
            }

            // sVal is passed by ref and reused for every key below, so each branch tests only the
            // value of the most recent read.
            cglobal.cxmlini.GetSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", "ils_enabled", "0", ref sVal);

            if (sVal == "1")
            {
                cglobal.cxmlini.GetSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", "ils_" + profile + "name", "", ref sVal);

                // The stored name must equal a list item exactly ("Alma", "Local", "Koha"); with
                // no match the type stays unselected and no type-specific setup runs.
                for (int i = 0; i < cmb_type.Items.Count; i++)
                {
                    if (cmb_type.Items[i].ToString() == sVal)
                    {
                        cmb_type.SelectedIndex = i;
                        break;

                    }
                }

                cglobal.cxmlini.GetSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", "ils_" + profile + "hostname", "", ref sVal);
                this.txt_host.Text = sVal;

                cglobal.cxmlini.GetSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", "ils_" + profile + "username", "", ref sVal);
                this.txt_username.Text = sVal;

                cglobal.cxmlini.GetSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", "ils_" + profile + "password", "", ref sVal);
                // The password is stored encrypted and is decrypted here with the same key
                // argument that SaveILSProfile passes to Encrypt.
                this.txt_password.Text = cglobal.mglobal.Decrypt(sVal, "ENCRYPTION_KEY_PLACEHOLDER");

                // A missing key gives "-1", so each checkbox is ticked only by an explicit "1".
                cglobal.cxmlini.GetSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", "ils_" + profile + "ignore_ssl", "-1", ref sVal);

                if (sVal == "1")
                {
                    this.ck_ignore_cert.Checked = true;
                }
                else
                {
                    this.ck_ignore_cert.Checked = false;
                }

                cglobal.cxmlini.GetSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", "ils_" + profile + "use_proxy", "-1", ref sVal);

                if (sVal == "1")
                {
                    this.ckProxy.Checked = true;
                }
                else
                {
                    this.ckProxy.Checked = false;
                }

                cglobal.cxmlini.GetSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", "ils_" + profile + "use_oauth", "-1", ref sVal);

                if (sVal == "1")
                {
                    this.ck_Oauth.Checked = true;
                }
                else
                {
                    this.ck_Oauth.Checked = false;
                }

                if (cmb_type.Text.ToLower() == "koha")
                {
                    this.ck_Oauth.Enabled = true;
                    this.ck_Oauth.Visible = true;
                }

                // A stored server id also counts as enabling search: z3950 "0" with z3950_id "4"
                // ticks the box and sets sVal to "1", so the id is read again below. With z3950
                // "0" and z3950_id "-1", sVal stays "-1" and the box is cleared.
                cglobal.cxmlini.GetSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", "ils_" + profile + "z3950", "", ref sVal);

                if (sVal != "1")
                {
                    cglobal.cxmlini.GetSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", "ils_" + profile + "z3950_id", "-1", ref sVal);

                    if (sVal != "-1")
                    {
                        this.ck_usez3950.Checked = true;
                        sVal = "1";
                    }
                }

                if (sVal == "1")
                {
                    this.ck_usez3950.Checked = true;
                    cglobal.cxmlini.GetSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", "ils_" + profile + "z3950_id", "-1", ref sVal);

                    // A negative id clears the box. A non-numeric id throws in Convert.ToInt32,
                    // and the empty catch leaves the box ticked with the label unchanged.
                    try
                    {
                        if (Convert.ToInt32(sVal) >= 0)
                        {
                            lb_ils_service.Text = GetServiceName(sVal);    //this is the id... need to get the name.
                            lnk_select_server.Visible = true;
                            System.Windows.Forms.Application.DoEvents();
                        }
                        else
                            this.ck_usez3950.Checked = false;
                    }
                    catch
                    {
                    }
                }
                else
                    this.ck_usez3950.Checked = false;
            }
        }

        /// <summary>
        /// Writes every field of the form under the given profile. A name equal to "default" in any
        /// case writes the unprefixed keys that LoadProfile reads for the default profile. Both
        /// branches set "ils_enabled" to "1".
        /// </summary>
        private void SaveILSProfile(string sprofile)
        {
            // When the config file does not exist yet, it is seeded from the integrations.xml in
            // the shadow configs folder. A failed copy is ignored, and the writes below go ahead
            // anyway.
            if (!File.Exists(cglobal.mglobal.IntegrationConfigPath()))
            {
                try
                {
                    File.Copy(cglobal.mglobal.ShadowConfigsDataPath() + "integrations.xml", cglobal.mglobal.IntegrationConfigPath(), true);
                }
                catch
                { }
            }

            // cmb_type is a DropDownList, so SelectedIndex stays -1 until the user picks a type.
            if (cmb_type.SelectedIndex == -1)
            {
                cglobal.mglobal.RaiseError("You must select an ILS system.");
                return;
            }

            if (sprofile.ToLower() == "default")
            {
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", "ils_enabled", "1");
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", "ils_hostname", this.txt_host.Text);
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", "ils_username", this.txt_username.Text);
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", "ils_password", cglobal.mglobal.Encrypt(this.txt_password.Text, "ENCRYPTION_KEY_PLACEHOLDER"));
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", "ils_name", this.cmb_type.Text);

                if (ck_ignore_cert.Checked)
                    cglobal.cxmlini.SaveSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", "ils_ignore_ssl", "1");
                else
                    cglobal.cxmlini.SaveSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", "ils_ignore_ssl", "0");

                if (ckProxy.Checked)
                    cglobal.cxmlini.SaveSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", "ils_use_proxy", "1");
                else
                    cglobal.cxmlini.SaveSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", "ils_use_proxy", "0");

                if (ck_Oauth.Checked)
                    cglobal.cxmlini.SaveSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", "ils_use_oauth", "1");
                else
                    cglobal.cxmlini.SaveSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", "ils_use_oauth", "0");

                if (ck_usez3950.Checked)
                    cglobal.cxmlini.SaveSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", "ils_z3950", "1");
                else
                    cglobal.cxmlini.SaveSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", "ils_z3950", "0");

                // The id is written only when a server was chosen in this session, so an empty
                // cross_form_data leaves any earlier stored id in place.
                if (cross_form_data.ToString() != "")
                {
                    cglobal.cxmlini.SaveSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", "ils_z3950_id", cross_form_data.ToString());
                }
            }

            else
            {
                // Keys join the name directly with the field, so "MainLib" writes
                // "ils_MainLibhostname". The name needs no separator because cmdSave_Click leaves
                // only letters in it.
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", "ils_enabled", "1");
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", "ils_" + sprofile + "hostname", this.txt_host.Text);
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", "ils_" + sprofile + "username", this.txt_username.Text);
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", "ils_" + sprofile + "password", cglobal.mglobal.Encrypt(this.txt_password.Text, "ENCRYPTION_KEY_PLACEHOLDER"));
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", "ils_" + sprofile + "name", this.cmb_type.Text);

                if (ck_ignore_cert.Checked)
                    cglobal.cxmlini.SaveSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", "ils_" + sprofile + "ignore_ssl", "1");
                else
                    cglobal.cxmlini.SaveSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", "ils_" + sprofile + "ignore_ssl", "0");

                if (ckProxy.Checked)
                    cglobal.cxmlini.SaveSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", "ils_" + sprofile + "use_proxy", "1");
                else
                    cglobal.cxmlini.SaveSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", "ils_" + sprofile + "use_proxy", "0");

                if (ck_Oauth.Checked)
                    cglobal.cxmlini.SaveSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", "ils_" + sprofile + "use_oauth", "1");
                else
                    cglobal.cxmlini.SaveSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", "ils_" + sprofile + "use_oauth", "0");

                if (ck_usez3950.Checked)
                    cglobal.cxmlini.SaveSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", "ils_" + sprofile + "z3950", "1");
                else
                    cglobal.cxmlini.SaveSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", "ils_" + sprofile + "z3950", "0");

                if (cross_form_data.ToString() != "")
                {
                    cglobal.cxmlini.SaveSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", "ils_" + sprofile + "z3950_id", cross_form_data.ToString());
                }
            }
        }

        /// <summary>
        /// Opens the batch XML file and returns the name under the service whose id attribute
        /// matches. It returns "" when no node matches or when loading or querying throws.
        /// </summary>
        private string GetServiceName(string id)
        {
            try
            {
                string filename = cglobal.mglobal.MEBatchPath();

                System.Xml.XmlDocument xDoc = new System.Xml.XmlDocument();
                xDoc.Load(filename);

                System.Xml.XmlNode xNode = xDoc.SelectSingleNode("mebatch_db/service[@id='" + id + "']/name");

                if (xNode != null)
                {
                    return xNode.InnerText;

                }
                return "";
            }
            catch
            {
                return "";
            }
        }
        #endregion

        #region Events
        private void cmdClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Saves the profile, records its name in "ils_profiles", and closes the form with
        /// DialogResult.OK.
        /// </summary>
        private void cmdSave_Click(object sender, EventArgs e)
        {
            string profileName = this.txt_profilename.Text;

            if (profileName == "")
            {
                cglobal.mglobal.RaiseError("The Profile name cannot be left blank.");
                return;
            }

            // Every character that is not an ASCII letter is removed: "Main Lib 2" becomes
            // "MainLib". A name with no letters becomes "", which builds the same key names as the
            // default profile.
            string cleanName = Regex.Replace(profileName, "[^a-zA-Z]", "");
            SaveILSProfile(cleanName);
            string profileList = "";

            // When the list key is missing, it starts as "default", so saving "MainLib" stores
            // "default;MainLib".
            cglobal.cxmlini.GetSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", "ils_profiles", "default", ref profileList);
            string[] pl = profileList.Split(";".ToCharArray());

            bool bVal = false;

            // The match is exact and case-sensitive, so a name already in the list is not added
            // twice, but "Default" does not match "default".
            foreach (string p in pl)
            {
                if (p == cleanName)
                {
                    bVal = true;
                    break;
                }
            }

            if (!bVal)
            {
                profileList = profileList + ";" + cleanName;
            }

            cglobal.cxmlini.SaveSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", "ils_profiles", profileList);
            this.DialogResult = DialogResult.OK;
            Close();
        }

        private void ck_Show_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// ResetControls runs before the switch, so each case only sets what differs from the
        /// common baseline. A type with no case keeps that baseline.
        /// </summary>
        private void cmb_type_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Clearing the host items removes the region hosts added by the first case, so the
            // other types start with a free-text host box.
            this.txt_host.Items.Clear();
            this.label5.Text = "Password:";

            ResetControls();

            switch (this.cmb_type.Text.ToLower())
            {
                // Adds fixed regional API hosts and preselects the first. The username is disabled
                // and the password box is relabelled as a token.
                case "alma":
                    {
                        this.cmdOpen.Visible = false;
                        string[] data = { "https://api-na.hosted.exlibrisgroup.com", "https://api-eu.hosted.exlibrisgroup.com", "https://api-ap.hosted.exlibrisgroup.com", "https://api-ca.hosted.exlibrisgroup.com", "https://api-cn.hosted.exlibrisgroup.com.cn" };
                        this.txt_host.Items.AddRange(data);
                        this.txt_host.SelectedIndex = 0;
                        this.txt_username.Enabled = false;
                        this.label5.Text = "Alma Token:";
                        this.label5.Enabled = true;
                        this.lb_host.Enabled = true;
                        this.ck_Show.Enabled = true;
                        // Ticking ck_Show raises its CheckStateChanged handler, which sets the
                        // mask character to '*'.
                        this.ck_Show.Checked = true;
                        this.ck_Oauth.Enabled = false;
                        this.ck_Oauth.Checked = false;
                        this.lnk_test_authentication.Visible = false;
                        break;
                    }
                // A local database file replaces the network connection. The browse button is
                // shown, the host label becomes a path label, and the credential, proxy,
                // certificate and server search options are turned off.
                case "local":
                    {
                        this.cmdOpen.Visible = true;
                        this.cmdOpen.Enabled = true;
                        this.txt_username.Enabled = false;
                        this.txt_password.Enabled = false;
                        this.ck_usez3950.Checked = false;
                        this.ck_usez3950.Enabled = false;
                        this.lnk_select_server.Enabled = false;
                        this.ckProxy.Enabled = false;
                        this.ckProxy.Checked = false;
                        this.ck_ignore_cert.Enabled = false;
                        this.ck_ignore_cert.Checked = false;
                        this.lb_host.Enabled = true;
                        this.ck_Oauth.Enabled = false;
                        this.ck_Oauth.Visible = false;
                        this.lb_host.Text = "Database Path:";
                        this.lnk_test_authentication.Visible = false;
                        break;
                    }

                // The only case that shows and ticks the CSRF token option and shows the
                // credential test link.
                case "koha":
                    {
                        this.lb_host.Text = "Host:";
                        this.lb_host.Enabled = true;
                        this.label5.Text = "Password:";
                        this.label5.Enabled = true;
                        this.label4.Enabled = true;
                        this.ck_Oauth.Enabled = true;
                        this.ck_Oauth.Checked = true;
                        this.ck_Oauth.Visible = true;
                        this.lnk_test_authentication.Visible = true;
                        break;
                    }
            }
        }

        /// <summary>
        /// Returns every connection control to the same baseline before a type applies its own
        /// changes. Server search starts ticked and certificate ignoring unticked, while proxy and
        /// the token option start off and hidden.
        /// </summary>
        private void ResetControls()
        {
            this.txt_host.Enabled = true;
            this.cmdOpen.Enabled = false;
            this.cmdOpen.Visible = false;

            this.txt_password.Enabled = true;
            this.txt_password.PasswordChar = '*';

            this.txt_username.Enabled = true;

            this.ckProxy.Checked = false;
            this.ckProxy.Enabled = true;

            this.ck_ignore_cert.Checked = false;
            this.ck_ignore_cert.Enabled = true;

            this.ck_usez3950.Checked = true;
            this.lnk_select_server.Enabled = true;

            this.lb_host.Enabled = false;
            this.label4.Enabled = false;
            this.label5.Enabled = false;

            this.ck_Oauth.Enabled = false;
            this.ck_Oauth.Visible = false;
            this.ck_Oauth.Checked = false;
        }

        /// <summary>
        /// Shows the server selection dialog modally and passes this form through objWiz.
        /// cross_form_data is read only after the dialog returns.
        /// </summary>
        private void lnk_select_server_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            frmSelectILS fSI = new frmSelectILS();
            fSI.objWiz = this;
            fSI.ShowDialog();

            if (cross_form_data.ToString() != "")
            {
                try
                {
                    // The same id checks as in LoadProfile: a negative id clears search, and a
                    // non-numeric id is ignored by the empty catch.
                    if (Convert.ToInt32(cross_form_data) >= 0)
                    {
                        lb_ils_service.Text = GetServiceName(cross_form_data.ToString());    //this is the id... need to get the name.
                        lnk_select_server.Visible = true;
                        System.Windows.Forms.Application.DoEvents();
                    }
                    else
                        this.ck_usez3950.Checked = false;
                }
                catch
                {
                }
            }
        }

        private void cmdOpen_Click(object sender, EventArgs e)
        {
            string sb = cglobal.mglobal.OpenFile("", "Database File (*.db)|*.db", "*.db", "Open Database");

            // A cancelled or blank result leaves the current host text unchanged.
            if (sb.Trim().Length > 0)
            {
                this.txt_host.Text = sb;
            }
        }

        private void txt_host_Leave(object sender, EventArgs e)
        {
            if (txt_host.Text.IndexOf("http://") < 0 && txt_host.Text.IndexOf("https://") < 0 && cmb_type.Text.ToLower() == "koha")
            { 
                cglobal.mglobal.RaiseMessage("The hostname appears to be invalid.  The Koha integration utilizes Koha's HTTP API.  Hostnames must be in the following format: \nhttp://my.ils.com or https://my.ils.com");
                return;
            }
        }

        /// <summary>
        /// Clearing ck_Show sets PasswordChar to '\0', which shows the text in plain; ticking it
        /// sets '*' again.
        /// </summary>
        private void ck_Show_CheckStateChanged(object sender, EventArgs e)
        {
            if (ck_Show.Checked == false)
            {
                txt_password.PasswordChar = '\0';
            }
            else
            {
                txt_password.PasswordChar = '*';
            }
        }

        /// <summary>
        /// Sends the username, password and host typed into the form to the API client's Authorize
        /// call. The ssl and oauth values are set inside this method, so the client gets SSL errors
        /// not ignored and OAuth on.
        /// </summary>
        private void lnk_test_authentication_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string username = this.txt_username.Text;
            string password = this.txt_password.Text;
            string host = this.txt_host.Text;
            string ssl = "-1";
            string oauth = "1";

            koha_api.Bib_Actions ba = new koha_api.Bib_Actions();
            ba.Host = host;

            if (ssl == "1")
                ba.Ignore_SSL_Errors = true;
            else
                ba.Ignore_SSL_Errors = false;

            if (oauth == "1")
                ba.OAuth = true;
            else
                ba.OAuth = false;

            // Both outcomes report Error_Message and open a results window that shows the client's
            // internal debug text.
            if (ba.Authorize(username, password))
            {
                cglobal.mglobal.RaiseError("Authorization successfulvia provided username/password info.\nStatus: " + ba.Error_Message);
                frmResults f = new frmResults();
                f.LoadString(ba.Internal_Debug_Message);
                f.Show();
            } else
            {
                cglobal.mglobal.RaiseError("Unable to authorize via provided username/password info.\nError Message: " + ba.Error_Message);
                frmResults f = new frmResults();
                f.LoadString(ba.Internal_Debug_Message);
                f.Show();
            }
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls. The designer states for ck_Oauth, ck_ignore_cert and ck_usez3950
        /// last only until a type is chosen, because ResetControls then replaces them.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.label2 = new Label();
            this.cmb_type = new ComboBox();
            this.label3 = new Label();
            this.txt_profilename = new TextBox();
            this.pictureBox1 = new PictureBox();
            this.gp_connection = new GroupBox();
            this.lnk_test_authentication = new LinkLabel();
            this.ck_Oauth = new CheckBox();
            this.txt_host = new ComboBox();
            this.ck_Show = new CheckBox();
            this.ck_ignore_cert = new CheckBox();
            this.ckProxy = new CheckBox();
            this.txt_password = new TextBox();
            this.label5 = new Label();
            this.txt_username = new TextBox();
            this.label4 = new Label();
            this.cmdOpen = new PictureBox();
            this.lb_host = new Label();
            this.gp_search = new GroupBox();
            this.lnk_select_server = new LinkLabel();
            this.lb_ils_service = new Label();
            this.ck_usez3950 = new CheckBox();
            this.pictureBox2 = new PictureBox();
            this.cmdSave = new Button();
            this.cmdClose = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.gp_connection.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmdOpen)).BeginInit();
            this.gp_search.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(9, 14);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(133, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "ILS Profile Information";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(27, 74);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(35, 15);
            this.label2.TabIndex = 1;
            this.label2.Text = "Type:";
            // 
            // cmb_type
            // 
            this.cmb_type.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmb_type.FormattingEnabled = true;
            this.cmb_type.Items.AddRange(new object[] { "Alma", "Local", "Koha" });
            this.cmb_type.Location = new System.Drawing.Point(88, 73);
            this.cmb_type.Name = "cmb_type";
            this.cmb_type.Size = new System.Drawing.Size(108, 23);
            this.cmb_type.TabIndex = 2;
            this.cmb_type.SelectedIndexChanged += new EventHandler(this.cmb_type_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(24, 42);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(42, 15);
            this.label3.TabIndex = 3;
            this.label3.Text = "Name:";
            // 
            // txt_profilename
            // 
            this.txt_profilename.Location = new System.Drawing.Point(89, 40);
            this.txt_profilename.Name = "txt_profilename";
            this.txt_profilename.Size = new System.Drawing.Size(223, 23);
            this.txt_profilename.TabIndex = 4;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = MarcEdit.Properties.Resources.line;
            this.pictureBox1.Location = new System.Drawing.Point(30, 104);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(430, 2);
            this.pictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 5;
            this.pictureBox1.TabStop = false;
            // 
            // gp_connection
            // 
            this.gp_connection.BackColor = System.Drawing.Color.Ivory;
            this.gp_connection.Controls.Add(this.lnk_test_authentication);
            this.gp_connection.Controls.Add(this.ck_Oauth);
            this.gp_connection.Controls.Add(this.txt_host);
            this.gp_connection.Controls.Add(this.ck_Show);
            this.gp_connection.Controls.Add(this.ck_ignore_cert);
            this.gp_connection.Controls.Add(this.ckProxy);
            this.gp_connection.Controls.Add(this.txt_password);
            this.gp_connection.Controls.Add(this.label5);
            this.gp_connection.Controls.Add(this.txt_username);
            this.gp_connection.Controls.Add(this.label4);
            this.gp_connection.Controls.Add(this.cmdOpen);
            this.gp_connection.Controls.Add(this.lb_host);
            this.gp_connection.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gp_connection.Location = new System.Drawing.Point(26, 116);
            this.gp_connection.Name = "gp_connection";
            this.gp_connection.Size = new System.Drawing.Size(432, 266);
            this.gp_connection.TabIndex = 6;
            this.gp_connection.TabStop = false;
            this.gp_connection.Text = "Connection Settings";
            // 
            // lnk_test_authentication
            // 
            this.lnk_test_authentication.AutoSize = true;
            this.lnk_test_authentication.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lnk_test_authentication.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.lnk_test_authentication.Location = new System.Drawing.Point(11, 246);
            this.lnk_test_authentication.Name = "lnk_test_authentication";
            this.lnk_test_authentication.Size = new System.Drawing.Size(83, 13);
            this.lnk_test_authentication.TabIndex = 12;
            this.lnk_test_authentication.TabStop = true;
            this.lnk_test_authentication.Text = "Test Credentials";
            this.lnk_test_authentication.Visible = false;
            this.lnk_test_authentication.VisitedLinkColor = System.Drawing.Color.Blue;
            this.lnk_test_authentication.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lnk_test_authentication_LinkClicked);
            // 
            // ck_Oauth
            // 
            this.ck_Oauth.AutoSize = true;
            this.ck_Oauth.Checked = true;
            this.ck_Oauth.CheckState = CheckState.Checked;
            this.ck_Oauth.Enabled = false;
            this.ck_Oauth.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ck_Oauth.Location = new System.Drawing.Point(10, 211);
            this.ck_Oauth.Name = "ck_Oauth";
            this.ck_Oauth.Size = new System.Drawing.Size(111, 17);
            this.ck_Oauth.TabIndex = 11;
            this.ck_Oauth.Text = "Use CSRF tokens";
            this.ck_Oauth.UseVisualStyleBackColor = true;
            this.ck_Oauth.Visible = false;
            // 
            // txt_host
            // 
            this.txt_host.FormattingEnabled = true;
            this.txt_host.Location = new System.Drawing.Point(11, 38);
            this.txt_host.Name = "txt_host";
            this.txt_host.Size = new System.Drawing.Size(315, 21);
            this.txt_host.TabIndex = 10;
            this.txt_host.Leave += new EventHandler(this.txt_host_Leave);
            // 
            // ck_Show
            // 
            this.ck_Show.AutoSize = true;
            this.ck_Show.Enabled = false;
            this.ck_Show.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ck_Show.Location = new System.Drawing.Point(338, 139);
            this.ck_Show.Name = "ck_Show";
            this.ck_Show.Size = new System.Drawing.Size(53, 17);
            this.ck_Show.TabIndex = 9;
            this.ck_Show.Text = "Show";
            this.ck_Show.UseVisualStyleBackColor = true;
            this.ck_Show.CheckedChanged += new EventHandler(this.ck_Show_CheckedChanged);
            this.ck_Show.CheckStateChanged += new EventHandler(this.ck_Show_CheckStateChanged);
            // 
            // ck_ignore_cert
            // 
            this.ck_ignore_cert.AutoSize = true;
            this.ck_ignore_cert.Checked = true;
            this.ck_ignore_cert.CheckState = CheckState.Checked;
            this.ck_ignore_cert.Enabled = false;
            this.ck_ignore_cert.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ck_ignore_cert.Location = new System.Drawing.Point(10, 188);
            this.ck_ignore_cert.Name = "ck_ignore_cert";
            this.ck_ignore_cert.Size = new System.Drawing.Size(159, 17);
            this.ck_ignore_cert.TabIndex = 8;
            this.ck_ignore_cert.Text = "Ignore SSL Certificate Errors";
            this.ck_ignore_cert.UseVisualStyleBackColor = true;
            // 
            // ckProxy
            // 
            this.ckProxy.AutoSize = true;
            this.ckProxy.Enabled = false;
            this.ckProxy.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ckProxy.Location = new System.Drawing.Point(10, 166);
            this.ckProxy.Name = "ckProxy";
            this.ckProxy.Size = new System.Drawing.Size(111, 17);
            this.ckProxy.TabIndex = 7;
            this.ckProxy.Text = "Use System Proxy";
            this.ckProxy.UseVisualStyleBackColor = true;
            // 
            // txt_password
            // 
            this.txt_password.Enabled = false;
            this.txt_password.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txt_password.Location = new System.Drawing.Point(8, 138);
            this.txt_password.Name = "txt_password";
            this.txt_password.Size = new System.Drawing.Size(315, 19);
            this.txt_password.TabIndex = 6;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Enabled = false;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(8, 120);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(56, 13);
            this.label5.TabIndex = 5;
            this.label5.Text = "Password:";
            // 
            // txt_username
            // 
            this.txt_username.Enabled = false;
            this.txt_username.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txt_username.Location = new System.Drawing.Point(11, 88);
            this.txt_username.Name = "txt_username";
            this.txt_username.Size = new System.Drawing.Size(315, 19);
            this.txt_username.TabIndex = 4;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Enabled = false;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(11, 69);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(58, 13);
            this.label4.TabIndex = 3;
            this.label4.Text = "Username:";
            // 
            // cmdOpen
            // 
            this.cmdOpen.Image = MarcEdit.Properties.Resources.open_32_t;
            this.cmdOpen.Location = new System.Drawing.Point(338, 35);
            this.cmdOpen.Name = "cmdOpen";
            this.cmdOpen.Size = new System.Drawing.Size(24, 26);
            this.cmdOpen.SizeMode = PictureBoxSizeMode.Zoom;
            this.cmdOpen.TabIndex = 2;
            this.cmdOpen.TabStop = false;
            this.cmdOpen.Visible = false;
            this.cmdOpen.Click += new EventHandler(this.cmdOpen_Click);
            // 
            // lb_host
            // 
            this.lb_host.AutoSize = true;
            this.lb_host.Enabled = false;
            this.lb_host.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_host.Location = new System.Drawing.Point(11, 22);
            this.lb_host.Name = "lb_host";
            this.lb_host.Size = new System.Drawing.Size(29, 13);
            this.lb_host.TabIndex = 0;
            this.lb_host.Text = "Host";
            // 
            // gp_search
            // 
            this.gp_search.BackColor = System.Drawing.Color.Ivory;
            this.gp_search.Controls.Add(this.lnk_select_server);
            this.gp_search.Controls.Add(this.lb_ils_service);
            this.gp_search.Controls.Add(this.ck_usez3950);
            this.gp_search.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gp_search.Location = new System.Drawing.Point(26, 388);
            this.gp_search.Name = "gp_search";
            this.gp_search.Size = new System.Drawing.Size(432, 117);
            this.gp_search.TabIndex = 8;
            this.gp_search.TabStop = false;
            this.gp_search.Text = "Search Settings";
            // 
            // lnk_select_server
            // 
            this.lnk_select_server.AutoSize = true;
            this.lnk_select_server.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lnk_select_server.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.lnk_select_server.Location = new System.Drawing.Point(8, 81);
            this.lnk_select_server.Name = "lnk_select_server";
            this.lnk_select_server.Size = new System.Drawing.Size(112, 13);
            this.lnk_select_server.TabIndex = 9;
            this.lnk_select_server.TabStop = true;
            this.lnk_select_server.Text = "Select Server Settings";
            this.lnk_select_server.VisitedLinkColor = System.Drawing.Color.Blue;
            this.lnk_select_server.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lnk_select_server_LinkClicked);
            // 
            // lb_ils_service
            // 
            this.lb_ils_service.AutoSize = true;
            this.lb_ils_service.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8f, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_ils_service.Location = new System.Drawing.Point(8, 58);
            this.lb_ils_service.Name = "lb_ils_service";
            this.lb_ils_service.Size = new System.Drawing.Size(79, 13);
            this.lb_ils_service.TabIndex = 8;
            this.lb_ils_service.Text = "Selected: none";
            // 
            // ck_usez3950
            // 
            this.ck_usez3950.AutoSize = true;
            this.ck_usez3950.Checked = true;
            this.ck_usez3950.CheckState = CheckState.Checked;
            this.ck_usez3950.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ck_usez3950.Location = new System.Drawing.Point(10, 30);
            this.ck_usez3950.Name = "ck_usez3950";
            this.ck_usez3950.Size = new System.Drawing.Size(110, 17);
            this.ck_usez3950.TabIndex = 7;
            this.ck_usez3950.Text = "Use Z39.50/SRU";
            this.ck_usez3950.UseVisualStyleBackColor = true;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = MarcEdit.Properties.Resources.lines;
            this.pictureBox2.Location = new System.Drawing.Point(487, 14);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(2, 482);
            this.pictureBox2.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pictureBox2.TabIndex = 10;
            this.pictureBox2.TabStop = false;
            // 
            // cmdSave
            // 
            this.cmdSave.Location = new System.Drawing.Point(526, 39);
            this.cmdSave.Name = "cmdSave";
            this.cmdSave.Size = new System.Drawing.Size(93, 38);
            this.cmdSave.TabIndex = 11;
            this.cmdSave.Text = "Save";
            this.cmdSave.UseVisualStyleBackColor = true;
            this.cmdSave.Click += new EventHandler(this.cmdSave_Click);
            // 
            // cmdClose
            // 
            this.cmdClose.Location = new System.Drawing.Point(526, 95);
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Size = new System.Drawing.Size(93, 38);
            this.cmdClose.TabIndex = 12;
            this.cmdClose.Text = "Close";
            this.cmdClose.UseVisualStyleBackColor = true;
            this.cmdClose.Click += new EventHandler(this.cmdClose_Click);
            // 
            // frmILSProfileWizard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(671, 518);
            this.Controls.Add(this.cmdClose);
            this.Controls.Add(this.cmdSave);
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.gp_connection);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.txt_profilename);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.cmb_type);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.gp_search);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "frmILSProfileWizard";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "ILS Integration: Profile Editor";
            this.Load += new EventHandler(this.frmILSProfileWizard_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.gp_connection.ResumeLayout(false);
            this.gp_connection.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmdOpen)).EndInit();
            this.gp_search.ResumeLayout(false);
            this.gp_search.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
