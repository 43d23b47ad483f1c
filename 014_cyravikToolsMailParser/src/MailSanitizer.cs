using System;
using System.Text;
using System.Web.Security.AntiXss;
using Ganss.Xss;

namespace cyravik.Tools.MailParser
{
    /// <summary>
    /// Provides sanitization helpers for mail content so it can be safely displayed in a web UI.
    /// </summary>
    public class MailSanitizer : IMailSanitizer
    {
        /// <summary>
        /// Shared by every call. Pass a preconfigured instance to the second constructor to change
        /// the allowed tags.
        /// </summary>
        private readonly HtmlSanitizer _htmlSanitizer;

        public MailSanitizer() : this(CreateDefaultHtmlSanitizer())
        {
        }

        /// <summary>
        /// A value of zero or less disables truncation.
        /// </summary>
        public int MaxSubjectLength { get; set; } = 512;

        public MailSanitizer(HtmlSanitizer htmlSanitizer)
        {
            _htmlSanitizer = htmlSanitizer ?? throw new ArgumentNullException(nameof(htmlSanitizer));
        }

        /// <summary>
        /// Sanitises an HTML body and removes potentially dangerous markup like scripts.
        /// </summary>
        public string SanitizeHtmlBody(string htmlBody)
        {
            // Null and empty input are returned unchanged.
            if (string.IsNullOrEmpty(htmlBody))
                return htmlBody;
            
            return _htmlSanitizer.Sanitize(htmlBody);
        }

        /// <summary>
        /// Sanitizes plain text bodies and strips control characters which could otherwise be used to inject markup.
        /// </summary>
        public string SanitizePlainText(string value)
        {
            if (value == null)
                return null;

            return RemoveControlCharacters(value);
        }

        /// <summary>
        /// Normalises a subject line so it can safely be rendered in lists while retaining the original information.
        /// </summary>
        public string SanitizeSubject(string subject)
        {
            if (subject == null)
                return null;

            // Control characters are removed first, so a tab or newline then collapses into a
            // single space. For example "Re:\r\n  Hi" becomes "Re: Hi".
            var sanitized = RemoveControlCharacters(subject);
            sanitized = NormalizeWhitespace(sanitized);

            if (MaxSubjectLength > 0 && sanitized.Length > MaxSubjectLength)
            {
                // Cuts by UTF-16 code units, so a surrogate pair at the boundary can be split in
                // half.
                sanitized = sanitized.Substring(0, MaxSubjectLength);
            }

            return sanitized;
        }

        public static string EncodeForHtml(string value)
        {
            if (value == null)
                return null;

            // Encode() bietet mehr Kontrolle gegenüber HTML-Output:
            // "True"  = alle HTML-5-Entitäten, wie "&acirc;", werden encodiert
            // "False" = nur Basis-HTML-Entitäten, wie "&amp;", werden encodiert (sonst umlaute als &auml; etc.)
            return AntiXssEncoder.HtmlEncode(value, true);
        }

        /// <summary>
        /// Produces exactly the same output as EncodeForHtml.
        /// </summary>
        public static string EncodeForHtmlAttribute(string value)
        {
            if (value == null)
                return null;

            // Encode() bietet mehr Kontrolle gegenüber HTML-Output:
            // "True"  = alle HTML-5-Entitäten, wie "&acirc;", werden encodiert
            // "False" = nur Basis-HTML-Entitäten, wie "&amp;", werden encodiert (sonst umlaute als &auml; etc.)
            return AntiXssEncoder.HtmlEncode(value, true);
        }

        public static string EncodeForUrl(string value)
        {
            if (value == null)
                return null;

            return AntiXssEncoder.UrlEncode(value);
        }

        private static HtmlSanitizer CreateDefaultHtmlSanitizer()
        {
            return new HtmlSanitizer();
        }

        private static string RemoveControlCharacters(string input)
        {
            if (string.IsNullOrEmpty(input))
                return input;

            var builder = new StringBuilder(input.Length);

            foreach (var ch in input)
            {
                // CR, LF and tab survive so that line breaks remain. All other C0 and C1 control
                // characters are dropped.
                if (char.IsControl(ch) && ch != '\r' && ch != '\n' && ch != '\t')
                    continue;

                builder.Append(ch);
            }

            return builder.ToString();
        }

        private static string NormalizeWhitespace(string input)
        {
            if (string.IsNullOrEmpty(input))
                return input;

            var builder = new StringBuilder(input.Length);
            var isPreviousWhitespace = false;

            foreach (var ch in input)
            {
                if (char.IsWhiteSpace(ch))
                {
                    if (!isPreviousWhitespace)
                    {
                        builder.Append(' ');
                        isPreviousWhitespace = true;
                    }
                    continue;
                }

                builder.Append(ch);
                isPreviousWhitespace = false;
            }

            // Trim removes the single space that a leading or trailing whitespace run leaves
            // behind.
            return builder.ToString().Trim();
        }
    }
}
