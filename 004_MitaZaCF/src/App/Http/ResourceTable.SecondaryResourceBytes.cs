namespace App.Http {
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
}
