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
