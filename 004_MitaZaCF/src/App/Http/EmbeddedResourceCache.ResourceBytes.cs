namespace App.Http {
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
}
