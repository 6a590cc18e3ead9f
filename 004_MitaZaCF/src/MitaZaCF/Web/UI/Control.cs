namespace MitaZaCF.Web.UI {
public partial class Control : System.IDisposable {
public Control() {
Controls = new ControlCollection();
Visible = App.Http.EmbeddedResourceCache.ReadInt(476) != 0;
if (load != null) {
load.Invoke(this, System.EventArgs.Empty);}}
public event System.EventHandler Load {
// Synchronized accessors serialize subscribe and unsubscribe on this instance, so concurrent
// Combine/Remove calls do not lose handlers.
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
add {
load = (System.EventHandler)System.Delegate.Combine(load, value);}
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
remove {
load = (System.EventHandler)System.Delegate.Remove(load, value);}}
public event System.EventHandler Init {
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
add {
init = (System.EventHandler)System.Delegate.Combine(init, value);}
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
remove {
init = (System.EventHandler)System.Delegate.Remove(init, value);}}
protected internal virtual void OnInit(System.EventArgs e) {
// The handler is copied to a local first, so an unsubscribe on another thread between the check
// and the call cannot cause a null invocation.
System.EventHandler handler = init; if (handler == null) {
return;}
handler(this, e); }
protected internal virtual void OnLoad(System.EventArgs e) {
System.EventHandler handler = load; if (handler == null) {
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
