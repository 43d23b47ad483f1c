using System.Collections.Generic;
using System.IO;
using System.Xml;
using ICSharpCode.TextEditor.Document;

namespace xmleditor
{
    /// <summary>
    /// Folds every element and comment that spans more than one line. The markers are rebuilt from the
    /// text on each call; text that stops parsing keeps the folds found before the error.
    /// </summary>
    internal class XmlFoldingStrategy : IFoldingStrategy
    {
        public List<FoldMarker> GenerateFoldMarkers(IDocument document, string fileName, object parseInformation)
        {
            List<FoldMarker> folds = new List<FoldMarker>();
            Stack<XmlFoldStart> stack = new Stack<XmlFoldStart>();
            try
            {
                XmlTextReader reader = new XmlTextReader(new StringReader(document.TextContent));
                // The DOCTYPE is skipped, so no DTD is loaded or expanded while folding.
                reader.DtdProcessing = DtdProcessing.Ignore;
                while (reader.Read())
                {
                    switch (reader.NodeType)
                    {
                        case XmlNodeType.Element:
                            // An empty element like "<a/>" has no EndElement, so pushing it would
                            // leave the stack unbalanced.
                            if (!reader.IsEmptyElement)
                            {
                                // Line numbers of the reader are 1-based and its column points past the "<".
                                XmlFoldStart start = new XmlFoldStart(reader.Prefix, reader.LocalName, reader.LineNumber - 1, reader.LinePosition - 2);
                                start.FoldText = "<" + start.Name + ">";
                                stack.Push(start);
                            }
                            break;
                        case XmlNodeType.EndElement:
                            // The reader throws XmlException on an unmatched end tag, so the stack
                            // is not empty here.
                            XmlFoldStart open = stack.Pop();
                            int endLine = reader.LineNumber - 1;
                            // Elements that open and close on the same line get no fold.
                            if (endLine > open.Line)
                                folds.Add(new FoldMarker(document, open.Line, open.Column, endLine, reader.LinePosition + open.Name.Length, FoldType.TypeBody, open.FoldText));
                            break;
                        case XmlNodeType.Comment:
                            // The comment's position points past "<!--". For a comment at column
                            // 0, the text starts at 1-based column 5, and 5 - 5 = 0.
                            int line = reader.LineNumber - 1, col = reader.LinePosition - 5;
                            // CRLF is first turned into LF so each line break is counted once.
                            string[] lines = reader.Value.Replace("\r\n", "\n").Split('\n');
                            if (lines.Length > 1)
                                folds.Add(new FoldMarker(document, line, col, line + lines.Length - 1, lines[lines.Length - 1].Length + 3, FoldType.TypeBody, "<!-- " + lines[0].Trim() + " -->"));
                            break;
                    }
                }
            }
            catch (XmlException)
            {
            }
            return folds;
        }
    }
}
