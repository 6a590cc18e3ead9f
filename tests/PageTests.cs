using System;
using System.IO;
using MitaZaCF.Web.UI;
using MitaZaCF.Web.UI.WebControls;
using Xunit;

namespace MitaZaCF.Tests
{
    /// <summary>Code-behind that shows its first control, a label, with the postback state as text.</summary>
    public class LabelPage : Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            Controls[0].Visible = true;
            ((Label)Controls[0]).Text = IsPostBack ? "posted" : "fresh";
        }
    }

    /// <summary>Code-behind that redirects from Page_Load.</summary>
    public class RedirectPage : Page
    {
        void Page_Load(object sender, EventArgs e)
        {
            Response.Redirect("/next.aspx");
        }
    }

    public class PageTests
    {
        static string Serve(string name, string type, string wireup, string body, string method = "GET", string form = null)
        {
            File.WriteAllText(Path.Combine(WebServer.DocRoot, name + ".aspx"),
                $"<%@ Page CodeBehind=\"MitaZaCF.Tests.dll\" Inherits=\"MitaZaCF.Tests.{type}\" AutoEventWireup=\"{wireup}\" %>\r\n<!DOCTYPE html>\r\n{body}");
            return WebServer.Request(method, "/" + name + ".aspx", form);
        }

        const string Markup = "<html><p>static</p><asp:Label runat=\"server\" class=\"c\" /></html>";

        [Theory]
        [InlineData("GET", null, "fresh")]
        [InlineData("POST", "__VIEWSTATE=x", "posted")]
        public void CodeBehindShowsTheLabelWithItsText(string method, string form, string text)
        {
            string response = Serve("label" + method, "LabelPage", "true", Markup, method, form);

            Assert.StartsWith("HTTP/1.1 200 OK\r\n", response);
            Assert.EndsWith("\r\n\r\n<!DOCTYPE html>\r\n<html><p>static</p><label class=\"c\">" + text + "</label></html>", response);
        }

        [Fact]
        public void WithoutAutoEventWireupPageLoadIsNotCalledAndTheLabelStaysHidden()
        {
            Assert.EndsWith("\r\n\r\n<!DOCTYPE html>\r\n<html><p>static</p></html>", Serve("nowireup", "LabelPage", "false", Markup));
        }

        [Fact]
        public void RedirectInPageLoadSendsNoBody()
        {
            string response = Serve("redirect", "RedirectPage", "true", Markup);

            Assert.StartsWith("HTTP/1.1 302 Found\r\n", response);
            Assert.Contains("\r\nLocation: /next.aspx\r\n", response);
            Assert.DoesNotContain("static", response);
        }

        [Theory]
        [InlineData("Missing", Markup, "TypeLoadException: Could not load type MitaZaCF.Tests.dll.MitaZaCF.Tests.Missing")]
        [InlineData("LabelPage", "<html><unclosed></html>", "HttpException: The 'unclosed' start tag")]
        public void FailuresReachTheLogAndRenderNothing(string type, string body, string logged)
        {
            string response = Serve("bad" + type, type, "true", body);

            Assert.DoesNotContain("<html>", response);
            lock (TestLogProvider.Messages)
            {
                Assert.Contains(TestLogProvider.Messages, m => m.Contains(logged));
            }
        }
    }
}
