using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace HAPI
{
    /// <summary>
    /// The cliques of a junction tree.
    /// </summary>
    [GuidAttribute("B2D4F6A8-3C5E-4F71-8D9A-0E2C4A6B8D13")]
    [ClassInterfaceAttribute(ClassInterfaceType.AutoDual)]
    public class CliqueList : List<Clique>
    {
        /// <summary>
        /// Follows the native next-links from first until null.
        /// </summary>
        internal unsafe CliqueList(void* first)
        {
            ExceptionIxsazo.ThrowIfNull(first);
            for (void* current = first; current != null; current = BayesNet.Interop.NativeBridge.GetCliqueNextHandle(current))
            {
                Add(Clique.FromNativeHandle(current));
            }
        }
    }
}
