namespace cyravik.Tools.MailParser
{
    /// <summary>
    /// Contract for all components which are able to sanitize e-mail data prior to rendering in user interfaces.
    /// </summary>
    public interface IMailSanitizer
    {
        /// <summary>
        /// A null or empty input must come back unchanged, as in MailSanitizer.
        /// </summary>
        string SanitizeHtmlBody(string htmlBody);

        string SanitizePlainText(string value);

        string SanitizeSubject(string subject);
    }
}
