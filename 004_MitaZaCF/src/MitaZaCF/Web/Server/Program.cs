using System;
using System.IO;
using System.Net.Sockets;
using MitaZaCF.Web.Configuration;
using MitaZaCF.Web.Logging;

namespace MitaZaCF.Web.Server
{
    /// <summary>
    /// Starts the web server.
    /// </summary>
    internal static class Program
    {
        /// <summary>
        /// Listens on the configured address and port and serves one request per connection, in turn.
        /// </summary>
        internal static void Main()
        {
            ServerConfig config = ServerConfig.GetConfig();
            ILogProvider provider = config.LoggingEnabled ? (ILogProvider)Activator.CreateInstance(Type.GetType(config.LogProvider, true)) : null;
            TcpListener listener = new TcpListener(config.LocalIP, config.Port);
            listener.Start();
            while (true)
            {
                using (TcpClient client = listener.AcceptTcpClient())
                {
                    try
                    {
                        SocketWorkerRequest wr = new SocketWorkerRequest(client.GetStream());
                        try
                        {
                            HttpRuntime.HandleRequest(wr, provider);
                        }
                        catch (NullReferenceException)
                        {
                            // HttpRuntime throws this when no handler serves the request.
                            HttpRuntime.WriteErrorResponse(wr, HttpErrorCode.NotFound, "Not Found");
                        }
                    }
                    catch (IOException)
                    {
                        // The client closed the connection.
                    }
                }
            }
        }
    }
}
