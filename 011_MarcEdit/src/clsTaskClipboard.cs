/*
 * Holds one task string in memory as a simple copy-and-paste buffer for tasks.
 */
namespace MarcEdit
{
    class clsTaskClipboard
    {
        private string _pInternalString = "";

        public bool CopyData(string sTask)
        {
            _pInternalString = sTask;
            return true;
        }

        public string GetData()
        {
            return _pInternalString;
        }

        /// <summary>
        /// True only when a non-empty string has been copied.
        /// </summary>
        public bool IsSet()
        {
            if (!string.IsNullOrEmpty(_pInternalString))
                return true;
            else
                return false;
        }
    }
}
