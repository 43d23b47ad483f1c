/*
 * Writes files to disk for attachment downloads: one method turns a proposed name into one the
 * platform accepts, the other opens a new file in a folder under that name or a numbered variant
 * when the name is taken. Callers sanitize first and then create, so the unique-name loop never
 * sees invalid characters, and an existing file is never overwritten.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace cyravik.Tools.GraphHelper.Helper
{
    internal class IOHelper
    {
        internal static string SanitizeFileName(string proposedFileName)
        {
            char[] invalids = System.IO.Path.GetInvalidFileNameChars();
            // Splitting on every invalid character and dropping empty pieces collapses a run of
            // bad characters into one underscore, and bad characters at the start or end vanish;
            // trailing dots are then trimmed. Example: "a:b??c." splits into "a", "b", "c." and
            // becomes "a_b_c".
            return String.Join("_", proposedFileName.Split(invalids, StringSplitOptions.RemoveEmptyEntries)).TrimEnd('.');
        }

        internal static FileStream CreateFileWithUniqueName(string folder, string fileName, int maxAttempts = 1024)
        {
            string fileNameOnly = Path.GetFileNameWithoutExtension(fileName);
            string extension = Path.GetExtension(fileName);
            // The folder listing is taken once as a set of full paths; a file that appears after
            // this snapshot is still caught because CreateNew fails.
            var existingFiles = new HashSet<string>(System.IO.Directory.GetFiles(folder));
            for (int attempt = 0; attempt < maxAttempts; attempt++)
            {
                // Attempt 0 uses the name as given, and later attempts put a counter before the
                // extension, e.g. "report.pdf", then "report (1).pdf", "report (2).pdf".
                string attemptName = (attempt == 0) ? fileName : string.Format("{0} ({1}){2}", fileNameOnly, attempt, extension);
                string fulldownloadFilename = Path.Combine(folder, attemptName);
                if (existingFiles.Contains(fulldownloadFilename))
                    continue;

                // DirectoryNotFoundException and DriveNotFoundException derive from IOException,
                // so they must be caught first; another name cannot fix them, so they are
                // rethrown, while any other IOException moves on to the next number.
                try
                {
                    return new FileStream(fulldownloadFilename, FileMode.CreateNew, FileAccess.Write);
                }
                catch (DirectoryNotFoundException)
                {
                    throw;
                }
                catch (DriveNotFoundException)
                {
                    throw;
                }
                catch (IOException)
                {
                    continue;
                }
            }
            throw new Exception($"Could not create unique filename in {maxAttempts.ToString()} attempts");
        }
    }
}
