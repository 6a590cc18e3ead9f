using System.Linq;
using System.Net;
using System.Xml;
using App.Http;
using MitaZaCF.Configuration;
using MitaZaCF.Web.Configuration;
using MitaZaCF.Web.Hosting;
using MitaZaCF.Web.Logging;
using MitaZaCF.Web.Security;
using Xunit;

namespace MitaZaCF.Tests
{
    public class ConfigurationHandlerTests
    {
        static ServerConfig Create(string attributes, string children = "")
        {
            var doc = new XmlDocument();
            doc.LoadXml("<server " + attributes + ">" + children + "</server>");
            return (ServerConfig)new ServerConfigurationHandler().Create(null, null, doc.DocumentElement);
        }

        [Fact]
        public void CreateReadsEveryAttributeAndChild()
        {
            var c = Create(
                "localip='127.0.0.1' port='8080' docroot='/srv/www' temproot='/tmp/t' maxconnections='9' loggingenabled='true' logginglevel='1' " +
                "loggingdaystokeep='50' logfilefolder='/log' loggingbyday='true' logprovider='P, A' browserdefinitions='b.xml' authenticationenabled='true' " +
                "certificatename='cn' certificatepassword='pw' usessl='true' ssllicensekey='KEY' errorfolder='/err' licensepath='/lic' testmode='2' testflags='3' processtimeout='60' unknown='x'",
                "<defaultdocuments><document>index.aspx</document><document>a.htm</document></defaultdocuments>" +
                "<authentication mode='Forms' enabled='false' realm='R'><users><user name='u' password='p'><role name='admin'/></user><user/></users><Forms loginUrl='/login.aspx'/></authentication>" +
                "<httpHandlers><add/><remove/></httpHandlers>" +
                "<virtualDirectories><directory virtualPath='/v' physicalPath='/d'/></virtualDirectories><virtualDirectories><directory virtualPath='/w' physicalPath='/e'/></virtualDirectories>" +
                "<cookies domain='example.org' requireSSL='true' httpOnlyCookies='true'/>" +
                "<caching><profiles><profile extension='.jpg' location='Any' duration='30'/></profiles></caching>" +
                "<virtualpathproviders provider='/vpp'><add assemblyName='V1'/><add/></virtualpathproviders>" +
                "<webControlHandlers><add verb='*' path='/a' type='N.A, Asm'/><add verb='GET' path='/b' type='N.B, Asm'/></webControlHandlers>" +
                "<session timeout='15' cookieName='sid'/>" +
                "<security><tls10 enabled='false'/><tls11/><tls12 enabled='true'/><sessionResume enabled='true'/><cipherList>47 x  53 99999</cipherList></security>");

            Assert.Equal(new object[] { IPAddress.Loopback, 8080, @"/srv/www\", "/tmp/t", 9, true, LogLevel.Normal, 37, "/log", true, "P, A", "b.xml", true, "cn", "pw", true, "KEY", "/err", "/lic", 2, 3, 60 },
                new object[] { c.LocalIP, c.Port, c.DocumentRoot, c.TempRoot, c.MaxConnections, c.LoggingEnabled, c.LoggingLevel, c.LoggingDays, c.LogFileFolder, c.LogIsCircular, c.LogProvider, c.BrowserDefinitions, c.AuthenticationEnabled,
                    c.CertificateName, c.CertificatePassword, c.UseSsl, c.SSLLicenseKey, c.CustomErrorFolder, c.LicensePath, c.TestMode, c.TestFlags, c.ProcessTimeout });
            Assert.Equal(new[] { "index.aspx", "a.htm" }, c.DefaultDocuments);
            var a = c.Authentication;
            Assert.Equal("Forms|False|R|u:p:admin|::", a.Mode + "|" + a.Enabled + "|" + a.Realm + "|" + string.Join("|", a.Users.Select(u => u.Name + ":" + u.Password + ":" + string.Join(",", u.Roles.Select(r => r.Name)))));
            Assert.True(FormsAuthentication.IsEnabled);
            Assert.Equal("/login.aspx", FormsAuthentication.LoginUrl);
            Assert.Equal("/v=/d /w=/e", string.Join(" ", c.VirtualDirectories.Select(d => d.VirtualPath + "=" + d.PhysicalPath)));
            Assert.Equal("example.org True True", c.Cookies.Domain + " " + c.Cookies.RequireSSL + " " + c.Cookies.HttpOnlyCookies);
            var p = c.Caching.Single();
            Assert.Equal(".jpg Any 30", p.Extension + " " + p.Location + " " + p.Duration);
            Assert.Equal("/vpp", c.VirtualPathProviders.ProviderPath);
            Assert.Equal(new[] { "V1" }, c.VirtualPathProviders);
            Assert.Equal("*,/a,N.A, Asm GET,/b,N.B, Asm", string.Join(" ", c.HttpHandlers.Select(h => h.Verb + "," + h.Path + "," + h.Type)));
            Assert.Equal(new[] { "Asm" }, c.AssembliesToLoad);
            Assert.Equal("15 sid", c.Session.Timeout + " " + c.Session.CookieName);
            var s = c.Security;
            Assert.Equal(new[] { false, false, true, true }, new[] { s.Tls10, s.Tls11, s.Tls12, s.ResumeSession });
            // Bad tokens ("x", the empty one, 99999 beyond short) are skipped.
            Assert.Equal(new short[] { 47, 53 }, s.CipherList);
        }

        [Fact]
        public void DefaultsApplyToABareSection()
        {
            var c = Create("localip='no.such.ip' docroot='C:\\www\\'", "<cookies requireSSL='true'/>");
            Assert.Equal(IPAddress.Any, c.LocalIP);
            Assert.Equal(@"C:\www\", c.DocumentRoot);
            Assert.Equal(80, c.Port);
            Assert.Null(c.Cookies);
            Assert.Null(c.VirtualDirectories);
            Assert.Equal(new[] { "default.htm" }, c.DefaultDocuments);
        }

        [Theory]
        [InlineData("logginglevel='0'", LogLevel.None, 0)]
        [InlineData("logginglevel='0' loggingdaystokeep='50'", LogLevel.None, 50)]
        [InlineData("logginglevel='1'", LogLevel.Normal, 7)]
        [InlineData("logginglevel='5' loggingdaystokeep='20'", LogLevel.Verbose, 20)]
        public void LoggingLevelAndDaysToKeep(string attributes, LogLevel level, int days)
        {
            var c = Create(attributes);
            Assert.Equal(level, c.LoggingLevel);
            Assert.Equal(days, c.LoggingDays);
        }

        [Theory]
        [InlineData("<session timeout='x'/>", "session")]
        [InlineData("<authentication enabled='true'/>", "authentication")]
        public void FailingChildGivesConfigurationException(string child, string name)
        {
            var ex = Assert.Throws<ConfigurationException>(() => Create("", child));
            Assert.Equal("Could not configure '" + name + "' in 'server'", ex.Message);
            Assert.NotNull(ex.InnerException);
        }
    }

    public class ConfigurationExceptionTests
    {
        [Fact]
        public void FileAndLineComeFromALocatedNode()
        {
            var doc = new XmlDocument();
            var located = new ConfigurationException("m", new LocatedWhitespace("web.config", 12, " ", doc));
            var plain = new ConfigurationException("m", doc.CreateElement("x"));
            Assert.Equal("web.config 12", located.FileName + " " + located.LineNumber);
            Assert.Equal(" 0", plain.FileName + " " + plain.LineNumber);
        }
    }

    public class ConfigurationVirtualPathTests
    {
        class Plain : VirtualPathProvider
        {
        }

        class Store : VirtualPathProvider
        {
            public override bool FileExists(string virtualPath) { return virtualPath == "/f"; }
            public override bool DirectoryExists(string virtualDir) { return virtualDir == "/d"; }
            public override string GetFileHash(string virtualPath, System.Collections.IEnumerable virtualPathDependencies) { return "h" + virtualPath; }
        }

        [Fact]
        public void EndOfChainGivesDefaults()
        {
            var p = new Plain();
            Assert.False(p.FileExists("/f") || p.DirectoryExists("/d"));
            Assert.Null(p.GetFile("/f"));
            Assert.Null(p.GetDirectory("/d"));
            Assert.Null(p.GetFileHash("/f", null));
        }

        [Fact]
        public void ProviderDefersToPrevious()
        {
            var p = new Plain();
            var store = new Store();
            p.SetPrevious(store);
            Assert.Same(store, p.Previous);
            Assert.True(p.FileExists("/f") && p.DirectoryExists("/d"));
            Assert.False(p.FileExists("/g"));
            Assert.Equal("h/f", p.GetFileHash("/f", null));
        }
    }
}
