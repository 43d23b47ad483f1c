// Stand-in for the Microsoft Graph v4 models (Microsoft.Graph package): only the properties callers read.
using System;
using System.Collections.Generic;

namespace Microsoft.Graph
{
    public class MailFolder
    {
        public string Id { get; set; }
        public string DisplayName { get; set; }
        public int? TotalItemCount { get; set; }
    }

    public class EmailAddress
    {
        public string Address { get; set; }
        public string Name { get; set; }
    }

    public class Recipient
    {
        public EmailAddress EmailAddress { get; set; }
    }

    public class Message
    {
        public string Id { get; set; }
        public Recipient From { get; set; }
        public IEnumerable<Recipient> ToRecipients { get; set; }
        public IEnumerable<Recipient> CcRecipients { get; set; }
        public bool? HasAttachments { get; set; }
        public DateTimeOffset? SentDateTime { get; set; }
        public DateTimeOffset? ReceivedDateTime { get; set; }
        public string Subject { get; set; }
    }

    public class Attachment
    {
        public string Name { get; set; }
        public string ContentType { get; set; }
        public int? Size { get; set; }
        public bool? IsInline { get; set; }
        public DateTimeOffset? LastModifiedDateTime { get; set; }
    }

    public class FileAttachment : Attachment
    {
        public byte[] ContentBytes { get; set; }
    }

    /// <summary>One page of a collection answer.</summary>
    public class CollectionPage<T> : List<T>
    {
        public CollectionPage(IEnumerable<T> items) : base(items) { }

        public IList<T> CurrentPage => this;
    }
}
