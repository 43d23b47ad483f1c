using System.Collections.Generic;
using ICSharpCode.TextEditor;
using ICSharpCode.TextEditor.Document;

namespace xmleditor
{
    /// <summary>The markers one editor shows, so they can be cleared together.</summary>
    internal class HighlightGroup
    {
        private readonly List<TextMarker> _markers = new List<TextMarker>();
        private readonly TextEditorControl _editor;

        public HighlightGroup(TextEditorControl editor)
        {
            _editor = editor;
        }

        /// <summary>
        /// The list keeps the marker so ClearMarkers can later take it out of the document again.
        /// </summary>
        public void AddMarker(TextMarker marker)
        {
            _markers.Add(marker);
            _editor.Document.MarkerStrategy.AddMarker(marker);
        }

        /// <summary>
        /// Removes only markers added through this group, then empties the list, so a second call
        /// removes nothing.
        /// </summary>
        public void ClearMarkers()
        {
            foreach (TextMarker m in _markers)
                _editor.Document.MarkerStrategy.RemoveMarker(m);
            _markers.Clear();
            _editor.Refresh();
        }
    }
}
