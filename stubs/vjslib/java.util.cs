// Stand-in for the J# runtime's java.util and java.util.zip (vjslib): only the members ZipUtil
// calls, handing on to System.IO.Compression.
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using java.io;

namespace java.util
{
    public interface Enumeration
    {
        bool hasMoreElements();
        object nextElement();
    }
}

namespace java.util.zip
{
    public class ZipEntry
    {
        private readonly string name;

        public ZipEntry(string name)
        {
            this.name = name;
        }

        public string getName()
        {
            return name;
        }

        public bool isDirectory()
        {
            return name.EndsWith("/");
        }
    }

    /// <summary>
    /// Writes a zip archive into an output stream; putNextEntry ends the entry before it.
    /// </summary>
    public class ZipOutputStream : OutputStream
    {
        private readonly ZipArchive archive;
        private Stream entryStream;

        public ZipOutputStream(OutputStream output) : base(output.stream)
        {
            archive = new ZipArchive(output.stream, ZipArchiveMode.Create, true);
        }

        public void putNextEntry(ZipEntry entry)
        {
            closeEntry();
            entryStream = archive.CreateEntry(entry.getName()).Open();
        }

        /// <summary>
        /// Unlike Java's ZipOutputStream, which throws a ZipException when there is no current
        /// entry, writing before putNextEntry here fails with a NullReferenceException.
        /// </summary>
        public override void write(sbyte[] buffer, int offset, int length)
        {
            byte[] bytes = new byte[length];
            System.Buffer.BlockCopy(buffer, offset, bytes, 0, length);
            entryStream.Write(bytes, 0, length);
        }

        public void closeEntry()
        {
            if (entryStream != null)
                entryStream.Dispose();
            entryStream = null;
        }

        /// <summary>
        /// Unlike Java, where close also closes the wrapped stream, this close leaves output.stream
        /// open: the archive keeps it open and base close is never called.
        /// </summary>
        public override void close()
        {
            closeEntry();
            archive.Dispose();
        }
    }

    public class ZipFile
    {
        private readonly ZipArchive archive;

        public ZipFile(string name)
        {
            archive = System.IO.Compression.ZipFile.OpenRead(name);
        }

        public Enumeration entries()
        {
            return new EntryEnumeration(archive.Entries);
        }

        public InputStream getInputStream(ZipEntry entry)
        {
            return new EntryInputStream(archive.GetEntry(entry.getName()).Open());
        }

        public void close()
        {
            archive.Dispose();
        }

        private class EntryInputStream : InputStream
        {
            public EntryInputStream(Stream stream) : base(stream) { }
        }

        private class EntryEnumeration : Enumeration
        {
            private readonly IEnumerator<ZipArchiveEntry> entries;
            private bool hasNext;

            public EntryEnumeration(IEnumerable<ZipArchiveEntry> entries)
            {
                this.entries = entries.GetEnumerator();
                hasNext = this.entries.MoveNext();
            }

            public bool hasMoreElements()
            {
                return hasNext;
            }

            public object nextElement()
            {
                ZipEntry entry = new ZipEntry(entries.Current.FullName);
                hasNext = entries.MoveNext();
                return entry;
            }
        }
    }
}
