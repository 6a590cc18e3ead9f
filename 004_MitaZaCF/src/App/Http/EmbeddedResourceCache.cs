namespace App.Http {
internal sealed partial class EmbeddedResourceCache {
/// <summary>
/// Stands for a number hidden in the embedded resource, which the project does not ship or decode,
/// so it is always 0.
/// </summary>
internal static int ReadInt(int offset) {
return 0; }
}
}
