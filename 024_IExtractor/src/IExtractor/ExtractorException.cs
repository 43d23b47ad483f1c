using System;

namespace IExtractor
{
	/// <summary>
	/// Throw this exception to signal a localized business exception.
	/// </summary>
    public class ExtractorException : ApplicationException
	{
        /// <summary>
        /// May be null; the constructor does not check it.
        /// </summary>
        private string _responseForTaskPending;

        /// <summary>
        /// Create a new exception instance.
        /// </summary>
        /// <param name="responseForTaskPending">The relevant task pending, null allowed</param>
        /// <param name="message">The error message</param>
        public ExtractorException(string responseForTaskPending, string message)
            : base(message)
		{
            this._responseForTaskPending = responseForTaskPending;
		}

        /// <summary>
        /// Which task was created by this exception
        /// </summary>
        public string ResponseForTaskPending
		{
            // Null when the thrower passed null, so callers must check before using it.
            get { return _responseForTaskPending; }
		}
	}
}
