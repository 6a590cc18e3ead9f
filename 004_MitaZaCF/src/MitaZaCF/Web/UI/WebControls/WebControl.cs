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
}
