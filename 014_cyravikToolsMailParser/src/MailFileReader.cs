/*
 * Reads an Outlook .msg or a MIME .eml file from a path fixed at construction, maps it into
 * MailProperties, and can save single attachments to disk. Every public read or save call opens or
 * loads the file again; the instance keeps only the FileInfo, a MailSanitizer and the img-tag
 * regex. For both formats, an HTML body first has its img tags with cid: sources swapped for data
 * URIs built from the matching attachment, then goes through SanitizeHtmlBody. Subjects and plain
 * text go through the sanitizer as well. A .msg whose one attachment is named smime.p7m is handled
 * as an S/MIME envelope: that attachment's data is parsed as a MIME Message, and its attachments
 * are used for the attachment list, inline images and saving.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using MsgReader;
using MsgReader.Mime;
using MsgReader.Mime.Decode;
using MsgReader.Mime.Header;
using MsgReader.Outlook;


namespace cyravik.Tools.MailParser
{

    public class MailFileReader
    {

        /// <summary>
        /// Runs once, before the first use of the type, so the encoding setup below is in place
        /// before any file is parsed.
        /// </summary>
        static MailFileReader()
        {
            // avoid exceptions from EncodingFinder 
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
            try
            {
                // Maps the charset name X-USER-DEFINED to Encoding.Default.
                EncodingFinder.AddMapping("X-USER-DEFINED", Encoding.Default);
            }
            catch (ArgumentException)
            {
                // ignore if mapping already exists
            }
            // Any charset the finder cannot resolve is decoded with Encoding.Default.
            EncodingFinder.FallbackDecoder = charset => Encoding.Default;
        }

        private readonly FileInfo _fi;
        private readonly MailSanitizer _mailSanitizer;

        /// <summary>
        /// Group 1 captures the quoted src value of an img tag, in single or double quotes. For
        /// example, &lt;img alt="x" src="cid:logo@1"&gt; gives "cid:logo@1". The whole tag is the
        /// match, so a replacement drops its other attributes.
        /// </summary>
        private readonly Regex _imgFinderRegex =
            new Regex(@"<img\s[^>]*?src\s*=\s*['\""]([^'\""]*?)['\""][^>]*?>",
                RegexOptions.IgnoreCase | RegexOptions.Compiled);


        /// <summary>
        /// Only builds a FileInfo here; the file itself is first opened by the read and save
        /// methods.
        /// </summary>
        public MailFileReader(string filename)
        {
            _fi = new FileInfo(filename);
            _mailSanitizer = new MailSanitizer();
        }


        public MailProperties GetMSGProperties()
        {
            return GetMSGProperties(false);
        }

        public MailProperties GetMSGProperties(bool headerOnly)
        {
            var properties = new MailProperties();

            // FileShare.ReadWrite allows the open even while another process holds the file for
            // writing. The stream stays open until the method returns, because msg reads from it.
            using var fileStream = new FileStream(_fi.FullName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
            var msg = new Storage.Message(fileStream, FileAccess.Read);

            // Get some information from Sender 
            properties.From = msg.GetEmailSenderRfc822Format();
            properties.FromAddress = msg.Sender?.Email ?? string.Empty;

            // main recipients
            properties.To = msg.GetEmailRecipientsRfc822Format(RecipientType.To);
            // Holds bare addresses joined with "," and no space. For example, recipients a@x and
            // b@y give "a@x,b@y". To, set above, keeps the RFC 822 display form.
            properties.ToAddresses =
                string.Join(",", msg.Recipients.Where(r => r.Type == RecipientType.To).Select(r => r.Email));

            // cc recipients
            properties.Cc = msg.GetEmailRecipientsRfc822Format(RecipientType.Cc);
            properties.CcAddresses =
                string.Join(",", msg.Recipients.Where(r => r.Type == RecipientType.Cc).Select(r => r.Email));

            // bcc recipients
            properties.Bcc = msg.GetEmailRecipientsRfc822Format(RecipientType.Bcc);
            properties.BccAddresses =
                string.Join(",", msg.Recipients.Where(r => r.Type == RecipientType.Bcc).Select(r => r.Email));

            // Subject stays null when the message has an empty subject.
            if (!string.IsNullOrEmpty(msg.Subject))
            {
                properties.Subject = _mailSanitizer.SanitizeSubject(msg.Subject);
            }

            // Without a sent time, Date keeps default(DateTime).
            if (msg.SentOn.HasValue) properties.Date = msg.SentOn.Value.ToLocalTime().DateTime;


            // get Attachments for display
            properties.AttachmentList = ExtractMsgAttachments(msg);

            // The size of the whole file on disk in bytes, not of the body.
            properties.Size = (int)_fi.Length;

            if (!headerOnly)
            {
                // A non-empty HTML body wins over the text body.
                if (!string.IsNullOrEmpty(msg.BodyHtml))
                {

                    properties.IsHTML = true;                 
                    var html = _imgFinderRegex.Replace(msg.BodyHtml, match => InlineImagesForMsg(match, msg));
                    properties.Body = _mailSanitizer.SanitizeHtmlBody(html);

                }
                else
                {
                    properties.IsHTML = false;
                    // A null BodyText stays null, since SanitizePlainText returns null for null.
                    properties.Body = _mailSanitizer.SanitizePlainText(msg.BodyText);
                }
            }

            return properties;
        }

        /// <summary>
        /// The S/MIME test is exactly one attachment whose names string equals "smime.p7m",
        /// ignoring case. In that case, the list holds every attachment of the envelope. Otherwise,
        /// it holds only the Storage.Attachment entries and skips entries of other types. The order
        /// matches the indexes used by SaveAttachmentFromMSG.
        /// </summary>
        private List<string> ExtractMsgAttachments(Storage.Message msg)
        {
            var attachmentList = new List<string>();

            if (msg.Attachments.Count == 1 &&
                string.Equals(msg.GetAttachmentNames(), "smime.p7m", StringComparison.OrdinalIgnoreCase))
            {
                var envelope = new Message((msg.Attachments[0] as Storage.Attachment).Data);
                foreach (var attachment in envelope.Attachments)
                {
                    // UrlDecode turns "a%20b.pdf" and "a+b.pdf" both into "a b.pdf".
                    attachmentList.Add(WebUtility.UrlDecode(attachment.FileName));
                }
            }
            else
            {
                foreach (var attachment in msg.Attachments.OfType<Storage.Attachment>())
                {
                    attachmentList.Add(WebUtility.UrlDecode(attachment.FileName));
                }
            }

            return attachmentList;
        }



        /// <summary>
        /// Called once per regex match, and it returns the replacement text. An src that is not
        /// cid:, or a cid with no matching attachment, gives the original tag back.
        /// </summary>
        private string InlineImagesForMsg(Match match, Storage.Message msg)
        {
            var imgSrc = match.Groups[1].Value;
            if (!imgSrc.StartsWith("cid:", StringComparison.OrdinalIgnoreCase))
                return match.Value;

            // Strips the four characters "cid:", so "cid:logo@1" becomes "logo@1". That id is
            // compared with ContentId, ignoring case.
            var cid = imgSrc.Substring(4);

            if (msg.Attachments.Count == 1 &&
                string.Equals(msg.GetAttachmentNames(), "smime.p7m", StringComparison.OrdinalIgnoreCase))
            {
                // The envelope is parsed again for each matching img tag, and the lookup is left
                // to the .eml logic.
                var envelope = new Message((msg.Attachments[0] as Storage.Attachment).Data);
                return InlineImagesForEml(match, envelope);
            }

            var inlineAttachment = msg.Attachments
                .OfType<Storage.Attachment>()
                .FirstOrDefault(a => string.Equals(a.ContentId, cid, StringComparison.OrdinalIgnoreCase));

            if (inlineAttachment == null)
                return match.Value;

            // The MIME type comes from the file extension. Any other extension, or no file name,
            // leaves the bare "image".
            var extension = Path.GetExtension(inlineAttachment.FileName)?.ToLowerInvariant();
            string mime = "image";
            if (extension == ".gif") mime = "image/gif";
            else if (extension == ".jpg" || extension == ".jpeg") mime = "image/jpeg";
            else if (extension == ".png") mime = "image/png";

            return $"<img src=\"data:{mime};base64,{Convert.ToBase64String(inlineAttachment.Data)}\"/>";
        }




        /// <summary>
        /// Liefert die Mail-Parts eines eml-Files
        /// </summary>
        /// <param name="headerOnly">Liefert nur die Header zurück</param>
        public MailProperties GetEMLProperties(bool headerOnly)
        {

            // Loads and parses the whole file before any header is read.
            var mime = Message.Load(_fi);
            var properties = new MailProperties();

            // Without headers, all header properties stay null rather than empty.
            if (mime.Headers != null)
            {
                var header = mime.Headers;
                properties.From = header.From?.ToString() ?? string.Empty;
                properties.FromAddress = header.From?.Address ?? string.Empty;
                // The display form joins the address objects' strings with ", ". The *Addresses
                // variants join with "," and keep only entries with HasValidMailAddress.
                properties.To = header.To != null && header.To.Count > 0
                    ? string.Join(", ", header.To)
                    : string.Empty;
                properties.ToAddresses = header.To != null && header.To.Count > 0
                    ? string.Join(",", header.To.Where(x => x.HasValidMailAddress).Select(x => x.Address))
                    : string.Empty;
                properties.Cc = header.Cc != null && header.Cc.Count > 0
                    ? string.Join(", ", header.Cc)
                    : string.Empty;
                properties.CcAddresses = header.Cc != null && header.Cc.Count > 0
                    ? string.Join(",", header.Cc.Where(x => x.HasValidMailAddress).Select(x => x.Address))
                    : string.Empty;
                properties.Bcc = header.Bcc != null && header.Bcc.Count > 0
                    ? string.Join(", ", header.Bcc)
                    : string.Empty;
                properties.BccAddresses = header.Bcc != null && header.Bcc.Count > 0
                    ? string.Join(",", header.Bcc.Where(x => x.HasValidMailAddress).Select(x => x.Address))
                    : string.Empty;
                // A missing subject yields null, because Trim is skipped and the sanitizer returns
                // null.
                properties.Subject = _mailSanitizer.SanitizeSubject(header.Subject?.Trim());
                // DateSent is converted to local time, as in the .msg path.
                properties.Date = header.DateSent.ToLocalTime().DateTime;
            }



            if (!headerOnly)
            {
                // HTML wins over text. With neither part, Body becomes an empty string.
                if (mime.HtmlBody != null)
                {
                    properties.IsHTML = true;
                
                   var rawHtml = mime.HtmlBody.GetBodyAsText();
                    var replacedHtml = _imgFinderRegex.Replace(rawHtml, match => InlineImagesForEml(match, mime));
                   
                    properties.Body = _mailSanitizer.SanitizeHtmlBody(replacedHtml);



                }
                else if (mime.TextBody != null)
                {
                    properties.IsHTML = false;
                    properties.Body = _mailSanitizer.SanitizePlainText(mime.TextBody.GetBodyAsText());
                }
                else
                {
                    properties.IsHTML = false;
                    properties.Body = string.Empty;
                }
            }

            // get Attachments for display
            properties.AttachmentList = mime.Attachments.Where(x => x.IsAttachment).Select(x => x.FileName).ToList();

            return properties;
        }



        /// <summary>
        /// Looks through every entry in Attachments, not only those marked IsAttachment, so inline
        /// parts that carry a Content-ID can match. The MIME type comes from the part's
        /// Content-Type instead of its extension.
        /// </summary>
        private string InlineImagesForEml(Match match, Message mime)
        {
            var imgSrc = match.Groups[1].Value;
            if (!imgSrc.StartsWith("cid:", StringComparison.OrdinalIgnoreCase))
                return match.Value;

            var cid = imgSrc.Substring(4);

           var img = mime.Attachments.FirstOrDefault(x =>
                string.Equals(x.ContentId, cid, StringComparison.OrdinalIgnoreCase));

            if (img == null)
                return match.Value;

            return $"<img src=\"data:{img.ContentType.MediaType};base64,{Convert.ToBase64String(img.Body)}\"/>";
        }

        /// <summary>
        /// attachmentIndex counts only the entries in mime.Attachments marked IsAttachment, as in
        /// AttachmentList. An index out of range throws. FileMode.Create overwrites an existing targetFile.
        /// </summary>
        public void SaveAttachmentFromEML(int attachmentIndex, string targetFile)
        {
            // Reloads the file on each call, so the index refers to the file's current contents.
            var mime = Message.Load(_fi);

            using (var fileStream = new FileStream(targetFile, FileMode.Create, FileAccess.Write, FileShare.None))
            {
                mime.Attachments.Where(x => x.IsAttachment).ElementAt(attachmentIndex).Save(fileStream);
            }
        }

        /// <summary>
        /// The index follows the list from ExtractMsgAttachments. In the S/MIME case, it counts all
        /// attachments of the envelope.
        /// </summary>
        public void SaveAttachmentFromMSG(int attachmentIndex, string targetFile)
        {
            using var fileStream = new FileStream(_fi.FullName, FileMode.Open, FileAccess.Read,
                FileShare.ReadWrite);
            var msg = new Storage.Message(fileStream, FileAccess.Read);

            if (msg.Attachments.Count == 1 &&
                string.Equals(msg.GetAttachmentNames(), "smime.p7m", StringComparison.OrdinalIgnoreCase))
            {
                // Envelope is ContentType 'MimeType: application/pkcs7-mime'
                // With ORIGINAL Data
                var envelope = new Message((msg.Attachments[0] as Storage.Attachment).Data);

                // FileMode.Create overwrites an existing targetFile; File.WriteAllBytes in the
                // other branch does the same.
                using (var output = new FileStream(targetFile, FileMode.Create, FileAccess.Write, FileShare.None))
                {
                    envelope.Attachments[attachmentIndex].Save(output);
                }
            }
            else
            {
                // Fallback to old standard
                var attachment = msg.Attachments.OfType<Storage.Attachment>().ElementAt(attachmentIndex);
                // The index counts only Storage.Attachment entries, as in ExtractMsgAttachments.
                File.WriteAllBytes(targetFile, attachment.Data);
            }
        }
    }

    /// <summary>
    /// Plain holder for one parsed mail. The readers fill it, and the attachment count is derived
    /// from AttachmentList.
    /// </summary>
    public class MailProperties
    {
        public string From { get; set; }

        public string FromAddress { get; set; }

        public string To { get; set; }

        public string ToAddresses { get; set; }

        public string Cc { get; set; }

        public string CcAddresses { get; set; }

        public string Bcc { get; set; }

        public string BccAddresses { get; set; }

        public DateTime Date { get; set; }

        public string Subject { get; set; }

        public string Body { get; set; }

        /// <summary>
        /// A null AttachmentList counts as zero attachments, so HasAttachments is then false.
        /// </summary>
        public int AttachmentCounter => this.AttachmentList?.Count ?? 0;

        public bool HasAttachments => this.AttachmentCounter > 0;

        public List<string> AttachmentList { get; set; }

        public bool IsHTML { get; set; }

        public int Size { get; set; }

        public bool SentBySelf { get; set; }

        public string MessageId { get; set; }
    }
}
