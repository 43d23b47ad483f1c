using System.Net.Sockets;
using System.Text;

namespace MarcEdit
{
    /// <summary>
    /// TCP connection used by TCPExport: records go out as code page 1252 bytes; in receipt mode the
    /// host's reply is read back after each record.
    /// </summary>
    internal class Sockets
    {
        private static readonly Encoding Enc = Encoding.GetEncoding(1252);

        /// <summary>Connects to host:port; null when the host cannot be reached.</summary>
        public TcpClient Socket_Open(string sHost, int lPort, int lTimeout)
        {
            var client = new TcpClient();
            try
            {
                if (!client.ConnectAsync(sHost, lPort).Wait(lTimeout))
                {
                    client.Close();
                    return null;
                }
                client.SendTimeout = lTimeout;
                client.ReceiveTimeout = lTimeout;
                return client;
            }
            catch
            {
                client.Close();
                return null;
            }
        }

        public bool Socket_Send(TcpClient oTCP, string sData)
        {
            return Socket_Send(oTCP, sData, false, out _);
        }

        /// <summary>Sends the data; with bReceipt the host's answer is returned in sReply.</summary>
        public bool Socket_Send(TcpClient oTCP, string sData, bool bReceipt, out string sReply)
        {
            sReply = "";
            if (oTCP == null || !oTCP.Connected)
                return false;
            NetworkStream stream = oTCP.GetStream();
            byte[] b = Enc.GetBytes(sData);
            stream.Write(b, 0, b.Length);
            stream.Flush();
            if (bReceipt)
            {
                var buffer = new byte[4096];
                int read = stream.Read(buffer, 0, buffer.Length);
                sReply = Enc.GetString(buffer, 0, read);
            }
            return true;
        }

        public void Socket_Close(TcpClient oTCP)
        {
            if (oTCP != null)
                oTCP.Close();
        }
    }
}
