namespace App.Http {
internal sealed partial class MultipartRequest : System.IDisposable {
private int bufferCount;
private int bufferStart;
private bool loaded;
private byte[] buffer;
private int initialSize;
private MultipartRequest.TempFileBuffer tempFile;
private int maxBufferSize;
private int length;
private System.Collections.Specialized.NameValueCollection formFields;
private string requestPath;
private string rawUrl;
private string queryString;
private MitaZaCF.Web.HttpMethod httpMethod;
private int headerEnd;
private int readPosition;
private static readonly char[] separators;
private System.Net.IPAddress remoteAddress;
/// <summary>
/// Builds a new request from an already parsed one. It copies the parsed request line and form
/// fields so they are not re-parsed, then reloads the body under the new buffer limits. The source
/// is disposed at the end, which closes and deletes its temp file. The source must not be used
/// afterwards.
/// </summary>
internal MultipartRequest(int bufferSize, int size, System.Net.IPAddress address, MultipartRequest source) : this(bufferSize, size, address) {
RawUrl = source.RawUrl; requestPath = source.RequestPath; formFields = source.FormFields; httpMethod = source.HttpMethod; queryString = source.QueryString; LoadBody(source.GetBody(), EmbeddedResourceCache.ReadInt(428), source.TotalLength);
source.Dispose(); }
private int bodyOffset = EmbeddedResourceCache.ReadInt(432); internal MultipartRequest(int bufferSize, int size, System.Net.IPAddress address) {
// Allocate only as much as the expected request needs when it is smaller than the cap. Otherwise
// allocate the cap itself, and anything larger spills to a temp file.
remoteAddress = address; maxBufferSize = bufferSize; initialSize = size; if (initialSize >= EmbeddedResourceCache.ReadInt(436)) {
if (initialSize < maxBufferSize) {
buffer = new byte[initialSize]; return; } } buffer = new byte[maxBufferSize]; }
static MultipartRequest() {
char[] chars = new char[EmbeddedResourceCache.ReadInt(440)]; chars[EmbeddedResourceCache.ReadInt(444)] = (char)EmbeddedResourceCache.ReadInt(448); separators = chars; }
/// <summary>
/// Releases the temp file first so it is deleted even if the buffer is never touched again. After
/// this, the indexer cannot read data.
/// </summary>
public void Dispose() {
if (tempFile != null) {
tempFile.Dispose(); }
buffer = null; }
internal int ReadPosition {
get {
return readPosition; }}
internal System.Collections.Specialized.NameValueCollection FormFields {
get {
// Form fields are parsed on first use and cached. A body that is never read as a form costs
// nothing.
if (formFields == null) {
formFields = ParseFormFields(); }
return formFields; }}
internal int BodyOffset {
get {
// The header end is found lazily on first access and then cached in bodyOffset. Later calls skip
// the scan unless the field still holds its initial value.
if (bodyOffset == EmbeddedResourceCache.ReadInt(332)) {
int index = EmbeddedResourceCache.ReadInt(336);
// Walk byte by byte looking for the four-byte header terminator. Each inner step re-checks the
// next byte and advances index, so a partial match resumes scanning from where it failed. If no
// terminator occurs before TotalLength, bodyOffset keeps its initial value.
while (index < TotalLength) {
if (this[index] == EmbeddedResourceCache.ReadInt(340)) {
// Guard so the three look-ahead reads cannot index past the loaded length.
if (index + EmbeddedResourceCache.ReadInt(344) < TotalLength) {
byte first = this[index = index + EmbeddedResourceCache.ReadInt(348)];
if (first == EmbeddedResourceCache.ReadInt(352)) {
byte second = this[index = index + EmbeddedResourceCache.ReadInt(356)];
if (second == EmbeddedResourceCache.ReadInt(360)) {
byte third = this[index = index + EmbeddedResourceCache.ReadInt(364)];
if (third == EmbeddedResourceCache.ReadInt(368)) {
bodyOffset = index = index + EmbeddedResourceCache.ReadInt(372); break; }}}}}
index += EmbeddedResourceCache.ReadInt(376); }}
return bodyOffset; }}
[System.Runtime.CompilerServices.IndexerName("ByteAt")]
internal byte this[int index] {
get {
// Bytes can only be read once a body has been loaded. Before that, buffer may be allocated but
// holds nothing meaningful.
if (!loaded) {
throw new System.InvalidOperationException(); }
// With no temp file the whole request sits in buffer, so the index maps straight onto it. An
// out-of-range index surfaces as the array's own exception.
if (tempFile == null) {
return buffer[index]; }
// The buffer holds a sliding window of the temp file: bufferStart is the file position of
// buffer[0], and bufferCount is how many bytes are valid. Indexes inside that window avoid file
// I/O.
if (index >= bufferStart && index < bufferStart + bufferCount) {
return buffer[index-bufferStart]; }
if (index < EmbeddedResourceCache.ReadInt(412) || index >= length) {
throw new System.ArgumentOutOfRangeException(ResourceTable.GetString(470)); }
// Cache miss on a spilled body. Refill the whole buffer starting at the requested index, so later
// reads just ahead of it are served from memory. ReadAt returns how many bytes it actually got,
// which can be fewer near the end of the file. Only that count may be treated as valid.
bufferCount = tempFile.ReadAt(index, buffer.Length, buffer, EmbeddedResourceCache.ReadInt(416)); bufferStart = index; return buffer[EmbeddedResourceCache.ReadInt(420)]; }}
internal bool IsLoaded {
get {
return loaded; }}
internal int TotalLength {
get {
return length; }}
public MitaZaCF.Web.HttpMethod HttpMethod {
get {
// Each of these accessors triggers the request-line parse only when its own field is still unset.
// The parse is expected to fill method, raw URL, path and query together.
if (httpMethod == default(MitaZaCF.Web.HttpMethod)) {
string line = ParseRequestLine(); }
return httpMethod; }}
public string RawUrl {
get {
if (rawUrl == null) {
string line = ParseRequestLine(); }
return rawUrl; }
set {
rawUrl = value; }}
public string QueryString {
get {
if (queryString == null) {
string line = ParseRequestLine(); }
return queryString; }}
public string RequestPath {
get {
if (requestPath == null) {
string line = ParseRequestLine(); }
return requestPath; }}
private sealed partial class TempFileBuffer : System.IDisposable {
private string filePath;
private System.IO.Stream stream;
internal TempFileBuffer() {
string root = MitaZaCF.Web.Configuration.ServerConfig.GetConfig().TempRoot;
// A failure to create the temp directory is swallowed here. Any real problem then shows up when
// the FileStream below is opened.
if (!System.IO.Directory.Exists(root)) {
try {
System.IO.DirectoryInfo created = System.IO.Directory.CreateDirectory(root); } catch {
}}
// A new GUID per instance keeps concurrent requests from sharing a temp file name.
filePath = System.IO.Path.Combine(root, System.Guid.NewGuid().ToString() + ResourceTable.GetString(481));
stream = new System.IO.FileStream(filePath, (System.IO.FileMode)EmbeddedResourceCache.ReadInt(464), (System.IO.FileAccess)EmbeddedResourceCache.ReadInt(468), (System.IO.FileShare)EmbeddedResourceCache.ReadInt(472)); }
public void Dispose() {
// Cleanup must not throw from Dispose. Close and delete errors are ignored, which can leave the
// file on disk.
try {
if (stream != null) {
stream.Close(); }
if (System.IO.File.Exists(filePath)) {
System.IO.File.Delete(filePath); }}
catch {
}}}}
}
