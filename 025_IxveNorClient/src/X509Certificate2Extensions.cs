/*
 * Helpers for finding certificates and reading their subject key identifier.
 */
using System.Security.Cryptography.X509Certificates;

namespace IxveNor.Client;

public static class X509Certificate2Extensions
{
    /// <summary>
    /// Returns the first subject key identifier extension's value, or null if the certificate or
    /// extension is absent.
    /// </summary>
    public static string? GetSubjectKeyIdentifier(this X509Certificate2 certificate)
        => certificate?.Extensions?.OfType<X509SubjectKeyIdentifierExtension>()?.FirstOrDefault()?.SubjectKeyIdentifier;

    /// <summary>
    /// Both comparisons are exact and case-sensitive; a null sequence or no match yields null.
    /// </summary>
    public static X509Certificate2? FindBySubjectNameAndThumbprint(this IEnumerable<X509Certificate2> certificates, string subjectName, string thumbprint)
        => certificates?.FirstOrDefault(x => x.GetNameInfo(X509NameType.SimpleName, false) == subjectName && x.Thumbprint == thumbprint);
}
