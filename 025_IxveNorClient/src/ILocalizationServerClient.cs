/*
 * Declares a lookup of string-to-string dictionaries by application key and language identifier,
 * plus a list of languages.
 */
namespace IxveNor.Client
{
    using System = global::System;

    public interface ILocalizationServerClient
	{
		/// <summary>
		/// Reading a missing key through the Dictionary indexer throws KeyNotFoundException;
		/// TryGetValue avoids the exception.
		/// </summary>
		System.Threading.Tasks.Task<System.Collections.Generic.Dictionary<string, string>> GetDictionaryByApplicationIdentifierAndLanguageIdentifierAsync(ApplicationKeyDto applicationIdentifier, string languageIdentifier, System.Threading.CancellationToken cancellationToken);

		System.Threading.Tasks.Task<LanguageInfoDto[]> GetLanguagesAsync(System.Threading.CancellationToken cancellationToken);
    }
}
