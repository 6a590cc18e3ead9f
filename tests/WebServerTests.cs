using System;
using System.IO;
using MitaZaCF.Web;
using Xunit;

namespace MitaZaCF.Tests
{
    /// <summary>The handler the test config maps to /api/echo (any verb) and /api/put (PUT).</summary>
    public class EchoHandler : IHttpHandler
    {
        public bool IsReusable => false;

        public void ProcessRequest(HttpContext context)
        {
            var request = new HttpRequestWrapper(context.Request);
            var response = new HttpResponseWrapper(context.Response);
            if (request.QueryString["fail"] != null)
                throw new InvalidOperationException("echo failed");
            if (request.QueryString["to"] != null)
                response.Redirect(request.QueryString["to"]);
            else
            {
                context.Response.Write($"{request.HttpMethod} host={request.Headers["Host"]} q={request.QueryString["q"]} f={request.Form["f"]}");
                context.Response.Flush();
            }
        }
    }

    public class WebServerTests
    {
        [Theory]
        [InlineData("/", "200 OK", "text/html", "<p>home</p>")]
        [InlineData("/v/sub/a.txt", "200 OK", "text/plain", "in v")]
        [InlineData("/data", "200 OK", "application/octet-stream", "raw")]
        [InlineData("/missing.htm", "404 Not Found", "text/html", "Not Found")]
        public void ServesFilesDefaultDocumentsAndVirtualDirectories(string path, string status, string type, string body)
        {
            File.WriteAllText(Path.Combine(WebServer.DocRoot, "default.htm"), "<p>home</p>");
            File.WriteAllText(Path.Combine(WebServer.DocRoot, "data"), "raw");
            File.WriteAllText(Path.Combine(Directory.CreateDirectory(Path.Combine(WebServer.VirtualRoot, "sub")).FullName, "a.txt"), "in v");

            string response = WebServer.Request("GET", path);

            Assert.StartsWith("HTTP/1.1 " + status + "\r\n", response);
            Assert.Contains("\r\nContent-Type: " + type + "\r\nConnection: close\r\n", response);
            Assert.EndsWith("\r\n\r\n" + body, response);
        }

        [Theory]
        [InlineData("GET", "/api/echo?q=a%20b", null, "200 OK", "\r\n\r\nGET host=127.0.0.1 q=a b f=")]
        [InlineData("POST", "/api/echo?q=1", "f=x+y%26&g=2", "200 OK", "\r\n\r\nPOST host=127.0.0.1 q=1 f=x y&")]
        [InlineData("PUT", "/api/put", null, "200 OK", "\r\n\r\nPUT host=")]
        [InlineData("GET", "/api/put", null, "404 Not Found", "Not Found")]
        [InlineData("GET", "/api/echo?to=/next", null, "302 Found", "\r\nLocation: /next\r\n")]
        public void ConfiguredHandlersSeeTheRequestThroughTheWrappers(string method, string path, string form, string status, string expected)
        {
            string response = WebServer.Request(method, path, form);

            Assert.StartsWith("HTTP/1.1 " + status + "\r\n", response);
            Assert.Contains(expected, response);
        }

        [Fact]
        public void HandlerErrorReachesTheLogProvider()
        {
            WebServer.Request("GET", "/api/echo?fail=1");

            lock (TestLogProvider.Messages)
                Assert.Contains("HttpHandler processing failed: InvalidOperationException: echo failed", TestLogProvider.Messages);
        }
    }
}
