using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace ftpbrowseDialog
{
	/// <summary>
	/// Edits the shared host, username and password in helpers, and loads their current values when
	/// the form opens.
	/// </summary>
	public class frmConnectionInfo : Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox txt_Host;
		private System.Windows.Forms.TextBox txt_username;
		private System.Windows.Forms.TextBox txt_Password;
		private System.Windows.Forms.Button cmdOK;
		private System.Windows.Forms.Button cmdClose;
		/// <summary>
		/// Internal so ftpDialogFactory can tick it before showing the dialog.
		/// </summary>
		internal System.Windows.Forms.CheckBox ckftp;
		private System.Windows.Forms.CheckBox ckvisible;

		public frmConnectionInfo()
		{
			InitializeComponent();
		}

		private void cmdClose_Click(object sender, EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Only OK writes back to helpers, so Close keeps the previous settings.
		/// </summary>
		private void cmdOK_Click(object sender, EventArgs e)
		{
			helpers.g_uri = txt_Host.Text;
			helpers.g_username = txt_username.Text;
			helpers.g_password = txt_Password.Text;
			helpers.g_port = 0;
			Close();
		}

		private void frmConnectionInfo_Load(object sender, EventArgs e)
		{
			if (!string.IsNullOrEmpty(helpers.g_uri))
			{
				// Ticking ckftp fires checkBox1_CheckedChanged, which puts a sample URI in
				// txt_Host, so the saved URI has to be assigned after this step or it would be
				// lost.
				if (helpers.g_uri.StartsWith("ftps://") || helpers.g_uri.StartsWith("sftp://"))
				{
					ckftp.Checked = true;
				}

				txt_Host.Text = helpers.g_uri;
			}

			if (!string.IsNullOrEmpty(helpers.g_username))
			{
				txt_username.Text = helpers.g_username;
			}

			if (!string.IsNullOrEmpty(helpers.g_password))
			{
				txt_Password.Text = helpers.g_password;
			}
		}

		/// <summary>
		/// Replaces whatever host was typed with a sample URI for the chosen scheme.
		/// </summary>
		private void checkBox1_CheckedChanged(object sender, EventArgs e)
		{
			if (ckftp.Checked)
			{
				txt_Host.Text = "sftp://host.com";
			}
			else
			{
				txt_Host.Text = "ftp://host.com";
			}
		}

		private void ckvisible_CheckedChanged(object sender, EventArgs e)
		{
			if (ckvisible.Checked)
			{
				// '\0' turns masking off. Both boxes start masked with '*'.
				txt_username.PasswordChar = '\0';
				txt_Password.PasswordChar = '\0';
			}
			else
			{
				txt_username.PasswordChar = '*';
				txt_Password.PasswordChar = '*';
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			label1 = new System.Windows.Forms.Label();
			label2 = new System.Windows.Forms.Label();
			label3 = new System.Windows.Forms.Label();
			txt_Host = new System.Windows.Forms.TextBox();
			txt_username = new System.Windows.Forms.TextBox();
			txt_Password = new System.Windows.Forms.TextBox();
			cmdOK = new System.Windows.Forms.Button();
			cmdClose = new System.Windows.Forms.Button();
			ckftp = new System.Windows.Forms.CheckBox();
			ckvisible = new System.Windows.Forms.CheckBox();
			SuspendLayout();
			label1.AutoSize = true;
			label1.Location = new System.Drawing.Point(12, 19);
			label1.Name = "label1";
			label1.Size = new System.Drawing.Size(377, 20);
			label1.TabIndex = 0;
			label1.Text = "Host: (example: ftp://host.com or sftp://host.com)";
			label2.AutoSize = true;
			label2.Location = new System.Drawing.Point(12, 111);
			label2.Name = "label2";
			label2.Size = new System.Drawing.Size(91, 20);
			label2.TabIndex = 1;
			label2.Text = "Username:";
			label3.AutoSize = true;
			label3.Location = new System.Drawing.Point(12, 173);
			label3.Name = "label3";
			label3.Size = new System.Drawing.Size(88, 20);
			label3.TabIndex = 2;
			label3.Text = "Password:";
			txt_Host.Location = new System.Drawing.Point(16, 42);
			txt_Host.Name = "txt_Host";
			txt_Host.Size = new System.Drawing.Size(380, 27);
			txt_Host.TabIndex = 4;
			txt_Host.Text = "ftp://host.com";
			txt_username.Location = new System.Drawing.Point(16, 134);
			txt_username.Name = "txt_username";
			txt_username.PasswordChar = '*';
			txt_username.Size = new System.Drawing.Size(380, 27);
			txt_username.TabIndex = 5;
			txt_Password.Location = new System.Drawing.Point(16, 196);
			txt_Password.Name = "txt_Password";
			txt_Password.PasswordChar = '*';
			txt_Password.Size = new System.Drawing.Size(380, 27);
			txt_Password.TabIndex = 6;
			cmdOK.Location = new System.Drawing.Point(432, 42);
			cmdOK.Name = "cmdOK";
			cmdOK.Size = new System.Drawing.Size(104, 34);
			cmdOK.TabIndex = 8;
			cmdOK.Text = "OK";
			cmdOK.UseVisualStyleBackColor = true;
			cmdOK.Click += new System.EventHandler(cmdOK_Click);
			cmdClose.Location = new System.Drawing.Point(432, 105);
			cmdClose.Name = "cmdClose";
			cmdClose.Size = new System.Drawing.Size(104, 34);
			cmdClose.TabIndex = 9;
			cmdClose.Text = "Close";
			cmdClose.UseVisualStyleBackColor = true;
			cmdClose.Click += new System.EventHandler(cmdClose_Click);
			ckftp.AutoSize = true;
			ckftp.Location = new System.Drawing.Point(16, 75);
			ckftp.Name = "ckftp";
			ckftp.Size = new System.Drawing.Size(108, 24);
			ckftp.TabIndex = 10;
			ckftp.Text = "Use SFTP";
			ckftp.UseVisualStyleBackColor = true;
			ckftp.CheckedChanged += new System.EventHandler(checkBox1_CheckedChanged);
			ckvisible.AutoSize = true;
			ckvisible.Location = new System.Drawing.Point(16, 229);
			ckvisible.Name = "ckvisible";
			ckvisible.Size = new System.Drawing.Size(233, 24);
			ckvisible.TabIndex = 11;
			ckvisible.Text = "Show Username/Password";
			ckvisible.UseVisualStyleBackColor = true;
			ckvisible.CheckedChanged += new System.EventHandler(ckvisible_CheckedChanged);
			AutoScaleDimensions = new System.Drawing.SizeF(10f, 20f);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			BackColor = System.Drawing.Color.White;
			ClientSize = new System.Drawing.Size(548, 264);
			Controls.Add(ckvisible);
			Controls.Add(ckftp);
			Controls.Add(cmdClose);
			Controls.Add(cmdOK);
			Controls.Add(txt_Password);
			Controls.Add(txt_username);
			Controls.Add(txt_Host);
			Controls.Add(label3);
			Controls.Add(label2);
			Controls.Add(label1);
			Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
			FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			Margin = new System.Windows.Forms.Padding(4);
			MaximizeBox = false;
			Name = "frmConnectionInfo";
			StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			Text = "FTP Connection Info";
			Load += new System.EventHandler(frmConnectionInfo_Load);
			ResumeLayout(false);
			PerformLayout();
		}
	}

	/// <summary>
	/// textBox1 holds the current remote path, and each navigation step rewrites it and then lists
	/// that path again.
	/// </summary>
	public class frmftpBrowser : Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.Button cmdSelect;
		private System.Windows.Forms.Button cmdClose;
		private System.Windows.Forms.ListView lst_folder;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.LinkLabel lnkSettings;

		public frmftpBrowser()
		{
			InitializeComponent();
		}

		public void SetDefaults(string uri, string username, string password, int port)
		{
		}

		private void cmdSelect_Click(object sender, EventArgs e)
		{
			if (lst_folder.SelectedItems.Count > 0)
			{
				if (lst_folder.SelectedItems[0].SubItems[1].Text != "..")
				{
					helpers.filename = textBox1.Text + "/" + lst_folder.SelectedItems[0].SubItems[1].Text;
				}
			}
			else
			{
				helpers.filename = textBox1.Text;
			}

			Close();
		}

		private void frmftpBrowser_Load(object sender, EventArgs e)
		{
			textBox1.Text = helpers.g_uri;
			// This load and the settings link pass true here, while double-click navigation passes
			// helpers.bEnableSSL.
			var content = helpers.ListFiles(textBox1.Text, true);
			DisplayResults(content);
		}

		/// <summary>
		/// Column 0 shows only the icon and the folder name sits in SubItems[1], which the other
		/// handlers read. A ".." row always comes first, followed by the directory names in sorted
		/// order.
		/// </summary>
		private void DisplayResults(List<string> content)
		{
			var items = new List<string>();
			lst_folder.Items.Clear();
			var itm = new ListViewItem();
			itm.ImageIndex = 0;
			itm.SubItems.Add("..");
			lst_folder.Items.Add(itm);
			foreach (var line in content)
			{
				// Keeps only lines starting with "d", the directory entries of a Unix-style
				// listing, and drops names ending in ".", which covers "." and "..".
				if (line.StartsWith("d") && !line.EndsWith(".") && !line.EndsWith(".."))
				{
					var matches = helpers.GetMatchingRegex(line);
					if (!matches.Groups["name"].Value.EndsWith("."))
					{
						items.Add(matches.Groups["name"].Value);
					}
				}
			}

			if (items.Count > 0)
			{
				items.Sort();
				foreach (var line in items)
				{
					itm = new ListViewItem();
					itm.ImageIndex = 0;
					itm.SubItems.Add(line);
					lst_folder.Items.Add(itm);
				}
			}
		}

		private void cmdClose_Click(object sender, EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// MultiSelect is off, so at most one name is taken. With nothing selected, folder stays ""
		/// and the path gains a trailing "/".
		/// </summary>
		private void lst_folder_DoubleClick(object sender, EventArgs e)
		{
			string uri = textBox1.Text;
			string folder = "";
			foreach (ListViewItem selItem in lst_folder.SelectedItems)
			{
				folder = selItem.SubItems[1].Text;
			}

			if (folder == "..")
			{
				if (uri == helpers.g_uri)
				{
					MessageBox.Show("Root folder...cannot go up a level");
					return;
				}

				uri = uri.Substring(0, uri.LastIndexOf("/"));
				textBox1.Text = uri;
			}
			else
			{
				textBox1.Text = textBox1.Text + "/" + folder;
			}

			var content = helpers.ListFiles(textBox1.Text, helpers.bEnableSSL);
			DisplayResults(content);
		}

		/// <summary>
		/// ShowDialog blocks until the settings form closes, so the reload that follows picks up
		/// any new helpers.g_uri.
		/// </summary>
		private void lnkSettings_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			var dlg = new frmConnectionInfo();
			dlg.ShowDialog();
			textBox1.Text = helpers.g_uri;
			var content = helpers.ListFiles(textBox1.Text, true);
			DisplayResults(content);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmftpBrowser));
			label1 = new System.Windows.Forms.Label();
			textBox1 = new System.Windows.Forms.TextBox();
			cmdSelect = new System.Windows.Forms.Button();
			cmdClose = new System.Windows.Forms.Button();
			lst_folder = new System.Windows.Forms.ListView();
			columnHeader1 = new System.Windows.Forms.ColumnHeader();
			columnHeader2 = new System.Windows.Forms.ColumnHeader();
			imageList1 = new System.Windows.Forms.ImageList(components);
			lnkSettings = new System.Windows.Forms.LinkLabel();
			SuspendLayout();
			label1.AutoSize = true;
			label1.Location = new System.Drawing.Point(12, 16);
			label1.Name = "label1";
			label1.Size = new System.Drawing.Size(43, 20);
			label1.TabIndex = 0;
			label1.Text = "Path";
			textBox1.Location = new System.Drawing.Point(76, 13);
			textBox1.Name = "textBox1";
			textBox1.Size = new System.Drawing.Size(508, 27);
			textBox1.TabIndex = 1;
			cmdSelect.Location = new System.Drawing.Point(16, 365);
			cmdSelect.Name = "cmdSelect";
			cmdSelect.Size = new System.Drawing.Size(143, 37);
			cmdSelect.TabIndex = 3;
			cmdSelect.Text = "Select Folder";
			cmdSelect.UseVisualStyleBackColor = true;
			cmdSelect.Click += new System.EventHandler(cmdSelect_Click);
			cmdClose.Location = new System.Drawing.Point(188, 365);
			cmdClose.Name = "cmdClose";
			cmdClose.Size = new System.Drawing.Size(143, 37);
			cmdClose.TabIndex = 4;
			cmdClose.Text = "Close";
			cmdClose.UseVisualStyleBackColor = true;
			cmdClose.Click += new System.EventHandler(cmdClose_Click);
			lst_folder.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { columnHeader1, columnHeader2 });
			lst_folder.FullRowSelect = true;
			lst_folder.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			lst_folder.Location = new System.Drawing.Point(11, 55);
			lst_folder.MultiSelect = false;
			lst_folder.Name = "lst_folder";
			lst_folder.Size = new System.Drawing.Size(668, 291);
			lst_folder.SmallImageList = imageList1;
			lst_folder.TabIndex = 5;
			lst_folder.UseCompatibleStateImageBehavior = false;
			lst_folder.View = System.Windows.Forms.View.Details;
			lst_folder.DoubleClick += new System.EventHandler(lst_folder_DoubleClick);
			columnHeader2.Width = 600;
			// No resource file holds the folder icon: a blank 16x16 placeholder stands in its place.
			imageList1.Images.Add(new System.Drawing.Bitmap(16, 16));
			imageList1.TransparentColor = System.Drawing.Color.Transparent;
			imageList1.Images.SetKeyName(0, "open.ico");
			lnkSettings.AutoSize = true;
			lnkSettings.Location = new System.Drawing.Point(595, 16);
			lnkSettings.Name = "lnkSettings";
			lnkSettings.Size = new System.Drawing.Size(82, 20);
			lnkSettings.TabIndex = 6;
			lnkSettings.TabStop = true;
			lnkSettings.Text = "Settings...";
			lnkSettings.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(lnkSettings_LinkClicked);
			AutoScaleDimensions = new System.Drawing.SizeF(10f, 20f);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			BackColor = System.Drawing.Color.White;
			ClientSize = new System.Drawing.Size(708, 422);
			Controls.Add(lnkSettings);
			Controls.Add(lst_folder);
			Controls.Add(cmdClose);
			Controls.Add(cmdSelect);
			Controls.Add(textBox1);
			Controls.Add(label1);
			Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
			FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			Margin = new System.Windows.Forms.Padding(4);
			MaximizeBox = false;
			Name = "frmftpBrowser";
			StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			Text = "Select FTP Folder";
			Load += new System.EventHandler(frmftpBrowser_Load);
			ResumeLayout(false);
			PerformLayout();
		}
	}

	/// <summary>
	/// Public entry point, and its Host, Username and Password read helpers live, so they show
	/// edits made in the settings form.
	/// </summary>
	public class ftpDialogFactory
	{
		public string Host
		{
			get
			{
				return helpers.g_uri;
			}
		}

		public string Username
		{
			get
			{
				return helpers.g_username;
			}
		}

		public string Password
		{
			get
			{
				return helpers.g_password;
			}
		}

		public bool UseSFTP { get; set; }

		/// <summary>
		/// Stores the arguments in helpers. When no URI is given, it shows frmConnectionInfo
		/// modally so the user can enter one.
		/// </summary>
		public ftpDialogFactory(string puri = "", string pusername = "", string ppassword = "", int pport = 21)
		{
			helpers.g_username = pusername;
			helpers.g_password = ppassword;
			helpers.g_port = pport;
			helpers.g_uri = puri;

			if (string.IsNullOrEmpty(helpers.g_uri))
			{
				var dlg = new frmConnectionInfo();
				if (UseSFTP)
				{
					dlg.ckftp.Checked = true;
				}

				dlg.ShowDialog();
				if (string.IsNullOrEmpty(helpers.g_uri))
				{
					if ((helpers.g_uri != "ftp://host.com") || (helpers.g_uri != "sftp://host.com"))
						return;
				}
			}

			// The browser form is created once here, and OpenFtpBrowseFolder returns null when it
			// does not exist.
			helpers.g_FTPDialog = new frmftpBrowser();
			helpers.g_FTPDialog.SetDefaults(helpers.g_uri, helpers.g_username, helpers.g_password, helpers.g_port);
		}

		/// <summary>
		/// Shows the browser modally and returns helpers.filename, which cmdSelect_Click sets.
		/// Closing with Close returns whatever value the field held before.
		/// </summary>
		public string OpenFtpBrowseFolder()
		{
			if (helpers.g_FTPDialog == null)
				return null;
			helpers.g_FTPDialog.ShowDialog();
			return helpers.filename;
		}

		/// <summary>
		/// Returns the names of plain files (lines starting with "-"), matched by suffix without
		/// regard to case, so ".TXT" keeps "a.txt". An empty extension or "*.*" keeps every file,
		/// and null is returned when nothing matches.
		/// </summary>
		public string[] FtpDirectoryListFiles(string uri, string extension)
		{
			List<string> fileArray = new List<string>();
			var results = helpers.ListFiles(uri, true);
			foreach (string line in results)
			{
				if (line.StartsWith("-") && !line.EndsWith(".") && !line.EndsWith(".."))
				{
					var matches = helpers.GetMatchingRegex(line);
					if (!matches.Groups["name"].Value.EndsWith("."))
					{
						if (!string.IsNullOrEmpty(extension) && extension != "*.*")
						{
							if (matches.Groups["name"].Value.ToLower().EndsWith(extension.ToLower()))
							{
								fileArray.Add(matches.Groups["name"].Value);
							}
						}
						else
						{
							fileArray.Add(matches.Groups["name"].Value);
						}
					}
				}
			}

			if (fileArray.Count > 0)
			{
				return fileArray.ToArray();
			}

			return null;
		}

		/// <summary>
		/// Downloads the files in uri into localPath, and into subfolders when subdirectory is
		/// true. The SFTP branch rethrows errors, while the FTP branch returns false on any
		/// failure.
		/// </summary>
		public bool DownloadFtpDirectory(string uri, string extension, string localPath, bool subdirectory)
		{
			// always make sure the source path is a folder (add "/" to last character
			if (!uri.EndsWith("/"))
				uri = uri + "/";
			if (uri.StartsWith("sftp://") || uri.StartsWith("ftps://"))
			{
				try
				{
					uri = uri.TrimEnd("/".ToCharArray());
					// strip off the ftps:// or sftp:// prefix
					var fileUri = uri.Substring("sftp://".Length);
					// split hostname and path
					var host = fileUri;
					var workingdir = ".";
					if (host.IndexOf("/") > -1)
					{
						host = host.Substring(0, host.IndexOf("/"));
					}

					if (fileUri.IndexOf("/") > -1)
					{
						workingdir = fileUri.Substring(fileUri.IndexOf("/") + 1);
					}

					using (var client = new Renci.SshNet.SftpClient(host, helpers.g_username, helpers.g_password))
					{
						// use SFTP
						client.Connect();

						var items = client.ListDirectory(workingdir);
						foreach (var file in items)
						{
							if (!file.Name.EndsWith("."))
							{
								string localfilePath = System.IO.Path.Combine(localPath, file.Name);
								// Skips any entry whose local path would resolve outside
								// localPath.
								if (!IsInsideFolder(localPath, localfilePath))
									continue;
								string sourceFilePath = (uri + "/" + file.Name);
								// The nested call receives the full URI, so it parses the host
								// again and opens its own connection.
								if (file.IsDirectory && subdirectory != false)
								{
									if (!System.IO.Directory.Exists(localfilePath))
									{
										System.IO.Directory.CreateDirectory(localfilePath);
									}

									DownloadFtpDirectory(sourceFilePath + "/", extension, localfilePath, subdirectory);
								}
								else
								{
									// The extension match here is case-sensitive.
									if (file.Name.EndsWith(extension) || extension == "*.*")
									{
										var fileStream = new System.IO.FileStream(localfilePath, System.IO.FileMode.Create,
											System.IO.FileAccess.ReadWrite);
										// If a transfer fails, the partial file is closed and
										// deleted before the exception is rethrown.
										try
										{
											client.DownloadFile(workingdir + "/" + file.Name, fileStream);
										}
										catch
										{
											fileStream.Close();
											System.IO.File.Delete(localfilePath);
											throw;
										}

										fileStream.Close();
									}
								}
							}
						}

						client.Disconnect();
					}

					return true;
				}
				catch (Exception)
				{
					throw;
				}
			}
			else
			{
				// use FTP
				try
				{
					//Get the object used to communicate with the server.
					FtpWebRequest request = (FtpWebRequest)WebRequest.Create(uri);
					request.Method = WebRequestMethods.Ftp.ListDirectoryDetails;
					request.Credentials = new NetworkCredential(helpers.g_username, helpers.g_password);
					List<string> dirs = new List<string>();
					// The whole listing is buffered so that its response is closed before any
					// download starts.
					using (FtpWebResponse response = (FtpWebResponse)request.GetResponse())
					{
						using (Stream stream = response.GetResponseStream())
						{
							using (StreamReader ftpReader = new StreamReader(stream))
							{
								while (!ftpReader.EndOfStream)
								{
									dirs.Add(ftpReader.ReadLine());
								}
							}
						}
					}

					foreach (var line in dirs)
					{
						if (line.Trim().Length == 0)
						{
							continue;
						}

						// Lines that no pattern matches are skipped. A "dir" group of "d" marks a
						// directory.
						var matches = GetMatchingRegex(line);
						if (matches == null)
						{
							continue;
						}

						string fileitem = matches.Groups["name"].Value;
						string dirItem = matches.Groups["dir"].Value;
						string localfilePath = System.IO.Path.Combine(localPath, fileitem);
						if (!IsInsideFolder(localPath, localfilePath))
						{
							continue;
						}

						// uri ends with "/" at this point, so the name can be appended directly.
						string sourceFilePath = uri + fileitem;
						if (!fileitem.EndsWith("."))
						{
							if (dirItem == "d" && subdirectory != false)
							{
								if (!System.IO.Directory.Exists(localfilePath))
								{
									System.IO.Directory.CreateDirectory(localfilePath);
								}

								if (!DownloadFtpDirectory(sourceFilePath + "/", extension, localfilePath, subdirectory))
									return false;
							}
							else
							{
								if (sourceFilePath.EndsWith(extension) || extension == "*.*")
								{
									var request2 = (FtpWebRequest)FtpWebRequest.Create(sourceFilePath);
									request2.Method = WebRequestMethods.Ftp.DownloadFile;
									request2.Credentials = new NetworkCredential(helpers.g_username, helpers.g_password);
									using (FtpWebResponse response = (FtpWebResponse)request2.GetResponse())
									{
										using (Stream stream = response.GetResponseStream())
										{
											try
											{
												using (Stream file = System.IO.File.Create(localfilePath))
												{
													// Copies the file in 10 KB chunks.
													var buffer = new byte[10 * 1024];
													int read;
													while ((read = stream.Read(buffer, 0, buffer.Length)) > 0)
													{
														file.Write(buffer, 0, read);
													}
												}
											}
											catch
											{
												// Removes the partial file, and the rethrow reaches
												// the outer catch, which returns false.
												System.IO.File.Delete(localfilePath);
												throw;
											}
										}
									}
								}
							}
						}
					}

					return true;
				}
				catch
				{
					return false;
				}
			}
		}

		/// <summary>
		/// Resolves both paths to absolute form and gives the base exactly one trailing separator,
		/// so "C:\data2" does not count as inside "C:\data". An empty base means the current
		/// directory, and the comparison ignores case.
		/// </summary>
		private static bool IsInsideFolder(string basePath, string path)
		{
			string baseFull = System.IO.Path.GetFullPath(string.IsNullOrEmpty(basePath) ? "." : basePath);
			baseFull = baseFull.TrimEnd(System.IO.Path.DirectorySeparatorChar, System.IO.Path.AltDirectorySeparatorChar) + System.IO.Path.DirectorySeparatorChar;
			string full = System.IO.Path.GetFullPath(path);
			return full.StartsWith(baseFull, StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>
		/// Tries the patterns in order and returns the first successful match, or null when none
		/// matches.
		/// </summary>
		private Match GetMatchingRegex(string line)
		{
			{
				var loopTo = helpers._ParseFormats.Length - 1;
				for (int i = 0; i <= loopTo; i++)
				{
					Regex rx = new Regex(helpers._ParseFormats[i]);
					var m = rx.Match(line);
					if (m.Success)
						return m;
				}
			}

			return null;
		}
	}
}
