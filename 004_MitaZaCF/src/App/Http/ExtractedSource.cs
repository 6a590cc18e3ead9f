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
handler(this, e); }
protected internal virtual void OnLoad(System.EventArgs e) {
System.EventHandler handler = load; if ((object)handler == null) {
return;}
handler(this, e); }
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
protected internal virtual void Render(System.Xml.XmlWriter writer) {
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
