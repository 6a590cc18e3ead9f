using System;
namespace App.Http {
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
}
