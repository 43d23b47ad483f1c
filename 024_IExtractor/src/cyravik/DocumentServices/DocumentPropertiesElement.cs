/*
 * Carries the metadata an extractor reports for one document, covering its file, page count,
 * thumbnail bytes and mail header fields. Every mail text setter passes its value through
 * CutToMaximumSize. Stored sender, recipient and subject strings are therefore at most 900
 * characters, and the message id at most 255. The other properties keep exactly what they are
 * given.
 */
using System;

namespace cyravik.DocumentServices
{
    public class DocumentPropertiesElement
    {
        public int VersionId { get; set; }
        public string DocFilename { get; set; }
        public string DocFileExtension { get; set; }
        public int PageCount { get; set; }
        public Byte[] Thumbnailpreview { get; set; }
        private string _mailfrom;
        public string Mailfrom
        {
            get
            {
                return _mailfrom;
            }

            set
            {
                // A 1000-character sender list is stored as its first 900 characters, while null
                // or empty values are stored unchanged.
                _mailfrom = CutToMaximumSize(value, 900);
            }
        }

        private string _mailto;

        public string Mailto
        {
            get
            {
                return _mailto;
            }

            set
            {
                _mailto = CutToMaximumSize(value, 900);
            }
        }

        private string _mailcc;

        public string Mailcc
        {
            get
            {
                return _mailcc;
            }

            set
            {
                _mailcc = CutToMaximumSize(value, 900);
            }
        }
        private string _mailbcc;

        public string Mailbcc
        {
            get
            {
                return _mailbcc;
            }

            set
            {
                _mailbcc = CutToMaximumSize(value, 900);
            }
        }

        private string _mailsubject;

        public string Mailsubject
        {
            get
            {
                return _mailsubject;
            }

            set
            {
                _mailsubject = CutToMaximumSize(value, 900);
            }
        }
        /// <summary>
        /// Nullable, so a mail without a known send date can leave this null instead of using
        /// DateTime.MinValue.
        /// </summary>
        public DateTime? Mailsenddate { get; set; }
        private string _mailmessageid;

        public string Mailmessageid
        {
            get
            {
                return _mailmessageid;
            }

            set
            {
                // The message id has a tighter 255-character limit than the other mail fields.
                _mailmessageid = CutToMaximumSize(value, 255);
            }
        }
        /// <summary>
        /// Left unset, this stays 0, as an int property defaults to 0.
        /// </summary>
        public int Mailparentmailid { get; set; }

        /// <summary>
        /// Cuts to at most size characters and never pads; null and empty input come back
        /// unchanged, and a size below zero would throw.
        /// </summary>
        private String CutToMaximumSize(String input, int size)
        {
            // Returning early keeps null as null, so input.Length is never read on a null string.
            if (String.IsNullOrEmpty(input)) return input;

            // Math.Min keeps Substring within bounds: a 20-character input with size 900 comes
            // back whole, and a 1200-character one is cut to 900.
            int s = Math.Min(input.Length, size);
            return input.Substring(0, s);
        }
    }


}
