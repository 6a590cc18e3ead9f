namespace App.Http {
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
}
