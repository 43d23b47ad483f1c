/*
 * Records where an XML element's fold begins: the prefix, name, line and column are fixed at
 * construction, and the fold text can be set later and starts empty. Callers read them back
 * through properties.
 */
using System;

namespace xmleditor
{
    internal class XmlFoldStart
    {
        private readonly int _col;
        private readonly int _line;
        private string _foldText = String.Empty;
        private readonly string _name = String.Empty;
        private readonly string _prefix = String.Empty;

        public XmlFoldStart(string prefix, string name, int line, int col)
        {
            _line = line;
            _col = col;
            _prefix = prefix;
            _name = name;
        }

        public int Column
        {
            get
            {
                return _col;
            }
        }

        public string FoldText
        {
            get { return _foldText; }
            set { _foldText = value; }
        }

        public int Line
        {
            get
            {
                return _line;
            }
        }

        public string Name
        {
            get
            {
                // Joins prefix and name with a colon only when the prefix is non-empty: prefix
                // "xs" with name "element" gives "xs:element", and an empty prefix gives
                // "element".
                if (_prefix.Length > 0)
                {
                    return _prefix + ":" + _name;
                }

                return _name;
            }
        }
    }
}
