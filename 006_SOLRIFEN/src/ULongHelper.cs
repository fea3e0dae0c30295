/*
 * Passes ulong values through unchanged; Table routes its indices and sizes through it.
 */
namespace SOLRIFEN {
    internal class ULongHelper
    {
        public static ulong prune(ulong i)
        {
            return i;
        }
    }
}
