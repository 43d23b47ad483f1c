// Stand-in for Zoom.Net.YazSharp (the Z39.50 connection of the Zoom.Net library): only the types and members the
// editor calls. Each call hands on to the ZOOM C API of Debian's libyaz (package libyaz5) through P/Invoke.
// Strings travel to libyaz byte for byte as code page 1252 (the callers pass UTF-8 bytes read as 1252 text).
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Text;

namespace Zoom.Net.YazSharp
{
    public interface IConnection : Zoom.Net.IConnection, IDisposable
    {
        OptionsCollection Options { get; }
        RecordSyntax Syntax { get; set; }
        IResultSet Search(IQuery query);
    }

    /// <summary>A Z39.50 connection; it connects (and sends the init request) on the first search or package sent.</summary>
    public class Connection : IConnection
    {
        private readonly string _host;
        private readonly int _port;
        private RecordSyntax _syntax = RecordSyntax.USMARC;
        private IntPtr _handle;
        private bool _connected;

        public Connection(string host, int port)
        {
            _host = host;
            _port = port;
            _handle = Yaz.ZOOM_connection_create(IntPtr.Zero);
            Options = new OptionsCollection(k => Yaz.Str(Yaz.ZOOM_connection_option_get(_handle, Yaz.Bytes(k))),
                                            (k, v) => Yaz.ZOOM_connection_option_set(_handle, Yaz.Bytes(k), Yaz.Bytes(v)));
        }

        public OptionsCollection Options { get; }

        public string Username { get { return Options["user"]; } set { Options["user"] = value; } }
        public string Password { get { return Options["password"]; } set { Options["password"] = value; } }
        public string DatabaseName { get { return Options["databaseName"]; } set { Options["databaseName"] = value; } }

        public RecordSyntax Syntax
        {
            get { return _syntax; }
            set
            {
                _syntax = value;
                Options["preferredRecordSyntax"] = value == RecordSyntax.GRS1 ? "grs-1" : value.ToString().ToLowerInvariant();
            }
        }

        public IResultSet Search(IQuery query)
        {
            Connect();
            IntPtr rs = Yaz.ZOOM_connection_search_pqf(_handle, Yaz.Bytes(((PrefixQuery)query).Text));
            ThrowOnError();
            return new ResultSet(this, rs);
        }

        public IPackage Package(string type)
        {
            return new Package(this, type, Yaz.ZOOM_connection_package(_handle, IntPtr.Zero));
        }

        public void Dispose()
        {
            if (_handle != IntPtr.Zero)
                Yaz.ZOOM_connection_destroy(_handle);
            _handle = IntPtr.Zero;
        }

        internal void Connect()
        {
            if (_connected) return;
            Yaz.ZOOM_connection_connect(_handle, Yaz.Bytes(_host), _port);
            ThrowOnError();
            _connected = true;
        }

        /// <summary>Turns the connection's last error into the matching exception; a failed connection is connected anew next time.</summary>
        internal void ThrowOnError()
        {
            int code = Yaz.ZOOM_connection_error_x(_handle, out IntPtr msg, out IntPtr addinfo, out IntPtr diagset);
            if (code == 0) return;
            string text = Yaz.Str(msg);
            string info = Yaz.Str(addinfo);
            if (!string.IsNullOrEmpty(info)) text += ": " + info;
            string set = Yaz.Str(diagset);
            if (set == "Bib-1") throw new Bib1Exception(code, text);
            if (set != "ZOOM") throw new QueryException(text);
            _connected = false;
            switch (code)
            {
                case Yaz.ERROR_CONNECT:
                case Yaz.ERROR_CONNECTION_LOST:
                    throw new ConnectionUnavailableException(text);
                case Yaz.ERROR_TIMEOUT:
                    throw new ConnectionTimeoutException(text);
                case Yaz.ERROR_INIT:
                    throw new InitRejectedException(text);
                case Yaz.ERROR_UNSUPPORTED_QUERY:
                case Yaz.ERROR_INVALID_QUERY:
                    throw new InvalidQueryException(text);
                default:
                    throw new ZoomImplementationException(text);
            }
        }
    }

    /// <summary>A connection for extended services (record update, holdings) through Package.</summary>
    public class ConnectionExtended : Connection
    {
        public ConnectionExtended(string host, int port) : base(host, port) { }
    }

    /// <summary>A query in prefix query format (PQF), e.g. @attr 1=4 "rome".</summary>
    public class PrefixQuery : IPrefixQuery
    {
        public PrefixQuery(string query) { Text = query; }

        internal string Text { get; }
    }

    internal sealed class ResultSet : IResultSet
    {
        private readonly Connection _connection;
        private readonly IntPtr _handle;

        internal ResultSet(Connection connection, IntPtr handle)
        {
            _connection = connection;
            _handle = handle;
            Options = new OptionsCollection(k => Yaz.Str(Yaz.ZOOM_resultset_option_get(_handle, Yaz.Bytes(k))),
                                            (k, v) => Yaz.ZOOM_resultset_option_set(_handle, Yaz.Bytes(k), Yaz.Bytes(v)));
        }

        public OptionsCollection Options { get; }

