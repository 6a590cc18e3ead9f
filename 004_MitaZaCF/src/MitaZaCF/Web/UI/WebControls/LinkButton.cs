namespace MitaZaCF.Web.UI.WebControls {
public class LinkButton : WebControl, IPostBackEventHandler {
public LinkButton() {
}
public event System.EventHandler Click {
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
add {
click = (System.EventHandler)System.Delegate.Combine(click, value);}
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
remove {
click = (System.EventHandler)System.Delegate.Remove(click, value);}}
public string Text {
get {
return text;
}
set {
text = value;
}
}
protected virtual void OnClick(System.EventArgs e) {
System.EventHandler handler = click; if (handler == null) {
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
