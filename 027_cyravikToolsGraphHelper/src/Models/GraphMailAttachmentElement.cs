/*
 * Describes one attachment saved to disk: its message, its own name and metadata, and the file
 * path actually written, which may differ after sanitizing and numbering.
 */
using System;

namespace cyravik.Tools.GraphHelper.Models
{
    public class GraphMailAttachmentElement
    {
        public string MailId { get; set; }
        public string ContentType { get; set; }
        public string Name { get; set; }
        public int? Size { get; set; }
        public DateTime LastModifiedDate { get; set; }
        public bool IsInline { get; set; }
        public bool IsContentAttachmentFromSignedMessage { get; set; }
        public string FullDownloadFileName { get; set; }
    }
}
