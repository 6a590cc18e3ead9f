namespace App.Http {
internal sealed partial class StreamPool {
/// <summary>
/// Returns the resource stream's bytes as they are, without decoding them, or an empty array when
/// there is no stream (the resource is not part of the project).
/// </summary>
internal static byte[] ReadResource(int key, System.IO.Stream stream) {
if (stream == null) {
return new byte[0]; }
System.IO.MemoryStream copy = new System.IO.MemoryStream();
stream.CopyTo(copy);
return copy.ToArray(); }
}
}
