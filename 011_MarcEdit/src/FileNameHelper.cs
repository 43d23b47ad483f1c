using System;
using System.IO;
using System.Linq;

public static class FileNameHelper
{
    /// <summary>
    /// Normalizes a file name by replacing
    /// OS-invalid filename characters with underscores.
    /// </summary>
    public static string NormalizeFileName(string input)
    {
        // Null, empty or whitespace-only input gives "untitled".
        if (string.IsNullOrWhiteSpace(input))
            return "untitled";

        // Characters the OS does not allow in filenames
        char[] invalidChars = Path.GetInvalidFileNameChars();

        // Replace invalid chars with underscore
        string normalized = new string(
            input.Select(ch =>
                invalidChars.Contains(ch) ? '_' : ch).ToArray());

        // Trim whitespace and trailing dots (Windows)
        normalized = normalized.Trim().TrimEnd('.');

        // Safety fallback
        return string.IsNullOrEmpty(normalized)
            ? "untitled"
            : normalized;
    }
}
