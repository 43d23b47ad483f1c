// Stand-in for the Zoom.Net library (Z39.50 client interfaces and exceptions): only the types and members the
// editor calls. The work is done by Zoom.Net.YazSharp (YazSharp.cs), which hands on to Debian's libyaz.
using System;
using System.Collections;

namespace Zoom.Net
{
    public enum RecordSyntax { USMARC, UKMARC, XML, OPAC, SUTRS, GRS1 }

    public interface IConnection
    {
        string Username { get; set; }
        string Password { get; set; }
        string DatabaseName { get; set; }
        IPackage Package(string type);
    }

    public interface IQuery { }

    public interface IPrefixQuery : IQuery { }

    /// <summary>The hits of one search; Count (ICollection) and Size both give the hit count.</summary>
    public interface IResultSet : ICollection
    {
        OptionsCollection Options { get; }
        uint Size { get; }
        IRecord this[uint index] { get; }
        IRecord this[int index] { get; }
    }

    public interface IRecord
    {
        /// <summary>The record as the server sent it (ISO 2709 for MARC syntaxes, text for XML).</summary>
        byte[] Content { get; }
    }

    /// <summary>An extended-services request (update, commit ...); its options are sent with it.</summary>
    public interface IPackage
    {
        OptionsCollection Options { get; }
        void Send();
    }

    /// <summary>Named ZOOM options of a connection, result set or package.</summary>
    public sealed class OptionsCollection
    {
        private readonly Func<string, string> _get;
        private readonly Action<string, string> _set;

        internal OptionsCollection(Func<string, string> get, Action<string, string> set)
        {
            _get = get;
            _set = set;
        }

        public string this[string key]
        {
            get { return _get(key); }
            set { _set(key, value); }
        }
    }

    public class ZoomImplementationException : Exception
    {
        public ZoomImplementationException(string message) : base(message) { }
    }

    /// <summary>The server answered with a Bib-1 diagnostic.</summary>
    public class Bib1Exception : ZoomImplementationException
    {
        public Bib1Exception(int code, string message) : base(message) { DiagnosticCode = code; }
        public int DiagnosticCode { get; }
    }

    public class ConnectionTimeoutException : ZoomImplementationException
    {
        public ConnectionTimeoutException(string message) : base(message) { }
    }

    public class ConnectionUnavailableException : ZoomImplementationException
    {
        public ConnectionUnavailableException(string message) : base(message) { }
    }

    public class InitRejectedException : ZoomImplementationException
    {
        public InitRejectedException(string message) : base(message) { }
    }

    /// <summary>The server answered with a diagnostic of another set than Bib-1.</summary>
    public class QueryException : ZoomImplementationException
    {
        public QueryException(string message) : base(message) { }
    }

    /// <summary>The query could not be parsed or is not supported.</summary>
    public class InvalidQueryException : QueryException
    {
        public InvalidQueryException(string message) : base(message) { }
    }
}
