/*
 * Five flush levels: none, partial, sync, full and finish.
 */
namespace Ionic.Zlib
{
    public enum FlushType
    {
        None,
        Partial,
        Sync,
        Full,
        Finish
    }
}
