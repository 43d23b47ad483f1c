using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Xunit;

namespace ftpbrowseDialog.Tests
{
	/// <summary>
	/// Starts Debian's vsftpd on 127.0.0.1 (anonymous, read-only) over a temp folder holding
	/// data/a.mrc, data/b.MRC, data/c.txt and data/sub/d.mrc; stops it at the end.
	/// </summary>
	public class FtpServer : IDisposable
	{
		public readonly string Root = Path.Combine(Path.GetTempPath(), "ftproot_" + Guid.NewGuid().ToString("N"));
		public readonly string Uri;
		private readonly Process _proc;

		public FtpServer()
		{
			Directory.CreateDirectory(Path.Combine(Root, "srv", "data", "sub"));
			Directory.CreateDirectory(Path.Combine(Root, "empty"));
			File.WriteAllText(Path.Combine(Root, "srv", "data", "a.mrc"), "record a");
			File.WriteAllText(Path.Combine(Root, "srv", "data", "b.MRC"), "record b");
			File.WriteAllText(Path.Combine(Root, "srv", "data", "c.txt"), "text c");
			File.WriteAllText(Path.Combine(Root, "srv", "data", "sub", "d.mrc"), "record d");

			// Bind to port 0 to get a free port, then release it so vsftpd can listen on it.
			var l = new TcpListener(IPAddress.Loopback, 0);
			l.Start();
			int port = ((IPEndPoint)l.LocalEndpoint).Port;
			l.Stop();
			string conf = Path.Combine(Root, "vsftpd.conf");
			// background=NO keeps vsftpd in the started process so Kill stops it. anon_root is
			// srv, so "/data" maps to srv/data. secure_chroot_dir needs the empty folder.
			File.WriteAllText(conf, string.Join("\n", new[] {
				"listen=YES", "listen_ipv6=NO", "listen_address=127.0.0.1", "listen_port=" + port, "background=NO",
				"anonymous_enable=YES", "local_enable=NO", "write_enable=NO", "no_anon_password=YES",
				"anon_root=" + Path.Combine(Root, "srv"), "secure_chroot_dir=" + Path.Combine(Root, "empty"),
				"seccomp_sandbox=NO", "pasv_enable=YES", "pasv_address=127.0.0.1", "" }));
			_proc = Process.Start(new ProcessStartInfo("/usr/sbin/vsftpd", conf) { UseShellExecute = false });
			// Poll for up to 100 × 100 ms, about 10 s, until the port accepts connections.
			for (int i = 0; i < 100; i++)
			{
				try { using (new TcpClient("127.0.0.1", port)) break; }
				catch (SocketException) { Thread.Sleep(100); }
			}

			Uri = "ftp://127.0.0.1:" + port + "/data";
		}

		public void Dispose()
		{
			// Kill throws if vsftpd has already exited. That error is swallowed so the temp folder
			// is still deleted.
			try { _proc.Kill(); _proc.WaitForExit(5000); } catch { }
			Directory.Delete(Root, true);
		}
	}

	/// <summary>
	/// IClassFixture starts one server for all tests in this class.
	/// </summary>
	public class FtpTests : IClassFixture<FtpServer>
	{
		private readonly FtpServer _server;

		public FtpTests(FtpServer server)
		{
			_server = server;
		}

		[Fact]
		public void FtpDirectoryListFiles_lists_files_only_and_filters_by_extension_ignoring_case()
		{
			var ftp = new ftpDialogFactory(_server.Uri, "anonymous", "", 21);

			// The listing has files only, never "sub". ".mrc" also matches b.MRC, and an extension
			// with no matches gives null, not an empty list.
			var all = ftp.FtpDirectoryListFiles(_server.Uri, "*.*");
			var mrc = ftp.FtpDirectoryListFiles(_server.Uri, ".mrc");
			var none = ftp.FtpDirectoryListFiles(_server.Uri, ".xml");

			Assert.Equal(new[] { "a.mrc", "b.MRC", "c.txt" }, all.OrderBy(s => s).ToArray());
			Assert.Equal(new[] { "a.mrc", "b.MRC" }, mrc.OrderBy(s => s).ToArray());
			Assert.Null(none);
		}

		[Fact]
		public void DownloadFtpDirectory_downloads_matching_files_and_subfolders()
		{
			string local = Path.Combine(_server.Root, "download");
			Directory.CreateDirectory(local);
			var ftp = new ftpDialogFactory(_server.Uri, "anonymous", "", 21);

			// With recursion, sub/d.mrc is fetched too. Only a.mrc and d.mrc are expected locally.
			Assert.True(ftp.DownloadFtpDirectory(_server.Uri, ".mrc", local, true));

			Assert.Equal("record a", File.ReadAllText(Path.Combine(local, "a.mrc")));
			Assert.Equal("record d", File.ReadAllText(Path.Combine(local, "sub", "d.mrc")));
			Assert.False(File.Exists(Path.Combine(local, "b.MRC")));
			Assert.False(File.Exists(Path.Combine(local, "c.txt")));
		}
	}
}