        public uint Size { get { return (uint)Yaz.ZOOM_resultset_size(_handle); } }

        public int Count { get { return (int)Size; } }

        public IRecord this[int index] { get { return this[(uint)index]; } }

        public IRecord this[uint index]
        {
            get
            {
                IntPtr rec = Yaz.ZOOM_resultset_record(_handle, (UIntPtr)index);
                _connection.ThrowOnError();
                if (rec == IntPtr.Zero)
                    throw new ZoomImplementationException("Record " + index + " is not available.");
                IntPtr data = Yaz.ZOOM_record_get(rec, Yaz.Bytes("raw"), out int len);
                byte[] content = new byte[data == IntPtr.Zero ? 0 : len];
                if (content.Length > 0) Marshal.Copy(data, content, 0, len);
                return new Record(content);
            }
        }

        public object SyncRoot { get { return this; } }

        public bool IsSynchronized { get { return false; } }

        public void CopyTo(Array array, int index)
        {
            for (uint i = 0; i < Size; i++) array.SetValue(this[i], index + (int)i);
        }

        public IEnumerator GetEnumerator()
        {
            for (uint i = 0; i < Size; i++) yield return this[i];
        }
    }

    internal sealed class Record : IRecord
    {
        internal Record(byte[] content) { Content = content; }

        public byte[] Content { get; }
    }

    internal sealed class Package : IPackage
    {
        private readonly Connection _connection;
        private readonly string _type;
        private readonly IntPtr _handle;

        internal Package(Connection connection, string type, IntPtr handle)
        {
            _connection = connection;
            _type = type;
            _handle = handle;
            Options = new OptionsCollection(k => Yaz.Str(Yaz.ZOOM_package_option_get(_handle, Yaz.Bytes(k))),
                                            (k, v) => Yaz.ZOOM_package_option_set(_handle, Yaz.Bytes(k), Yaz.Bytes(v)));
        }

        public OptionsCollection Options { get; }

        public void Send()
        {
            _connection.Connect();
            Yaz.ZOOM_package_send(_handle, Yaz.Bytes(_type));
            _connection.ThrowOnError();
        }
    }

    /// <summary>The ZOOM C API of libyaz (yaz/zoom.h).</summary>
    internal static class Yaz
    {
        private const string Lib = "libyaz.so.5";
        private static readonly Encoding Latin = Encoding.GetEncoding(1252);

        internal const int ERROR_CONNECT = 10000;
        internal const int ERROR_CONNECTION_LOST = 10004;
        internal const int ERROR_INIT = 10005;
        internal const int ERROR_TIMEOUT = 10007;
        internal const int ERROR_UNSUPPORTED_QUERY = 10009;
        internal const int ERROR_INVALID_QUERY = 10010;

        /// <summary>A NUL-terminated 1252 byte string, or null for a null string.</summary>
        internal static byte[] Bytes(string s)
        {
            return s == null ? null : Latin.GetBytes(s + "\0");
        }

        internal static string Str(IntPtr p)
        {
            if (p == IntPtr.Zero) return null;
            int n = 0;
            while (Marshal.ReadByte(p, n) != 0) n++;
            byte[] b = new byte[n];
            Marshal.Copy(p, b, 0, n);
            return Latin.GetString(b);
        }

        [DllImport(Lib)] internal static extern IntPtr ZOOM_connection_create(IntPtr options);
        [DllImport(Lib)] internal static extern void ZOOM_connection_connect(IntPtr c, byte[] host, int portnum);
        [DllImport(Lib)] internal static extern void ZOOM_connection_destroy(IntPtr c);
        [DllImport(Lib)] internal static extern IntPtr ZOOM_connection_option_get(IntPtr c, byte[] key);
        [DllImport(Lib)] internal static extern void ZOOM_connection_option_set(IntPtr c, byte[] key, byte[] val);
        [DllImport(Lib)] internal static extern int ZOOM_connection_error_x(IntPtr c, out IntPtr cp, out IntPtr addinfo, out IntPtr diagset);
        [DllImport(Lib)] internal static extern IntPtr ZOOM_connection_search_pqf(IntPtr c, byte[] q);
        [DllImport(Lib)] internal static extern IntPtr ZOOM_resultset_option_get(IntPtr r, byte[] key);
        [DllImport(Lib)] internal static extern void ZOOM_resultset_option_set(IntPtr r, byte[] key, byte[] val);
        [DllImport(Lib)] internal static extern UIntPtr ZOOM_resultset_size(IntPtr r);
        [DllImport(Lib)] internal static extern IntPtr ZOOM_resultset_record(IntPtr r, UIntPtr pos);
        [DllImport(Lib)] internal static extern IntPtr ZOOM_record_get(IntPtr rec, byte[] type, out int len);
        [DllImport(Lib)] internal static extern IntPtr ZOOM_connection_package(IntPtr c, IntPtr options);
        [DllImport(Lib)] internal static extern IntPtr ZOOM_package_option_get(IntPtr p, byte[] key);
        [DllImport(Lib)] internal static extern void ZOOM_package_option_set(IntPtr p, byte[] key, byte[] val);
        [DllImport(Lib)] internal static extern void ZOOM_package_send(IntPtr p, byte[] type);
    }
}
