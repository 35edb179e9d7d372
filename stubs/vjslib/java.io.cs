// Stand-in for the J# runtime's java.io (vjslib), which no current .NET has: only the members
// ZipUtil calls, handing on to System.IO.
using System;
using System.IO;

namespace java.io
{
    public class InputStream
    {
        protected Stream stream;

        protected InputStream(Stream stream)
        {
            this.stream = stream;
        }

        /// <summary>Fills buffer from the stream; returns the count read, or -1 at the end.</summary>
        public int read(sbyte[] buffer)
        {
            byte[] bytes = new byte[buffer.Length];
            int count = stream.Read(bytes, 0, bytes.Length);
            if (count == 0)
                return -1;
            Buffer.BlockCopy(bytes, 0, buffer, 0, count);
            return count;
        }

        public void close()
        {
            stream.Dispose();
        }
    }

    public class FileInputStream : InputStream
    {
        public FileInputStream(string name) : base(new FileStream(name, FileMode.Open, FileAccess.Read)) { }
    }

    public class OutputStream
    {
        protected internal Stream stream;

        protected OutputStream(Stream stream)
        {
            this.stream = stream;
        }

        public virtual void write(sbyte[] buffer, int offset, int length)
        {
            byte[] bytes = new byte[length];
            Buffer.BlockCopy(buffer, offset, bytes, 0, length);
            stream.Write(bytes, 0, length);
        }

        public virtual void close()
        {
            stream.Dispose();
        }
    }

    public class FileOutputStream : OutputStream
    {
        public FileOutputStream(string name) : base(new FileStream(name, FileMode.Create, FileAccess.ReadWrite)) { }
    }
}
