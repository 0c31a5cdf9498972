/*
 * Gzip-compresses and decompresses either whole files, stored next to the source under the same
 * name plus ".zip", or in-memory byte arrays. File output goes through CreateFileStream, which
 * writes to isolated storage when the params carry an isolated storage directory and to the plain
 * file system otherwise, in both cases with FileMode.Create so an existing target is overwritten.
 * The file methods report failure by returning false instead of throwing, and the delete helpers
 * swallow errors.
 */
using LanroNix.Utils.Serialization.Base;
using System;
using System.IO;
using System.IO.Compression;
using System.IO.IsolatedStorage;

namespace LanroNix.Utils.Serialization.Compression
{

    public class Compressor
    {
        public const string ZipExtention = ".zip";
        /// <summary>
        /// Writes fileName + ".zip" from fileName, using the params' compression setting. Returns
        /// false when the source is missing or hidden, when it already ends in ".zip"
        /// (case-insensitive), or when copying throws.
        /// </summary>
        public static bool Compress(string fileName, RaldezaXmlSerializerParams xmlParams)
        {
            if (!File.Exists(fileName))
                return false;
            var fileInfo = CreateFileInfo(fileName);
            using (var originalFileStream = fileInfo.OpenRead())
            {
                if ((File.GetAttributes(fileInfo.FullName) & FileAttributes.Hidden) != FileAttributes.Hidden && !string.Equals(fileInfo.Extension, ZipExtention, StringComparison.CurrentCultureIgnoreCase))
                {
                    try
                    {
                        // Disposing the gzip stream at the end of this block also closes the file
                        // stream it wraps, which completes the gzip output.
                        using var compressionStream = CreateGZipStream(fileName + ZipExtention, xmlParams);
                        originalFileStream.CopyTo(compressionStream);
                        return true;
                    }
                    catch (Exception)
                    {
                        return false;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Inverse of Compress: reads fileName + ".zip" and recreates fileName, overwriting it if
        /// present. Returns false on a missing or hidden archive, or on any exception during the
        /// copy.
        /// </summary>
        public static bool DeCompress(string fileName, RaldezaXmlSerializerParams xmlParams)
        {
            if (!File.Exists(fileName + ZipExtention))
                return false;
            var fileInfo = CreateFileInfo(fileName + ZipExtention);
            using (var originalFileStream = fileInfo.OpenRead())
            {
                if ((File.GetAttributes(fileInfo.FullName) & FileAttributes.Hidden) != FileAttributes.Hidden && string.Equals(fileInfo.Extension, ZipExtention, StringComparison.CurrentCultureIgnoreCase))
                {
                    try
                    {
                        // leaveOpen is true, so the outer using closes the archive file rather
                        // than the gzip stream.
                        using var decompressionStream = new GZipStream(originalFileStream, CompressionMode.Decompress, true);
                        using var outputStream = CreateFileStream(fileName, xmlParams);
                        decompressionStream.CopyTo(outputStream);
                        return true;
                    }
                    catch (Exception)
                    {
                        return false;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Throws on a null array; an empty array still yields a gzip header and footer.
        /// </summary>
        public static byte[] Compress(byte[] raw)
        {
            using var memory = new MemoryStream();
            // The gzip stream must be disposed before ToArray so that its final block and footer
            // reach the memory stream. leaveOpen keeps the memory stream usable after that.
            using (var gzip = new GZipStream(memory, CompressionMode.Compress, true))
            {
                gzip.Write(raw, 0, raw.Length);
            }
            return memory.ToArray();
        }

        public static byte[] DeCompress(byte[] zip)
        {
            using var gzip = new GZipStream(new MemoryStream(zip), CompressionMode.Decompress);
            var buffer = new byte[4096];
            using var memory = new MemoryStream();
            int count;
            // Read may return fewer than 4096 bytes, so the loop stops only when it returns 0. For
            // example, 10000 decompressed bytes could arrive as 4096, 4096 and 1808.
            do
            {
                count = gzip.Read(buffer, 0, 4096);
                if (count > 0)
                {
                    memory.Write(buffer, 0, count);
                }
            }
            while (count > 0);
            return memory.ToArray();
        }

        private static FileInfo CreateFileInfo(string fileName)
        {
            return new FileInfo(fileName);
        }

        private static GZipStream CreateGZipStream(string fileName, RaldezaXmlSerializerParams xmlParams)
        {
            return new GZipStream(CreateFileStream(fileName, xmlParams), xmlParams.Compression);
        }

        private static FileStream CreateFileStream(string fileName, RaldezaXmlSerializerParams xmlParams)
        {
            return xmlParams.IsolatedStorageDirectory == null ? new FileStream(fileName, FileMode.Create) : new IsolatedStorageFileStream(fileName, FileMode.Create, xmlParams.IsolatedStorageDirectory);
        }

        /// <summary>
        /// Deletes fileName + ".zip" if it exists and ignores any failure, such as a locked file.
        /// </summary>
        public static void DeleteFileZipFile(string fileName)
        {
            if (!File.Exists(fileName + ZipExtention))
                return;
            try
            {
                File.Delete(fileName + ZipExtention);
            }
            catch (Exception)
            {
                // ignore
            }
        }

        /// <summary>
        /// Builds the archive path that Compress writes; for example, "data.xml" gives
        /// "data.xml.zip".
        /// </summary>
        public static string ZipFile(string fileName)
        {
            return (fileName + ZipExtention);
        }
        /// <summary>
        /// Works like DeleteFileZipFile, but on the exact path given.
        /// </summary>
        public static void DeleteFile(string fileName)
        {
            if (!File.Exists(fileName))
                return;
            try
            {
                File.Delete(fileName);
            }
            catch (Exception)
            {
                // ignore
            }
        }
    }
}
