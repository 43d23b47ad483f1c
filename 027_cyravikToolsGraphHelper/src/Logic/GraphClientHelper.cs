/*
 * Wraps Microsoft Graph for app-only mailbox work: it builds a client that authenticates with the
 * application's client credentials, then lists a mail folder's messages, saves a message's raw
 * content to a file, saves its file attachments into a folder and deletes messages.
 * InitializeGraphClient must run first; each operation checks the shared client field and throws
 * if it is still null. Listed messages are mapped into the Models types, and attachment file names
 * pass through IOHelper's sanitizing and unique-name creation so existing files are kept.
 */
using cyravik.Tools.GraphHelper.Helper;
using cyravik.Tools.GraphHelper.Models;
using Microsoft.Graph;
using Microsoft.Identity.Client;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;

namespace cyravik.Tools.GraphHelper.Logic
{
    public class GraphClientHelper
    {
        /// <summary>
        /// Per instance, so each helper uses the client built from its own connection info once
        /// it was initialized.
        /// </summary>
        private GraphServiceClient _graphClient;
        private GraphApplicationConnectionInfo _connectionInfo = null;
        /// <summary>
        /// Tenant-specific login authority, built in the constructor from AzureTenantId.
        /// </summary>
        private Uri _azureAuthority = null;
                
        /// <summary>
        /// connectionInfo must not be null, since its tenant id is read at once; no network call
        /// happens here.
        /// </summary>
        public GraphClientHelper(GraphApplicationConnectionInfo connectionInfo)
        {
            _connectionInfo = connectionInfo;
            _azureAuthority = new Uri("https://login.microsoftonline.com/" + _connectionInfo.AzureTenantId);
        }

