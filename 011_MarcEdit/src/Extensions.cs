using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace MarcEdit
{
    public static class MarcEditExtensions
    {
        /// <summary>Unicode text to MARC-8, through the MARC engine.</summary>
        public static string Convert2MARC8(this string s)
        {
            return cglobal.mglobal.CreateMARCEngine().ConvertUTF8String(s);
        }

        /// <summary>Shortens a one-line text box's text, with "...", to what its width shows.</summary>
        public static void Truncate(this TextBox box)
        {
            string s = box.Text;
            int width = box.ClientSize.Width;
            if (TextRenderer.MeasureText(s, box.Font).Width <= width) return;
            while (s.Length > 0 && TextRenderer.MeasureText(s + "...", box.Font).Width > width)
                s = s.Substring(0, s.Length - 1);
            box.Text = s + "...";
        }

        /// <summary>A copy of a menu item and its sub-items (text, name, image, tag, shortcut; no handlers).</summary>
        public static ToolStripMenuItem Clone(this ToolStripMenuItem source)
        {
            ToolStripMenuItem copy = new ToolStripMenuItem(source.Text, source.Image)
            {
                Name = source.Name,
                Tag = source.Tag,
                ToolTipText = source.ToolTipText,
                ShortcutKeys = source.ShortcutKeys,
                Enabled = source.Enabled,
                Checked = source.Checked
            };
            foreach (ToolStripItem item in source.DropDownItems)
            {
                if (item is ToolStripMenuItem mi) copy.DropDownItems.Add(mi.Clone());
                else copy.DropDownItems.Add(new ToolStripSeparator());
            }
            return copy;
        }

        /// <summary>Makes each item of a Clone() copy click its counterpart in source.</summary>
        public static void AddHandlers(this ToolStripMenuItem copy, ToolStripMenuItem source)
        {
            copy.Click += (s, e) => source.PerformClick();
            for (int i = 0; i < copy.DropDownItems.Count && i < source.DropDownItems.Count; i++)
            {
                if (copy.DropDownItems[i] is ToolStripMenuItem c && source.DropDownItems[i] is ToolStripMenuItem src)
                    c.AddHandlers(src);
            }
        }

        /// <summary>Every node below the collection, depth first.</summary>
        public static IEnumerable<TreeNode> Descendants(this TreeNodeCollection nodes)
        {
            foreach (TreeNode node in nodes)
            {
                yield return node;
                foreach (TreeNode child in node.Nodes.Descendants()) yield return child;
            }
        }

        /// <summary>Byte offset in the stream of the next character the reader will return.</summary>
        public static long GetPosition(this StreamReader reader)
        {
            char[] buffer = (char[])ReaderField(reader, "_charBuffer", "charBuffer");
            int pos = (int)ReaderField(reader, "_charPos", "charPos");
            int len = (int)ReaderField(reader, "_charLen", "charLen");
            return reader.BaseStream.Position - reader.CurrentEncoding.GetByteCount(buffer, pos, len - pos);
        }

        /// <summary>Moves the reader to a byte offset taken from GetPosition.</summary>
        public static void SetPosition(this StreamReader reader, long position)
        {
            reader.BaseStream.Seek(position, SeekOrigin.Begin);
            reader.DiscardBufferedData();
        }

        private static object ReaderField(StreamReader reader, string name, string otherName)
        {
            const BindingFlags flags = BindingFlags.NonPublic | BindingFlags.Instance;
            FieldInfo f = typeof(StreamReader).GetField(name, flags) ?? typeof(StreamReader).GetField(otherName, flags);
            return f.GetValue(reader);
        }
    }
}
