/*
 * Summary of one listed message, keyed by its Graph id: sender, To and Cc recipients, attachment
 * flag, send and receive times in local time, and subject.
 */
using System;
using System.Collections.Generic;

namespace cyravik.Tools.GraphHelper.Models
{
    public class GraphMailElement
    {
        public string Id { get; set; }
        public AzureMailAddress From { get; set; }
        public List<AzureMailAddress> ToRecipients { get; set; }
        public List<AzureMailAddress> CcRecipients { get; set; }
        public bool HasAttachments { get; set; }
        public DateTime SentDateTime { get; set; }
        public DateTime ReceivedDateTime { get; set; }
        public string Subject { get; set; }
    }
}
