using System;
using System.Collections.Specialized;
using System.IO;
using System.Text;
using MitaZaCF.Web.Configuration;

namespace MitaZaCF.Web.Server
{
    /// <summary>
    /// A request read from a client's connection; the response is written back to it.
    /// </summary>
    internal sealed class SocketWorkerRequest : HttpWorkerRequest
    {
        private readonly Stream _stream;
        private readonly string _verb;
        private readonly string _path;
        private readonly string _query;
        private readonly NameValueCollection _headers = new NameValueCollection();
        private readonly byte[] _body;
        private StringBuilder _head;

        /// <summary>
        /// Reads the request line, the headers and a body of Content-Length bytes.
        /// </summary>
        internal SocketWorkerRequest(Stream stream)
        {
            _stream = stream;
            Stream input = new BufferedStream(stream);
            string[] line = ReadLine(input).Split(' ');
            string[] url = line[1].Split(new char[] { '?' }, 2);
            _verb = line[0];
            _path = Uri.UnescapeDataString(url[0]);
            _query = url.Length > 1 ? url[1] : string.Empty;
            for (string header = ReadLine(input); header.Length > 0; header = ReadLine(input))
            {
                int colon = header.IndexOf(':');
                _headers.Add(header.Substring(0, colon), header.Substring(colon + 1).Trim());
            }
            _body = new BinaryReader(input).ReadBytes(Convert.ToInt32(_headers["Content-Length"]));
        }

        private static string ReadLine(Stream input)
        {
            StringBuilder line = new StringBuilder();
            for (int b = input.ReadByte(); b != '\n'; b = input.ReadByte())
            {
                if (b < 0)
                {
                    throw new EndOfStreamException();
                }
                if (b != '\r')
                {
                    line.Append((char)b);
                }
            }
            return line.ToString();
        }

        public override string GetAppPathTranslated()
        {
            return ServerConfig.GetConfig().DocumentRoot;
        }

        public override string GetHttpVerbName()
        {
            return _verb;
        }

        public override string GetUriPath()
        {
            return _path;
        }

        public override string GetQueryString()
        {
            return _query;
        }

        public override NameValueCollection GetRequestHeaders()
        {
            return _headers;
        }

        public override byte[] GetPreloadedEntityBody()
        {
            return _body;
        }

        public override void SendStatus(int statusCode, string statusDescription)
        {
            _head = new StringBuilder(string.Format("HTTP/1.1 {0} {1}\r\n", statusCode, statusDescription));
        }

        public override void SendUnknownResponseHeader(string name, string value)
        {
            _head.AppendFormat("{0}: {1}\r\n", name, value);
        }

        public override void SendResponseFromMemory(byte[] data, int length)
        {
            if (_head != null)
            {
                byte[] head = Encoding.ASCII.GetBytes(_head.Append("\r\n").ToString());
                _stream.Write(head, 0, head.Length);
                _head = null;
            }
            _stream.Write(data, 0, length);
        }
    }
}
