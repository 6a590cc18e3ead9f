using System;
using System.Text;
using System.Runtime.InteropServices;

namespace App.Http
{
    /// <summary>
    /// Copies a fixed-size block from native memory once and decodes fields from that managed copy.
    /// </summary>
    internal sealed class ImageHeaderReader
    {
        protected const Int32 Constant640 = 640;
        protected const Int32 Constant128 = 128;
        protected const Int32 Constant256 = 256;
        protected const Int32 Constant8 = 8;
        protected const Int32 Constant0 = 0;
        protected const Int32 Constant4 = 4;
        protected const Int32 Constant8B = 8;
        protected const Int32 Constant268 = 268;
        protected const Int32 Constant400 = 400;
        protected const Int32 Constant404 = 404;
        protected const Int32 Constant412 = 412;
        protected const Int32 Constant416 = 416;
        protected const Int32 Constant420 = 420;
        protected const Int32 Constant424 = 424;
        protected const Int32 Constant428 = 428;
        protected const Int32 Constant468 = 468;
        protected const Int32 Constant508 = 508;
        protected const Int32 Constant548 = 548;
        protected const Int32 Constant552 = 552;
        protected const Int32 Constant592 = 592;
        protected const Int32 Constant632 = 632;
        protected const Int32 Constant636 = 636;

        protected Byte[] imageBytes;

        internal unsafe ImageHeaderReader(Byte* unmanagedBufferAddress)
        {
            // The copy is taken at construction, so later changes to the native buffer are not
            // seen by the properties.
            imageBytes = new Byte[EmbeddedResourceCache.cz(4241)];

            Marshal.Copy(new IntPtr(unmanagedBufferAddress), imageBytes, EmbeddedResourceCache.cz(4245), EmbeddedResourceCache.cz(4249));
        }

        // All the below members do the required byte ripping/converting
        // into the underling managed structure.
        public UInt32 Checksum
        {
            get
            {
                return BitConverter.ToUInt32(imageBytes, EmbeddedResourceCache.cz(4137));
            }
        }
        public Int32 TimeDateStamp
        {
            get
            {
                return BitConverter.ToInt32(imageBytes, EmbeddedResourceCache.cz(4141));
            }
        }
        public String ModuleName
        {
            get
            {
                string s = System.Text.Encoding.ASCII.GetString(imageBytes, EmbeddedResourceCache.cz(4145), EmbeddedResourceCache.cz(4149));
                int bl = s.IndexOf((Char)EmbeddedResourceCache.cz(4153));
                // Text is cut at the first matching terminator character; when none is found the
                // whole fixed-width field is returned.
                if (bl != EmbeddedResourceCache.cz(4157)) return s.Substring(EmbeddedResourceCache.cz(4161), bl);
                return s;
            }
        }
        public String ImportName
        {
            get
            {
                string s = System.Text.Encoding.ASCII.GetString(imageBytes, EmbeddedResourceCache.cz(4165), EmbeddedResourceCache.cz(4169));
                int bl = s.IndexOf((Char)EmbeddedResourceCache.cz(4173));
                if (bl != EmbeddedResourceCache.cz(4177)) return s.Substring(EmbeddedResourceCache.cz(4181), bl);
                return s;
            }
        }
        public Int32 DataLength
        {
            get
            { return BitConverter.ToInt32(imageBytes, EmbeddedResourceCache.cz(4185)); }
        }
        public EmbeddedBlob Payload
        {
            get
            {
                // The length is read from the header itself; a value beyond the copied buffer
                // makes Array.Copy throw.
                int blockSize = DataLength;
                Byte[] bak = new Byte[blockSize];
                Array.Copy(imageBytes, EmbeddedResourceCache.cz(4189), bak, EmbeddedResourceCache.cz(4193), blockSize);
                EmbeddedBlob tk;
                try { tk = new EmbeddedBlob(bak); }
                catch { return EmbeddedBlob.yl; }
                return tk;
            }
        }
        public Int32 Flags
        {
            get
            { return BitConverter.ToInt32(imageBytes, EmbeddedResourceCache.cz(4197)); }
        }
        public System.Net.IPAddress HostAddress
        {
            get
            {
                // The field holds a native pointer stored as 32 bits, so this read works only
                // where pointers are 32 bits; zero means no address and returns null.
                IntPtr bartleby = new IntPtr(BitConverter.ToInt32(imageBytes, EmbeddedResourceCache.cz(4201)));
                if (bartleby == IntPtr.Zero) return null;
                Byte[] willieTheByte = new Byte[EmbeddedResourceCache.cz(4205)];
                IntPtr itchy = new IntPtr(bartleby.ToInt32() + EmbeddedResourceCache.cz(4209));
                Marshal.Copy(itchy, willieTheByte, EmbeddedResourceCache.cz(4213), EmbeddedResourceCache.cz(4217));
                String scratchy = System.Text.Encoding.ASCII.GetString(willieTheByte, EmbeddedResourceCache.cz(4221), EmbeddedResourceCache.cz(4225));
                int uCount = scratchy.IndexOf((Char)EmbeddedResourceCache.cz(4229));
                if (uCount != EmbeddedResourceCache.cz(4233)) scratchy = scratchy.Substring(EmbeddedResourceCache.cz(4237), uCount);

                // IPAddress.Parse throws FormatException when the trimmed text is not a valid
                // address.
                return System.Net.IPAddress.Parse(scratchy);
            }
        }
    }
}
