using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using MitaZaCF.Web.Configuration;
using MitaZaCF.Web.Logging;

namespace MitaZaCF.Tests
{
    /// <summary>The real server, started once on a free loopback port from a test config.</summary>
    internal static class WebServer
    {
        public static readonly string DocRoot = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "web-" + Guid.NewGuid().ToString("N"))).FullName;
        public static readonly string VirtualRoot = Directory.CreateDirectory(DocRoot + "-v").FullName;
        static int port;

        static void Start()
        {
            var free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            File.WriteAllText(typeof(ServerConfig).Assembly.Location + ".config",
                $@"<configuration><server port=""{port}"" localip=""127.0.0.1"" docroot=""{DocRoot}"" loggingenabled=""true"" logprovider=""MitaZaCF.Tests.TestLogProvider, MitaZaCF.Tests"">
<virtualDirectories><directory virtualPath=""/v"" physicalPath=""{VirtualRoot}"" /></virtualDirectories>
<webControlHandlers><add verb=""*"" path=""/api/echo"" type=""MitaZaCF.Tests.EchoHandler, MitaZaCF.Tests"" />
<add verb=""PUT"" path=""/api/put"" type=""MitaZaCF.Tests.EchoHandler, MitaZaCF.Tests"" /></webControlHandlers></server></configuration>");
            new Thread(() => MitaZaCF.Web.Server.Program.Main()) { IsBackground = true }.Start();
            for (int i = 0; i < 100; i++)
            {
                try { new TcpClient("127.0.0.1", port).Close(); return; }
                catch (SocketException) { Thread.Sleep(50); }
            }
        }

        /// <summary>Sends one request (a form body as urlencoded POST data) and returns the raw response.</summary>
        public static string Request(string method, string pathAndQuery, string formBody = null)
        {
            lock (typeof(WebServer))
            {
                if (port == 0) Start();
            }
            using (var client = new TcpClient("127.0.0.1", port) { ReceiveTimeout = 10000 })
            {
                string text = $"{method} {pathAndQuery} HTTP/1.1\r\nHost: 127.0.0.1\r\n" + (formBody == null ? "" :
                    $"Content-Type: application/x-www-form-urlencoded\r\nContent-Length: {Encoding.UTF8.GetByteCount(formBody)}\r\n") + "\r\n" + formBody;
                byte[] bytes = Encoding.UTF8.GetBytes(text);
                client.GetStream().Write(bytes, 0, bytes.Length);
                return new StreamReader(client.GetStream()).ReadToEnd();
            }
        }
    }

    /// <summary>The log provider the test config names; keeps every logged message.</summary>
    public class TestLogProvider : ILogProvider
    {
        public static readonly List<string> Messages = new List<string>();

        public void LogPadarnError(string message, object data)
        {
            lock (Messages) Messages.Add(message);
        }
    }
}
