using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using cyravik.Tools.GraphHelper.Logic;
using cyravik.Tools.GraphHelper.Models;
using Xunit;

namespace GraphMailbox.Tests
{
    // The Graph stand-in serves the mailbox from the folder named by GRAPH_STANDIN_MAILBOX: <root>/<user>/<folder>/*.eml.
    public class GraphClientHelperTests : IDisposable
    {
        private const string User = "user@example.org";
        private readonly string _root = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        private readonly string _inbox;
        private readonly GraphClientHelper _helper;

        public GraphClientHelperTests()
        {
            _inbox = Directory.CreateDirectory(Path.Combine(_root, User, "Inbox")).FullName;
            // This is set before the helper is created, so every test instance reads mail only
            // from its own Guid-named temp root.
            Environment.SetEnvironmentVariable("GRAPH_STANDIN_MAILBOX", _root);
            // The files are written out of date order (a, b, c are oldest, newest, middle), so the
            // ordering test shows sorting by the Date header, not by file name.
            WriteMail(_inbox, "a.eml", "Oldest", "28 Nov 2026 08:00:00 +0000");
            WriteMail(_inbox, "b.eml", "Newest", "30 Nov 2026 08:00:00 +0000", "report.xml", "notes.xml");
            WriteMail(_inbox, "c.eml", "Middle", "29 Nov 2026 08:00:00 +0000");
            _helper = new GraphClientHelper(new GraphApplicationConnectionInfo { ApplicationClientId = "app", ClientSecret = "secret", AzureTenantId = "tenant" });
            _helper.InitializeGraphClient();
        }

        public void Dispose()
        {
            // The recursive delete also removes the extra folders and download targets that single
            // tests create under the root.
            Directory.Delete(_root, true);
        }

        private static void WriteMail(string folder, string fileName, string subject, string date, params string[] attachments)
        {
            // Each mail has a plain-text body part. Each attachment name adds a text/xml part
            // whose body is the name without its extension, e.g. report.xml holds <report/>.
            var mail = "From: Anna <anna@example.com>\r\nTo: user@example.org\r\nCc: Bob <bob@example.com>\r\n" +
                $"Subject: {subject}\r\nDate: {date}\r\nMIME-Version: 1.0\r\nContent-Type: multipart/mixed; boundary=\"b\"\r\n\r\n" +
                "--b\r\nContent-Type: text/plain\r\n\r\nHello\r\n";
            foreach (var name in attachments)
                mail += $"--b\r\nContent-Type: text/xml\r\nContent-Disposition: attachment; filename=\"{name}\"\r\n\r\n<{Path.GetFileNameWithoutExtension(name)}/>\r\n";
            File.WriteAllText(Path.Combine(folder, fileName), mail + "--b--\r\n");
        }

        [Fact]
        public async Task CountOnly_gives_the_folder_count_without_mails()
        {
            var result = await _helper.FetchMailFolderContents(User, "Inbox", 10, true);

            Assert.Equal(3, result.TotalItemCount);
            Assert.Empty(result.Elements);
        }

        [Fact]
        public async Task Batch_gives_the_newest_mails_first()
        {
            // A batch of 2 out of 3 mails leaves out the oldest, while TotalItemCount still counts
            // the whole folder.
            var result = await _helper.FetchMailFolderContents(User, "Inbox", 2, false);

            Assert.Equal(3, result.TotalItemCount);
            Assert.Equal(new[] { "Newest", "Middle" }, result.Elements.Select(e => e.Subject));
            var newest = result.Elements[0];
            Assert.True(newest.HasAttachments);
            Assert.Equal("anna@example.com", newest.From.Address);
            // The display name is taken from the "Name <address>" form of the Cc header.
            Assert.Equal("Bob", newest.CcRecipients.Single().DisplayName);
        }

        [Fact]
        public async Task A_mail_without_a_sender_is_listed()
        {
            var drafts = Directory.CreateDirectory(Path.Combine(_root, User, "Drafts")).FullName;
            // This mail is written without a From header. It must still be listed, with a null
            // sender address, rather than being skipped or throwing.
            File.WriteAllText(Path.Combine(drafts, "d.eml"), "To: bob@example.com\r\nSubject: Draft\r\nDate: 1 Dec 2026 08:00:00 +0000\r\n\r\nHello\r\n");

            var result = await _helper.FetchMailFolderContents(User, "Drafts", 10, false);

            Assert.Equal("Draft", Assert.Single(result.Elements).Subject);
            Assert.Null(result.Elements[0].From.Address);
        }

        [Fact]
        public async Task Other_folders_are_found_by_display_name()
        {
            // The apostrophe checks that the lookup by display name copes with quote characters. A
            // folder name that does not exist must raise ApplicationException.
            WriteMail(Directory.CreateDirectory(Path.Combine(_root, User, "O'Neil")).FullName, "x.eml", "Hi", "1 Dec 2026 08:00:00 +0000");

            Assert.Equal(1, (await _helper.FetchMailFolderContents(User, "O'Neil", 10, true)).TotalItemCount);
            await Assert.ThrowsAsync<ApplicationException>(() => _helper.FetchMailFolderContents(User, "Archive 2025", 10, true));
        }

        [Fact]
        public async Task Download_gives_the_eml_bytes()
        {
            var target = Path.Combine(_root, "out.eml");

            // Message ids here are paths relative to the user folder, as in Inbox/b.eml.
            await _helper.DownloadMailToEmlFile(User, "Inbox/b.eml", target);

            Assert.Equal(File.ReadAllBytes(Path.Combine(_inbox, "b.eml")), File.ReadAllBytes(target));
        }

        [Theory]
        [InlineData(false, new[] { "notes.xml", "report.xml" })]
        [InlineData(true, new[] { "Invoice (1).xml", "Invoice.xml" })]
        public async Task Attachment_files_are_named_as_the_unify_option_says(bool unify, string[] expected)
        {
            var outputFolder = Directory.CreateDirectory(Path.Combine(_root, "out")).FullName;

            var saved = await _helper.DownloadAttachmentsToFiles(User, "Inbox/b.eml", outputFolder, "Invoice", unify);

            // The names are sorted ordinally because the order in which attachments are saved is
            // not part of the contract.
            Assert.Equal(expected, saved.Select(a => Path.GetFileName(a.FullDownloadFileName)).OrderBy(n => n, StringComparer.Ordinal));
            // The file is found by the attachment's original Name, so this check holds under
            // either naming option.
            Assert.Equal("<report/>", File.ReadAllText(saved.First(a => a.Name == "report.xml").FullDownloadFileName));
        }

        [Fact]
        public async Task Delete_removes_the_mail()
        {
            await _helper.DeleteMailOnServer(User, "Inbox/a.eml");

            Assert.False(File.Exists(Path.Combine(_inbox, "a.eml")));
            // The folder count drops from three to two, so later reads of the folder see the
            // deletion.
            Assert.Equal(2, (await _helper.FetchMailFolderContents(User, "Inbox", 10, true)).TotalItemCount);
        }
    }
}
