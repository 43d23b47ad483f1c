using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;

namespace ftpbrowseDialog
{
	/// <summary>
	/// Connection state shared by ftpDialogFactory, frmftpBrowser and frmConnectionInfo, and the
	/// folder listing they all read.
	/// </summary>
	public static class helpers
	{
		public static string g_uri = "";
		public static string g_username = "";
		public static string g_password = "";
		public static int g_port = 21;
		// Secure uris (sftp://, ftps://) are listed over SSH while this is set.
		public static bool bEnableSSL = true;
		public static string filename = "";
		public static frmftpBrowser g_FTPDialog;

		// Listing line formats: Unix style ("drwxr-xr-x 2 owner group 4096 Jan 01 12:00 name")
		// and DOS/IIS style ("01-01-24  12:00PM  <DIR>  name").
		public static string[] _ParseFormats = new string[]
		{
			@"^(?<dir>[\-dl])(?<permission>[\-rwxsStT]{9})\S*\s+\d+\s+\S+\s+\S+\s+(?<size>\d+)\s+(?<timestamp>\w{3}\s+\d{1,2}\s+(\d{4}|\d{1,2}:\d{2}))\s(?<name>.+)$",
			@"^(?<timestamp>\d{2}-\d{2}-\d{2,4}\s+\d{1,2}:\d{2}[AaPp][Mm])\s+(?<dir><DIR>)?\s*(?<size>\d+)?\s+(?<name>.+)$"
		};

		/// <summary>
		/// Returns the detailed listing of the folder at uri, one line per entry.
		/// </summary>
		public static List<string> ListFiles(string uri, bool bSSL)
		{
			var lines = new List<string>();
			if (bSSL && (uri.StartsWith("sftp://") || uri.StartsWith("ftps://")))
			{
				var u = new Uri("sftp://" + uri.Substring("sftp://".Length));
				string path = Uri.UnescapeDataString(u.AbsolutePath).TrimStart('/');
				using (var client = new Renci.SshNet.SftpClient(u.Host, u.Port > 0 ? u.Port : 22, g_username, g_password))
				{
					client.Connect();
					foreach (var file in client.ListDirectory(path.Length == 0 ? "." : path))
					{
						lines.Add((file.IsDirectory ? "d" : "-") + "rw-r--r-- 1 owner group " + file.Length + " " +
							file.LastWriteTime.ToString("MMM dd HH:mm", System.Globalization.CultureInfo.InvariantCulture) + " " + file.Name);
					}

					client.Disconnect();
				}

				return lines;
			}

			FtpWebRequest request = (FtpWebRequest)WebRequest.Create(uri);
			request.Method = WebRequestMethods.Ftp.ListDirectoryDetails;
			request.Credentials = new NetworkCredential(g_username, g_password);
			using (FtpWebResponse response = (FtpWebResponse)request.GetResponse())
			using (StreamReader reader = new StreamReader(response.GetResponseStream()))
			{
				while (!reader.EndOfStream)
				{
					string line = reader.ReadLine();
					if (line.Trim().Length > 0)
						lines.Add(line);
				}
			}

			return lines;
		}

		/// <summary>
		/// First match of a listing line against _ParseFormats, or null.
		/// </summary>
		public static Match GetMatchingRegex(string line)
		{
			foreach (string format in _ParseFormats)
			{
				var m = Regex.Match(line, format);
				if (m.Success)
					return m;
			}

			return null;
		}
	}
}
