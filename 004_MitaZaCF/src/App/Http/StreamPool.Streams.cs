namespace App.Http {
internal sealed partial class StreamPool {
private static readonly object syncRoot;
private static readonly int maxValue;
private static readonly int minValue;
private static readonly System.IO.MemoryStream primaryStream; private static readonly System.IO.MemoryStream secondaryStream; private static readonly byte flag;
static StreamPool() {
primaryStream = null;
secondaryStream = null;
maxValue = int.MaxValue;
minValue = int.MinValue;
primaryStream = new System.IO.MemoryStream(0);
secondaryStream = new System.IO.MemoryStream(0);
syncRoot = new object();
}
public StreamPool() {
}
}
}
