/*
 * Carries a dispatcher's answer for one document: an action and an optional XML snippet, both set
 * at construction and read-only afterwards.
 */
namespace cyravik.AutoProfiler
{
    public class DispatcherResult
    {
        /// <summary>
        /// Stays Import when the snippet-only constructor is used.
        /// </summary>
        private DispatcherAction _dispAction = DispatcherAction.Import;
        /// <summary>
        /// Stays null when only an action is given.
        /// </summary>
        private string _resultXmlSnippet = null;

        public DispatcherResult(string resultXmlSnippet)
        {
            _resultXmlSnippet = resultXmlSnippet;
        }

        public DispatcherResult(DispatcherAction dispAction)
        {
            _dispAction = dispAction;
        }

        public DispatcherResult(string resultXmlSnippet, DispatcherAction dispAction)
            : this(dispAction)
        {
            _resultXmlSnippet = resultXmlSnippet;
        }

        public DispatcherAction Action { get { return _dispAction; } }

        public string XmlSnippet { get { return _resultXmlSnippet; } }
    }
}
