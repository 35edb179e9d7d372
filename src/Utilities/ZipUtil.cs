/*
 * Writes and reads zip archives through java.io and java.util.zip stream classes. Zip copies a
 * list of files into a new archive in 1 KB chunks. Extract walks the archive entries and writes
 * each file entry under a destination folder in 7 KB chunks. It refuses any entry whose resolved
 * path falls outside that folder. Both methods close their streams in finally blocks, so an
 * exception still releases the files before it propagates.
 */
using java.io;
using java.util.zip;
using System.Collections;
using System.IO;

namespace TormeLio.Utilities
{
    public class ZipUtil
    {
        /// <summary>
        /// Each item is turned into a path with ToString and becomes one entry named by its file
        /// name alone, so folder parts of the source path are dropped.
        /// </summary>
        public static void Zip(string zipFileName, ArrayList sourceFiles)
        {
            FileOutputStream fileOutputStream = new FileOutputStream(zipFileName);
            ZipOutputStream zipOutputStream = new ZipOutputStream(fileOutputStream);
            FileInputStream sourceFile = null;

            try
            {
                for (int i = 0; i < sourceFiles.Count; i++)
                {
                    string fileName = sourceFiles[i].ToString();
                    
                    sourceFile = new FileInputStream(fileName);
                    ZipEntry zipEntry = new ZipEntry(Path.GetFileName(fileName));

                    zipOutputStream.putNextEntry(zipEntry);

                    sbyte[] buffer = new sbyte[1024];
                    int length = 0;

                    // read returns -1 at end of file, which ends the loop; each chunk of up to
                    // 1024 bytes is written unchanged.
                    while ((length = sourceFile.read(buffer)) >= 0)
                    {
                        zipOutputStream.write(buffer, 0, length);
                    }

                    sourceFile.close();
                }

                // Only the last entry is closed here; on each later pass, putNextEntry closes the
                // entry before it.
                zipOutputStream.closeEntry();
            }
            finally
            {
                // Closed also when a source is missing or a read or write throws, and with no
                // sources at all.
                if (sourceFile != null)
                    sourceFile.close();
                zipOutputStream.close();
                fileOutputStream.close();
            }
        }

        /// <summary>
        /// Entries are processed in archive order, and directory entries are skipped. Folders are
        /// created from the paths of the file entries instead.
        /// </summary>
        public static void Extract(string zipFileName, string destinationPath)
        {
            ZipFile zipFile = new ZipFile(zipFileName);

            try
            {
                // Iterate through the files in the zip archive.
                java.util.Enumeration itor = zipFile.entries();
                while (itor.hasMoreElements())
                {
                    ZipEntry entry = (ZipEntry)itor.nextElement();

                    if (entry.isDirectory())
                        continue;

                    // The trailing backslash on basePath stops a sibling folder from matching by
                    // prefix: with destination C:\out, an entry ..\x.txt resolves to C:\x.txt and
                    // an entry ending up in C:\out2 fails too, so both throw. The comparison
                    // ignores case.
                    string entryDirectory = destinationPath + "\\" + Path.GetDirectoryName(entry.getName());
                    string entryPath = Path.Combine(entryDirectory, Path.GetFileName(entry.getName()));
                    string basePath = Path.GetFullPath(destinationPath + "\\");
                    if (!Path.GetFullPath(entryPath).StartsWith(basePath, System.StringComparison.OrdinalIgnoreCase))
                        throw new System.IO.IOException("Zip entry is outside the destination folder: " + entry.getName());

                    java.io.InputStream itemStream = zipFile.getInputStream(entry);
                    try
                    {
                        // CreateDirectory does nothing when the folder already exists; an existing
                        // file at entryPath is replaced.
                        Directory.CreateDirectory(entryDirectory);
                    
                        FileOutputStream output = new FileOutputStream(entryPath);
                        try
                        {
                            int length = 0;
                            sbyte[] buffer = new sbyte[7 * 1024];

                            while ((length = itemStream.read(buffer)) >= 0)
                            {
                                output.write(buffer, 0, length);
                            }
                        }
                        finally
                        {
                            // The output file is closed before the entry stream, and each is
                            // closed even if a read or write throws.
                            output.close();
                        }
                    }
                    finally
                    {
                        itemStream.close();
                    }
                }
            }
            finally
            {
                // When an entry throws, the files already extracted stay on disk, and the archive
                // is still closed.
                zipFile.close();
            }
        }
    }
}
