/*
 * Internal block states, from needing more input through finish done.
 */
namespace Ionic.Zlib
{
    internal enum BlockState
    {
        NeedMore,
        BlockDone,
        FinishStarted,
        FinishDone
    }
}
