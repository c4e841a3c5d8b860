/*
 * Two modes: compress or decompress.
 */
namespace Ionic.Zlib
{
    public enum CompressionMode
    {
        Compress,
        Decompress
    }
}
