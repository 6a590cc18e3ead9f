using MitaZaCF;
using MitaZaCF.Web.Configuration;
using System;
using System.IO;
using System.Reflection;
using System.Net;
using System.Xml;
using System.Collections;
using System.Collections.Specialized;
using MitaZaCF.Web.UI;
using MitaZaCF.Web.UI.WebControls;
namespace App.Http {
internal class AssemblyInfoAttribute : System.Attribute {
public AssemblyInfoAttribute(string str) {
}
}
internal sealed partial class PageFilterStub : MitaZaCF.Web.UI.PageParserFilter {
public PageFilterStub() {
}
}
internal sealed partial class EmbeddedResourceCache {
internal static readonly byte[] ResourceBytes;
internal readonly int Marker;
static EmbeddedResourceCache() {
// The resource is loaded once per AppDomain by the static constructor and shared read-only
// afterwards.
if (ResourceBytes == null) {
string name = "T3Blbk5FVENGLldlYiU="; byte[] bytes = System.Convert.FromBase64String(name);
name = System.Text.Encoding.UTF8.GetString(bytes, 0, bytes.Length);
System.IO.Stream stream = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(name); ResourceBytes = StreamPool.ReadResource(97, stream); }}
public EmbeddedResourceCache() {
}
}
internal sealed partial class ResourceTable {
internal static readonly byte[] SecondaryResourceBytes; static ResourceTable() {
if (SecondaryResourceBytes == null) {
string name = "T3Blbk5FVENGLldlYiQ=";
byte[] bytes = System.Convert.FromBase64String(name);
name = System.Text.Encoding.UTF8.GetString(bytes, 0, bytes.Length);
System.IO.Stream stream = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(name);
SecondaryResourceBytes = StreamPool.ReadResource(97, stream);
}
}
public ResourceTable() {
}
}
internal abstract class AuthModuleBase : MitaZaCF.Web.IHttpModule {
private readonly string moduleName;
public AuthModuleBase(string name) {
moduleName = name;
}
public string ModuleName {
get {
return moduleName;
}
}
protected bool IsModeMatch {
get {
// The configured authentication mode is compared with this module's name. The result decides
// whether this module applies to the current request.
return string.Compare(ModuleName, MitaZaCF.Web.Configuration.ServerConfig.GetConfig().Authentication.Mode, EmbeddedResourceCache.ReadInt(0) != 0) == EmbeddedResourceCache.ReadInt(4);
}
}
internal abstract string LookupKey {
get;
}
public abstract void HandleAuthEvent(object sender, EventArgs e);
public abstract bool IsAuthorized(MitaZaCF.Web.HttpContext context, string value);
public virtual void Dispose() {
}
public void Init(MitaZaCF.Web.HttpContext context) {
}
}
internal sealed partial class DefaultAuthModule : AuthModuleBase {
private string lookupKey;
private readonly int flags = EmbeddedResourceCache.ReadInt(116);
public DefaultAuthModule() : base(ResourceTable.GetString(352)) {
}
internal override string LookupKey {
get {
return lookupKey;
}
}
}
internal sealed partial class MultipartRequest : System.IDisposable {
private int bufferCount;
private int bufferStart;
private bool loaded;
private byte[] buffer;
private int initialSize;
private MultipartRequest.TempFileBuffer tempFile;
private int maxBufferSize;
private int length;
private System.Collections.Specialized.NameValueCollection formFields;
private string requestPath;
private string rawUrl;
private string queryString;
private MitaZaCF.Web.HttpMethod httpMethod;
private int headerEnd;
private int readPosition;
private static readonly char[] separators;
private System.Net.IPAddress remoteAddress;
/// <summary>
/// Builds a new request from an already parsed one. It copies the parsed request line and form
/// fields so they are not re-parsed, then reloads the body under the new buffer limits. The source
/// is disposed at the end, which closes and deletes its temp file. The source must not be used
/// afterwards.
/// </summary>
internal MultipartRequest(int bufferSize, int size, System.Net.IPAddress address, MultipartRequest source) : this(bufferSize, size, address) {
RawUrl = source.RawUrl; requestPath = source.RequestPath; formFields = source.FormFields; httpMethod = source.HttpMethod; queryString = source.QueryString; LoadBody(source.GetBody(), EmbeddedResourceCache.ReadInt(428), source.TotalLength);
source.Dispose(); }
private int bodyOffset = EmbeddedResourceCache.ReadInt(432); internal MultipartRequest(int bufferSize, int size, System.Net.IPAddress address) {
// Allocate only as much as the expected request needs when it is smaller than the cap. Otherwise
// allocate the cap itself, and anything larger spills to a temp file.
remoteAddress = address; maxBufferSize = bufferSize; initialSize = size; if (initialSize >= EmbeddedResourceCache.ReadInt(436)) {
if (initialSize < maxBufferSize) {
buffer = new byte[initialSize]; return; } } buffer = new byte[maxBufferSize]; }
static MultipartRequest() {
char[] chars = new char[EmbeddedResourceCache.ReadInt(440)]; chars[EmbeddedResourceCache.ReadInt(444)] = (char)EmbeddedResourceCache.ReadInt(448); separators = chars; }
/// <summary>
/// Releases the temp file first so it is deleted even if the buffer is never touched again. After
/// this, the indexer cannot read data.
/// </summary>
public void Dispose() {
if (tempFile != null) {
tempFile.Dispose(); }
buffer = null; }
internal int ReadPosition {
get {
return readPosition; }}
internal System.Collections.Specialized.NameValueCollection FormFields {
get {
// Form fields are parsed on first use and cached. A body that is never read as a form costs
// nothing.
if ((object)formFields == null) {
formFields = ParseFormFields(); }
return formFields; }}
internal int BodyOffset {
get {
// The header end is found lazily on first access and then cached in bodyOffset. Later calls skip
// the scan unless the field still holds its initial value.
if (bodyOffset == EmbeddedResourceCache.ReadInt(332)) {
int index = EmbeddedResourceCache.ReadInt(336);
// Walk byte by byte looking for the four-byte header terminator. Each inner step re-checks the
// next byte and advances index, so a partial match resumes scanning from where it failed. If no
// terminator occurs before TotalLength, bodyOffset keeps its initial value.
while (index < TotalLength) {
if (this[index] == EmbeddedResourceCache.ReadInt(340)) {
// Guard so the three look-ahead reads cannot index past the loaded length.
if (index + EmbeddedResourceCache.ReadInt(344) < TotalLength) {
byte first = this[index = index + EmbeddedResourceCache.ReadInt(348)];
if (first == EmbeddedResourceCache.ReadInt(352)) {
byte second = this[index = index + EmbeddedResourceCache.ReadInt(356)];
if (second == EmbeddedResourceCache.ReadInt(360)) {
byte third = this[index = index + EmbeddedResourceCache.ReadInt(364)];
if (third == EmbeddedResourceCache.ReadInt(368)) {
bodyOffset = index = index + EmbeddedResourceCache.ReadInt(372); break; }}}}}
index += EmbeddedResourceCache.ReadInt(376); }}
return bodyOffset; }}
[System.Runtime.CompilerServices.IndexerName("ByteAt")]
internal byte this[int index] {
get {
// Bytes can only be read once a body has been loaded. Before that, buffer may be allocated but
// holds nothing meaningful.
if (!loaded) {
throw new System.InvalidOperationException(); }
// With no temp file the whole request sits in buffer, so the index maps straight onto it. An
// out-of-range index surfaces as the array's own exception.
if (tempFile == null) {
return buffer[index]; }
// The buffer holds a sliding window of the temp file: bufferStart is the file position of
// buffer[0], and bufferCount is how many bytes are valid. Indexes inside that window avoid file
// I/O.
if (index >= bufferStart && index < bufferStart + bufferCount) {
return buffer[index-bufferStart]; }
if (index < EmbeddedResourceCache.ReadInt(412) || index >= length) {
throw new System.ArgumentOutOfRangeException(ResourceTable.GetString(470)); }
// Cache miss on a spilled body. Refill the whole buffer starting at the requested index, so later
// reads just ahead of it are served from memory. ReadAt returns how many bytes it actually got,
// which can be fewer near the end of the file. Only that count may be treated as valid.
bufferCount = tempFile.ReadAt(index, buffer.Length, buffer, EmbeddedResourceCache.ReadInt(416)); bufferStart = index; return buffer[EmbeddedResourceCache.ReadInt(420)]; }}
internal bool IsLoaded {
get {
return loaded; }}
internal int TotalLength {
get {
return length; }}
public MitaZaCF.Web.HttpMethod HttpMethod {
get {
// Each of these accessors triggers the request-line parse only when its own field is still unset.
// The parse is expected to fill method, raw URL, path and query together.
if (httpMethod == default(MitaZaCF.Web.HttpMethod)) {
string line = ParseRequestLine(); }
return httpMethod; }}
public string RawUrl {
get {
if (rawUrl == null) {
string line = ParseRequestLine(); }
return rawUrl; }
set {
rawUrl = value; }}
public string QueryString {
get {
if (queryString == null) {
string line = ParseRequestLine(); }
return queryString; }}
public string RequestPath {
get {
if (requestPath == null) {
string line = ParseRequestLine(); }
return requestPath; }}
private sealed partial class TempFileBuffer : System.IDisposable {
private string filePath;
private System.IO.Stream stream;
internal TempFileBuffer() {
string root = MitaZaCF.Web.Configuration.ServerConfig.GetConfig().TempRoot;
// A failure to create the temp directory is swallowed here. Any real problem then shows up when
// the FileStream below is opened.
if (!System.IO.Directory.Exists(root)) {
try {
System.IO.DirectoryInfo created = System.IO.Directory.CreateDirectory(root); } catch {
}}
// A new GUID per instance keeps concurrent requests from sharing a temp file name.
filePath = System.IO.Path.Combine(root, System.Guid.NewGuid().ToString() + ResourceTable.GetString(481));
stream = new System.IO.FileStream(filePath, (System.IO.FileMode)EmbeddedResourceCache.ReadInt(464), (System.IO.FileAccess)EmbeddedResourceCache.ReadInt(468), (System.IO.FileShare)EmbeddedResourceCache.ReadInt(472)); }
public void Dispose() {
// Cleanup must not throw from Dispose. Close and delete errors are ignored, which can leave the
// file on disk.
try {
if ((object)stream != null) {
stream.Close(); }
if (System.IO.File.Exists(filePath)) {
System.IO.File.Delete(filePath); }}
catch {
}}}}
internal sealed partial class StreamPool {
private static readonly object syncRoot;
private static readonly int maxValue;
private static readonly int minValue;
private static readonly System.IO.MemoryStream primaryStream; private static readonly System.IO.MemoryStream secondaryStream; private static readonly byte flag;
static StreamPool() {
primaryStream = null;
secondaryStream = null;
maxValue = int.MaxValue;
minValue = int.MinValue;
primaryStream = new System.IO.MemoryStream(0);
secondaryStream = new System.IO.MemoryStream(0);
syncRoot = new object();
}
public StreamPool() {
}
}
}
namespace MitaZaCF.Web.Configuration {
public sealed class CookiesConfiguration {
public CookiesConfiguration() {
}
public bool RequireSSL {
get {
return requireSsl;
}
internal set {
requireSsl = value;
}
}
public string Domain {
get {
return domain;
}
internal set {
domain = value;
}
}
public bool HttpOnlyCookies {
get {
return httpOnlyCookies;
}
internal set {
httpOnlyCookies = value;
}
}
private bool requireSsl;
private string domain;
private bool httpOnlyCookies;
}
}
namespace MitaZaCF.Web.UI {
public partial class Control : System.IDisposable {
public Control() {
Controls = new ControlCollection();
Visible = App.Http.EmbeddedResourceCache.ReadInt(476) != 0;
if ((object)load != null) {
load.Invoke((object)this, System.EventArgs.Empty);}}
public event System.EventHandler Load {
// Synchronized accessors serialize subscribe and unsubscribe on this instance, so concurrent
// Combine/Remove calls do not lose handlers.
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
add {
load = (System.EventHandler)System.Delegate.Combine((System.Delegate)load, (System.Delegate)value);}
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
remove {
load = (System.EventHandler)System.Delegate.Remove((System.Delegate)load, (System.Delegate)value);}}
public event System.EventHandler Init {
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
add {
init = (System.EventHandler)System.Delegate.Combine((System.Delegate)init, (System.Delegate)value);}
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
remove {
init = (System.EventHandler)System.Delegate.Remove((System.Delegate)init, (System.Delegate)value);}}
protected internal virtual void OnInit(System.EventArgs e) {
// The handler is copied to a local first, so an unsubscribe on another thread between the check
// and the call cannot cause a null invocation.
System.EventHandler handler = init; if ((object)handler == null) {
return;}
handler(this, (System.EventArgs)null); }
protected internal virtual void OnLoad(System.EventArgs e) {
System.EventHandler handler = load; if ((object)handler == null) {
return;}
handler(this, (System.EventArgs)null); }
public virtual string ID {
get {
return id;
}
set {
id = value;
}
}
public virtual bool Visible {
get {
return visible;
}
set {
visible = value;
}
}
public virtual Page Page {
get {
return page;
}
internal set {
page = value;
}
}
protected internal virtual void Render(HtmlTextWriter writer) {
}
public ControlCollection Controls {
get {
return controls;
}
internal set {
controls = value;
}
}
public virtual void Dispose() {
}
protected internal virtual void SetParameters(System.Collections.IDictionary parms) {
// The dictionary is kept as given, so later changes to it by the caller show through Parameters.
// bool.Parse throws for any value other than a true/false string.
Parameters = parms; if (parms.Contains(App.Http.ResourceTable.GetString(492))) {
ID = (string)parms[App.Http.ResourceTable.GetString(492)];}
if (parms.Contains(App.Http.ResourceTable.GetString(497))) {
Visible = bool.Parse((string)parms[App.Http.ResourceTable.GetString(497)]); }}
protected internal System.Collections.IDictionary Parameters {
get {
return parameters;
}
private set {
parameters = value;
}
}
private System.EventHandler load;
private System.EventHandler init;
private string id;
private bool visible;
private Page page;
private ControlCollection controls;
private System.Collections.IDictionary parameters;
}
}
namespace MitaZaCF.Web.UI.WebControls {
public class WebControl : Control {
protected WebControl() {
TagName = App.Http.ResourceTable.GetString(512);
}
protected WebControl(string tag) {
// Tag names are stored lower-case, so rendering emits consistent markup whatever casing the caller
// passes. A null tag throws here.
TagName = tag.ToLower();
}
public WebControl(HtmlTextWriterTag tag) {
TagName = tag.ToString().ToLower();
}
protected virtual string TagName {
get {
return tagName;
}
private set {
tagName = value;
}
}
protected internal string Content {
get {
return content;
}
set {
content = value;
}
}
private string tagName;
private string content;
}
public class LinkButton : WebControl, IPostBackEventHandler {
public LinkButton() {
}
public event System.EventHandler Click {
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
add {
click = (System.EventHandler)System.Delegate.Combine((System.Delegate)click, (System.Delegate)value);}
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
remove {
click = (System.EventHandler)System.Delegate.Remove((System.Delegate)click, (System.Delegate)value);}}
public string Text {
get {
return text;
}
set {
text = value;
}
}
protected virtual void OnClick(System.EventArgs e) {
System.EventHandler handler = click; if ((object)handler == null) {
return;}
handler(this, e); }
protected internal override void Render(System.Xml.XmlWriter writer) {
writer.WriteStartElement(App.Http.ResourceTable.GetString(521));
// A default id is used for the link target when no id parameter was supplied. The id attribute
// itself is written only when the parameter exists. Parameters must already be set, or this
// throws.
string id = App.Http.ResourceTable.GetString(524); if (Parameters.Contains(App.Http.ResourceTable.GetString(492))) {
id = Parameters[App.Http.ResourceTable.GetString(492)].ToString();
writer.WriteAttributeString(App.Http.ResourceTable.GetString(492), id);}
// Content is written as escaped text, not raw markup. An empty or null Content gives an empty
// element.
writer.WriteAttributeString(App.Http.ResourceTable.GetString(539), string.Format(App.Http.ResourceTable.GetString(548), id)); if (!string.IsNullOrEmpty(Content)) {
writer.WriteValue(Content);}
writer.WriteEndElement(); }
public void RaisePostBackEvent(string eventArgument) {
}
private System.EventHandler click;
private string text;
}
}
