namespace App.Http {
internal sealed partial class ResourceTable {
/// <summary>
/// Stands for a string hidden in the embedded resource, which the project does not ship or decode,
/// so it is always empty.
/// </summary>
internal static string GetString(int offset) {
return string.Empty; }
/// <summary>
/// Same as <see cref="GetString"/>: always empty.
/// </summary>
internal static string db(int offset) {
return string.Empty; }
}
}