        /// <summary>
        /// Only builds the client; no token is fetched until a request is sent, when the delegate
        /// below asks MSAL, which can reuse a cached token.
        /// </summary>
        public void InitializeGraphClient()
        {
            IConfidentialClientApplication confidentialClientApp = ConfidentialClientApplicationBuilder
                .Create(_connectionInfo.ApplicationClientId)
                .WithAuthority(_azureAuthority, true)
                .WithClientSecret(_connectionInfo.ClientSecret)
                .Build();
            // The .default scope requests the application permissions already granted to the app,
            // which is the form the client-credential flow uses.
            var scopes = new[] { "https://graph.microsoft.com/.default" };

            _graphClient = new GraphServiceClient(new DelegateAuthenticationProvider(
            async (requestMessage) =>
            {
                var authResult = await confidentialClientApp.AcquireTokenForClient(scopes)
                .ExecuteAsync();

                // Every outgoing Graph request gets the app token as a bearer header.
                requestMessage.Headers.Authorization = new AuthenticationHeaderValue("Bearer", authResult.AccessToken);

            }));
        }
        /// <summary>
        /// Resolves the folder, reads its item count and, unless countOnly is set, reads at most
        /// batchSize messages, newest first; only the first page of the response is used.
        /// </summary>
        public async Task<GraphMailFolderResultSet> FetchMailFolderContents( string userId, string mailFolder, int batchSize, bool countOnly)
        {
            if (_graphClient == null)
                throw new NullReferenceException("Microsoft Graph API not initialized");
            MailFolder folder = null;

            if (!string.IsNullOrEmpty(mailFolder))
            {
                // Well-known folder names are matched regardless of case and passed to Graph in
                // place of a folder id; only Id and TotalItemCount are selected.
                switch (mailFolder.ToUpper())
                {
                    case "INBOX":
                    case "ARCHIVEROOT":
                    case "CONVERSATIONHISTORY":
                    case "DELETEDITEMS":
                    case "DRAFTS":
                    case "JUNKEMAIL":
                    case "OUTBOX":
                    case "SENTITEMS":
                        folder = await _graphClient.Users[userId].MailFolders[mailFolder].Request().Select(m => new { m.Id, m.TotalItemCount }).GetAsync();
                        break;
                    default:
                        // Any other name is looked up by display name; single quotes are doubled
                        // for OData string literals, so A'B is sent as 'A''B'.
                        var customFolderResponse = await _graphClient.Users[userId].MailFolders.Request().Filter($"DisplayName eq '{mailFolder.Replace("'", "''")}'").GetAsync();
                        // Count is the number of folders in the returned page, so zero matches and
                        // several matches both end in the not-found exception.
                        if (customFolderResponse.Count == 1)
                        {
                            folder = customFolderResponse.CurrentPage[0];
                        }
                        else
                        {
                            throw new ApplicationException($"Microsoft Graph API: Folder {mailFolder} not found");
                        }
                        break;
                }
            }
            // TotalItemCount comes from the folder itself, so it counts all messages even when
            // Elements holds only batchSize of them; a missing count becomes 0.
            var resultSet = new GraphMailFolderResultSet()
            {
                TotalItemCount = folder.TotalItemCount.GetValueOrDefault(),
                Elements = new List<GraphMailElement>()
            };
            if (!countOnly)
            {
                // Select limits the returned fields to those mapped below, and OrderBy puts the
                // most recently received messages in the batch.
                var messages = await _graphClient.Users[userId].MailFolders[folder.Id].Messages.Request().Select(m => new { m.Id, m.ToRecipients, m.CcRecipients, m.From, m.HasAttachments, m.SentDateTime, m.ReceivedDateTime, m.Subject }).Top(batchSize).OrderBy("ReceivedDateTime DESC").GetAsync();
                foreach (var element in messages)
                {
                    // A message without a sender gets an address whose fields are null.
                    var fromAddress = new AzureMailAddress() { Address = element.From?.EmailAddress?.Address, DisplayName = element.From?.EmailAddress?.Name };

                    var toList = new List<AzureMailAddress>();
                    foreach (var toRecipient in element.ToRecipients)
                    {
                        toList.Add(new AzureMailAddress() { Address = toRecipient.EmailAddress.Address, DisplayName = toRecipient.EmailAddress.Name });
                    }
                    var ccList = new List<AzureMailAddress>();
                    foreach (var ccRecipient in element.CcRecipients)
                    {
                        ccList.Add(new AzureMailAddress() { Address = ccRecipient.EmailAddress.Address, DisplayName = ccRecipient.EmailAddress.Name });
                    }

                    // Missing flags map to false and missing dates to 1 January 1900; present
                    // dates are converted to local time.
                    resultSet.Elements.Add(new GraphMailElement()
                    {
                        From = fromAddress,
                        ToRecipients = toList,
                        CcRecipients = ccList,
                        Id = element.Id,
                        HasAttachments = element.HasAttachments.HasValue ? element.HasAttachments.Value : false,
                        SentDateTime = element.SentDateTime.HasValue ? element.SentDateTime.Value.LocalDateTime : new DateTime(1900, 1, 1),
                        ReceivedDateTime = element.ReceivedDateTime.HasValue ? element.ReceivedDateTime.Value.LocalDateTime : new DateTime(1900, 1, 1),
                        Subject = element.Subject
                    });
                }
            }               
            return resultSet;
        }

        /// <summary>
        /// Streams the message's content from Graph into outputFileName, replacing any file of that
        /// name, while FileShare.ReadWrite lets others open the file during the write.
        /// </summary>
        public async Task DownloadMailToEmlFile(string userId, string mailId, string outputFileName)
        {
            if (_graphClient == null)
                throw new NullReferenceException("Microsoft Graph API not initialized");
            using (FileStream fs = new FileStream(outputFileName, FileMode.Create, FileAccess.Write, FileShare.ReadWrite))
            {
                using (var s = await _graphClient.Users[userId].Messages[mailId].Content.Request().GetAsync())
                {
                    s.CopyTo(fs);
                    s.Close();
                    fs.Close();
                }
            }
        }

        public async Task DeleteMailOnServer(string userId, string mailId)
        {
            if (_graphClient == null)
                throw new NullReferenceException("Microsoft Graph API not initialized");
            await _graphClient.Users[userId].Messages[mailId].Request().DeleteAsync();
        }

        /// <summary>
        /// Writes each FileAttachment of the message to its own new file in outputFolder and
        /// returns one element per file written; other attachment kinds are skipped.
        /// </summary>
        public async Task<List<GraphMailAttachmentElement>> DownloadAttachmentsToFiles(string userId, string mailId, string  outputFolder, string attachmentUnifiedName, bool unifyAttachementNames)
        {
            if (_graphClient == null)
                throw new NullReferenceException("Microsoft Graph API not initialized");
            var resultSet = new List<GraphMailAttachmentElement>();
            var attList =await _graphClient.Users[userId].Messages[mailId].Attachments.Request().GetAsync();
            foreach (Attachment att in attList)
            {
                if (att is FileAttachment)
                {
                    var fileAttachment = att as FileAttachment;
                    if (fileAttachment != null)
                    {
                        var originalExtension = Path.GetExtension(fileAttachment.Name);
                        string outputBaseName;
                        // With unifyAttachementNames every attachment takes attachmentUnifiedName,
                        // or a new GUID if that is empty, as its base name; otherwise its own name
                        // without extension, or a GUID when it has none.
                        if(unifyAttachementNames)
                            outputBaseName = !string.IsNullOrEmpty(attachmentUnifiedName) ? attachmentUnifiedName : Guid.NewGuid().ToString();
                        else
                            outputBaseName = !string.IsNullOrEmpty(fileAttachment.Name) ? Path.GetFileNameWithoutExtension(fileAttachment.Name) : Guid.NewGuid().ToString();

                        // The original extension is always kept, so unified names clash only when
                        // extensions match, and the unique-name step numbers them, e.g.
                        // "invoice.pdf", then "invoice (1).pdf".
                        outputBaseName += originalExtension;

                        // Sanitizing runs after the extension is appended, so bad characters in
                        // either part are replaced.
                        var cleanAttachmentName = IOHelper.SanitizeFileName(outputBaseName);
                        
                        // If this throws, for a missing folder or no free name, the exception
                        // leaves the method and the elements gathered so far are not returned,
                        // though files already written stay on disk.
                        using (FileStream fs = IOHelper.CreateFileWithUniqueName(outputFolder, cleanAttachmentName))
                        {
                            try
                            {
                                fs.Write(fileAttachment.ContentBytes, 0, fileAttachment.ContentBytes.Length);
                                // Name keeps the attachment's own name, while FullDownloadFileName
                                // records the path actually written.
                                resultSet.Add(new GraphMailAttachmentElement()
                                {
                                    Name = fileAttachment.Name,
                                    FullDownloadFileName = fs.Name,
                                    MailId = mailId, ContentType = fileAttachment.ContentType,
                                    IsInline = fileAttachment.IsInline.HasValue ? fileAttachment.IsInline.Value : false,
                                    LastModifiedDate = fileAttachment.LastModifiedDateTime.HasValue ? fileAttachment.LastModifiedDateTime.Value.LocalDateTime : DateTime.MinValue,
                                    Size = fileAttachment.Size.HasValue?fileAttachment.Size.Value:0,
                                    IsContentAttachmentFromSignedMessage = (!string.IsNullOrEmpty( fileAttachment.ContentType) && fileAttachment.ContentType.Equals("multipart/signed",StringComparison.CurrentCultureIgnoreCase))
                                });
                            }
                            finally
                            {
                                fs.Close();
                            }
                        }
                    }
                }
            }
            return resultSet;
        }
    }
}
