// Stand-in for the Microsoft Graph mail service: the mailboxes are read from the folder named by the environment
// variable GRAPH_STANDIN_MAILBOX, laid out as <folder>/<user id>/<mail folder>/<mail>.eml. A mail folder's id and
// display name are its directory name; a message's id is "<mail folder>/<file name>". Mails are parsed with MimeKit.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using MimeKit;
using MimeKit.Utils;

namespace Microsoft.Graph
{
    internal static class Mailbox
    {
        internal const string RootVariable = "GRAPH_STANDIN_MAILBOX";

        private static string UserDirectory(string userId)
        {
            var root = Environment.GetEnvironmentVariable(RootVariable);
            if (string.IsNullOrEmpty(root))
                throw new InvalidOperationException(RootVariable + " names no mailbox folder");
            var directory = Path.Combine(root, userId);
            // Not-found answers are InvalidOperationException with the Graph error code in the
            // message, unlike the Graph SDK, which throws ServiceException.
            if (!Directory.Exists(directory))
                throw new InvalidOperationException("404 ResourceNotFound: user " + userId);
            return directory;
        }

        internal static IEnumerable<MailFolder> Folders(string userId)
        {
            return Directory.GetDirectories(UserDirectory(userId)).Select(d => new MailFolder
            {
                Id = Path.GetFileName(d),
                DisplayName = Path.GetFileName(d),
                TotalItemCount = Directory.GetFiles(d, "*.eml").Length
            });
        }

        internal static MailFolder Folder(string userId, string folderId)
        {
            var folder = Folders(userId).FirstOrDefault(f => string.Equals(f.Id, folderId, StringComparison.OrdinalIgnoreCase));
            if (folder == null)
                throw new InvalidOperationException("404 ErrorItemNotFound: mail folder " + folderId);
            return folder;
        }

        internal static IEnumerable<Message> Messages(string userId, string folderId)
        {
            var folder = Folder(userId, folderId);
            return Directory.GetFiles(Path.Combine(UserDirectory(userId), folder.Id), "*.eml")
                .Select(f => ToMessage(folder.Id + "/" + Path.GetFileName(f), MimeMessage.Load(f)));
        }

        internal static string MessageFile(string userId, string messageId)
        {
            var file = Path.Combine(UserDirectory(userId), messageId);
            if (!File.Exists(file))
                throw new InvalidOperationException("404 ErrorItemNotFound: message " + messageId);
            return file;
        }

        internal static IEnumerable<Attachment> Attachments(string userId, string messageId)
        {
            var message = MimeMessage.Load(MessageFile(userId, messageId));
            // Only MIME parts become file attachments and attached messages are left out, unlike
            // Graph, which lists them as item attachments.
            foreach (var part in message.Attachments.OfType<MimePart>())
            {
                var content = new MemoryStream();
                part.Content.DecodeTo(content);
                yield return new FileAttachment
                {
                    Name = part.FileName,
                    ContentType = part.ContentType.MimeType,
                    ContentBytes = content.ToArray(),
                    Size = (int)content.Length,
                    IsInline = part.ContentDisposition?.Disposition == ContentDisposition.Inline,
                    LastModifiedDateTime = part.ContentDisposition?.ModificationDate ?? Date(message.Date)
                };
            }
        }

        private static Message ToMessage(string id, MimeMessage mime)
        {
            // The received time is the date of the topmost Received header (the last hop), else the sent date.
            DateTimeOffset received;
            var receivedHeader = mime.Headers[HeaderId.Received];
            var sent = Date(mime.Date);
            return new Message
            {
                Id = id,
                From = mime.From.Mailboxes.Select(ToRecipient).FirstOrDefault(),
                ToRecipients = mime.To.Mailboxes.Select(ToRecipient).ToList(),
                CcRecipients = mime.Cc.Mailboxes.Select(ToRecipient).ToList(),
                HasAttachments = mime.Attachments.Any(),
                SentDateTime = sent,
                ReceivedDateTime = receivedHeader != null && DateUtils.TryParse(receivedHeader.Substring(receivedHeader.LastIndexOf(';') + 1), out received) ? received : sent,
                Subject = mime.Subject
            };
        }

        private static Recipient ToRecipient(MailboxAddress address)
        {
            return new Recipient { EmailAddress = new EmailAddress { Address = address.Address, Name = address.Name } };
        }

        private static DateTimeOffset? Date(DateTimeOffset date)
        {
            return date == DateTimeOffset.MinValue ? (DateTimeOffset?)null : date;
        }
    }
}
