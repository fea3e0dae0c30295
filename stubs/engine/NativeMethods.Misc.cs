// Engine stand-in: threading settings. The stand-in computes on the
// calling thread; it keeps the settings the user gives.
namespace BayesNet.Interop
{
    internal sealed partial class Network
    {
        public long ConcurrencyLevel = 1;
        public long GrainSize = 1;
    }

    internal static unsafe partial class NativeMethods
    {
        public static long GetModelCountLong(NativeRecord2112* domain)
        {
            Network network = Find<Network>(domain);
            if (network == null)
            {
                return -1;
            }
            Ok();
            return network.ConcurrencyLevel;
        }

        public static long GetModelStamp(NativeRecord2112* domain)
        {
            Network network = Find<Network>(domain);
            if (network == null)
            {
                return -1;
            }
            Ok();
            return network.GrainSize;
        }

        public static NativeErrorCode SetDomainConcurrencyLevel(NativeRecord2112* domain, ulong index)
        {
            Network network = Find<Network>(domain);
            if (network == null)
            {
                return pending;
            }
            if (index == 0 || index > long.MaxValue)
            {
                return Fail(NativeErrorCode.Usage);
            }
            network.ConcurrencyLevel = (long)index;
            return Ok();
        }

        public static NativeErrorCode SetDomainGrainSize(NativeRecord2112* domain, ulong index)
        {
            Network network = Find<Network>(domain);
            if (network == null)
            {
                return pending;
            }
            if (index == 0 || index > long.MaxValue)
            {
                return Fail(NativeErrorCode.Usage);
            }
            network.GrainSize = (long)index;
            return Ok();
        }
    }
}
