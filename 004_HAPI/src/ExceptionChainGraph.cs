/*
 * ExceptionIxsazo.ThrowException maps ErrorCode.CYCLIC_CLUSTER_TABLE_HIERARCHY to this class, so
 * go by that switch rather than the class name.
 */
using System;
using System.Runtime.InteropServices;
namespace HAPI
{
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("a3cc13d7-0e12-5821-7853-54953a8fb4fb")]
    public class ExceptionChainGraph : ExceptionIxsazo
    {

        internal ExceptionChainGraph () : base(ErrorCode.CYCLIC_CLUSTER_TABLE_HIERARCHY) {}

        internal ExceptionChainGraph (string message) : base (message) {}
    }
}
