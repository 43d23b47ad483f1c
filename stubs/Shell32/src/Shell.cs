// Stand-in for the Windows Shell COM library (Shell32: Shell, Folder, FolderItem, ShellLinkObject),
// with only the members the editor's main window calls: resolving the target of a .lnk shortcut.
// It reads the shortcut file itself (the Shell Link binary format) instead of asking the shell.
using System;
using System.IO;
using System.Text;

namespace Shell32
{
    public class Shell
    {
        /// <summary>The folder at a path, or null when it does not exist.</summary>
        public Folder NameSpace(object vDir)
        {
            string dir = Convert.ToString(vDir);
            return Directory.Exists(dir) ? new Folder(dir) : null;
        }
    }

    public class Folder
    {
        private readonly string path;

        internal Folder(string path) { this.path = path; }

        /// <summary>The item of that name in the folder, or null when there is none.</summary>
        public FolderItem ParseName(string bName)
        {
            string file = System.IO.Path.Combine(path, bName);
            return File.Exists(file) ? new FolderItem(file) : null;
        }
    }

    public class FolderItem
    {
        internal FolderItem(string path) { Path = path; }

        public string Path { get; }

        /// <summary>The shortcut the item holds (a ShellLinkObject).</summary>
        public object GetLink => new ShellLinkObject(Path);
    }

    public class ShellLinkObject
    {
        private const int HeaderSize = 0x4C;
        private const uint HasLinkTargetIDList = 0x1, HasLinkInfo = 0x2, VolumeIDAndLocalBasePath = 0x1;

        internal ShellLinkObject(string linkFile)
        {
            Path = ReadTarget(File.ReadAllBytes(linkFile));
        }

        /// <summary>The local path the shortcut points to ("" when it holds none).</summary>
        public string Path { get; }

        private static string ReadTarget(byte[] b)
        {
            if (b.Length < HeaderSize || BitConverter.ToUInt32(b, 0) != HeaderSize)
                throw new InvalidDataException("Not a shortcut file.");
            uint flags = BitConverter.ToUInt32(b, 0x14);
            int pos = HeaderSize;
            if ((flags & HasLinkTargetIDList) != 0)
                pos += 2 + BitConverter.ToUInt16(b, pos);
            if ((flags & HasLinkInfo) == 0)
                return "";

            uint infoFlags = BitConverter.ToUInt32(b, pos + 8);
            if ((infoFlags & VolumeIDAndLocalBasePath) == 0)
                return "";
            int basePath = pos + BitConverter.ToInt32(b, pos + 16);
            int suffix = pos + BitConverter.ToInt32(b, pos + 24);
            return ReadString(b, basePath) + ReadString(b, suffix);
        }

        private static string ReadString(byte[] b, int start)
        {
            int end = start;
            while (end < b.Length && b[end] != 0) end++;
            return Encoding.Default.GetString(b, start, end - start);
        }
    }
}
