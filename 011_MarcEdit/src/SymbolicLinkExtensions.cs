using System;
using System.ComponentModel;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using Microsoft.Win32.SafeHandles;

namespace MarcEdit
{
    /// <summary>Directory symbolic links (used when the user data folder is moved): kernel32 on Windows, libc elsewhere.</summary>
    internal static class SymbolicLinkExtensions
    {
        private const uint FILE_FLAG_BACKUP_SEMANTICS = 0x02000000;

        [DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern bool CreateSymbolicLinkW(string lpSymlinkFileName, string lpTargetFileName, mglobal.SYMBOLIC_LINK_FLAG dwFlags);

        [DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern SafeFileHandle CreateFileW(string name, uint access, uint share, IntPtr security, uint mode, uint flags, IntPtr template);

        [DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern uint GetFinalPathNameByHandleW(SafeFileHandle handle, StringBuilder path, uint size, uint flags);

        [DllImport("libc", SetLastError = true)]
        private static extern int symlink(string target, string linkpath);

        [DllImport("libc", SetLastError = true)]
        private static extern IntPtr readlink(string path, byte[] buf, IntPtr bufsiz);

        public static bool IsSymbolicLink(this DirectoryInfo d)
        {
            // False when the folder does not exist. Any reparse point counts as a link.
            return d.Exists && (d.Attributes & FileAttributes.ReparsePoint) != 0;
        }

        /// <summary>The folder the link points to.</summary>
        public static string GetSymbolicLinkTarget(this DirectoryInfo d)
        {
            if (cglobal.IsWindows)
            {
                // FILE_FLAG_BACKUP_SEMANTICS is needed to open a handle on a directory.
                using (SafeFileHandle h = CreateFileW(d.FullName, 0, 7, IntPtr.Zero, 3, FILE_FLAG_BACKUP_SEMANTICS, IntPtr.Zero))
                {
                    // The parameterless Win32Exception picks up the error just set by the failed
                    // call.
                    if (h.IsInvalid) throw new Win32Exception();
                    StringBuilder sb = new StringBuilder(1024);
                    if (GetFinalPathNameByHandleW(h, sb, (uint)sb.Capacity, 0) == 0) throw new Win32Exception();
                    string s = sb.ToString();
                    // Final paths come back with the "\\?\" prefix, which is cut here.
                    return s.StartsWith(@"\\?\") ? s.Substring(4) : s;
                }
            }
            byte[] buf = new byte[4096];
            // The trailing separator is trimmed so readlink reads the link itself and not the
            // folder it resolves to.
            long n = (long)readlink(d.FullName.TrimEnd(Path.DirectorySeparatorChar), buf, (IntPtr)buf.Length);
            if (n < 0) throw new Win32Exception(Marshal.GetLastWin32Error());
            // readlink returns the byte count without a terminator, so only n bytes are decoded.
            return Encoding.UTF8.GetString(buf, 0, (int)n);
        }

        /// <summary>Makes linkPath a symbolic link to this folder.</summary>
        public static void CreateSymbolicLink(this DirectoryInfo target, string linkPath)
        {
            // A trailing separator is removed so the link name names the link itself.
            linkPath = linkPath.TrimEnd(Path.DirectorySeparatorChar);
            // The argument order differs: CreateSymbolicLinkW takes (link, target), while symlink
            // takes (target, link).
            bool ok = cglobal.IsWindows
                ? CreateSymbolicLinkW(linkPath, target.FullName, mglobal.SYMBOLIC_LINK_FLAG.uflag_as_dir)
                : symlink(target.FullName, linkPath) == 0;
            // With SetLastError, GetLastWin32Error gives the Windows error or the libc errno.
            if (!ok) throw new Win32Exception(Marshal.GetLastWin32Error());
        }
    }
}
