/*
 * Converts strings to and from compressed byte arrays, using either raw Deflate or GZip framing.
 * Each decompressor reads only the format of its matching compressor. Text goes through
 * StreamWriter and StreamReader, so compression writes UTF-8 without a byte order mark, and
 * decompression detects a byte order mark or falls back to UTF-8.
 */
using System.IO;
using System.IO.Compression;

public static class CompressUtil
{
    /// <summary>
    /// Deflate Compress a character string
    /// </summary>
    public static byte[] DeflateCompress(string text)
    {
        using (var memory = new MemoryStream())
        {
            using (var gZip = new DeflateStream(memory, CompressionMode.Compress))
            {
                // The writer and the DeflateStream must both be disposed before reading memory,
                // because disposing flushes the final compressed block; ToArray still works after
                // DeflateStream has closed memory.
                using (var writer = new StreamWriter(gZip))
                {
                    writer.Write(text);
                }
            }

            return memory.ToArray();
        }
    }

    /// <summary>
    /// Deflate Decompress a byte string
    /// </summary>
    public static string DeflateDecompress(byte[] bytes)
    {
        using (var memory = new MemoryStream(bytes))
        {
            // Data that is not valid Deflate makes the read throw InvalidDataException.
            using (var gZip = new DeflateStream(memory, CompressionMode.Decompress))
            {
                using (var reader = new StreamReader(gZip))
                {
                    return reader.ReadToEnd();
                }
            }
        }
    }

    /// <summary>
    /// GZip Compress a character string
    /// </summary>
    public static byte[] GZipCompress(string text)
    {
        using (var memory = new MemoryStream())
        {
            // Works like DeflateCompress, but the output also carries the GZip header and CRC
            // trailer, so only GZipDecompress or another gzip reader accepts it.
            using (var gZip = new GZipStream(memory, CompressionMode.Compress))
            {
                using (var writer = new StreamWriter(gZip))
                {
                    writer.Write(text);
                }
            }

            return memory.ToArray();
        }
    }

    /// <summary>
    /// GZip Decompress a byte string
    /// </summary>
    public static string GZipDecompress(byte[] bytes)
    {
        // A null array makes the MemoryStream constructor throw ArgumentNullException.
        using (var memory = new MemoryStream(bytes))
        {
            using (var gZip = new GZipStream(memory, CompressionMode.Decompress))
            {
                using (var reader = new StreamReader(gZip))
                {
                    return reader.ReadToEnd();
                }
            }
        }
    }
}
